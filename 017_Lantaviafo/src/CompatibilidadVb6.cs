using System.Runtime.InteropServices;

namespace Lantavia.fo
{
	// ******************************************************************
	// Declaraciones de interfaces con VB6.
	// ******************************************************************
	[ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface IWatchEventsNET
	{
		void OnNETEvent(string accion, DiccionarioNET param, ref DiccionarioNET resultado);
	}

	[ComVisible(true)]
	public interface IVB6
	{
		// Ejecuta una instrucción desde Visual Basic 6 y devuelve el resultado
		// de la ejecución de la orden.
		bool EjecutaInstruccionDotNET(string accion, DiccionarioNET param, 
			ref DiccionarioNET resultado);
	}
}
