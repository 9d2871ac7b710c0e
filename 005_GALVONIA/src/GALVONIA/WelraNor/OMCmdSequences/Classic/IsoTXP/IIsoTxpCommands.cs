using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.IsoTXP
{
	/// <summary>
	/// All the Isochip transponder card reader commands
	/// </summary>
	public interface IIsoTxpCommands
	{
        ICommand ReadUIDs(int timeout);
		ICommand ReadUIDs(int timeout, bool clearKeyActivationEnabled, bool enableCardReader);
	}
}
