/*
 * Declares the command set for another classic terminal model, with the same text, keyboard, card
 * reader, power and miscellaneous factory methods as the newer model's interface but no macros,
 * files, card reader sub-objects or belt printer. It adds a SetTextProperties overload that also
 * takes x and y borders. Each method returns an ICommand for the caller to send.
 */
using System.Text;
using GALVONIA.WelraNor.OMCmdSequences.Classic.Drawing;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	/// <summary>
	/// All commands for the Leo Classic terminal
	/// </summary>
	public interface ILeoCommands : ICommands
	{
		#region Text commands

		ICommand PrintText(string text);
		ICommand PrintText(string text, Encoding encoding);
		ICommand ClearScreen();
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

		#region Card reader, Power off

		ICommand EnableCardReader(int timeout);
		/// <summary>
		/// The longer overload adds flags for clear-key activation and for enabling the reader
		/// itself.
		/// </summary>
		ICommand EnableCardReader(int timeout, bool clearKeyActivationEnabled, bool enableCardReader);
		ICommand EnablePowerOff();

		#endregion // Card reader, Power off

		#region Misc

		ICommand EuroCurrencySymbol();
		ICommand PartScroll(int start,int nLines,int move);
		ICommand ToggleLine(int line);

		#endregion // Misc

		// Text properties with borders
		ICommand SetTextProperties(bool enableAutoScroll, bool enableXWrapAlign, bool enableYWrapAlign, int xBoarder, int yBoarder);

		#region Drawing

		/// <summary>
		/// Only the basic IDrawingCommands set, so shape commands such as DrawCircle are not
		/// reachable through this property.
		/// </summary>
		IDrawingCommands Drawing {  get; set;}

		#endregion // Drawing
	}
}
