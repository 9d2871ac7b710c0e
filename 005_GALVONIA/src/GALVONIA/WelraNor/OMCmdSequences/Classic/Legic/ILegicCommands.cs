/*
 * Factory for Legic reader commands. The cash methods return ILegicCommand and ReadData returns
 * ILegicReadDataCommand, so callers can still change the search properties and timeout on the
 * returned command before sending it.
 */
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Legic
{
	public interface ILegicCommands
	{
		ICommand ReadUIDs(int timeout);
		ICommand ReadUIDs(int timeout, bool functionEnabled, bool enableCardReader);
		ILegicCommand RevaluateCash(string searchUID, int index, int value);
		ILegicCommand DevaluateCash(string searchUID, int index, int value);
		ICommand SetCashOptions(int timeout, int cashTimeout, int cashRetries, int sscApplication, int objectNumber, int currency);
		ILegicCommand ReadCash(int index);
		ILegicReadDataCommand ReadData(int dataAddress, int dataLength, int searchIndex, int stampLength);
	}
}
