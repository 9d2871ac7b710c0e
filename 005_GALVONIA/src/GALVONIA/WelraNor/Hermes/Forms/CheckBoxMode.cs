/*
 * Checkbox modes numbered by declaration order, NORMAL 0 and TRISTATE 1.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum CheckBoxMode
	{
		NORMAL,
		TRISTATE
	};
}
