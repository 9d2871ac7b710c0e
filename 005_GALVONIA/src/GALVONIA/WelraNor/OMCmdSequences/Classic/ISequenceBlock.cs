using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	public interface ISequenceBlock : ISerialization
	{
		int Address {get; set;}

		ICommandList Data {get; set;}

		// Warning - This is a very special Member and must be modified with care.
		//		   if SaveCommitted != 0 != SaveSyncNr nr is contained on the terminal
		//		   if SaveCommitted == 0 == SaveSyncNr nr must be included in the save command
		//		   leave SaveCommitted untouched, else unpredictable results will happen
		int SaveSyncNr { get; set; }
		bool SaveCommitted { get; set; }
	}
}
