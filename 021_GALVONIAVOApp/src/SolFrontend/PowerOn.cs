/*
 * Startup form for a device. On load it builds the string table and the shared record sets, and
 * lays out a hidden progress bar. Once loaded, it compares the device's resource and data
 * checksums with those saved in a per-device text file and downloads whatever differs, showing
 * progress. At the end of each download it asks the device for its new checksum and writes it back
 * to the file. Login opens directly when both checksums already match, otherwise from the checksum
 * callbacks. A non-USB device whose resources differ first asks the user before syncing.
 */
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.FileIO;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.HermesManager;
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes.Data;
using System.IO;

using Lantavia.fo;
using NLog;
using GALVONIA.VO.App.SolFrontend.Logic;

namespace GALVONIA.VO.App.SolFrontend
{
    /// <summary>
    /// Formulario C#.
    /// </summary>
    /// <remarks>
    /// <para>
    /// En éste formulario realiza las operaciones de inicio y sincroniza datos y recursos de los dispositivos.
    /// </para>
    /// </remarks>
    class PowerOn : Form
    {
        private static Logger _logger = LogManager.GetLogger("GALVONIA.Demo.App.Forms.PowerOn");
        /// <summary>
        /// Static, so one dictionary is shared by every PowerOn instance on every device.
        /// </summary>
        static IDictionary<string, RecordSet> _recordsets_precargados = new Dictionary<string, RecordSet>();
        ConnectionType _deviceConnectionType;

        ProgressBar _progress = null;
        Label _lblProgress = null;

        #region Bandera de Sincronización
        bool _resInSync = false;
        bool _dataInSync = false;
        #endregion

        public PowerOn(IHermesDevice device, ConnectionType connType) : base(device) { _deviceConnectionType = connType; }

        /// <summary>
        /// Only the first call with an empty dictionary builds the record sets; later devices reuse
        /// them. Each device still gets the dictionary stored in its Tag under "RecordSets", which
        /// requires that Tag to be an IDictionary&lt;string, object&gt;.
        /// </summary>
        private void BuildRecordSets()
        {
            lock (_recordsets_precargados)
            {
                if (_recordsets_precargados.Count == 0)
                    _recordsets_precargados = BusinessForm.BuildRecordSets(Device);
                ((IDictionary<string, object>)((IDevice)Device).Tag)["RecordSets"] = _recordsets_precargados;
            }
        }

        private void BuildStringTable()
        {
           BusinessForm.BuildStringTable(Device);
        }

        /// <summary>
        /// The string table and record sets are built before any controls, so they exist by the
        /// time OnLoaded starts syncing.
        /// </summary>
        protected override void OnLoad()
        {
            BuildStringTable();
            BuildRecordSets();

            #region Layout
            _progress = new ProgressBar(this);
            _progress.Visible = false;
            _progress.Left = 31;
            _progress.Width = 210;
            _progress.Top = 375;
            _progress.Height = 26;

            _lblProgress = new Label(this);
            _lblProgress.Visible = false;
            _lblProgress.Width = 100;
            // Right-aligns the percentage label to the bar's right edge (31 + 210 - 100 = 141) and
            // places it just above the bar (375 - 25 = 350).
            _lblProgress.Left = _progress.Left + _progress.Width - _lblProgress.Width;
            _lblProgress.Top = _progress.Top - 25;
            _lblProgress.Height = 25;
            _lblProgress.TextAlignment = HorizontalAlignment.Right;
            #endregion
        }
        private void SetStringTable()
        {
            Device.Data.SetStringTable(BusinessForm.GetStringTable(Device));
        }

        protected override void OnLoaded()
        {
            /* 2016-01-07 sacamos la inicialización de mesas al front end */
            
            Lantavia.fo.Tablas.cabticket.desbloquearMesas(Device.SerialNumber);
            
            // The header is created on every load but gets text only when a sync starts.
            Label lblHeader = new Label(this);
            lblHeader.Left = 2;
            lblHeader.Width = 268;
            lblHeader.Top = 2;
            lblHeader.Height = 25;
            lblHeader.TextAlignment = HorizontalAlignment.Center;
            lblHeader.Style = "Yellow";

            #region Checksum
            // Both flags start false. They become true only when the checksum file exists, the
            // device is an ISol and its values match. A missing file therefore makes both data and
            // resources download.
            int resChkSum, dataChkSum;
            bool checksumFileOk = ReadChecksum(out resChkSum, out dataChkSum);
            if (checksumFileOk && Device is ISol)
            {
                ISol sol = (ISol)this.Device;
                if (sol.ResourceChecksum == resChkSum)
                    this._resInSync = true;
                if (sol.DataChecksum == dataChkSum) this._dataInSync = true;
            }

            #endregion
                
            // Downloads data and then resources, each only when its flag is false. Both downloads
            // and their checksum requests take callbacks, so login is reached from
            // DataChecksumReceived or ResChecksumReceived rather than here.
            Action importarCallback = () =>
            {
                if (!this._dataInSync || !this._resInSync)
                {
                    lblHeader.Visible = true;
                    _lblProgress.Visible = true;
                    _progress.Visible = true;
                }
                if (!this._dataInSync)
                {
                    LANTAVIASingleton.Instance.Log(Device.SerialNumber + " is NOT IN SYNC --> downloading data.");
                    lblHeader.Text = "Sincronizando datos";
                    _lblProgress.Text = "0%";
                    _progress.Value = 0;

                    IDictionary<string, RecordSet> recs = BusinessForm.GetRecordSets(Device);
                    int totalRecs = recs.Count;
                    int currentRec = 0;
                    foreach (RecordSet rs in recs.Values)
                    {
                        Device.Data.Download(rs);
                        currentRec++;
                        // Progress is taken before each record set counts as done. With 4 sets it
                        // reports 0, 25, 50 and 75, and reaches 100 after the string table. With
                        // no record sets the loop body never runs, so there is no division by
                        // zero.
                        SetProgress(((currentRec - 1) * 100) / totalRecs);
                    }
                    Device.Data.Download(BusinessForm.GetStringTable(Device));
                    SetProgress(100);
                    // The checksum arrives in DataChecksumReceived, which saves it. It opens login
                    // only if resources were already in sync; otherwise the resource download
                    // below leads to login.
                    Device.Data.GetChecksum(DataChecksumReceived);
                }
                if (!this._resInSync)
                {
                    LANTAVIASingleton.Instance.Log(Device.SerialNumber + " is NOT IN SYNC --> downloading resources.");
                    lblHeader.Text = "Sincronizando recursos gráficos";
                    _lblProgress.Text = "0%";
                    _progress.Value = 0;

                    // ResDownloadProgress receives each percentage and requests the resource
                    // checksum once it reaches 100.
                    Device.Resources.Download(ResDownloadProgress);
                }
            };

            // Only an out-of-date resource checksum on a non-USB connection triggers the question.
            // Data that differs alone goes straight to importing.
            if (this._deviceConnectionType != ConnectionType.USB && !this._resInSync)
            {
                MessageBox.Show(Device, "La sincronización del dispositivo debería realizarse en la base. ¿Sincronizar?", MessageBoxButtons.YesNo, null, (MessageBoxCloseReason reason, object state) => 
                    {
                        if (reason == MessageBoxCloseReason.Yes)
                        {
                            importarCallback();
                        }
                        else
                        {
                            // Declining leads to a message that reopens each time it closes, so
                            // the device stays on this form.
                            ShowWontGoOnMsgBox();
                        }
                    });
            }
            else
            {
                // Siempre importamos (depende de si hay o no algo distinto que ponga a jalar las flags de sincro de datos de otro modo eliminaríamos esto y validaríamos).
                importarCallback();

                // Eliminamos las instancias de  bloqueo, selectTable y modificadores (por el problema puntual  de la pila en los PDA).
                eliminaInstanciasFormularios(Device);


                // When either flag is false, login is left to the checksum callbacks started
                // inside importarCallback.
                if (_dataInSync && _resInSync) {  
                    LANTAVIASingleton.Instance.Log(Device.SerialNumber + " is in SYNC --> goto LOGIN.");
                    ShowLogin();
                }
                 LANTAVIASingleton.Instance.Log(Device.SerialNumber + " final PowerOn.OnLoaded()");
            }
        }

        /// <summary>
        /// Elimina las instancias de los formularios de bloqueo, modificadores y selección de mesa.
        /// </summary>
        private void eliminaInstanciasFormularios(IHermesDevice device) {
            frmBloqueo.eliminaInstancia(device);
            frmModificadores.eliminaInstancia(device);
            dlgSelectTable.eliminaInstancia(device);
            dlgSelectTableGestures.eliminaInstancia(device);
        }

        private void ShowWontGoOnMsgBox()
        {
            MessageBox.Show(Device, "La sincronización del dispositivo debe realizarse en la base.", MessageBoxButtons.OK, null, MsgBoxClosed);
        }

        /// <summary>
        /// Reopens the same OK message on every close, whatever the reason.
        /// </summary>
        private void MsgBoxClosed(MessageBoxCloseReason reason, object state)
        {
            ShowWontGoOnMsgBox();
        }
        
        protected override void OnDisposed()
        {

            SOLApp.Instance.Log("PowerOn.OnDisposed");
            base.OnDisposed();
            Console.WriteLine("(" + this.ToString() + ") disposed");

        }

        /// <summary>
        /// At 100 percent, the checksum request leads to ResChecksumReceived, which saves it and
        /// opens login.
        /// </summary>
        private void ResDownloadProgress(int percent)
        {
            SetProgress(percent);
            if (percent == 100) Device.Resources.GetChecksum(ResChecksumReceived);
        }

        /// <summary>
        /// Device.Transmit is called after each update so the device shows the new progress while
        /// the download loop is still running.
        /// </summary>
        private void SetProgress(int percent)
        {
            _lblProgress.Text = percent.ToString() + "%";
            if (_progress != null) _progress.Value = percent;
            Device.Transmit();
        }

        /// <summary>
        /// Reads the file first so the saved data checksum is rewritten unchanged next to the new
        /// resource value. ResChecksumReceived always opens login.
        /// </summary>
        private void ResChecksumReceived(int checksum)
        {
            int resChkSum, dataChkSum;
            ReadChecksum(out resChkSum, out dataChkSum);
            WriteChecksum(checksum, dataChkSum);
            ShowLogin();
        }

        /// <summary>
        /// Keeps the stored resource checksum and replaces only the data value.
        /// </summary>
        private void DataChecksumReceived(int checksum)
        {
            int resChkSum, dataChkSum;
            ReadChecksum(out resChkSum, out dataChkSum);
            WriteChecksum(resChkSum, checksum);
            if (this._resInSync) ShowLogin();
        }

        /// <summary>
        /// Overwrites the file with four lines: a label, the resource checksum, a label, the data
        /// checksum. ReadChecksum expects exactly this order.
        /// </summary>
        private void WriteChecksum(int resChkSum, int dataChkSum)
        {
            using (StreamWriter sw = new StreamWriter(GetChkSumFilePath(), false))
            {
                sw.WriteLine("CHKSUM for res");
                sw.WriteLine(resChkSum.ToString());
                sw.WriteLine("CHKSUM for data");
                sw.WriteLine(dataChkSum.ToString());
            }
        }

        /// <summary>
        /// Returns false only when the file is missing, with both outputs left at 0. A line that
        /// does not parse also gives 0, but the result is still true.
        /// </summary>
        private bool ReadChecksum(out int resChkSum, out int dataChkSum)
        {
            resChkSum = 0;
            dataChkSum = 0;
            string chkFilePath = GetChkSumFilePath();
            if (!File.Exists(chkFilePath)) return false;
            using (StreamReader sw = new StreamReader(chkFilePath))
            {
                sw.ReadLine();
                string num = sw.ReadLine();
                if (!int.TryParse(num, out resChkSum)) resChkSum = 0;
                sw.ReadLine();
                num = sw.ReadLine();
                if (!int.TryParse(num, out dataChkSum)) dataChkSum = 0;
            }
            return true;
        }

        /// <summary>
        /// One file per device under the application start path, named
        /// DeviceType.SerialNumber.chksum.txt.
        /// </summary>
        private string GetChkSumFilePath()
        {
            return Path.Combine(SOLApp.Instance.Business.ApplicationStartPath, Device.DeviceType.ToString() + "." + Device.SerialNumber.ToString() + ".chksum.txt");
        }

        /// <summary>
        /// Installs the downloaded string table on the device before the login form opens. For an
        /// ISol with Bluetooth, it also requests its services, handled by BTServicesReceived.
        /// </summary>
        private void ShowLogin()
        {
            SetStringTable();

            if (Device is ISol)
            {
                ISol sol = (ISol)Device;
                if (sol.Bluetooth != null)
                    sol.Bluetooth.GetBTServices(BTServicesReceived);
            }

            frmLogin f = new frmLogin(Device);
            f.Show();   
        }

        private void BTServicesReceived()
        {
            ISol sol = (ISol)Device;
        }


    }
}
