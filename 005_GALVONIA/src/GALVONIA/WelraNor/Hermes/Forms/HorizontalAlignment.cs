/*
 * Byte values 0 to 2 in order; Center and Right alias CENTER and RIGHT.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum HorizontalAlignment : byte
	{
		LEFT,
		CENTER,
		RIGHT
		, Center = CENTER,
		Right = RIGHT
	}
}
