/*
 * Hitag modes starting at 1, so the default 0 matches no member.
 */
namespace GALVONIA.WelraNor.Hermes.Hitag
{
	public enum Mode
	{
		Hitag1 = 1,
		Classic = 2
	}
}
