/*
 * Loads persisted client settings into a tabbed Windows Forms screen, lets staff edit them and
 * writes them back through AppCore.Settings when confirmed. Construction runs the designer layout,
 * then InitializeForm, which starts AppCore, sets up the soft keyboard, fills the controls from
 * settings and only then builds the shared AppCore.NetworkMonitor from those control values. The
 * connection buttons push the current control values into that shared monitor before refreshing
 * it. The card tab and card settings are used only off Windows CE, and the card reader test
 * reports through WriteLog into a text box. Confirm validates, saves and terminates; Cancel
 * terminates without saving.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Garverio.Mobile.ClientApp;
using Garverio.Mobile.Net;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Card;
using ChipCardReader;
using ChipCardReader.Utils;
using Garverio.Mobile.UserInterface;

namespace MobileConfig
{
    public class ConfigForm : Form
    {
        /// <summary>
        /// Soft keyboard, held as a plain Component and cast at each use, so InputPanel members are
        /// reached only inside the Windows CE checks; stays null elsewhere or if creating it
        /// failed.
        /// </summary>
        private System.ComponentModel.Component inputPanel = null;
        /// <summary>
        /// Card reader released in OnClosing when non-null; the read test uses locals of its own,
        /// not this field.
        /// </summary>
        private ChipCard _CardRdTest = null;
        private TransponderIn4UCard _TIn4UTest = null;
        
        /// <summary>
        /// Owns the two ImageButtons, which are constructed with this container, and is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Button btnRefreshSSID;
        private Label lblSSID;
        private ComboBox cmbSSIDList;
        private Label label2;
        private NumericUpDown txtMinSignalPercent;
        private ComboBox cmbProgClientType;
        private Label label3;
        private NumericUpDown txtCheckIntervalDefault;
        private Label lbllblCheckIntervalDefault;
        private CheckBox chkAutoResizeMenu;
        private CheckBox chkLog;
        private Label label5;
        private Label lblIP;
        private Button btnRefreshIP;
        private Panel panel1;
        private PictureBox pictureBox1;
        private Panel panel2;
        private PictureBox pictureBox2;
        private Label label4;
        private PictureBox pictureBox3;
        private Label lblVersion;
        private Label label6;
        private TextBox txtHostIP;
        private ImageButton btnCancel;
        private ImageButton btnConfirm;
        private CheckBox chkEnableMessagesServer;
        private PictureBox pictureBox4;
        private TabControl TabConfig;
        private TabPage TabPageGeneral;
        private Panel PannelloGenerali;
        private TabPage TabPageConnessione;
        private Panel PannelloConnessione;
        private TabPage TabPageCardreader;
        private Panel panel3;
        private Label lblTipoLettore;
        private ComboBox cmbCardReaderType;
        private ComboBox cmbTipoCard;
        private Label lblTipoCard;
        private NumericUpDown cmbCardOffset;
        private Label lblOffsetLettura;
        private NumericUpDown cmbNumCaratteri;
        private Label lblNumCaratteri;
        private Button btnCardReadTest;
        private TextBox txtCardReadResult;
        private CheckBox chkAutoRefreshMap;
        private CheckBox chkShowWaitingScreen;
        private CheckBox chkLockPacketOnError;
        private CheckBox chkEnableSignature;
        private ComboBox cmbSignaturePrintType;
        private Label lblSequenceMode;
        private ComboBox cmbSequenceMode;
        private CheckBox chkOfflineWarning;
        private CheckBox chkUseEthernet;
        private Button btnClearLogs;
        private NumericUpDown cmbCOMPort;
        private Label lblCOMport;

        /// <summary>
        /// InitializeComponent must run first because InitializeForm reads and writes the controls
        /// it creates.
        /// </summary>
        public ConfigForm()
        {
            InitializeComponent();
            InitializeForm();
        }

        /// <summary>
        /// On Windows CE creates the soft keyboard disabled and removes the card tab, matching the
        /// card settings that LoadSettings and SaveSettings handle only off Windows CE; any failure
        /// is shown in a message box and the form continues.
        /// </summary>
        private void InitInputPanel()
        {            
            AppCore.PrepareForm(this);
            // Overrides the Maximized state set by the designer layout.
            WindowState = FormWindowState.Normal;
            // Verifica se eseguito su Windows CE
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                try
                {
                    // Inizializza l'InputPanel
                    inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
                    (inputPanel as Microsoft.WindowsCE.Forms.InputPanel).Enabled = false;
                    TabConfig.TabPages.RemoveAt(TabConfig.TabPages.IndexOf(this.TabPageCardreader));
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Si è verificato il seguente errore: " + ex.Message);
                }
            }            
        }

        /// <summary>
        /// Does nothing off Windows CE or when inputPanel is null, so the focus handlers can call
        /// it on any platform.
        /// </summary>
        private void ShowInputPanel(bool bShow)
        {
            // Verifica se eseguito su Windows CE
            if (Environment.OSVersion.Platform == PlatformID.WinCE && inputPanel != null)
            {
                (inputPanel as Microsoft.WindowsCE.Forms.InputPanel).Enabled = bShow;
            }
        }

        /// <summary>
        /// Order matters: StartupApplication runs before anything touches AppCore, and LoadSettings
        /// must precede InitNetworkMonitor because the monitor is built from chkUseEthernet,
        /// cmbSSIDList.Text and txtCheckIntervalDefault as loaded.
        /// </summary>
        private void InitializeForm()
        {
            AppCore.StartupApplication();

            AppCore.PrepareForm(this);
            InitInputPanel();

            LoadSettings();

            lblVersion.Text = AppCore.GetProgramVersion();

            InitNetworkMonitor();
        }
        

        /// <summary>
        /// When no monitor exists it only creates one and leaves the list untouched; otherwise it
        /// copies the current control values into the monitor, refreshes it and rebuilds the SSID
        /// list from the nearby networks.
        /// </summary>
        private void RefreshAccessPointList()
        {
            try
            {
                if (AppCore.NetworkMonitor == null)
                {
                    InitNetworkMonitor();
                }
                else
                {
                    AppCore.NetworkMonitor.UseEthernet = chkUseEthernet.Checked;
                    AppCore.NetworkMonitor.SSID = cmbSSIDList.Text;
                    AppCore.NetworkMonitor.Interval = (int)txtCheckIntervalDefault.Value;
                    AppCore.NetworkMonitor.Prepare();
                    AppCore.NetworkMonitor.Update();
                    // Clearing drops every item, including the saved SSID that LoadSettings added,
                    // before the scan results are added.
                    cmbSSIDList.Items.Clear();
                    ArrayList colNearbyAccessPoint = GetNearbyAccessPoint();

                    // Each element is cast to string; a non-string element throws and is reported
                    // by the catch below.
                    foreach (string sSSID in colNearbyAccessPoint)
                    {
                        cmbSSIDList.Items.Add(sSSID);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Si è verificato un errore durante l'inizializzazione del modulo di rete: " + ex.Message);
            }
        }

        /// <summary>
        /// Replaces AppCore.NetworkMonitor with a new instance built from the current control
        /// values; any exception is swallowed, so the monitor can be left null or unprepared
        /// without a message.
        /// </summary>
        private void InitNetworkMonitor()
        {
            try
            {
                AppCore.NetworkMonitor = new NetworkMonitor(chkUseEthernet.Checked, cmbSSIDList.Text, (int)txtCheckIntervalDefault.Value);
                AppCore.NetworkMonitor.Prepare();
            }
            catch { }
        }

        /// <summary>
        /// Any failure yields an empty list, so a failed scan shows up as an empty SSID list rather
        /// than an error.
        /// </summary>
        private ArrayList GetNearbyAccessPoint()
        {
            try
            {
                return AppCore.NetworkMonitor.GetNetworkList();
            }
            catch {return new ArrayList(); }
        }

        private void btnRefreshSSID_Click(object sender, EventArgs e)
        {
            RefreshAccessPointList();
        }

        /// <summary>
        /// Booleans are stored as 1 or 0, and the client type is stored 1-based: the third entry,
        /// index 2, is saved as 3, and LoadSettings subtracts 1 again.
        /// </summary>
        private void SaveSettings()
        {
            AppCore.Settings.SetValue("ProgClientType", cmbProgClientType.SelectedIndex + 1);

            AppCore.Settings.SetValue("UseEthernet", chkUseEthernet.Checked ? 1 : 0);
            AppCore.Settings.SetValue("DefaultSSID", cmbSSIDList.Text);
            AppCore.Settings.SetValue("HostIP", txtHostIP.Text);
            AppCore.Settings.SetValue("OnlineThreshold", Convert.ToInt32(txtMinSignalPercent.Value));
            AppCore.Settings.SetValue("CheckIntervalDefault", Convert.ToInt32(txtCheckIntervalDefault.Value));
            AppCore.Settings.SetValue("EnableMessagesServer", chkEnableMessagesServer.Checked ? 1 : 0);
            AppCore.Settings.SetValue("AutoResizeMenu", chkAutoResizeMenu.Checked ? 1 : 0);
            AppCore.Settings.SetValue("AutoRefreshMap", chkAutoRefreshMap.Checked ? 1 : 0);
            AppCore.Settings.SetValue("ShowWaitingScreen", chkShowWaitingScreen.Checked ? 1 : 0);
            AppCore.Settings.SetValue("Log", chkLog.Checked ? 1 : 0);
            AppCore.Settings.SetValue("LockPacketOnError", chkLockPacketOnError.Checked ? 1 : 0);
            AppCore.Settings.SetValue("OfflineWarning", chkOfflineWarning.Checked ? 1 : 0);

            // Reader type, card type, read length and offset are written only off Windows CE,
            // where LoadSettings filled those controls.
            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                AppCore.Settings.SetValue("SCReaderType", cmbCardReaderType.SelectedIndex);
                // The card type is saved as its SmartCardType value, not as the list index; with
                // no selection no SCCardType value is written.
                switch (cmbTipoCard.SelectedIndex)
                {
                    case 0: AppCore.Settings.SetValue("SCCardType", (int)SmartCardType.CardShopClub); break;
                    case 1: AppCore.Settings.SetValue("SCCardType", (int)SmartCardType.Mifare); break;
                    case 2: AppCore.Settings.SetValue("SCCardType", (int)SmartCardType.Transponder34); break;
                }
                AppCore.Settings.SetValue("SCReadLength", Convert.ToInt32(cmbNumCaratteri.Value));
                AppCore.Settings.SetValue("SCReadOffset", Convert.ToInt32(cmbCardOffset.Value));                
            }
            // Written on every platform; on Windows CE, where LoadSettings skips it, the spinner
            // still holds its designer value 1.
            AppCore.Settings.SetValue("SCReaderCOMPort", Convert.ToInt32(cmbCOMPort.Value));

            AppCore.Settings.SetValue("EnableSignature", chkEnableSignature.Checked ? 1 : 0);
            // Both combo indexes are stored raw, so an empty selection is saved as -1.
            AppCore.Settings.SetValue("SignaturePrintType", cmbSignaturePrintType.SelectedIndex);
            AppCore.Settings.SetValue("SequenceMode", cmbSequenceMode.SelectedIndex);
        }

        /// <summary>
        /// Every GetValue call passes the default used when the key is missing; assignments to
        /// NumericUpDown.Value throw if the stored number lies outside that control's Minimum and
        /// Maximum.
        /// </summary>
        private void LoadSettings()
        {
            // With no stored value the default 0 becomes index -1, meaning no selection; any index
            // assignment also runs cmbProgClientType_SelectedIndexChanged.
            cmbProgClientType.SelectedIndex = AppCore.Settings.GetValue("ProgClientType", 0) - 1;

            // Setting this check box runs chkUseEthernet_CheckStateChanged, which enables or
            // disables the SSID controls.
            chkUseEthernet.Checked = (AppCore.Settings.GetValue("UseEthernet", 0) == 1);
            string sSSID = AppCore.Settings.GetValue("DefaultSSID", "");
            // A blank saved SSID leaves the list empty; otherwise it becomes the only item and is
            // selected so that it appears as the combo text.
            if(sSSID.Trim() != "")
            {
                cmbSSIDList.Items.Add(sSSID);
                cmbSSIDList.SelectedIndex = 0;
            }
            txtHostIP.Text = AppCore.Settings.GetValue("HostIP", "");
            // The signal spinner has a designer Minimum of 1 and the NumericUpDown default Maximum
            // of 100, so the stored percentage must fall in 1 to 100.
            txtMinSignalPercent.Value = AppCore.Settings.GetValue("OnlineThreshold", 20);

            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                txtCheckIntervalDefault.Minimum = 100; // for testing purpose :p
            }
            else
            {
                txtCheckIntervalDefault.Minimum = 1000;
            }
            // The Minimum is set above before this assignment, so the stored interval is checked
            // against the platform minimum and the designer maximum of 30000; a stored 500 is
            // accepted only off Windows CE.
            txtCheckIntervalDefault.Value = AppCore.Settings.GetValue("CheckIntervalDefault", 2000);
            chkEnableMessagesServer.Checked = (AppCore.Settings.GetValue("EnableMessagesServer", 1) == 1);
            chkAutoResizeMenu.Checked = (AppCore.Settings.GetValue("AutoResizeMenu", 0) == 1);
            chkAutoRefreshMap.Checked = (AppCore.Settings.GetValue("AutoRefreshMap", 0) == 1);
            chkShowWaitingScreen.Checked = (AppCore.Settings.GetValue("ShowWaitingScreen", 1) == 1);
            chkLog.Checked = (AppCore.Settings.GetValue("Log", 0) == 1);
            chkLockPacketOnError.Checked = (AppCore.Settings.GetValue("LockPacketOnError", 0) == 1);
            chkOfflineWarning.Checked = (AppCore.Settings.GetValue("OfflineWarning", 0) == 1);

            if (Environment.OSVersion.Platform != PlatformID.WinCE)
            {
                string[] sCardReaderTypes = CardCommon.GetCardReadersType();
                foreach (string sRdType in sCardReaderTypes)
                {
                    cmbCardReaderType.Items.Add(sRdType);
                }
                // Setting the index runs cmbCardReaderType_SelectedIndexChanged, which enables the
                // card fields for the chosen reader before the card types are listed.
                cmbCardReaderType.SelectedIndex = AppCore.Settings.GetValue("SCReaderType", 1);

                sCardReaderTypes = Garverio.Mobile.Card.ChipCard.GetSmartCardsType();
                foreach (string sRdType in sCardReaderTypes)
                {
                    cmbTipoCard.Items.Add(sRdType);
                }
                SmartCardType cardType = (SmartCardType)AppCore.Settings.GetValue("SCCardType", (int)SmartCardType.Mifare);
                // Selection is by text, so it takes effect only when an item's text equals the
                // enum name.
                cmbTipoCard.Text = cardType.ToString();
                cmbNumCaratteri.Value = Convert.ToDecimal(AppCore.Settings.GetValue("SCReadLength", 2)); // 2, default
                cmbCardOffset.Value = Convert.ToDecimal(AppCore.Settings.GetValue("SCReadOffset", 32)); // 32, default
                // Transponder34 forces one character at offset 55 and locks the length, the same
                // rule CmbTipoCard_SelectedIndexChanged applies on later changes.
                if (cardType == SmartCardType.Transponder34)
                {
                    cmbNumCaratteri.Value = 1;
                    cmbNumCaratteri.Enabled = false;
                    cmbCardOffset.Value = 55;
                }
                else
                {
                    cmbNumCaratteri.Enabled = true;
                }
                // The COM port spinner range is 1 to 255.
                cmbCOMPort.Value = Convert.ToDecimal(AppCore.Settings.GetValue("SCReaderCOMPort", 1));
            }
            chkEnableSignature.Checked = (AppCore.Settings.GetValue("EnableSignature", 0) == 1);
            cmbSignaturePrintType.SelectedIndex = AppCore.Settings.GetValue("SignaturePrintType", 0);
            cmbSequenceMode.SelectedIndex = AppCore.Settings.GetValue("SequenceMode", 0);
            cmbProgClientType_SelectedIndexChanged(cmbProgClientType, EventArgs.Empty);
        }
        
        /// <summary>
        /// The list index is shifted by one before the cast: index 0 becomes CardReaderType value
        /// 1, and no selection (-1) becomes 0.
        /// </summary>
        private void cmbCardReaderType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cardReaderType = (CardReaderType)(cmbCardReaderType.SelectedIndex + 1);
            setupCardUISettings(cardReaderType);
        }
        
        /// <summary>
        /// Disables every card field first, then re-enables per reader type: TransponderIn4u uses
        /// only the COM port, and every other type uses card type, offset and length but not the
        /// port.
        /// </summary>
        private void setupCardUISettings(CardReaderType cardReaderType)
        {
            lblTipoCard.Enabled = false;
            cmbTipoCard.Enabled = false;
            lblOffsetLettura.Enabled = false;
            cmbCardOffset.Enabled = false;
            lblNumCaratteri.Enabled = false;
            cmbNumCaratteri.Enabled = false;
            lblCOMport.Enabled = false;
            cmbCOMPort.Enabled = false;
            switch (cardReaderType)
            {
                case CardReaderType.TransponderIn4u:
                    lblTipoCard.Enabled = false;
                    cmbTipoCard.Enabled = false;
                    lblOffsetLettura.Enabled = false;
                    cmbCardOffset.Enabled = false;
                    lblNumCaratteri.Enabled = false;
                    cmbNumCaratteri.Enabled = false;
                    lblCOMport.Enabled = true;
                    cmbCOMPort.Enabled = true;
                    break;

                default:
                    lblTipoCard.Enabled = true;
                    cmbTipoCard.Enabled = true;
                    lblOffsetLettura.Enabled = true;
                    cmbCardOffset.Enabled = true;
                    lblNumCaratteri.Enabled = true;
                    // Re-enabling the length here overrides the lock that
                    // CmbTipoCard_SelectedIndexChanged applies for Transponder34, until the card
                    // type is selected again.
                    cmbNumCaratteri.Enabled = true;
                    lblCOMport.Enabled = false;
                    cmbCOMPort.Enabled = false;
                    break;
            }
        }

        /// <summary>
        /// Same control-to-monitor sync as RefreshAccessPointList, but it always calls Update and
        /// shows the monitor's CurrentIP; the label is blanked first, so it stays empty when the
        /// refresh fails.
        /// </summary>
        private void RefreshIP()
        {
            try
            {
                lblIP.Text = "";
                if (AppCore.NetworkMonitor == null)
                {
                    InitNetworkMonitor();
                }
                else
                {
                    AppCore.NetworkMonitor.UseEthernet = chkUseEthernet.Checked;
                    AppCore.NetworkMonitor.SSID = cmbSSIDList.Text;
                    AppCore.NetworkMonitor.Interval = (int)txtCheckIntervalDefault.Value;
                    AppCore.NetworkMonitor.Prepare();
                }
                AppCore.NetworkMonitor.Update();
                lblIP.Text = AppCore.NetworkMonitor.CurrentIP;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Si è verificato un errore durante l'inizializzazione del modulo di rete: " + ex.Message);
            }
        }

        private void btnRefreshIP_Click(object sender, EventArgs e)
        {
            RefreshIP();
        }

        private void btnConfirm_Click(object sender, EventArgs e)
        {
            CloseForm(true);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            CloseForm(false);
        }

        /// <summary>
        /// Saving requires a non-blank host IP, and a non-empty SSID unless Ethernet is chosen; on
        /// a failed check it returns early, leaving the form open with nothing saved or stopped.
        /// </summary>
        private void CloseForm(bool saveSettings)
        {
            if (saveSettings)
            {
                if(txtHostIP.Text.Trim() == "")
                {
                    MessageBox.Show("Indirizzo IP Host non specificato.");
                    return;
                }
                if(cmbSSIDList.Text == "" && !chkUseEthernet.Checked)
                {
                    MessageBox.Show("Rete WiFi non specificata. Se non si dispone di una connessione wireless, selezionare l'opzione \"Non usare WiFi\".");
                    return;
                }
                SaveSettings();
            }

            // Whether saved or cancelled, the shared monitor is disabled before the terminate
            // event is raised.
            if (AppCore.NetworkMonitor != null)
            {
                AppCore.NetworkMonitor.Enabled = false;
            }
            AppCore.StartTerminateEvent();
        }

        private void txtHostIP_GotFocus(object sender, EventArgs e)
        {
            ShowInputPanel(true);
        }

        private void txtHostIP_LostFocus(object sender, EventArgs e)
        {
            ShowInputPanel(false);
        }

        /// <summary>
        /// Updates only the SSID and re-prepares the monitor without calling Update; skipped when
        /// no monitor exists or the text is blank.
        /// </summary>
        private void cmbSSIDList_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (AppCore.NetworkMonitor != null)
            {
                if (cmbSSIDList.Text.Trim() != "")
                {
                    AppCore.NetworkMonitor.SSID = cmbSSIDList.Text;
                    AppCore.NetworkMonitor.Prepare();
                }
            }
        }

        /// <summary>
        /// Re-enables every option first, then narrows per client type: Retail turns off and locks
        /// the message server, locks request blocking and hides the receipt signature; Left only
        /// hides the signature; any other type keeps everything enabled.
        /// </summary>
        private void cmbProgClientType_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkUseEthernet.Enabled = true;
            chkEnableMessagesServer.Enabled = true;
            chkAutoResizeMenu.Enabled = true;
            chkAutoRefreshMap.Enabled = true;
            chkShowWaitingScreen.Enabled = true;
            chkLog.Enabled = true;
            chkLockPacketOnError.Enabled = true;
            chkOfflineWarning.Enabled = true;
            chkEnableSignature.Enabled = true;
            cmbSignaturePrintType.Enabled = true;
            chkEnableSignature.Visible = true;
            cmbSignaturePrintType.Visible = true;
            // The index is shifted by one, matching the 1-based value SaveSettings stores.
            var programClientType = (ProgramClientType)(cmbProgClientType.SelectedIndex + 1);
            switch (programClientType)
            {
                case ProgramClientType.Retail:
                    chkEnableMessagesServer.Checked = false;
                    chkEnableMessagesServer.Enabled = false;
                    chkLockPacketOnError.Enabled = false;
                    chkEnableSignature.Checked = false;
                    chkEnableSignature.Enabled = false;
                    chkEnableSignature.Visible = false;
                    cmbSignaturePrintType.Enabled = false;
                    cmbSignaturePrintType.Visible = false;
                    break;
                case ProgramClientType.Left:
                    chkEnableSignature.Checked = false;
                    chkEnableSignature.Enabled = false;
                    chkEnableSignature.Visible = false;
                    cmbSignaturePrintType.Enabled = false;
                    cmbSignaturePrintType.Visible = false;
                    break;
            }
        }

        /// <summary>
        /// Overwrites rather than appends, so the box always shows only the latest entry, prefixed
        /// with a bracketed timestamp and a space; an empty text therefore leaves just the
        /// timestamp.
        /// </summary>
        private void WriteLog(string text)
        {
            txtCardReadResult.Text = DateTime.Now.ToString("[yyyy-MM-dd HH:mm:ss] ") + text;
        }

        /// <summary>
        /// Disables the button for the test and re-enables it in finally; any exception message is
        /// written to the result box instead of propagating.
        /// </summary>
        private void btnCardReadTest_Click(object sender, EventArgs e)
        {
            btnCardReadTest.Enabled = false;
            WriteLog("");
            try
            {

                int crIndex = cmbCardReaderType.SelectedIndex;

                var cardReaderType = (CardReaderType)(crIndex + 1);

                TransponderIn4UCard TIn4U;
                ChipCard TCard;

                switch (cardReaderType)
                {
                    case CardReaderType.TransponderIn4u:
                        // The spinner value becomes the port name, for example 3 becomes "COM3";
                        // the result arrives through transponderIn4U_OnDataReceived. The port stays
                        // open for it until the next press or the form closes.
                        if (_TIn4UTest != null)
                            _TIn4UTest.Close();
                        TIn4U = new TransponderIn4UCard("COM" + Convert.ToInt32(cmbCOMPort.Value));
                        TIn4U.OnDataReceived += new TransponderIn4UCard.DataReceived(transponderIn4U_OnDataReceived);
                        _TIn4UTest = TIn4U;
                        TIn4U.Open();
                        break;
                        
                    default:
                        TCard = new ChipCard();
                        TCard.OnNewRead += new Garverio.Mobile.Card.ChipCard.DelChipCardNewRead(ChipCard_OnNewRead);
                        TCard.Enable = true;
                        // Card type indexes map in the same order as in SaveSettings; with no
                        // selection CardType is left unset.
                        switch (cmbTipoCard.SelectedIndex) // 0 = CSC, 1 = Mifare, 2 = Transponder34
                        {
                            case 0: TCard.CardType = SmartCardType.CardShopClub; break;
                            case 1: TCard.CardType = SmartCardType.Mifare; break;
                            case 2: TCard.CardType = SmartCardType.Transponder34; break;
                        }
                        // Unlike the +1 shift used for CardReaderType, the raw index is cast here,
                        // the same value SaveSettings stores as SCReaderType.
                        TCard.CardRdType = (ChipCardReader.ChipCardRd.ChipCardReaderType)cmbCardReaderType.SelectedIndex;
                        // Offset and length come straight from the spinners, for example the
                        // defaults give offset 32 and length 2.
                        TCard.ReadInfos = new ChipCardReader.Utils.SmartCardMapping.SmartCardFieldInfo(Convert.ToInt32(cmbCardOffset.Value), Convert.ToInt32(cmbNumCaratteri.Value));
                        try
                        {
                            TCard.TryToRead();
                        }
                        finally
                        {
                            // The reader is released and dropped right after the single read attempt,
                            // so each test press builds a fresh reader.
                            TCard.Free();
                            TCard = null;
                        }
                        break;
                }

            }
            catch(Exception ex)
            {
                WriteLog(ex.Message);
            }
            finally
            {
                btnCardReadTest.Enabled = true;
            }
        }

        private void transponderIn4U_OnDataReceived(object sender)
        {
            WriteLog("OK");
        }

        /// <summary>
        /// Blank or whitespace-only reads are reported with a fixed empty-string message instead of
        /// showing nothing.
        /// </summary>
        private void ChipCard_OnNewRead(string read)
        {
            if (read.Trim() == "")
            {
                WriteLog("Result: Stringa vuota.");
                return;
            }
            WriteLog(read);
        }

        /// <summary>
        /// Base processing runs first, then the reader is unsubscribed and freed and the transponder
        /// test port closed; release errors are ignored and the field is cleared in finally either way.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            try
            {
                if (_CardRdTest != null)
                {
                    _CardRdTest.OnNewRead -= new ChipCard.DelChipCardNewRead(ChipCard_OnNewRead);
                    _CardRdTest.Free();
                }
                if (_TIn4UTest != null)
                    _TIn4UTest.Close();
            }
            catch { }
            finally
            {
                _CardRdTest = null;
            }
        }

        /// <summary>
        /// Index 2 is Transponder34 in the order used by SaveSettings; other types only unlock the
        /// length and keep the current offset and length.
        /// </summary>
        private void CmbTipoCard_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Se card = transponder abilita e fissa a 1 la lettura del num. caratteri
            if (this.cmbTipoCard.SelectedIndex == 2)
            {
                cmbNumCaratteri.Value = 1;
                cmbNumCaratteri.Enabled = false;
                cmbCardOffset.Value = 55;
            }
            else
            {
                cmbNumCaratteri.Enabled = true;
            }
        }

        /// <summary>
        /// Choosing Ethernet also blanks the SSID text, so SaveSettings stores an empty
        /// DefaultSSID; going back to Wi-Fi re-enables the controls but does not restore the
        /// previous text.
        /// </summary>
        private void chkUseEthernet_CheckStateChanged(object sender, EventArgs e)
        {
            if (chkUseEthernet.Checked)
            {
                #region Ethernet
                lblSSID.Enabled = false;
                cmbSSIDList.Text = "";
                cmbSSIDList.Enabled = false;
                btnRefreshSSID.Enabled = false;
                #endregion
            }
            else
            {
                #region Wifi
                lblSSID.Enabled = true;
                cmbSSIDList.Enabled = true;
                btnRefreshSSID.Enabled = true;
                #endregion
            }
        }

        private void btnClearLogs_Click(object sender, EventArgs e)
        {
            // Log files are deleted only after the user confirms with OK.
            if (MessageBox.Show("Eliminare i file di log?", "Log", MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.OK)
            {
                AppCore.Log.ClearDirectory();
            }
        }

        /// <summary>
        /// Any key press in the result box resets it to a bare timestamp.
        /// </summary>
        private void txtCardReadResult_KeyPress(object sender, KeyPressEventArgs e)
        {
            WriteLog("");
        }

        /// <summary>
        /// Disposes the components container, and with it the ImageButtons it owns, before the base
        /// form cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.btnRefreshSSID = new System.Windows.Forms.Button();
            this.lblSSID = new System.Windows.Forms.Label();
            this.cmbSSIDList = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMinSignalPercent = new System.Windows.Forms.NumericUpDown();
            this.cmbProgClientType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtCheckIntervalDefault = new System.Windows.Forms.NumericUpDown();
            this.lbllblCheckIntervalDefault = new System.Windows.Forms.Label();
            this.chkAutoResizeMenu = new System.Windows.Forms.CheckBox();
            this.chkLog = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblIP = new System.Windows.Forms.Label();
            this.btnRefreshIP = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblVersion = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtHostIP = new System.Windows.Forms.TextBox();
            this.chkEnableMessagesServer = new System.Windows.Forms.CheckBox();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.TabConfig = new System.Windows.Forms.TabControl();
            this.TabPageGeneral = new System.Windows.Forms.TabPage();
            this.PannelloGenerali = new System.Windows.Forms.Panel();
            this.btnClearLogs = new System.Windows.Forms.Button();
            this.chkOfflineWarning = new System.Windows.Forms.CheckBox();
            this.lblSequenceMode = new System.Windows.Forms.Label();
            this.cmbSequenceMode = new System.Windows.Forms.ComboBox();
            this.cmbSignaturePrintType = new System.Windows.Forms.ComboBox();
            this.chkEnableSignature = new System.Windows.Forms.CheckBox();
            this.chkLockPacketOnError = new System.Windows.Forms.CheckBox();
            this.chkShowWaitingScreen = new System.Windows.Forms.CheckBox();
            this.chkAutoRefreshMap = new System.Windows.Forms.CheckBox();
            this.TabPageConnessione = new System.Windows.Forms.TabPage();
            this.PannelloConnessione = new System.Windows.Forms.Panel();
            this.chkUseEthernet = new System.Windows.Forms.CheckBox();
            this.TabPageCardreader = new System.Windows.Forms.TabPage();
            this.panel3 = new System.Windows.Forms.Panel();
            this.cmbCOMPort = new System.Windows.Forms.NumericUpDown();
            this.lblCOMport = new System.Windows.Forms.Label();
            this.txtCardReadResult = new System.Windows.Forms.TextBox();
            this.btnCardReadTest = new System.Windows.Forms.Button();
            this.cmbNumCaratteri = new System.Windows.Forms.NumericUpDown();
            this.lblNumCaratteri = new System.Windows.Forms.Label();
            this.cmbCardOffset = new System.Windows.Forms.NumericUpDown();
            this.lblOffsetLettura = new System.Windows.Forms.Label();
            this.cmbTipoCard = new System.Windows.Forms.ComboBox();
            this.lblTipoCard = new System.Windows.Forms.Label();
            this.cmbCardReaderType = new System.Windows.Forms.ComboBox();
            this.lblTipoLettore = new System.Windows.Forms.Label();
            this.btnCancel = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.btnConfirm = new Garverio.Mobile.UserInterface.ImageButton(this.components);
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.TabConfig.SuspendLayout();
            this.TabPageGeneral.SuspendLayout();
            this.PannelloGenerali.SuspendLayout();
            this.TabPageConnessione.SuspendLayout();
            this.PannelloConnessione.SuspendLayout();
            this.TabPageCardreader.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnRefreshSSID
            // 
            this.btnRefreshSSID.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefreshSSID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnRefreshSSID.Location = new System.Drawing.Point(145, 22);
            this.btnRefreshSSID.Name = "btnRefreshSSID";
            this.btnRefreshSSID.Size = new System.Drawing.Size(55, 20);
            this.btnRefreshSSID.TabIndex = 2;
            this.btnRefreshSSID.Text = "Aggiorna";
            this.btnRefreshSSID.Click += new System.EventHandler(this.btnRefreshSSID_Click);
            // 
            // lblSSID
            // 
            this.lblSSID.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblSSID.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblSSID.Location = new System.Drawing.Point(6, 6);
            this.lblSSID.Name = "lblSSID";
            this.lblSSID.Size = new System.Drawing.Size(116, 15);
            this.lblSSID.Text = "Rete WiFi";
            // 
            // cmbSSIDList
            // 
            this.cmbSSIDList.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbSSIDList.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbSSIDList.Location = new System.Drawing.Point(8, 22);
            this.cmbSSIDList.Name = "cmbSSIDList";
            this.cmbSSIDList.Size = new System.Drawing.Size(132, 19);
            this.cmbSSIDList.TabIndex = 1;
            this.cmbSSIDList.SelectedIndexChanged += new System.EventHandler(this.cmbSSIDList_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(4, 135);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(136, 18);
            this.label2.Text = "Soglia disconnessione (%)";
            // 
            // txtMinSignalPercent
            // 
            this.txtMinSignalPercent.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtMinSignalPercent.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtMinSignalPercent.Location = new System.Drawing.Point(139, 132);
            this.txtMinSignalPercent.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtMinSignalPercent.Name = "txtMinSignalPercent";
            this.txtMinSignalPercent.Size = new System.Drawing.Size(61, 20);
            this.txtMinSignalPercent.TabIndex = 5;
            this.txtMinSignalPercent.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // cmbProgClientType
            // 
            this.cmbProgClientType.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbProgClientType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbProgClientType.Items.Add("GeriMobile");
            this.cmbProgClientType.Items.Add("HotelMobile");
            this.cmbProgClientType.Items.Add("RetailMobile");
            this.cmbProgClientType.Location = new System.Drawing.Point(69, 3);
            this.cmbProgClientType.Name = "cmbProgClientType";
            this.cmbProgClientType.Size = new System.Drawing.Size(134, 19);
            this.cmbProgClientType.TabIndex = 0;
            this.cmbProgClientType.SelectedIndexChanged += new System.EventHandler(this.cmbProgClientType_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(5, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(66, 17);
            this.label3.Text = "Programma";
            // 
            // txtCheckIntervalDefault
            // 
            this.txtCheckIntervalDefault.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtCheckIntervalDefault.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtCheckIntervalDefault.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtCheckIntervalDefault.Location = new System.Drawing.Point(139, 159);
            this.txtCheckIntervalDefault.Maximum = new decimal(new int[] {
            30000,
            0,
            0,
            0});
            this.txtCheckIntervalDefault.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.txtCheckIntervalDefault.Name = "txtCheckIntervalDefault";
            this.txtCheckIntervalDefault.Size = new System.Drawing.Size(61, 20);
            this.txtCheckIntervalDefault.TabIndex = 6;
            this.txtCheckIntervalDefault.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            // 
            // lbllblCheckIntervalDefault
            // 
            this.lbllblCheckIntervalDefault.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lbllblCheckIntervalDefault.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lbllblCheckIntervalDefault.Location = new System.Drawing.Point(4, 161);
            this.lbllblCheckIntervalDefault.Name = "lbllblCheckIntervalDefault";
            this.lbllblCheckIntervalDefault.Size = new System.Drawing.Size(136, 20);
            this.lbllblCheckIntervalDefault.Text = "Int. controllo  (ms)";
            // 
            // chkAutoResizeMenu
            // 
            this.chkAutoResizeMenu.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkAutoResizeMenu.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkAutoResizeMenu.Location = new System.Drawing.Point(3, 57);
            this.chkAutoResizeMenu.Name = "chkAutoResizeMenu";
            this.chkAutoResizeMenu.Size = new System.Drawing.Size(198, 20);
            this.chkAutoResizeMenu.TabIndex = 3;
            this.chkAutoResizeMenu.Text = "Adatta dimensioni pann. ordini";
            // 
            // chkLog
            // 
            this.chkLog.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkLog.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkLog.Location = new System.Drawing.Point(116, 23);
            this.chkLog.Name = "chkLog";
            this.chkLog.Size = new System.Drawing.Size(82, 19);
            this.chkLog.TabIndex = 2;
            this.chkLog.Text = "Log errori";
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(6, 67);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(82, 16);
            this.label5.Text = "IP Terminale";
            // 
            // lblIP
            // 
            this.lblIP.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblIP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblIP.Location = new System.Drawing.Point(8, 85);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(125, 16);
            this.lblIP.Text = "0.0.0.0";
            // 
            // btnRefreshIP
            // 
            this.btnRefreshIP.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnRefreshIP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnRefreshIP.Location = new System.Drawing.Point(145, 81);
            this.btnRefreshIP.Name = "btnRefreshIP";
            this.btnRefreshIP.Size = new System.Drawing.Size(55, 20);
            this.btnRefreshIP.TabIndex = 3;
            this.btnRefreshIP.Text = "Aggiorna";
            this.btnRefreshIP.Click += new System.EventHandler(this.btnRefreshIP_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Black;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 439);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(638, 16);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(638, 16);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Black;
            this.panel2.Controls.Add(this.lblVersion);
            this.panel2.Controls.Add(this.label4);
            this.panel2.Controls.Add(this.pictureBox3);
            this.panel2.Controls.Add(this.pictureBox2);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(638, 32);
            // 
            // lblVersion
            // 
            this.lblVersion.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.lblVersion.BackColor = System.Drawing.Color.Black;
            this.lblVersion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblVersion.ForeColor = System.Drawing.Color.White;
            this.lblVersion.Location = new System.Drawing.Point(324, 20);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(100, 12);
            this.lblVersion.Text = "0.0.0.0";
            this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // label4
            // 
            this.label4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label4.BackColor = System.Drawing.Color.Black;
            this.label4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(242, 7);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(180, 25);
            this.label4.Text = "Configurazione LaserMobile";
            // 
            // pictureBox3
            // 
            this.pictureBox3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(214, 7);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(22, 22);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
            this.pictureBox2.Location = new System.Drawing.Point(0, 0);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(638, 32);
            this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            // 
            // label6
            // 
            this.label6.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(6, 110);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(51, 20);
            this.label6.Text = "IP Host";
            // 
            // txtHostIP
            // 
            this.txtHostIP.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.txtHostIP.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.txtHostIP.Location = new System.Drawing.Point(67, 107);
            this.txtHostIP.Name = "txtHostIP";
            this.txtHostIP.Size = new System.Drawing.Size(133, 19);
            this.txtHostIP.TabIndex = 4;
            this.txtHostIP.GotFocus += new System.EventHandler(this.txtHostIP_GotFocus);
            this.txtHostIP.LostFocus += new System.EventHandler(this.txtHostIP_LostFocus);
            // 
            // chkEnableMessagesServer
            // 
            this.chkEnableMessagesServer.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkEnableMessagesServer.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkEnableMessagesServer.Location = new System.Drawing.Point(3, 23);
            this.chkEnableMessagesServer.Name = "chkEnableMessagesServer";
            this.chkEnableMessagesServer.Size = new System.Drawing.Size(113, 20);
            this.chkEnableMessagesServer.TabIndex = 1;
            this.chkEnableMessagesServer.Text = "Server messaggi";
            // 
            // pictureBox4
            // 
            this.pictureBox4.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox4.Location = new System.Drawing.Point(214, 35);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(210, 213);
            // 
            // TabConfig
            // 
            this.TabConfig.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.TabConfig.Controls.Add(this.TabPageGeneral);
            this.TabConfig.Controls.Add(this.TabPageConnessione);
            this.TabConfig.Controls.Add(this.TabPageCardreader);
            this.TabConfig.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.TabConfig.Location = new System.Drawing.Point(214, 35);
            this.TabConfig.Name = "TabConfig";
            this.TabConfig.SelectedIndex = 0;
            this.TabConfig.Size = new System.Drawing.Size(212, 216);
            this.TabConfig.TabIndex = 0;
            // 
            // TabPageGeneral
            // 
            this.TabPageGeneral.Controls.Add(this.PannelloGenerali);
            this.TabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.TabPageGeneral.Name = "TabPageGeneral";
            this.TabPageGeneral.Size = new System.Drawing.Size(204, 190);
            this.TabPageGeneral.Text = "Generali";
            // 
            // PannelloGenerali
            // 
            this.PannelloGenerali.Controls.Add(this.btnClearLogs);
            this.PannelloGenerali.Controls.Add(this.chkOfflineWarning);
            this.PannelloGenerali.Controls.Add(this.lblSequenceMode);
            this.PannelloGenerali.Controls.Add(this.cmbSequenceMode);
            this.PannelloGenerali.Controls.Add(this.cmbSignaturePrintType);
            this.PannelloGenerali.Controls.Add(this.cmbProgClientType);
            this.PannelloGenerali.Controls.Add(this.chkEnableSignature);
            this.PannelloGenerali.Controls.Add(this.chkLockPacketOnError);
            this.PannelloGenerali.Controls.Add(this.chkShowWaitingScreen);
            this.PannelloGenerali.Controls.Add(this.chkAutoRefreshMap);
            this.PannelloGenerali.Controls.Add(this.label3);
            this.PannelloGenerali.Controls.Add(this.chkEnableMessagesServer);
            this.PannelloGenerali.Controls.Add(this.chkAutoResizeMenu);
            this.PannelloGenerali.Controls.Add(this.chkLog);
            this.PannelloGenerali.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PannelloGenerali.Location = new System.Drawing.Point(0, 0);
            this.PannelloGenerali.Name = "PannelloGenerali";
            this.PannelloGenerali.Size = new System.Drawing.Size(204, 190);
            // 
            // btnClearLogs
            // 
            this.btnClearLogs.Location = new System.Drawing.Point(69, 44);
            this.btnClearLogs.Name = "btnClearLogs";
            this.btnClearLogs.Size = new System.Drawing.Size(129, 16);
            this.btnClearLogs.TabIndex = 12;
            this.btnClearLogs.Text = "Elimina log";
            this.btnClearLogs.Click += new System.EventHandler(this.btnClearLogs_Click);
            // 
            // chkOfflineWarning
            // 
            this.chkOfflineWarning.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkOfflineWarning.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkOfflineWarning.Location = new System.Drawing.Point(3, 129);
            this.chkOfflineWarning.Name = "chkOfflineWarning";
            this.chkOfflineWarning.Size = new System.Drawing.Size(198, 20);
            this.chkOfflineWarning.TabIndex = 7;
            this.chkOfflineWarning.Text = "Avvisa se offline su apertura tav.";
            // 
            // lblSequenceMode
            // 
            this.lblSequenceMode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblSequenceMode.Location = new System.Drawing.Point(6, 170);
            this.lblSequenceMode.Name = "lblSequenceMode";
            this.lblSequenceMode.Size = new System.Drawing.Size(100, 18);
            this.lblSequenceMode.Text = "Usa sequenza";
            // 
            // cmbSequenceMode
            // 
            this.cmbSequenceMode.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbSequenceMode.Items.Add("Inserita");
            this.cmbSequenceMode.Items.Add("Servita");
            this.cmbSequenceMode.Location = new System.Drawing.Point(112, 169);
            this.cmbSequenceMode.Name = "cmbSequenceMode";
            this.cmbSequenceMode.Size = new System.Drawing.Size(89, 19);
            this.cmbSequenceMode.TabIndex = 10;
            // 
            // cmbSignaturePrintType
            // 
            this.cmbSignaturePrintType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbSignaturePrintType.Items.Add("Solo Destinaz.");
            this.cmbSignaturePrintType.Items.Add("Solo PDF");
            this.cmbSignaturePrintType.Items.Add("Dest. e PDF");
            this.cmbSignaturePrintType.Location = new System.Drawing.Point(112, 149);
            this.cmbSignaturePrintType.Name = "cmbSignaturePrintType";
            this.cmbSignaturePrintType.Size = new System.Drawing.Size(89, 19);
            this.cmbSignaturePrintType.TabIndex = 9;
            // 
            // chkEnableSignature
            // 
            this.chkEnableSignature.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkEnableSignature.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkEnableSignature.Location = new System.Drawing.Point(3, 148);
            this.chkEnableSignature.Name = "chkEnableSignature";
            this.chkEnableSignature.Size = new System.Drawing.Size(106, 20);
            this.chkEnableSignature.TabIndex = 8;
            this.chkEnableSignature.Text = "Firma scontrino";
            // 
            // chkLockPacketOnError
            // 
            this.chkLockPacketOnError.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkLockPacketOnError.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkLockPacketOnError.Location = new System.Drawing.Point(3, 111);
            this.chkLockPacketOnError.Name = "chkLockPacketOnError";
            this.chkLockPacketOnError.Size = new System.Drawing.Size(185, 20);
            this.chkLockPacketOnError.TabIndex = 6;
            this.chkLockPacketOnError.Text = "Blocca richieste in errore";
            // 
            // chkShowWaitingScreen
            // 
            this.chkShowWaitingScreen.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkShowWaitingScreen.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkShowWaitingScreen.Location = new System.Drawing.Point(3, 93);
            this.chkShowWaitingScreen.Name = "chkShowWaitingScreen";
            this.chkShowWaitingScreen.Size = new System.Drawing.Size(185, 20);
            this.chkShowWaitingScreen.TabIndex = 5;
            this.chkShowWaitingScreen.Text = "Mostra schermata di attesa";
            this.chkShowWaitingScreen.Visible = false;
            // 
            // chkAutoRefreshMap
            // 
            this.chkAutoRefreshMap.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.chkAutoRefreshMap.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkAutoRefreshMap.Location = new System.Drawing.Point(3, 75);
            this.chkAutoRefreshMap.Name = "chkAutoRefreshMap";
            this.chkAutoRefreshMap.Size = new System.Drawing.Size(180, 20);
            this.chkAutoRefreshMap.TabIndex = 4;
            this.chkAutoRefreshMap.Text = "Refresh automatico mappa";
            // 
            // TabPageConnessione
            // 
            this.TabPageConnessione.Controls.Add(this.PannelloConnessione);
            this.TabPageConnessione.Location = new System.Drawing.Point(4, 22);
            this.TabPageConnessione.Name = "TabPageConnessione";
            this.TabPageConnessione.Size = new System.Drawing.Size(204, 190);
            this.TabPageConnessione.Text = "Connessione";
            // 
            // PannelloConnessione
            // 
            this.PannelloConnessione.Controls.Add(this.chkUseEthernet);
            this.PannelloConnessione.Controls.Add(this.lblSSID);
            this.PannelloConnessione.Controls.Add(this.cmbSSIDList);
            this.PannelloConnessione.Controls.Add(this.txtHostIP);
            this.PannelloConnessione.Controls.Add(this.lblIP);
            this.PannelloConnessione.Controls.Add(this.txtCheckIntervalDefault);
            this.PannelloConnessione.Controls.Add(this.label6);
            this.PannelloConnessione.Controls.Add(this.lbllblCheckIntervalDefault);
            this.PannelloConnessione.Controls.Add(this.btnRefreshSSID);
            this.PannelloConnessione.Controls.Add(this.txtMinSignalPercent);
            this.PannelloConnessione.Controls.Add(this.label5);
            this.PannelloConnessione.Controls.Add(this.label2);
            this.PannelloConnessione.Controls.Add(this.btnRefreshIP);
            this.PannelloConnessione.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PannelloConnessione.Location = new System.Drawing.Point(0, 0);
            this.PannelloConnessione.Name = "PannelloConnessione";
            this.PannelloConnessione.Size = new System.Drawing.Size(204, 190);
            // 
            // chkUseEthernet
            // 
            this.chkUseEthernet.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.chkUseEthernet.Location = new System.Drawing.Point(8, 47);
            this.chkUseEthernet.Name = "chkUseEthernet";
            this.chkUseEthernet.Size = new System.Drawing.Size(125, 15);
            this.chkUseEthernet.TabIndex = 11;
            this.chkUseEthernet.Text = "Non usare WiFi";
            this.chkUseEthernet.CheckStateChanged += new System.EventHandler(this.chkUseEthernet_CheckStateChanged);
            // 
            // TabPageCardreader
            // 
            this.TabPageCardreader.Controls.Add(this.panel3);
            this.TabPageCardreader.Location = new System.Drawing.Point(4, 22);
            this.TabPageCardreader.Name = "TabPageCardreader";
            this.TabPageCardreader.Size = new System.Drawing.Size(204, 190);
            this.TabPageCardreader.Text = "Card";
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.cmbCOMPort);
            this.panel3.Controls.Add(this.lblCOMport);
            this.panel3.Controls.Add(this.txtCardReadResult);
            this.panel3.Controls.Add(this.btnCardReadTest);
            this.panel3.Controls.Add(this.cmbNumCaratteri);
            this.panel3.Controls.Add(this.lblNumCaratteri);
            this.panel3.Controls.Add(this.cmbCardOffset);
            this.panel3.Controls.Add(this.lblOffsetLettura);
            this.panel3.Controls.Add(this.cmbTipoCard);
            this.panel3.Controls.Add(this.lblTipoCard);
            this.panel3.Controls.Add(this.cmbCardReaderType);
            this.panel3.Controls.Add(this.lblTipoLettore);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(204, 190);
            // 
            // cmbCOMPort
            // 
            this.cmbCOMPort.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbCOMPort.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbCOMPort.Location = new System.Drawing.Point(83, 89);
            this.cmbCOMPort.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.cmbCOMPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cmbCOMPort.Name = "cmbCOMPort";
            this.cmbCOMPort.Size = new System.Drawing.Size(65, 20);
            this.cmbCOMPort.TabIndex = 11;
            this.cmbCOMPort.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblCOMport
            // 
            this.lblCOMport.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblCOMport.Location = new System.Drawing.Point(4, 93);
            this.lblCOMport.Name = "lblCOMport";
            this.lblCOMport.Size = new System.Drawing.Size(36, 16);
            this.lblCOMport.Text = "Porta COM";
            // 
            // txtCardReadResult
            // 
            this.txtCardReadResult.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCardReadResult.Enabled = false;
            this.txtCardReadResult.Location = new System.Drawing.Point(4, 153);
            this.txtCardReadResult.Multiline = true;
            this.txtCardReadResult.Name = "txtCardReadResult";
            this.txtCardReadResult.ReadOnly = true;
            this.txtCardReadResult.Size = new System.Drawing.Size(195, 31);
            this.txtCardReadResult.TabIndex = 5;
            this.txtCardReadResult.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardReadResult_KeyPress);
            // 
            // btnCardReadTest
            // 
            this.btnCardReadTest.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.btnCardReadTest.Location = new System.Drawing.Point(99, 127);
            this.btnCardReadTest.Name = "btnCardReadTest";
            this.btnCardReadTest.Size = new System.Drawing.Size(100, 20);
            this.btnCardReadTest.TabIndex = 5;
            this.btnCardReadTest.Text = "Test lettura";
            this.btnCardReadTest.Click += new System.EventHandler(this.btnCardReadTest_Click);
            // 
            // cmbNumCaratteri
            // 
            this.cmbNumCaratteri.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbNumCaratteri.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbNumCaratteri.Location = new System.Drawing.Point(83, 66);
            this.cmbNumCaratteri.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.cmbNumCaratteri.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.cmbNumCaratteri.Name = "cmbNumCaratteri";
            this.cmbNumCaratteri.Size = new System.Drawing.Size(65, 20);
            this.cmbNumCaratteri.TabIndex = 3;
            this.cmbNumCaratteri.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblNumCaratteri
            // 
            this.lblNumCaratteri.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblNumCaratteri.Location = new System.Drawing.Point(4, 70);
            this.lblNumCaratteri.Name = "lblNumCaratteri";
            this.lblNumCaratteri.Size = new System.Drawing.Size(73, 16);
            this.lblNumCaratteri.Text = "Num.caratteri";
            // 
            // cmbCardOffset
            // 
            this.cmbCardOffset.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.cmbCardOffset.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbCardOffset.Location = new System.Drawing.Point(83, 43);
            this.cmbCardOffset.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.cmbCardOffset.Minimum = new decimal(new int[] {
            32,
            0,
            0,
            0});
            this.cmbCardOffset.Name = "cmbCardOffset";
            this.cmbCardOffset.Size = new System.Drawing.Size(65, 20);
            this.cmbCardOffset.TabIndex = 2;
            this.cmbCardOffset.Value = new decimal(new int[] {
            32,
            0,
            0,
            0});
            // 
            // lblOffsetLettura
            // 
            this.lblOffsetLettura.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblOffsetLettura.Location = new System.Drawing.Point(4, 48);
            this.lblOffsetLettura.Name = "lblOffsetLettura";
            this.lblOffsetLettura.Size = new System.Drawing.Size(73, 15);
            this.lblOffsetLettura.Text = "Offset lettura";
            // 
            // cmbTipoCard
            // 
            this.cmbTipoCard.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbTipoCard.Location = new System.Drawing.Point(83, 21);
            this.cmbTipoCard.Name = "cmbTipoCard";
            this.cmbTipoCard.Size = new System.Drawing.Size(116, 19);
            this.cmbTipoCard.TabIndex = 1;
            this.cmbTipoCard.SelectedIndexChanged += new System.EventHandler(this.CmbTipoCard_SelectedIndexChanged);
            // 
            // lblTipoCard
            // 
            this.lblTipoCard.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblTipoCard.Location = new System.Drawing.Point(3, 23);
            this.lblTipoCard.Name = "lblTipoCard";
            this.lblTipoCard.Size = new System.Drawing.Size(65, 17);
            this.lblTipoCard.Text = "Tipo card";
            // 
            // cmbCardReaderType
            // 
            this.cmbCardReaderType.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.cmbCardReaderType.Location = new System.Drawing.Point(83, 0);
            this.cmbCardReaderType.Name = "cmbCardReaderType";
            this.cmbCardReaderType.Size = new System.Drawing.Size(116, 19);
            this.cmbCardReaderType.TabIndex = 0;
            this.cmbCardReaderType.SelectedIndexChanged += new System.EventHandler(this.cmbCardReaderType_SelectedIndexChanged);
            // 
            // lblTipoLettore
            // 
            this.lblTipoLettore.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblTipoLettore.Location = new System.Drawing.Point(4, 3);
            this.lblTipoLettore.Name = "lblTipoLettore";
            this.lblTipoLettore.Size = new System.Drawing.Size(64, 16);
            this.lblTipoLettore.Text = "Tipo lettore";
            // 
            // btnCancel
            // 
            this.btnCancel.Alignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnCancel.BackColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundColor = System.Drawing.Color.Black;
            this.btnCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImage")));
            this.btnCancel.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnCancel.BackgroundImageDown")));
            this.btnCancel.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnCancel.BorderColor = System.Drawing.Color.Black;
            this.btnCancel.BorderWidth = 1;
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.ForegroundColor = System.Drawing.Color.White;
            this.btnCancel.Glyph = ((System.Drawing.Image)(resources.GetObject("btnCancel.Glyph")));
            this.btnCancel.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnCancel.Location = new System.Drawing.Point(322, 252);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(102, 22);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Annulla";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnConfirm
            // 
            this.btnConfirm.Alignment = System.Drawing.StringAlignment.Center;
            this.btnConfirm.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnConfirm.BackColor = System.Drawing.Color.Black;
            this.btnConfirm.BackgroundColor = System.Drawing.Color.Black;
            this.btnConfirm.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImage")));
            this.btnConfirm.BackgroundImageDown = ((System.Drawing.Image)(resources.GetObject("btnConfirm.BackgroundImageDown")));
            this.btnConfirm.BackgroundMode = Garverio.Mobile.UserInterface.BackgroundMode.Stretch;
            this.btnConfirm.BorderColor = System.Drawing.Color.Black;
            this.btnConfirm.BorderWidth = 1;
            this.btnConfirm.ForeColor = System.Drawing.Color.White;
            this.btnConfirm.ForegroundColor = System.Drawing.Color.White;
            this.btnConfirm.Glyph = ((System.Drawing.Image)(resources.GetObject("btnConfirm.Glyph")));
            this.btnConfirm.LineAlignment = System.Drawing.StringAlignment.Center;
            this.btnConfirm.Location = new System.Drawing.Point(214, 252);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(102, 22);
            this.btnConfirm.TabIndex = 1;
            this.btnConfirm.Text = "Conferma";
            this.btnConfirm.Click += new System.EventHandler(this.btnConfirm_Click);
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.TabConfig);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox4);
            this.KeyPreview = true;
            this.Name = "ConfigForm";
            this.Text = "LaserMobile settings";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.TabConfig.ResumeLayout(false);
            this.TabPageGeneral.ResumeLayout(false);
            this.PannelloGenerali.ResumeLayout(false);
            this.TabPageConnessione.ResumeLayout(false);
            this.PannelloConnessione.ResumeLayout(false);
            this.TabPageCardreader.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
