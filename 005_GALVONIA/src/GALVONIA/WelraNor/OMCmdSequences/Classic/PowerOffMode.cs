/*
 * Chooses between sleep and full power off for the PowerOff command.
 */
namespace GALVONIA.WelraNor.OMCmdSequences.Classic
{
	public enum PowerOffMode
	{
		SLEEP = 0,
		FULL_POWER_OFF = 1
	}
}
