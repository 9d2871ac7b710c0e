/*
 * Delegate signature for handling an action with parameters and a by-reference result dictionary.
 */
namespace Lantavia.fo
{
	public delegate void COMVB6Delegate(string accion, DiccionarioNET param,
		ref DiccionarioNET resultado);
}
