using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.OMCmdSequences.Classic.BeltPrinter
{
	/// <summary>
	/// All commands for the Belt Printer
	/// </summary>
	public interface IBeltPrinterCommands
	{
		/// <summary>
		/// Ensures that the the ESC BEL command is used instead of the default ESC 3F command.
		/// This command should be sent at least 100 ms before power up. The ESC BEL command is
		/// not case sensitive and must be terminated with the ASCII Carriage return character CR (0Dh).
		/// </summary>
		ICommand Open();

		/// <summary>
		/// Clears all unprinted data in the device buffer.
		/// </summary>
		///<remarks>
		/// 01 - This will cause any remaining data in the device buffer to be cleared (not
		/// printed). The device parameters are changed to the defaults for the specified device:
		///
		/// Font Selection	Reset to the Device Default
		/// Tabs	Cleared (all removed)
		/// Paper Mode	Set to Device Default
		/// Printing Right
		/// Margin
		/// Changed to Printer Default
		/// Print Density	Changes to Printer Default
		/// Database Option
		/// (if applicable to
		/// device)
		/// Copies to Nr 00 - Disabled
		/// Temporary,
		/// Permanent, and
		/// User Index Files	All deleted
		///
		/// To check if the Device Buffer and Scratch Buffer have cleared, a call to status should be
		/// made.
		/// </remarks>
		ICommand ClearBuffer();
		/// <summary>
		/// This option can be used to automatically control the device media to position just after a
		/// printed marker.
		/// </summary>
		/// <remarks>
		/// 06 - ESC BxM (m = 1 to 72) - Marker Feed:     
		/// b</remarks>
		ICommand MarkerFeed(int feedAfterMarker);

		/// <summary>
		/// This commands causes a feed of increment steps. Each step increment is equal to 0.5
		/// millimeters. The Paper Feed command can be given at any time, even in the middle of a line.
		/// The Paper Feed command is recognized even if printing is going on.
		/// </summary>
		ICommand PaperFeed(int increments);

		/// <summary>
		/// Setup Paper Mode for printing with markers and feed distance from markers
		/// </summary>
		ICommand PrintModeSetup(PaperMode paperMode, int feedDistanceFromMarker);

		/// <summary>
		/// Printout the specified values with the firmware build job function 
		/// </summary>
		ICommand PrintOutJob(string infoText, string buttonText, System.Text.Encoding encoding);
		
		/// <summary>
		/// Print Out downloaded graphics numbers in two groups left-justified, and one group center justified.
		/// </summary>
		/// <param name="leftBorder">Default margin after the beginning of the tape. 0-255</param>
		/// <param name="imageNr">Group 1 image numbers (If set to zero - no printout). 1-10</param>
		/// <remarks>Not tested. Commad was not available in the Manual.</remarks>
		ICommand PrintStoredImage(int leftBorder, int imageNr);
		
		/// <summary>
		/// Starts the printing of a line.
		/// </summary>
		ICommand PrintText(string text, System.Text.Encoding encoding);

		/// <summary>
		/// Loads a byte buffer in the device buffer to be output by a later Print command from a
		/// specified file. The read is transparent. Also see the Write Buffer command.
		/// </summary>
		/// <param name="staticFile">if true the file is stored in the static ram disk (no battery backup) if false the file is stored in the hard ram disc (battery backup)</param>
		/// <param name="fileName">The name of the file to buffer</param>
		ICommand ReadBuffer(bool staticFile, string fileName);
		/// <summary>
		/// Selects the desired font in the internal (printer head) memory, or external memory. The
		/// Select Font command is recognized even if printing is taking place.
		/// </summary>
		ICommand SelectFont(int leftBorder, TextSize textWith, TextSize textHeight, Font fontType, Rotation rotation, int spacingDonts);
		/// <summary>
		/// Selects tabs to be set. E (45h) is the terminating byte. The tab can have a value from 0 - 4095.
		/// This command may be repeated until all tabs are set (upto a maximum of 255).
		/// </summary>
		ICommand SetTabs(params int[] tabPositions);
		/// <summary>
		/// Sends the entire device buffer to the file specified.
		/// </summary>
		/// <param name="staticFile">if true the file is stored in the static ram disk (no battery backup) if false the file is stored in the hard ram disc (battery backup)</param>
		/// <param name="fileName">The name of the file to store the buffer in</param>
		ICommand WriteBuffer(bool staticFile, string fileName);
	}
}
