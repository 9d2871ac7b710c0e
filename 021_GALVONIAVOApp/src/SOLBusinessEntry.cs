/*
 * Sets up the business layer and links devices to the belt printer. The constructor initializes
 * ActiveRecord, creates the BusinessFacade and hooks its bill and price handlers. When a HermesSOL
 * device powers on, it is registered once, its resources are loaded and the facade is attached to
 * its Tag, and a PowerOn form is shown every time. When a bill finishes, the handler finds the
 * device whose logged-in user is that clerk and queues a print on each of its Bluetooth belt
 * printers through one shared PrinterSpooler. The device list is locked by its callers, not by
 * itself.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.WelraNor.HermesManager;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.App.SolFrontend;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.App {
    /// <summary>
    /// List of known devices without duplicates. It has no locking of its own; BusinessEntry locks
    /// on it.
    /// </summary>
    class BusinessDeviceHandler : IEnumerable<IHermesDevice> {
        /// <summary>
        /// A device already in the list is ignored, so power-on events that repeat do not add it
        /// twice.
        /// </summary>
        public void Add(IHermesDevice device) {
            if (!Contains(device)) {
                _knownDevices.Add(device);
            }
        }

        public bool Contains(IHermesDevice device) {
            return _knownDevices.Contains(device);
        }

        /// <summary>
        /// The setter writes the slot directly and skips the duplicate check that Add applies.
        /// </summary>
        public IHermesDevice this[int index] {
            get { return _knownDevices[index]; }
            set { _knownDevices[index] = value; }
        }

        public int Count {
            get{return _knownDevices.Count;}
        }

        /// <summary>
        /// Linear search that returns the first device whose logged-in user is == clerk, which is
        /// reference equality for interface types. It returns null if no device matches.
        /// </summary>
        public IHermesDevice GetByLoggedInClerk(IClerk clerk) {
            foreach (IHermesDevice device in _knownDevices) {
                if (clerk == BusinessForm.GetLoggedInUser(device))
                    return device;
            }
            return null;
        }

        #region IEnumerable<IHermesDevice> Members

        public IEnumerator<IHermesDevice> GetEnumerator() {
            return _knownDevices.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {
            return _knownDevices.GetEnumerator();
        }

        #endregion

        private IList<IHermesDevice> _knownDevices = new List<IHermesDevice>();
    }

    public class BusinessEntry {
        public BusinessFacade BusinessFacade;

        #region Propiedades
        private string _applicationStartPath;
        /// <summary>
        /// Falls back to Application.ExecutablePath when null or empty. That path includes the
        /// executable's file name.
        /// </summary>
        public string ApplicationStartPath {
            get {
                if (string.IsNullOrEmpty(_applicationStartPath)) _applicationStartPath = System.Windows.Forms.Application.ExecutablePath;
                return _applicationStartPath; }
            set { _applicationStartPath = value; }
        }

        /// <summary>
        /// Dicha path pertenece a los resources donde se guardan los PNG
        /// </summary>
        public string ResourcesPath {
            // Only "" triggers the default, which is resolved against the current working
            // directory. A null value is returned as is.
            get { if (_resourcesPath == "") _resourcesPath = Path.GetFullPath(@"Resources\Sol"); return _resourcesPath; }
            set { _resourcesPath = value; }
        }
        #endregion


        /// <summary>
        /// The business layer is ready as soon as the object exists. The log call inside creates
        /// the SOLApp singleton if none exists yet.
        /// </summary>
        public BusinessEntry() {
            InitBusinessLayer();
        }

        private void InitBusinessLayer() {
            SOLApp.Instance.Log("Inicializando businesslayer...");
            // ActiveRecord is initialized before the facade is created and its handlers are
            // attached.
            Lantavia.fo.LANTAVIASingleton.Instance.InicializarActiveRecord();
            BusinessFacade = new BusinessFacade();
            BusinessFacade.ProcessBonPrice += _facade_ProcessBonPrice;
            BusinessFacade.ProcessOrderPrice += _facade_ProcessOrderPrice;
            BusinessFacade.ProcessBill += _facade_ProcessBill;
        }

        /// <summary>
        /// Logs each payment, or the bon total when payments is null, and then prints the bill on
        /// the clerk's device.
        /// </summary>
        private ActionResult _facade_ProcessBill(IClerk clerk, IBon bon, IList<IBonPayment> payments) {
            Console.WriteLine("Bon for account " + bon.Account.Name + " finished.");
            if (payments != null)
                foreach (IBonPayment payment in payments)
                    Console.WriteLine("\t" + payment.Money.ToString());
            else
                Console.WriteLine("\t" + bon.Actions.GetPrice().Data.ToString());

            ISol sol;
            // Locked because HandleHermesDevicePowerOn adds to the same list.
            lock (_deviceHandler) {
                sol = _deviceHandler.GetByLoggedInClerk(clerk) as ISol;
            }
            // With no device for the clerk, a device that is not ISol, or no Bluetooth, nothing
            // prints. The bill still returns OK.
            if (sol != null) {
                if (sol.Bluetooth != null) {

                    IList<IBTService> services = sol.Bluetooth.BTServices;
                        foreach (IBTService service in services) {
                            // Each matching belt printer gets its own PrintData, so a device with
                            // two belt printers prints the bill twice.
                            if (service.BTServiceType == BTServiceType.Printing && service is IBeltPrinter) {
                                PrinterSpooler.PrintData line = new PrinterSpooler.PrintData(sol, (IBeltPrinter)service, clerk, bon, payments);
                                _spooler.DoPrintout(line);
                            }
                        }
                }
            }

            return ActionResult.OK;
        }

        /// <summary>
        /// Casts to the concrete Order; any other IOrder implementation throws InvalidCastException
        /// here.
        /// </summary>
        private GALVONIA.POS.BusinessLayer.Generic.ActionResult<decimal> _facade_ProcessOrderPrice(IOrder order) {
                decimal price = ((GALVONIA.VO.BusinessLayer.Objects.Order)order).GetTotal();
                return new GALVONIA.POS.BusinessLayer.Generic.ActionResult<decimal>(price, ActionResult.ActionState.OK);
        }

        private GALVONIA.POS.BusinessLayer.Generic.ActionResult<decimal> _facade_ProcessBonPrice(IBon bon) {
                decimal price = ((GALVONIA.VO.BusinessLayer.Objects.Bon) bon).GetTotal();
                return new GALVONIA.POS.BusinessLayer.Generic.ActionResult<decimal>(price, ActionResult.ActionState.OK);
        }


        /// <summary>
        /// Este método se llama cuando se enciende un HERMES
        /// </summary>
        /// <param name="e">Datos del Hermes encendido</param>
        public void HandleHermesDevicePowerOn(PowerOnEventArgs e) {
            if (e.Device.DeviceType == DeviceType.HermesSOL) {
                PowerOn powerOnDisplayForm;
                lock (_deviceHandler) {
                    // Registration, resource loading and tagging happen only the first time a
                    // device is seen.
                    if(!(_deviceHandler.Contains(e.Device))) {
                        _deviceHandler.Add(e.Device);
                        e.Device.Resources.Init(ResourcesPath);
                        // A Tag that is already set is left alone, so the facade is attached only
                        // when Tag was null.
                        if(e.Device.Tag == null) {
                            IDictionary<string, object> hermesExtraInfo = new Dictionary<string, object>(2);
                            e.Device.Tag = hermesExtraInfo;
                            hermesExtraInfo.Add("BusinessLayer", BusinessFacade);
                        }
                    }
                }
                // Created and shown outside the lock, on every power-on, including repeated ones.
                powerOnDisplayForm = new PowerOn(e.Device, e.ConnectionType);
                powerOnDisplayForm.Show();
            }
        }

        BusinessDeviceHandler _deviceHandler = new BusinessDeviceHandler();
        /// <summary>
        /// One spooler for all devices, so bills from different devices print one after another.
        /// </summary>
        PrinterSpooler _spooler = new PrinterSpooler();

        //Path por defecto de los recursos
        public string _resourcesPath = "";

        private IAsyncResult _printJobInProgress = null;
    }
}
