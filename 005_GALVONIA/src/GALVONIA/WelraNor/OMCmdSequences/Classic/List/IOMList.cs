/*
 * A command that also exposes a read-only Name.
 */
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.List
{
	public interface IOMList : ICommand
	{
		string Name
		{
			get;
		}
	}
}
