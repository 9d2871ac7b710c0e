/*
 * Gesture codes 3 to 8 carry many alias names mapped onto them, and values 9 to 15 add further
 * gestures, with DoubleTap aliasing DoubleClick. Since aliases share values, ToString on such a
 * value may print any of its names.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum GestureType
	{
		CLICK		 = 3,
		UP 			 = 4,
		DOWN		 = 5,
		LEFT 		 = 6,
		RIGHT		 = 7,	
		LONG_TOUCH	 = 8
		, Click = CLICK,
		Clicked = CLICK,
		SingleClick = CLICK,
		Tap = CLICK,
		LongTap = LONG_TOUCH,
		Hold = LONG_TOUCH,
		TapHold = LONG_TOUCH,
		LeftSwipe = LEFT,
		RightSwipe = RIGHT,
		FingerLeftToRight = RIGHT,
		FingerRightToLeft = LEFT,
		FingerTopToBottom = DOWN,
		FingerBottomToTop = UP,
		DoubleClick = 9,
		DoubleTap = DoubleClick,
		Pinch = 10,
		Gesture01 = 11,
		ScreenKeyboardDelete = 12,
		ScreenKeyboardReturn = 13,
		FingerOnLeftWithoutMoving = 14,
		FingerStillRight = 15
	}
}
