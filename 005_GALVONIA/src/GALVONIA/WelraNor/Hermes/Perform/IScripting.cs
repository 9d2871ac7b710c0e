/*
 * Exposes one read-only HermesLua property.
 */
namespace GALVONIA.WelraNor.Hermes.Perform
{
	internal interface IScripting
	{		
		HermesLua Lua
		{
			get;
		}
	}
}
