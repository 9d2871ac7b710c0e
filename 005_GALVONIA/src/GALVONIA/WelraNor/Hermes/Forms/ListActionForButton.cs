/*
 * List actions a button can trigger, coded 0 to 2.
 */
namespace GALVONIA.WelraNor.Hermes.Forms
{
	public enum ListActionForButton
	{
		ClearList		= 0,
		SendData		= 1,
		SendDataReset	= 2
	}
}
