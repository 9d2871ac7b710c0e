/*
 * Checkbox states numbered implicitly from 0: unchecked, checked, then indeterminate.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum CheckBoxState
	{
		UNCHECKED,
		CHECKED,
		INDETERMINATE
	};
}
