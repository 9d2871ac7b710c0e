/*
 * Byte values 0 to 2 by order, without the aliases HorizontalAlignment has.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum VerticalAlignment : byte
	{
		TOP,
		CENTER,
		BOTTOM
	}
}
