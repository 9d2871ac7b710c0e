/*
 * Frame colors for drawn shapes; unlike the fill colors there is no NONE value.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Drawing
{
	public enum ShapeFrameColor
	{
		WHITE = 0,
		BLACK = 1,
		GREY = 2,
		LIGHT_GREY = 3,
	}
}
