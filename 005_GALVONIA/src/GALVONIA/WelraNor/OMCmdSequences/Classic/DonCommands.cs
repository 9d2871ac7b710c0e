using System.Collections.Generic;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
    public enum EditStringMode {
	    Clear = 0,
	    Edit = 0x40,
	    Override = 0x80,
    }

	public enum FileExtension
	{
		STATIC_LIST	= 0x01,    // .BPD
		STATIC_MACRO = 0x02,    // .MBD
		STATIC_FONT = 0x05,	    // .FBD
		STATIC_ICON = 0x06,	    // .IBD
		STATIC_SCREEN = 0x07, 	// .SBD
		STATUC_USER	= 0x7F,	    // file type copied from device (cannot upload a STATIC_USER fil to the device)
		DYNAMIC_LIST = 0x81,    // .BPD
		DYNAMIC_SCREEN = 0x82,  // .SBD
		DYNAMIC_SYSTEM = 0x83,  // .DBD
		DYNAMIC_ICON = 0x86,    // .IBD
		DYNAMIC_USER = 0xFF     // .UBD, .SUB
	}

    public interface IDonCommands : ICommands
	{
		/// <summary>
		/// Prints a text to the Hermes display.
		/// </summary>
		/// <param name="text">The text to be send to the Hermes.</param>
		/// <remarks>
		/// According to Codes this command does not work when
		/// a macro is executed. OMT solves this problem allowing
		/// to print Text in macros.
		/// </remarks>
		ICommand PrintText(string text);
        ICommand PrintText(string text, System.Text.Encoding encoding);
		/// <summary>
		/// Removes all text on the Hermes DU.
		/// </summary>
		ICommand ClearScreen();
		/// <summary>
		/// Prints a text to the Hermes DU at the specified location.
		/// </summary>
		/// <param name="xPos">The x position.</param>
		/// <param name="yPos">The y position.</param>
		/// <param name="textWidth">The length of the text to print.
		/// Note that Hexadecimal characters and line breaks within the
		/// text will not be counted. If you selected less space for
		/// writing and no autoscrolling is enabled Codes will automatically
		/// exit input mode once the input cursor has reached the right
		/// border of the defined screen region.</param>
		ICommand GetString(int xPos, bool xTextOriented, int yPos, bool yTextOriented, int textWidth);
		ICommand GetString();
		ICommand GetString(int textWidth);
		
		/// <summary>
		///  Get the ste of the keyboard.
		///  Codes switches to a mode where the alphanumeric keyboard is completely
		///  disabled. If function 2 was executed, you will be able to toggle between 
		///  numeric input and numeric+alpha input by simultaneously pressing Clear 
		///  and F. If you didn't activate any terminal emulation the input is send 
		///  to the PC keyboard as if the keys were received there.
		///  Furthermore, Codes will send additional information to the PC via the 
		///  terminal emulation.
		/// </summary>
		/// <returns>the result of the command.</returns>
		ICommand GetStringMode();
		/// <summary>
		/// Revert from F5 to F2 from which you can revert to F1 by your numeric keyboard.
		/// </summary>
		ICommand TransparentKeyMode();
	
		ICommand InitKeyboard(byte[] keyCodes);
	
		ICommand CursorOn(bool enableCursor);
	
		ICommand EditString(int xPos, bool xTextOriented, int yPos, bool yTextOriented, EditStringMode mode, string text);
        ICommand EditString(int xPos, bool xTextOriented, int yPos, bool yTextOriented, EditStringMode mode, string text, System.Text.Encoding encoding);
	
		ICommand FlushKeyboardBuffer();
		ICommand GetKeybordBuffer();
		ICommand InitKeyboard(byte[] keyCodes, KeyboardLayer keyboardLayer);
		ICommand Invers(bool set);
		ICommand Locate(int xPos, int yPos, Orientation mode);
		ICommand Lock(bool unlockWithClearKey);
		ICommand RepeatSequence(string textToRepeat, int count);
        ICommand RepeatSequence(string textToRepeat, int count, System.Text.Encoding encoding);
		ICommand Scroll(bool scrollUp, int lines, Orientation mode);
		ICommand SelectFont(int fontNumber);
		ICommand SetTextProperties(bool enableAutoScroll, bool enableXWrapAlign, bool enableYWrapAlign);
		ICommand MessageBox(string caption, string text);
		ICommand TouchButton(string text, byte keyCode, bool isEnterKey);
		ICommand TouchDisable();
		ICommand TouchEnable();
		ICommand TouchReset();
		ICommand TouchRect(byte keyCode, bool isEnterKey, byte left, byte top, byte width, byte height, bool isMode_Ext);
		ICommand MacroNumber(byte number);
		ICommand RunMacro(byte number);
		ICommand AutoExecMacro(byte number);
		ICommand KeyLink(int scanCode, bool supressKeyCode, byte macroNumber);
		ICommand KeyLink(int scanCode, bool supressKeyCode, Classic.List.IOMList list);
		ICommand SetWindow(int x, int y, int width, int height);
		ICommand PowerButton(bool fullPowerOff);
		ICommand SleepTimeout(int msTimeout);
		ICommand PowerOff(PowerOffMode mode);
		ICommand EnableCardReader(int timeout);
		ICommand EnableCardReader(int timeout, bool clearKeyActivationEnabled, bool enableCardReader);
		ICommand EnablePowerOff();
	ICommand EuroCurrencySymbol();
	ICommand PartScroll(int start, int nLines, int move);
	ICommand ToggleLine(int line);
	ICommand FontProperty(byte forecolor, byte backcolor, byte overwrite_mode, bool prop_mode, byte font_type, byte font_height, byte font_width, bool blinking, bool wrapping, bool use_downloaded_file, bool auto_crlf);
	Files.IFileCommands File
	{
		get; set;
	}
	List.IListCommands List
	{
		get; set;
	}
	
	Drawing.IDrawingCommands20 Drawing
	{
		get; set;
	}


}
}
