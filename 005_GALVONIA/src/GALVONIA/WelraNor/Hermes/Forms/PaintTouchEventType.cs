/*
 * Paint-and-touch event codes, matching ButtonEventType's CLICK 0 and GESTURES 1.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum PaintTouchEventType
	{
		CLICK				= 0,
		GESTURES			= 1
	}
}
