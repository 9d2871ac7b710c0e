/*
 * Button event codes, where values 2 to 4 carry a postback.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum ButtonEventType
	{
		CLICK				= 0,
		GESTURES			= 1,
		POSTBACK			= 2,
		CLICK_POSTBACK		= 3,
		GESTURES_POSTBACK 	= 4
	}
}
