/*
 * Serializable Legic card command whose segment search and timeout stay settable after creation.
 */
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Legic
{
	public interface ILegicCommand : ICommand, ISerialization
	{
		SearchSegmentProperties SearchProperties { get; set; }
		int Timeout { get; set; }
	}
}
