/*
 * A serializable command that saves sequence blocks under a sync number and can run them
 * afterwards.
 */
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	public interface ISaveSequenceBlockCommand : ICommand, ISerialization
	{
		ISequenceBlock[] Sequences {get; set;}

		byte SyncNumber {get; set;}
		bool ExecuteAfterSave {get; set;}
	}
}
