namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	/// <summary>
	/// All windows text commands for the classic terminals
	/// </summary>
	public interface IWindowCommands
	{
		void MessageBox(string caption, string text);
	}
}
