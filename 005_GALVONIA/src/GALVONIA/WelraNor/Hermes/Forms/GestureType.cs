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
	}
}
