/*
 * Provides one list-selection form per Hermes device, exposing its list, accept and cancel buttons
 * and selected elements through IFormLista. getInstancia builds the form for a device on first
 * request and returns the cached one afterwards; eliminaInstancia drops it, and Destroy calls that
 * before the base teardown so the next request builds a fresh form. Callers run Init to set the
 * clerk and header texts before use.
 */
namespace GALVONIA.VO.App.SolFrontend
{
    using System.Collections.Generic;
    using GALVONIA.POS.BusinessLayer;
    using GALVONIA.WelraNor.Hermes;
    using GALVONIA.WelraNor.Hermes.Forms;
    using GALVONIA.VO.App.SolFrontend.Logic;
    
    class frmModificadores : BusinessForm, IFormLista
    {
        /// <summary>
        /// Static cache shared by every caller, keyed by the device object itself, so each device
        /// maps to at most one form.
        /// </summary>
        private static Dictionary<IHermesDevice, frmModificadores> devicesInstanciasCreadas = new Dictionary<IHermesDevice, frmModificadores>();

        private Panel Panel133;
        private Button Button134;
        private ToggleButton ToggleButton135;
        private ToggleButton ToggleButton136;
        private Button Button137;
        private Label _lblHeader;
        private Label _lblTarget;
        private List _lstTables;

        public IClerk Clerk { get; set; }

        public GALVONIA.WelraNor.Hermes.IHermesDevice Device { get; set; }
         
        public object Tag { get; set; }

        public List Lista
        {
            get
            {
                return _lstTables;
            }
        }

        public Button BotonAceptar
        {
            get { return Button137; }
        }

        public Button BotonCancelar
        {
            get { return Button134; }
        }

        public  List<object> ElementosSeleccionados { get; set; }

        public frmModificadores(IHermesDevice device)
            : base(device)
        {
            // Kept so Destroy can remove the matching cache entry for this device.
            this.Device = device;

            //desactivamos el modo pulsado/soltado de los botones, para que se envie el evento click
            ((Widget)Button134).Enabled = true;
            ((Widget)Button137).Enabled = true;
        }

        public void Init(IClerk clerk, string headerText, string targetText)
        {
            this.Clerk = clerk;
            _lblHeader.Text = headerText;
            _lblTarget.Text = targetText;
            // Reset on every Init so a reused cached form doesn't carry a previous caller's value.
            Tag = null;
        }

        public static frmModificadores getInstancia(IHermesDevice device)
        {
            if (!devicesInstanciasCreadas.ContainsKey(device))
            {
                devicesInstanciasCreadas.Add(device, new frmModificadores(device));
            }

            return devicesInstanciasCreadas[device]; 
        }

        public static void eliminaInstancia(IHermesDevice device)
        {
            // The key check makes removal a no-op for a device with no cached form.
            if (devicesInstanciasCreadas.ContainsKey(device))
            {
                devicesInstanciasCreadas.Remove(device);
            }
        }

        public override void Destroy()
        {
            eliminaInstancia(Device);
            base.Destroy();
        }

        protected override string GetResourceFormName()
        {
            return "frmModificadores";
        }
    }
}
