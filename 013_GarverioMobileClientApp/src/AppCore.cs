using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Garverio.Mobile.Card;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Device;
using Garverio.Mobile.IO;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Net;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.ClientApp
{
    /// <summary>
    /// Shared state of a terminal program: settings, log, timers, data sets, connection to the host.
    /// </summary>
    public static class AppCore
    {
        #region Fields (passed by reference to the parsers)
        public static CompanyInfo CompanyInfo;
        public static DateTime PrintDate;
        public static UpdateInfo UpdateInfo;
        #endregion

        #region Variables
        private static string _baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
        private static IniFile _settings;
        private static Garverio.IO.LogManager _log = new Garverio.IO.LogManager(false, true, "");
        private static System.Windows.Forms.Timer _mainTimer;
        private static RequestsManager _requestManager;
        private static ComCore _comCore;
        private static MessagesServer _comListener;
        private static ChipCard _chipCardManager;
        private static TransponderIn4UCard _transponderIn4UCardManager;
        private static object _cardReaderLock = new object();
        private static bool _terminating;
        #endregion

        #region Properties
        /// <summary>
        /// Folder of the settings file, of the log and of the data saved by the program
        /// (the program folder unless set before StartupApplication).
        /// </summary>
        public static string BaseDirectory
        {
            get { return _baseDirectory; }
            set { _baseDirectory = value; }
        }

        public static IniFile Settings { get { return _settings; } }
        public static Garverio.IO.LogManager Log { get { return _log; } }
        public static System.Windows.Forms.Timer MainTimer { get { return _mainTimer; } }
        public static RequestsManager RequestManager { get { return _requestManager; } }
        public static ComCore ComCore { get { return _comCore; } }
        public static MessagesServer ComListener { get { return _comListener; } }
        public static ChipCard ChipCardManager { get { return _chipCardManager; } }
        public static TransponderIn4UCard TransponderIn4UCardManager { get { return _transponderIn4UCardManager; } }
        public static object CardReaderLock { get { return _cardReaderLock; } }

        public static NetworkMonitor NetworkMonitor { get; set; }
        public static BatteryMonitor BatteryMonitor { get; set; }
        public static ConnectionManager ConnectionManager { get; set; }

        public static ProgramClientType ProgramClientType { get; set; }
        public static ClientMode ClientAppMode { get; set; }
        public static int TerminalId { get; set; }

        public static GMDataManager GMDataSet { get; set; }
        public static HMDataManager HMDataSet { get; set; }
        public static RMDataManager RMDataSet { get; set; }
        public static BaseObject LoggedOperator { get; set; }
        public static int CurrentPriceList { get; set; }
        public static int CurrentCoverCharge { get; set; }
        public static PrintDestination PrintDestination { get; set; }
        #endregion

        #region Startup and termination
        public static string GetSettingsFilePath()
        {
            return Path.Combine(_baseDirectory, "Settings.ini");
        }

        public static void StartupApplication()
        {
            // The terminals work in Italian: amounts and bills use the comma as decimal separator
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("it-IT");
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture;

            _terminating = false;
            _settings = new IniFile(GetSettingsFilePath());
            _log = new Garverio.IO.LogManager(_settings.GetValue("Log", 0) == 1, true, Path.Combine(_baseDirectory, "Log" + Path.DirectorySeparatorChar + "Log.txt"));

            ProgramClientType = (ProgramClientType)_settings.GetValue("ProgClientType", 0);
            TerminalId = _settings.GetValue("TerminalId", 1);
            ClientAppMode = ClientMode.Offline;
            CurrentPriceList = 0;

            _mainTimer = new System.Windows.Forms.Timer();
            _mainTimer.Interval = 1000;
            _mainTimer.Enabled = false;

            _requestManager = new RequestsManager(GetRequestsDirectory());
            _comCore = new ComCore(_settings.GetValue("HostIP", "127.0.0.1"), _settings.GetValue("HostPort", Constants.DEF_HOSTPORT));

            _chipCardManager = new ChipCard();
            // Reader, card and field to read, as MobileConfig sets them
            _chipCardManager.CardRdType = (ChipCardReader.ChipCardRd.ChipCardReaderType)_settings.GetValue("SCReaderType", 1);
            _chipCardManager.CardType = (ChipCardReader.Utils.SmartCardType)_settings.GetValue("SCCardType", (int)ChipCardReader.Utils.SmartCardType.Mifare);
            _chipCardManager.ReadInfos = new ChipCardReader.Utils.SmartCardMapping.SmartCardFieldInfo(_settings.GetValue("SCReadOffset", 32), _settings.GetValue("SCReadLength", 2));
            _transponderIn4UCardManager = new TransponderIn4UCard(_settings.GetValue("SCReaderCOMPort", "COM1"));

            if (UseMessagesServer())
            {
                _comListener = new MessagesServer(_settings.GetValue("ListenerPort", Constants.DEF_LISTENERPORT), GetComSender());
                try
                {
                    _comListener.Start();
                }
                catch (Exception ex)
                {
                    _log.Add("Messages server: " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Prepares a screen of the program: full screen on the terminal. Its window is created here,
        /// so that the events raised by the connection threads can reach it through Invoke.
        /// </summary>
        public static void PrepareForm(Form form)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
                WinCEUIUtils.EnableFormFullScreen(form.Handle, true);
            else if (!form.IsHandleCreated)
            {
                IntPtr handle = form.Handle;
            }
        }

        public static bool CheckSettingsFile()
        {
            if (!File.Exists(GetSettingsFilePath()))
                return false;

            int clientType = _settings.GetValue("ProgClientType", 0);
            return _settings.GetValue("HostIP", "").Trim() != "" &&
                clientType >= (int)ProgramClientType.GeriMobile && clientType <= (int)ProgramClientType.RetailMobile;
        }

        public static void StartTerminateEvent()
        {
            if (_terminating)
                return;
            _terminating = true;

            try
            {
                if (_mainTimer != null)
                    _mainTimer.Enabled = false;
                if (ConnectionManager != null)
                    ConnectionManager.Free();
                if (NetworkMonitor != null)
                    NetworkMonitor.Free();
                if (_comListener != null)
                    _comListener.Stop();
                if (_comCore != null)
                    _comCore.CloseSocket();
                if (_transponderIn4UCardManager != null && _transponderIn4UCardManager.isOpen())
                    _transponderIn4UCardManager.Close();
                _log.Save();
            }
            catch (Exception ex)
            {
                _log.Add(ex.Message);
            }

            Application.Exit();
        }
        #endregion

        #region Program
        public static string GetProgramDesc()
        {
            return Convertions.FullClientTypeToString(ProgramClientType);
        }

        public static string GetProgramVersion()
        {
            Assembly assembly = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return assembly.GetName().Version.ToString();
        }

        public static CommunicationSender GetComSender()
        {
            switch (ProgramClientType)
            {
                case ProgramClientType.HotelMobile:
                    return CommunicationSender.HotelMobile;
                case ProgramClientType.RetailMobile:
                    return CommunicationSender.RetailMobile;
                default:
                    return CommunicationSender.GeriMobile;
            }
        }

        /// <summary>
        /// Compares the terminal version that the host publishes with this program's: a different
        /// version must be installed before going on.
        /// </summary>
        public static bool CheckUpdates()
        {
            if (UpdateInfo == null || UpdateInfo.CurrentVersion == null || UpdateInfo.CurrentVersion.Trim() == "")
                return true;

            if (UpdateInfo.CurrentVersion.Trim() == GetProgramVersion())
                return true;

            MessageBox.Show("È disponibile la versione " + UpdateInfo.CurrentVersion + " del programma (" + UpdateInfo.ServerIP + ":" +
                UpdateInfo.ServerPort + "). Aggiornare il terminale prima di proseguire. L'applicazione verrà terminata.", GetProgramDesc());
            StartTerminateEvent();
            return false;
        }

        public static Image GetResourceImage(string name)
        {
            return Resources.ResourceManager.GetObject(name, Resources.Culture) as Image;
        }
        #endregion

        #region Connection
        public static bool CheckConnection()
        {
            return _comCore != null && _comCore.SocketConnected && ClientAppMode == ClientMode.Online;
        }

        public static void ShowConnectionStatus()
        {
            string status = "Host: " + _comCore.HostIP + ":" + _comCore.HostPort + "\r\n" +
                "Stato: " + (CheckConnection() ? "in linea" : "fuori linea") + "\r\n";
            if (NetworkMonitor != null)
                status += "IP: " + NetworkMonitor.CurrentIP + "\r\nSegnale: " + NetworkMonitor.SignalPercent + "%\r\n";
            status += "Richieste in coda: " + _requestManager.Count + " (bloccate " + _requestManager.LockedCount + ")";
            MessageBox.Show(status, GetProgramDesc());
        }

        public static bool UseMessagesServer()
        {
            return _settings.GetValue("EnableMessagesServer", 0) == 1;
        }

        public static int GetOnlineThreshold()
        {
            return _settings.GetValue("OnlineThreshold", 20);
        }

        public static bool GetUseEthernet()
        {
            // Off the terminal the Wi-Fi signal cannot be read: the network is taken as wired
            return _settings.GetValue("UseEthernet", Environment.OSVersion.Platform == PlatformID.WinCE ? 0 : 1) == 1;
        }

        public static string GetDefaultSSID()
        {
            return _settings.GetValue("DefaultSSID", "");
        }

        public static int GetCheckIntervalDefault()
        {
            return _settings.GetValue("CheckIntervalDefault", 5000);
        }
        #endregion

        #region Files
        private static string GetDataDirectory()
        {
            return Path.Combine(_baseDirectory, "Data") + Path.DirectorySeparatorChar;
        }

        private static string GetRequestsDirectory()
        {
            return Path.Combine(_baseDirectory, "Requests") + Path.DirectorySeparatorChar;
        }

        public static string GetListsFilePath()
        {
            return GetDataDirectory() + "Lists.dat";
        }

        public static string GetSetupFilePath()
        {
            return GetDataDirectory() + "Setup.dat";
        }

        public static string GetLastSNRFileName()
        {
            return "LastSNR";
        }

        public static string GetLastSNRFilePath()
        {
            return GetRequestsDirectory() + GetLastSNRFileName();
        }

        public static int GetLastSavedSNR()
        {
            try
            {
                return Convert.ToInt32(File.ReadAllText(GetLastSNRFilePath()).Trim());
            }
            catch (Exception ex)
            {
                _log.Add("GetLastSavedSNR: " + ex.Message);
                return 0;
            }
        }

        public static void SaveLastSNR(int serial)
        {
            try
            {
                File.WriteAllText(GetLastSNRFilePath(), serial.ToString());
            }
            catch (Exception ex)
            {
                _log.Add("SaveLastSNR: " + ex.Message);
            }
        }
        #endregion
    }
}
