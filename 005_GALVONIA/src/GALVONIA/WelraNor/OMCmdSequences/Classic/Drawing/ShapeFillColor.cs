/*
 * Fill colors for drawn shapes; NONE (255) lets a shape be drawn without a fill.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic.Drawing
{
	public enum ShapeFillColor
	{
		WHITE = 0,
		BLACK = 1,
		GREY = 2,
		LIGHT_GREY = 3,
		NONE = 255,
	}
}
