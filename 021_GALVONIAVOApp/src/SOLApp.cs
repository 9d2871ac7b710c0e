using System;
using System.IO;
using Lantavia.fo;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.WelraNor;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.WelraNor.HermesManager;
using GALVONIA.WelraNor.Utils;
using GALVONIA.POS.BusinessLayer;

namespace GALVONIA.VO.App {

    public sealed class SOLApp : IDisposable {
        private static SOLApp _instance = null;
        public VB6Galvonia galvoniaCOMVB6;

        public static SOLApp Instance {
            get {
                if (_instance == null) {
                    _instance = new SOLApp();
                    _instance.Log("Instancia SOLApp creada");
                }
                return _instance;
            }
        }

        public ILogger Logger { get; set; }
        public void Log(string message = "") {
            if (Logger != null)
                Logger.Log(message);
            else
                if (galvoniaCOMVB6 != null)
                    galvoniaCOMVB6.Log(message);
                else
                    Console.WriteLine(message);
        }

        WelraNorFacade _zalmetro = null;
        public BusinessEntry Business { get; set; }

        ~SOLApp() {
            if (galvoniaCOMVB6 != null) galvoniaCOMVB6.SocketVB6 = null;
            galvoniaCOMVB6 = null;
            Business = null;
            Logger = null;
            if (_zalmetro != null) { _zalmetro.Dispose(); _zalmetro = null; }
            Dispose();
        }

        /// <summary>
        /// Inicializa la lógica de los comandos SOL
        /// </summary>
        /// <param name="ResourcesPath">La path de los recursos</param>
        /// <param name="ApplicationStartPath">La path de la aplicación</param>
        public void InitBusiness(string ResourcesPath, string ApplicationStartPath) {
            try {
                Business = new BusinessEntry();
                Business.ApplicationStartPath = ApplicationStartPath;
                Business.ResourcesPath = ResourcesPath;
                Log("ResourcesPath: " + Business.ResourcesPath);
            } catch (Exception ex) { zalmetro_ErrorProvider(this, new ErrorProviderEventArgs(ex)); }
        }

        /// <summary>
        /// Inicializa la conexión con el dock o radio.
        /// </summary>
        /// <param name="rs232Port">El puerto al que se conecta. Activando el Debug se puede conectar por IP enviando el puerto a 0</param>
        /// <param name="resetChkSums">Reinicia los checksums para forzar la actualización de los datos (SOLO PARA DESARROLLO)</param>
        public void InitDockConnection(string rs232Port, bool resetChkSums) {
            LANTAVIASingleton.Instance._log = new LANTAVIASingleton.delegadoLog(Log);

            try {
                //Se crea el facade que hace de pasarela a los dispositivos
                _zalmetro = new WelraNorFacade();

                _zalmetro.ErrorProvider += new EventHandler<ErrorProviderEventArgs>(zalmetro_ErrorProvider);
                _zalmetro.Connected += new EventHandler(zalmetro_Connected);
                OMConfig config = new OMConfig( rs232Port, System.Environment.MachineName);

                if (LANTAVIASingleton.Instance.IP_debug != "" && LANTAVIASingleton.Instance.IP_debug != null) {
                    config.EnableEthernet = true;
                    config.LocalIpAddress = System.Net.IPAddress.Parse(LANTAVIASingleton.Instance.IP_debug);
                }

                if (rs232Port == "" || rs232Port == "0" || rs232Port == "COM0" || rs232Port == "COM" || (LANTAVIASingleton.Instance.IP_debug != "" && LANTAVIASingleton.Instance.IP_debug != null)) {
                    Log("Waiting for incomming connections on the ethernet.");
                    config.EnableEthernet = true;
                    config.EnableRadio = false;
                    config.EnableOmb4 = true;
                } else {
                    config.EnableRadio = true;
                    Log("Creando conexión a " + rs232Port);
                }

                _zalmetro.Open(config);

                //Opcionalmente elimina los checksums cesta vez, re-enviando todo de nuevo.
                if (resetChkSums) {
                    string[] filePaths = Directory.GetFiles(Business.ApplicationStartPath, "*.chksum.txt"); // PowerOn writes them there
                    foreach (string filePath in filePaths)
                        File.Delete(filePath);
                }
                if (_zalmetro != null)
                    if (_zalmetro.Hermes != null)
                        _zalmetro.Hermes.DevicePowerOn += Hermes_DevicePowerOn;
            } catch (Exception ex) {
                Log("Init ex=" + ex.ToString());
                Dispose();
                throw;
            }
        }

        /// <summary>
        /// Cierra la conexión
        /// </summary>
        public void Close() {
            if (_zalmetro != null) {
                _zalmetro.Close();
                Log("Conexión cerrada");
            }
        }

        /// <summary>
        /// Callback del evento DevicePowerOn que se lanza cuando un dispositivo se enciende/empareja/boot
        /// </summary>
        /// <param name="sender">The WelraNor.Hermes object that fires the event</param>
        /// <param name="e">An PowerOnEventArgs event object containing the Device and rs232ConnectionType of the powered device</param>
        private void Hermes_DevicePowerOn(object sender, PowerOnEventArgs e) {
            try {
                Log("DevicePowerOn snr: " + e.Device.SerialNumber.ToString());
                Business.HandleHermesDevicePowerOn(e);
            } catch (Exception ex) { zalmetro_ErrorProvider(sender, new ErrorProviderEventArgs(ex)); }
            
        }


        /// <summary>
        /// Evento que espera la conexión.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zalmetro_Connected(object sender, EventArgs e) {
            try { SOLApp.Instance.Log("¡¡ CONECTADO !!"); } catch (Exception ex) { zalmetro_ErrorProvider(sender, new ErrorProviderEventArgs(ex)); }
        }

        /// <summary>
        /// Evento ante cualquier error
        /// </summary>
        /// <param name="sender">El objeto que lanza el error</param>
        /// <param name="e">Evento del error</param>
        private void zalmetro_ErrorProvider(object sender, ErrorProviderEventArgs e) {

            if (LANTAVIASingleton.Instance._errorProvider != null) {
                LANTAVIASingleton.Instance._errorProvider(sender, e.Exception);

            } else {
                ConsoleColor ccTemp = Console.ForegroundColor;
                Console.ForegroundColor = ConsoleColor.Red;
                Log("***********************************************************************");
                Log("ERROR RECEIVED:\n" + e.ErrorMessage);
                Log("");
                Console.ForegroundColor = ConsoleColor.DarkGray;
                Log("EXCEPTION:\n" + e.Exception.ToString());
                Console.ForegroundColor = ConsoleColor.Red;
                Log("***********************************************************************");
                Console.ForegroundColor = ccTemp;

            }
        }


        public void Dispose() {
            Log("GALVONIA.VO.App.SOLApp.Dispose");
            if (_zalmetro != null) {
                _zalmetro.Dispose();
                _zalmetro = null;
            }
            Business = null;
            GC.SuppressFinalize(this);
        }
    }


}
