/*
 * Byte codes for textbox modes, NORMAL 0 and PASSWORD 1.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum TextboxMode : byte
	{
		NORMAL 				= 0,
		PASSWORD			= 1
	}
}
