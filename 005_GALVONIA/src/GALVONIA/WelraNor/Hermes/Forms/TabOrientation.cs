/*
 * Tab orientations as bytes starting at 1, so 0 matches no member.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum TabOrientation : byte
	{
		HORIZONTAL		= 1,
		VERTICAL_LEFT	= 2,
		VERTICAL_RIGHT	= 3
	}
}
