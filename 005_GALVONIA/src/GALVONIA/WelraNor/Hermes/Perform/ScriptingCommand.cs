/*
 * Scripting command bytes; 0x02 is held by DONT_USE between the other two.
 */
namespace GALVONIA.WelraNor.Hermes.Perform
{
	internal enum ScriptingCommand : byte
	{
		SEND_DATA_TO_HERMES_LUA 					= 0x01,
		DONT_USE 									= 0x02,
		TURN_OFF_SCRIPTING							= 0x03,
	}
}
