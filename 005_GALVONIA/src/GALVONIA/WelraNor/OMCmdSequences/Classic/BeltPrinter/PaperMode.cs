/*
 * Paper handling modes that IBeltPrinterCommands.PrintModeSetup takes; the last mode combines the
 * marker bit 0x02 with 0x80, giving 0x82.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic.BeltPrinter
{
	public enum PaperMode
	{
		PAPER_WITHOUT_MARKERS = 0x00,
		PAPER_WITH_MARKERS = 0x02,
		PAPER_WITH_MARKER_FEED_ON_OPEN_CLOSE_ONLY = 0x02 | 0x80
	}
}
