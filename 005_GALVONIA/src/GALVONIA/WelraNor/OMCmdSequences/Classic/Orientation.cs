/*
 * Tells Locate and Scroll whether coordinates are graphic or text based.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	public enum Orientation
	{
		Graphic = 0,
		Text = 1
	}
}
