/*
 * Postback behaviors 0 to 3; CHANGE aliases NONE, both 0.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum TextboxPostbackBehavior : byte
	{
		NONE			= 0,
		CHANGE			= NONE,
		CLEAR			= 1,
		SELECTALL		= 2,
		CURSORTOEND		= 3
	}
}
