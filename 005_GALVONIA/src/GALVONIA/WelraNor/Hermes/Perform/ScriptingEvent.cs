/*
 * Scripting event byte; its one value 0x01 matches SEND_DATA_TO_HERMES_LUA's.
 */
namespace GALVONIA.WelraNor.Hermes.Perform
{
	internal enum ScriptingEvent : byte
	{
		DATA_FROM_HERMES_LUA						= 0x01,
	}
}
