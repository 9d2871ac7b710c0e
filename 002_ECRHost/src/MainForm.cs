/*
 * Runs a tray-resident host window that reads settings from an INI file and builds one
 * cash-register server, chosen by the ECRType setting. It passes that server's log, error and data
 * events to the UI. Those handlers marshal to the UI thread with Invoke, so the window handle must
 * exist before they fire. Incoming data that starts with one of three host commands sends a
 * sender's queued commands to a register, clears that queue, or terminates the application. Menu
 * handlers toggle file and detailed logging in the INI file, open settings, show the version, and
 * stop the server before quitting.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using Garverio.IO;
using Garverio.IO.Cryptography;
using Garverio.ECR;
using Garverio.Sockets;
using System.Resources;

namespace ECRHost
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Settings key. A stored value of 1 turns logging to file on at startup, and
        /// mnuLogFileActive_Click writes "1" or "0" back.
        /// </summary>
        static string INI_LOG_FILE_ACTIVE = "LogFileActive";
        /// <summary>
        /// Settings key for detailed logging. InitCRServer reads it again to decide whether the
        /// server's OnLog event is subscribed.
        /// </summary>
        static string INI_DETAILED_LOG_ACTIVE = "DetailedLogActive";

        #region Costruttore

        /// <summary>
        /// The designer controls must exist first, because InitializeApplication writes to
        /// lblVersion, notifyIcon and the menu items.
        /// </summary>
        public MainForm()
        {
            InitializeComponent();
            InitializeApplication();
        }

        #endregion

        #region Inizializzazioni

        /// <summary>
        /// Order matters here. HandleCreated is subscribed first so the startup log entry is
        /// written whenever the handle appears. Settings are loaded before the log flags are read.
        /// LogManager exists before InitCRServer, whose catch block logs failures. The test menu
        /// items are hidden last, whether or not the server started.
        /// </summary>
        private void InitializeApplication()
        {
            HandleCreated += new EventHandler(MainForm_HandleCreated);
            Text = Application.ProductName;

            lblVersion.Text = "v" + AppCore.GetProgramVersion();

            WindowState = FormWindowState.Minimized;

            string sMsg = string.Format(Properties.Resources.APP_RUNNING, Application.ProductName);
            ShowBalloonTip(sMsg, ToolTipIcon.Info);

            // Puts the form at the bottom-right of the primary working area. For a working area
            // ending at x=1920 and a form 617 pixels wide, Left becomes 1303.
            Left = Screen.PrimaryScreen.WorkingArea.Right - Width;
            Top = Screen.PrimaryScreen.WorkingArea.Bottom - Height;

            HideApp();

            AppCore.Settings = new IniFile(AppCore.GetSettingsFilePath());

            AppCore.LogManager = new LogManager();
            AppCore.LogManager.OnLogAdded += LogManager_OnLogAdded;
            AppCore.LogManager.PrintTimestamp = true;
            AppCore.LogManager.Active = true;
            // Any stored value other than 1, including the default 0 for a missing key, leaves the
            // option off.
            bool bLogActive = AppCore.Settings.GetValue(INI_LOG_FILE_ACTIVE, 0) == 1;
            bool bDetailedLogActive = AppCore.Settings.GetValue(INI_DETAILED_LOG_ACTIVE, 0) == 1;

            mnuDetailedLogActive.Checked = bDetailedLogActive;
            // The log file name is set only when file logging is on; otherwise FileName is left as
            // LogManager created it.
            if (bLogActive)
            {
                mnuLogFileActive.Checked = bLogActive;
                AppCore.LogManager.FileName = AppCore.GetLogFilePath();
            }

            // Runs after the INI file is loaded and before InitCRServer reads the register
            // settings from AppCore.Settings.
            AppCore.InitSettingsByCmdLineArgs();
            InitCRServer();

            itmMnuToolsSendTest.Visible = false;
            itmMnuSendCloseDoc.Visible = false;
        }

        /// <summary>
        /// The 10 is the balloon timeout in milliseconds; the title is always the product name.
        /// </summary>
        private void ShowBalloonTip(string sMsg, ToolTipIcon icon)
        {
            notifyIcon.ShowBalloonTip(10, Application.ProductName, sMsg, icon);
        }

        /// <summary>
        /// Once the window handle exists, logs the startup message, plus an error entry when no
        /// known register type is configured. The null check covers a handle created before
        /// InitializeApplication assigns LogManager. Any exception is shown as an error balloon
        /// instead of propagating out of the event.
        /// </summary>
        private void MainForm_HandleCreated(object sender, EventArgs e)
        {
            try
            {
                if (AppCore.LogManager != null)
                {
                    AppCore.LogManager.Add(string.Format(Properties.Resources.APP_RUNNING, Application.ProductName));

                    if (AppCore.ECRType == ECRType.ECRNotSpecified)
                        AppCore.LogManager.Add(Properties.Resources.APP_ERROR + " " + Properties.Resources.APP_UNKNOW_ECR);
                }
            }
            catch(Exception ex)
            {
                ShowBalloonTip(ex.Message + " - " + ex.StackTrace, ToolTipIcon.Error);
            }
        }

        /// <summary>
        /// Reads ECRType (default ECRNotSpecified) and builds the matching server, with host IP and
        /// port taken from settings. It subscribes the data and error handlers, adds OnLog only
        /// when detailed logging is stored as 1, and then starts the server. Any failure, including
        /// an unknown type, lands in the catch block. The form therefore still comes up, with the
        /// error logged and shown in a balloon.
        /// </summary>
        private void InitCRServer()
        {
            try
            {
                AppCore.ECRType = (ECRType)AppCore.Settings.GetValue("ECRType", (int)ECRType.ECRNotSpecified);

                switch (AppCore.ECRType)
                {
                    case ECRType.ECRCustomDLL:
                        // A stored connection type of 0 selects TCP; any other value selects UDP.
                        ECRCustomDLLConnectionType connection = AppCore.Settings.GetValue("CustomDLLConnectionType",
                                                                                          Constants.DEF_CUSTOMDLL_CONNECTION_TYPE) == 0 ?
                                                                                          ECRCustomDLLConnectionType.tcp : ECRCustomDLLConnectionType.udp;

                        AppCore.CRServer = new CustomDLLServer(AppCore.Settings.GetValue("HostIP", Constants.DEF_LOCAL_IP),
                                                                AppCore.Settings.GetValue("HostPort", Constants.DEF_LOCAL_PORT), false,
                                                                AppCore.Settings.GetValue("ECRIP", ""),
                                                                AppCore.Settings.GetValue("ECRPort", Constants.DEF_CUSTOMDLL_ECRPORT), connection);
                        AppCore.CRServer.OnDataReceived += CRServer_OnDataReceived;
                        AppCore.CRServer.OnError += CRServer_OnError;
                        if (AppCore.Settings.GetValue(INI_DETAILED_LOG_ACTIVE, 0) == 1)
                            AppCore.CRServer.OnLog += new TCPAServer.LogEvent(CRServer_OnLog);
                        AppCore.CRServer.Start();
                        break;
                    case ECRType.ECR3IDLL:
                        AppCore.CRServer = new ECR3IDLLServer(AppCore.Settings.GetValue("HostIP", Constants.DEF_LOCAL_IP),
                                                                AppCore.Settings.GetValue("HostPort", Constants.DEF_LOCAL_PORT), false,
                                                                AppCore.Settings.GetValue("ECRIP", ""));
                        AppCore.CRServer.OnDataReceived += CRServer_OnDataReceived;
                        AppCore.CRServer.OnError += CRServer_OnError;
                        if (AppCore.Settings.GetValue(INI_DETAILED_LOG_ACTIVE, 0) == 1)
                            AppCore.CRServer.OnLog += new TCPAServer.LogEvent(CRServer_OnLog);
                        AppCore.CRServer.Start();
                        break;
                    // For this type and ECRMicrelec, Open is called after Start. btnQuit_Click
                    // calls the matching Close before Stop.
                    case ECRType.ECRISwingDLL:
                        AppCore.CRServer = new ECRISwingDLLServer(AppCore.Settings.GetValue("HostIP", Constants.DEF_LOCAL_IP),
                                                                AppCore.Settings.GetValue("HostPort", Constants.DEF_LOCAL_PORT), false);
                        AppCore.CRServer.OnDataReceived += CRServer_OnDataReceived;
                        AppCore.CRServer.OnError += CRServer_OnError;
                        if (AppCore.Settings.GetValue(INI_DETAILED_LOG_ACTIVE, 0) == 1)
                            AppCore.CRServer.OnLog += new TCPAServer.LogEvent(CRServer_OnLog);
                        AppCore.CRServer.Start();

                        (AppCore.CRServer as ECRISwingDLLServer).Open();
                        break;
                    case ECRType.ECREpsonFiscalPrint:


                        // The stored password is decrypted only when it is non-blank. A blank or
                        // whitespace-only value passes an empty password to the server.
                        string sPassword = AppCore.Settings.GetValue("ECRPassword", Constants.DEF_EPSON_PASSWORD);
                        string sPasswordDec = "";
                        if(sPassword.Trim()!="")
                        {
                            sPasswordDec = SimpleEncrypter.DecryptShl(sPassword);
                        }
                        
                        // Unlike the other types, the register port here is a fixed constant
                        // rather than a value read from settings.
                        AppCore.CRServer = new ECREpsonFiscalPrintServer(AppCore.Settings.GetValue("HostIP", Constants.DEF_LOCAL_IP),
                                                                AppCore.Settings.GetValue("HostPort", Constants.DEF_LOCAL_PORT), false,
                                                                AppCore.Settings.GetValue("ECRIP", ""),
                                                                Constants.DEF_EPSONFP_ECRPORT,
                                                                AppCore.Settings.GetValue("ECRUsername", Constants.DEF_EPSON_USERNAME),
                                                                sPasswordDec);
                        AppCore.CRServer.OnDataReceived += CRServer_OnDataReceived;
                        AppCore.CRServer.OnError += CRServer_OnError;
                        if (AppCore.Settings.GetValue(INI_DETAILED_LOG_ACTIVE, 0) == 1)
                            AppCore.CRServer.OnLog += new TCPAServer.LogEvent(CRServer_OnLog);
                        AppCore.CRServer.Start();
                        break;
                    case ECRType.ECRMicrelec:
                        // A missing ECRIP key falls back to a loopback default here, whereas the
                        // other types default to an empty string.
                        AppCore.CRServer = new ECRMicrelecServer(AppCore.Settings.GetValue("HostIP", Constants.DEF_LOCAL_IP),
                                                                AppCore.Settings.GetValue("HostPort", Constants.DEF_LOCAL_PORT), false,
                                                                AppCore.Settings.GetValue("ECRIP", "127.0.0.1"),
                                                                AppCore.Settings.GetValue("ECRPort", Constants.DEF_MICRELEC_ECRPORT));
                        AppCore.CRServer.OnDataReceived += CRServer_OnDataReceived;
                        AppCore.CRServer.OnError += CRServer_OnError;
                        if (AppCore.Settings.GetValue(INI_DETAILED_LOG_ACTIVE, 0) == 1)
                            AppCore.CRServer.OnLog += new TCPAServer.LogEvent(CRServer_OnLog);
                        AppCore.CRServer.Start();
                        (AppCore.CRServer as ECRMicrelecServer).Open();
                        break;
                    // An unset or unrecognised ECRType shows the window and an error balloon. It
                    // then throws, so the catch below also writes the message to the log.
                    default:
                        string err = Properties.Resources.APP_UNKNOW_ECR;
                        ShowApp();
                        ShowBalloonTip(err, ToolTipIcon.Error);
                        throw new Exception(err);
                }
            }
            catch (Exception ex)
            {
                // Reading Handle creates the window handle if it does not exist yet. That raises
                // HandleCreated and lets LogManager_OnLogAdded call Invoke for the error entry
                // added next.
                IntPtr waitHandle = this.Handle;

                AppCore.LogManager.Add(ex.Message);
                ShowBalloonTip(ex.Message, ToolTipIcon.Error);
            }


        }

        #endregion

        #region Événements des objets métier

        /// <summary>
        /// Forwards detailed server traces to the log, prefixed with a space. It is subscribed only
        /// when detailed logging was on at startup. Exceptions from logging are swallowed so they
        /// do not propagate into the server.
        /// </summary>
        void CRServer_OnLog(object sender, string data)
        {
            try
            {
                AppCore.LogManager.Add(" " + data);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Logs each server error and shows it as a balloon. Exceptions are swallowed so a failing
        /// log or UI call does not propagate back into the server's event raiser.
        /// </summary>
        void CRServer_OnError(object sender, string data)
        {
            try
            {
                AppCore.LogManager.Add(Properties.Resources.APP_ERROR + " " + data);
                ShowBalloonTip(Properties.Resources.APP_ERROR + " " + data, ToolTipIcon.Error);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Lights the received-data indicator, extracts the sender and register addresses, and
        /// checks whether the text starts with a host command. A matched command sets data to an
        /// empty string through the ref parameter before acting; other data is left unchanged. The
        /// finally block hides the indicator on every exit, including the early returns and any
        /// exception, which is not caught here.
        /// </summary>
        void CRServer_OnDataReceived(object sender, ref string data)
        {
            try
            {
                //Display the blink LED
                LedStatus_ShowDataReceived(true);

                // Placeholders only; GetDataInfo overwrites all three.
                string senderIP="", ecrIP = "";
                int ecrPort = 0;
                GetDataInfo(sender, data, ref senderIP, ref ecrIP, ref ecrPort);

                // Commands are tested in this order and only the first match runs; each match
                // returns straight away.
                if(data.StartsWith(ECRHostCommands.SendToECR))
                {
                    data = "";
                    // Sends this sender's queued commands to the register address and port taken
                    // from the message. These are an empty string and 0 when the message carried
                    // no such fields.
                    AppCore.CRServer.SendCommandQueue(senderIP, ecrIP, ecrPort);
                    return;
                }
                else if (data.StartsWith(ECRHostCommands.ClearQueue))
                {
                    data = "";
                    AppCore.CRServer.ClearQueue(senderIP);
                    return;
                }
                else if (data.StartsWith(ECRHostCommands.Kill))
                {
                    data = "";
                    AppCore.TerminateApplication();
                    return;
                }
            }
            finally
            {
                // nascondo il led
                LedStatus_ShowDataReceived(false);
            }
        }
        
        /// <summary>
        /// Splits data on the ASCII unit separator. Only a message of exactly three fields supplies
        /// a register address (second field) and port (third field). For "CMD␟HOST␟9100", ecrIP is
        /// "HOST" and ecrPort is 9100. A non-numeric third field leaves the port at 0, and any
        /// other field count leaves both at their defaults. The sender's IP comes from the socket's
        /// remote endpoint, so sender is expected to be a connected Socket; otherwise the lookup
        /// throws.
        /// </summary>
        void GetDataInfo(object sender, string data, ref string senderIP, ref string ecrIP, ref int ecrPort)
        {
            ecrIP = "";
            ecrPort = 0;

            string[] fields = data.Split('\u001F');
            if(fields.Length == 3)
            {
                ecrIP = fields[1];
                int.TryParse(fields[2], out ecrPort);
            }

            IPEndPoint remoteIpEndPoint = (sender as Socket).RemoteEndPoint as IPEndPoint;
            senderIP = remoteIpEndPoint.Address.ToString();
        }
        #endregion

        #region Gestione dell'uscita

        /// <summary>
        /// Asks for confirmation first; Cancel leaves everything running. On OK, it closes the
        /// register connection for the two types opened in InitCRServer, stops the server if it is
        /// active, then terminates the application. Shared by the Quit menu item and the close
        /// picture box.
        /// </summary>
        private void btnQuit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(string.Format(Properties.Resources.APP_ASK_TERMINATE, Application.ProductName), Application.ProductName,
                             MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                if (AppCore.CRServer != null && AppCore.CRServer.IsActive)
                {
                    if (AppCore.CRServer is ECRISwingDLLServer)
                        (AppCore.CRServer as ECRISwingDLLServer).Close();
                    if (AppCore.CRServer is ECRMicrelecServer)
                        (AppCore.CRServer as ECRMicrelecServer).Close();
                    AppCore.CRServer.Stop();
                }
                AppCore.TerminateApplication();
            }
        }

        #endregion

        #region Gestione icone di stato - Visualizza/Nasconde applicazione

        /// <summary>
        /// Show alone would leave the form minimized, so the state is set back to Normal.
        /// </summary>
        private void ShowApp()
        {
            this.Show();
            WindowState = FormWindowState.Normal;
        }

        /// <summary>
        /// Hiding rather than closing keeps the server running; a double-click on the tray icon
        /// brings the window back.
        /// </summary>
        private void HideApp()
        {
            this.Hide();            
        }

        private void notifyIcon_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            ShowApp();
        }

        #endregion

        #region Gestione dei thread

        /// <summary>
        /// Runs on whichever thread added the entry, so the list update is marshalled to the UI
        /// thread with Invoke. Invoke blocks until the update is done and needs the window handle
        /// to exist.
        /// </summary>
        void LogManager_OnLogAdded(object sender, string s)
        {
            this.Invoke(new System.Threading.ThreadStart(delegate()
                                                   {
                                                       lsbLog.Items.Add(s);
                                                       // Selecting the last item scrolls it into view;
                                                       // clearing the selection straight after leaves no
                                                       // row highlighted.
                                                       lsbLog.SelectedIndex = lsbLog.Items.Count - 1;
                                                       lsbLog.SelectedIndex = -1;

                                                   }));
        }

        /// <summary>
        /// Toggles the indicator on the UI thread. Failures, such as a missing or disposed handle,
        /// are ignored so data handling goes on.
        /// </summary>
        void LedStatus_ShowDataReceived(bool showLed)
        {
            try
            {
                this.Invoke(new ThreadStart(() => { pbStatusDataReceived.Visible = showLed; }));
            }
            catch
            {

            }
        }
        #endregion

        #region Bottoni interfaccia

        /// <summary>
        /// Opens the settings dialog modally; this handler does not apply any changes to the
        /// running server.
        /// </summary>
        private void btnConfig_Click(object sender, EventArgs e)
        {
            SettingsForm frmSettings = new SettingsForm();
            frmSettings.ShowDialog();
        }

        /// <summary>
        /// Minimizing sends the window to the tray only, since ShowInTaskbar is false and HideApp
        /// hides the form itself.
        /// </summary>
        private void MainForm_Resize(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                HideApp();
        }

        private void btnMinimize_Click(object sender, EventArgs e)
        {
            HideApp();
        }
        #endregion

        #region TEST

        /// <summary>
        /// Builds a one-item fiscal receipt as XML, sends it to a fixed printer endpoint, and shows
        /// the reply in a message box.
        /// </summary>
        private void TEST_EpsonFiscalPrint()
        {
            string testXml =
                "<printerFiscalReceipt>" +
                "    <beginFiscalReceipt operator=\"10\" />" +
                "    <printRecItem operator=\"10\" description=\"Caffe\" quantity=\"1\" unitPrice=\"1\" department=\"1\" justification=\"1\" />" +
                "    <printRecTotal operator=\"10\" description=\"PAGAMENTO\" payment=\"1\" paymentType=\"2\" index=\"0\" justification=\"1\" />" +
                "    <printRecMessage  operator=\"10\" messageType=\"3\" index=\"1\" font=\"4\" message=\"Arrivederci e Grazie\" />" +
                "    <endFiscalReceipt operator=\"10\" />" +
                "</printerFiscalReceipt>";

            MessageBox.Show(new ECREpsonFPWS("192.168.1.71", 9100, "epson", "epson").Send(testXml));
        }

        private void TEST_Print()
        {
            TEST_PrintCustomDLL();
        }

        /// <summary>
        /// Opens a connection and writes the command strings in sequence. For each item line it
        /// logs the line sent and the reply read back. Exceptions are logged rather than shown, and
        /// the finally block closes the connection whenever one was created.
        /// </summary>
        private void TEST_PrintCustomDLL()
        {
            ECRCustomDLL picCrtl = null;
            try
            {
                string sCmd;
                ECRCustomDLLConnectionType connection = AppCore.Settings.GetValue("CustomDLLConnectionType",
                                                                                  Constants.DEF_CUSTOMDLL_CONNECTION_TYPE) == 0 ?
                                                                                  ECRCustomDLLConnectionType.tcp : ECRCustomDLLConnectionType.udp;

                picCrtl = new ECRCustomDLL("192.168.200.21", 9100, connection);
                picCrtl.Open();

                // Apertura busta
                sCmd = "1109";
                picCrtl.Write(sCmd);

                sCmd = "30161";
                picCrtl.Write(sCmd);

                // singolo apre e linea sospeso
                picCrtl.Write("1011");

                int numLines = 5;
                for (int i = 0; i < numLines; i++)
                {
                    // Pads the item number to two digits. With i=0 the line reads "articolo 01";
                    // from i=9 on the number is written as is, e.g. "articolo 10".
                    if (i >= 9)
                        sCmd = "3001111articolo " + Convert.ToString(i + 1) + "000000100"; //importo 1.00 = 000000100
                    else
                        sCmd = "3001111articolo 0" + Convert.ToString(i + 1) + "000000100"; //importo 1.00 = 000000100

                    AppCore.LogManager.Add("EcrHost --> Printer: " + sCmd);
                    picCrtl.Write(sCmd);

                    byte[] encData = picCrtl.Read();
                    AppCore.LogManager.Add("Printer --> EcrHost: " + System.Text.Encoding.ASCII.GetString(encData));
                }

                // Importo di chiusura (90.00)
                sCmd = "300408CONTANTE000009000";
                picCrtl.Write(sCmd);

                // Chiudo busta
                sCmd = "3011";
                picCrtl.Write(sCmd);

                // Taglio carta
                sCmd = "3013";
                picCrtl.Write(sCmd);
            }
            catch (Exception ex)
            {
                AppCore.LogManager.Add(ex.Message);
            }
            finally
            {
                if (picCrtl != null)
                {
                    picCrtl.Close();
                    picCrtl = null;
                }
            }
        }

        /// <summary>
        /// Sends five fixed item lines to a Micrelec printer, logs its last error description, and
        /// closes the connection in finally. Reached from the test menu item, which is hidden at
        /// startup.
        /// </summary>
        private void TEST_PrintMicrelect()
        {
            ECRMicrelec printerCrtl = null;
            try
            {
                printerCrtl = new ECRMicrelec("192.168.1.89", 9101);                
                printerCrtl.Open();

                AppCore.LogManager.Add("EcrHost --> Printer");

                printerCrtl.Send("7/1/1/1 x test linea 1                            3,50/");
                printerCrtl.Send("7/1/1/1 x test linea 2                            2,00/");
                printerCrtl.Send("7/1/1/1 x test linea 3                            2,00/");
                printerCrtl.Send("7/1/1/1 x test linea 4                            2,00/");
                printerCrtl.Send("7/1/1/1 x test linea 5                            2,00/");
                AppCore.LogManager.Add("Printer --> EcrHost: " + printerCrtl.GetLastErrorDescription());
            }
            catch (Exception ex)
            {
                AppCore.LogManager.Add(ex.Message);
            }
            finally
            {
                if(printerCrtl!=null)
                {
                    printerCrtl.Close();
                    printerCrtl = null;
                }
            }
        }

        /// <summary>
        /// Only the ECRCustomDLL type is handled; any other type does nothing. It opens a new
        /// connection with the register settings, writes the same two commands TEST_PrintCustomDLL
        /// sends last, and closes the connection. Exceptions are not caught here.
        /// </summary>
        private void itmMnuSendCloseDoc_Click(object sender, EventArgs e)
        {
            switch(AppCore.ECRType)
            {
                case ECRType.ECRCustomDLL:
                    {
                        ECRCustomDLLConnectionType connection = AppCore.Settings.GetValue("CustomDLLConnectionType",
                                                                                          Constants.DEF_CUSTOMDLL_CONNECTION_TYPE) == 0 ?
                                                                                          ECRCustomDLLConnectionType.tcp : ECRCustomDLLConnectionType.udp;

                        ECRCustomDLL printerCRtl = new ECRCustomDLL(AppCore.Settings.GetValue("ECRIP", ""),
                                                                     AppCore.Settings.GetValue("ECRPort", Constants.DEF_CUSTOMDLL_ECRPORT), connection);
                        printerCRtl.Open();
                        printerCRtl.Write("3011");
                        printerCRtl.Write("3013");
                        printerCRtl.Close();
                    }
                    break;
            }
        }

        private void itmMnuToolsSendTest_Click(object sender, EventArgs e)
        {
            TEST_PrintMicrelect();
        }

        private void itmMnuToolsShowVersion_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Northwind ECRHost v." + AppCore.GetProgramVersion());
        }

        /// <summary>
        /// CheckOnClick has already flipped Checked when this runs, so it holds the new state. The
        /// log file name changes at once, and the choice is saved for the next start.
        /// </summary>
        private void mnuLogFileActive_Click(object sender, EventArgs e)
        {
            if (mnuLogFileActive.Checked)
            {
                AppCore.LogManager.FileName = AppCore.GetLogFilePath();
                AppCore.Settings.SetValue(INI_LOG_FILE_ACTIVE, "1");
            }
            else
            {
                AppCore.LogManager.FileName = "";
                AppCore.Settings.SetValue(INI_LOG_FILE_ACTIVE, "0");
            }
        }

        /// <summary>
        /// Whether OnLog is subscribed is decided only in InitCRServer. The new value is therefore
        /// saved and the application restarted for it to take effect.
        /// </summary>
        private void mnuDetailedLogActive_Click(object sender, EventArgs e)
        {
            if (mnuDetailedLogActive.Checked)
            {
                AppCore.Settings.SetValue(INI_DETAILED_LOG_ACTIVE, "1");
            }
            else
            {
                AppCore.Settings.SetValue(INI_DETAILED_LOG_ACTIVE, "0");
            }

            MessageBox.Show(Properties.Resources.APP_DATA_SAVED + " " + 
                            String.Format(Properties.Resources.APP_RESTARTING, Application.ProductName));
            AppCore.RestartApplication();
        }
        #endregion
    }
}
