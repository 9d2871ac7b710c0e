/*
 * Keeps one lock form per device in a static dictionary: getInstancia creates the form on first
 * request and returns that same form afterwards, and eliminaInstancia drops the device's entry. A
 * single click on the form's button hides it, and hiding destroys the form.
 */
using System;
using System.Collections.Generic;

using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes;

namespace GALVONIA.VO.App.SolFrontend
{
    class frmBloqueo : Form
    {
        //Panels
        private Panel Panel241;

        //Buttons
        private Button boton;

        /// <summary>
        /// Keyed by device. An entry stays here until eliminaInstancia removes it.
        /// </summary>
        private static Dictionary<IHermesDevice, frmBloqueo> instanciasFrmBloqueo = new Dictionary<IHermesDevice, frmBloqueo>();

        public static frmBloqueo getInstancia(IHermesDevice device)
        {
            // The check keeps Add from throwing on a duplicate key.
            if (!instanciasFrmBloqueo.ContainsKey(device))
            {
                instanciasFrmBloqueo.Add(device, new frmBloqueo(device));
            }

            return instanciasFrmBloqueo[device];
        }

        public static void eliminaInstancia(IHermesDevice device)
        {
            // An unknown device is ignored rather than treated as an error.
            if (instanciasFrmBloqueo.ContainsKey(device))
            {
                instanciasFrmBloqueo.Remove(device);
            }
        }

        public frmBloqueo(IHermesDevice device)
            : base(device) 
        {
            this.boton.Gesture += new EventHandler<ButtonGestureEventArgs>(boton_Gesture);
        }


        protected override void OnHidden()
        {
            // The base handling runs before Destroy.
            base.OnHidden();
            this.Destroy();
            return;
        }

        private void boton_Gesture(object sender, ButtonGestureEventArgs e)
        {
            // Other gesture types leave the form visible.
            if (e.GestureType == GestureType.SingleClick)
            {
                Hide();
            }
            return;
        }



        protected override string GetResourceFormName()
        {
            return "frmBloqueo";
        }
    }
}
