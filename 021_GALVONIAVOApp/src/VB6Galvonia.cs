/*
 * COM-visible entry point that runs SOLApp commands by name. The base class gets each command
 * first. When it declines, "Inicializa" and "Close" are handled here, and any other name returns
 * false.
 */
using System;
using Lantavia.fo;
using GALVONIA.VO.App.SolFrontend;

namespace GALVONIA.VO.App {

    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.ComSourceInterfaces(typeof(IWatchEventsNET))]
    public class VB6Galvonia : Lantavia.fo.VB6 {
        public VB6Galvonia()
            : base() {
            // Registers this object with the singleton, so SOLApp.Log writes here when no Logger
            // is set.
            SOLApp.Instance.galvoniaCOMVB6 = this;
        }

        /////////////////////////////////////////////////////////////
        public override bool EjecutaInstruccionDotNET(string accion, Lantavia.fo.DiccionarioNET param, ref Lantavia.fo.DiccionarioNET resultado) {
            //llamar métodos del padre y comprobar que da false
            bool res = base.EjecutaInstruccionDotNET(accion, param, ref resultado);
            if (res) return res;

            if (param == null) throw new System.Exception("No se ha inicializado el objeto param");
            if (resultado == null) resultado = new DiccionarioNET();
            res = true;

            switch (accion) {
                case "Inicializa":
                    Log("Ejecutando SolApp.Instance.Init");
                    // The flag starts false and becomes true only after both init calls return.
                    // InitDockConnection rethrows its exceptions, so a failure leaves it false.
                    resultado.Add("iniciado", false);
                    SOLApp.Instance.InitBusiness((string)param.GetValue("ResourcesPath", ""), System.Windows.Forms.Application.StartupPath);
                    // Missing values default to "" and false. A "" port puts InitDockConnection in
                    // ethernet mode.
                    SOLApp.Instance.InitDockConnection((string)param.GetValue("port", ""), (bool)param.GetValue("resetChksums", false));
                    resultado["iniciado"] = true;
                    break;

                case "Close":
                    Log("Close");
                    SOLApp.Instance.Close();
                    break;


                default:
                    // Returning false tells the caller the command was not recognized.
                    res = false;
                    break;
            }

            return res;
        }//END METHOD: EjecutaInstruccionDotNET
    }//END CLASS: VB6Galvonia
}
