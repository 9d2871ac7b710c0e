using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	/// <summary>
	/// All touch screen commands for the Max Classic terminal
	/// </summary>
	public interface ITouchCommands
	{
		#region Touch commands
		ICommand TouchButton(string text, byte keyCode, bool isEnterKey);
		ICommand TouchDisable();
		ICommand TouchEnable();
		ICommand TouchReset();
		#endregion // Touch commands
	}
}
