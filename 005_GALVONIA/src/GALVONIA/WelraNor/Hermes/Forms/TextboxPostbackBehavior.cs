namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum TextboxPostbackBehavior : byte
	{
		NONE			= 0,
		CLEAR			= 1,
		SELECTALL		= 2,
		CURSORTOEND		= 3
	}
}
