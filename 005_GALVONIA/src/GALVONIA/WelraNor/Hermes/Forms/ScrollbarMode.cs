/*
 * Scrollbar modes 0 to 2, where None aliases HIDE.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum ScrollbarMode
	{
		HIDE		= 0,
		SHOW		= 1,
		AUTO		= 2
		, None = HIDE
	}
}
