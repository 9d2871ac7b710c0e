// Stand-in for the VB6 FrontOffice program's part as host of the SOL handheld app (a COM client here
// made in-process, as Mono has no COM): it creates the COM class VB6Galvonia, registers its own
// FrontOffice server as the instance the app's VB6 bridge talks to, sends "Inicializa" with the
// resources path and, at the end, "Close", then lets the app go.
using System;
using GALVONIA.VO.App;
using Lantavia.fo;

namespace FrontOfficeVB6
{

    public class AnfitrionSol : IDisposable
    {
        public VB6Galvonia Sol { get; private set; }

        /// <param name="rutaRecursos">the app's "Resources\Sol" folder</param>
        /// <param name="puerto">COM port of the radio base; "" or "0" waits for terminals on the ethernet</param>
        public AnfitrionSol(ServidorFrontOffice servidor, string rutaRecursos, string puerto = "0", bool resetChksums = false)
        {
            Sol = new VB6Galvonia();
            if (!Sol.addSocketVB6(new SocketsVB6(servidor.Puerto, "127.0.0.1")))
                throw new InvalidOperationException("El FrontOffice no contesta en el puerto " + servidor.Puerto);
            var param = new DiccionarioNET { { "ResourcesPath", rutaRecursos }, { "port", puerto }, { "resetChksums", resetChksums } };
            var resultado = new DiccionarioNET();
            Sol.EjecutaInstruccionDotNET("Inicializa", param, ref resultado);
            if (!(bool)resultado["iniciado"]) throw new InvalidOperationException("El SOL no se ha iniciado");
        }

        public void Dispose()
        {
            var resultado = new DiccionarioNET();
            Sol.EjecutaInstruccionDotNET("Close", new DiccionarioNET(), ref resultado);
            // the host lets the app go, as VB6 releasing the COM object
            SOLApp.Instance.Dispose();
        }
    }
}
