/*
 * Selects which keyboard layer InitKeyboard assigns its key codes to.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	public enum KeyboardLayer
	{
		Layer_1 = 1,
		Layer_2 = 2
	}
}
