/*
 * Declares the command set for the touch-screen classic terminal as factory methods that each
 * return an ICommand. Beside the shared text, keyboard, macro, card reader, power and
 * miscellaneous commands, it adds touch buttons and rectangles and a message box. Files, lists,
 * extended drawing, the Isochip and Legic readers and the belt printer are reached through
 * settable sub-objects. Callers pick a group, build the command and send it themselves.
 */
using System.Text;
using GALVONIA.WelraNor.OMCmdSequences.Classic.BeltPrinter;
using GALVONIA.WelraNor.OMCmdSequences.Classic.Drawing;
using GALVONIA.WelraNor.OMCmdSequences.Classic.Files;
using GALVONIA.WelraNor.OMCmdSequences.Classic.IsoTXP;
using GALVONIA.WelraNor.OMCmdSequences.Classic.Legic;
using GALVONIA.WelraNor.OMCmdSequences.Classic.List;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
    /// <summary>
    /// All commands for the Max Classic terminal
    /// </summary>
    public interface IMaxCommands : ICommands
    {
        #region Text commands
        ICommand PrintText(string text);
        ICommand PrintText(string text, Encoding encoding);
        ICommand ClearScreen();
        /// <summary>
        /// Each coordinate has its own flag saying whether it counts in text cells or in graphic
        /// units.
        /// </summary>
        ICommand GetString(int xPos, bool xTextOriented, int yPos, bool yTextOriented, int textWidth);
        ICommand GetString();
        ICommand GetString(int textWidth);
        ICommand GetStringMode();
        ICommand TransparentKeyMode();
        ICommand InitKeyboard(byte[] keyCodes);
        ICommand CursorOn(bool enableCursor);
        ICommand EditString(int xPos, bool xTextOriented, int yPos, bool yTextOriented, EditStringMode mode, string text);
        ICommand EditString(int xPos, bool xTextOriented, int yPos, bool yTextOriented, EditStringMode mode, string text, Encoding encoding);
        ICommand FlushKeyboardBuffer();
        ICommand GetKeybordBuffer();
        ICommand InitKeyboard(byte[] keyCodes, KeyboardLayer keyboardLayer);
        ICommand Invers(bool set);
        ICommand Locate(int xPos, int yPos, Orientation mode);
        ICommand Lock(bool unlockWithClearKey);
        ICommand RepeatSequence(string textToRepeat, int count);
        ICommand RepeatSequence(string textToRepeat, int count, Encoding encoding);
        ICommand Scroll(bool scrollUp, int lines, Orientation mode);
        ICommand SelectFont(int fontNumber);
        ICommand SetTextProperties(bool enableAutoScroll, bool enableXWrapAlign, bool enableYWrapAlign);
        #endregion //Text commands

		#region Messagebox
		/// <summary>
		/// Takes a caption and a body text and returns an ICommand, unlike the void MessageBox in
		/// IWindowCommands.
		/// </summary>
		ICommand MessageBox(string caption, string text);
		#endregion // Messagebox

		#region Touch commands
		/// <summary>
		/// The first four touch methods have the same signatures as those in ITouchCommands;
		/// TouchRect is extra.
		/// </summary>
		ICommand TouchButton(string text, byte keyCode, bool isEnterKey);
		ICommand TouchDisable();
		ICommand TouchEnable();
		ICommand TouchReset();

		/// <summary>
		/// Left, top, width and height are bytes, so each is limited to 0 to 255; keyCode and
		/// isEnterKey mirror TouchButton.
		/// </summary>
		ICommand TouchRect(byte keyCode, bool isEnterKey, byte left, byte top, byte width, byte height, bool isMode_Ext);
		#endregion // Touch commands

		#region Macros
		ICommand MacroNumber(byte number);
		ICommand RunMacro(byte number);
		ICommand AutoExecMacro(byte number);
		ICommand KeyLink(int scanCode, bool supressKeyCode, byte macroNumber);
		/// <summary>
		/// Same as the macro-number KeyLink, but the scan code is linked to an IOMList.
		/// </summary>
		ICommand KeyLink(int scanCode, bool supressKeyCode, IOMList list);
		#endregion // Macros

		#region Misc
		/// <summary>
		/// Sets a window from its x and y origin plus its width and height.
		/// </summary>
		ICommand SetWindow(int x, int y, int width, int height);
		#endregion // Misc

		#region Card reader, Power off
		ICommand EnableCardReader(int timeout);
		ICommand EnableCardReader(int timeout, bool clearKeyActivationEnabled, bool enableCardReader);
		ICommand EnablePowerOff();
		#endregion // Card reader, Power off

		#region Misc
		ICommand EuroCurrencySymbol();
		ICommand PartScroll(int start,int nLines,int move);
		ICommand ToggleLine(int line);
		#endregion // Misc

		#region Power management
		// Switching off the terminal
		ICommand PowerButton(bool fullPowerOff);
		// SETUP_TIME_OUT_AUTOMATIC_OFF_ENABLE
		ICommand SleepTimeout(int msTimeout);
		// POWER_OFF
		ICommand PowerOff(PowerOffMode mode);
		#endregion // Power management

		// Additional text mode commands
		ICommand FontProperty(byte forecolor, byte backcolor, byte overwrite_mode, bool prop_mode, 
			byte font_type, byte font_height, byte font_width, bool blinking, 
			bool wrapping, bool use_downloaded_file, bool auto_crlf);

		// Isochip Transponder Card Reader
		IIsoTxpCommands IsoTxp { get; set;}
        // Legic Card reader
		ILegicCommands Legic { get; set;}
		// Belt Printer
		IBeltPrinterCommands BeltPrinter { get; set;}

        #region File system
	    /// <summary>
	    /// File access goes through an IFileCommands object.
	    /// </summary>
	    IFileCommands File { get; set;}
		/// <summary>
		/// List commands get their own IListCommands object, next to File.
		/// </summary>
		IListCommands List { get; set;}
        #endregion //File system

        #region Drawing
        /// <summary>
        /// IDrawingCommands20, so shape commands with frame and fill colors are available here.
        /// </summary>
        IDrawingCommands20 Drawing { get; set;}
        #endregion // Drawing
    }
}
