/*
 * Font memory choices passed to IBeltPrinterCommands.SelectFont as fontType.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic.BeltPrinter
{
	public enum Font
	{
		INTERNAL_12_x_24_DOTS = 0x01,
		EXTERNAL_12_x_24_DOTS = 0x08		
	}
}
