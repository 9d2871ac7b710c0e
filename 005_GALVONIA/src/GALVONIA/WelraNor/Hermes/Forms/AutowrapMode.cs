/*
 * Byte codes for text wrapping; NONE is 255, the others run 0 to 2.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum AutowrapMode : byte
	{
		WORD = 0,
		CHAR = 1,
		WORDCHAR = 2,
		NONE = 255
	}
}
