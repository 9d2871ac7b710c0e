using System;
using System.Drawing;
using System.Windows.Forms;
using Garverio.IO.Cryptography;

namespace ECRHost
{
    /// <summary>
    /// Configurazione di ECRHost: modifica le chiavi del file INI lette da MainForm.InitCRServer.
    /// </summary>
    public class SettingsForm : Form
    {
        private ComboBox cmbECRType;
        private TextBox txtHostIP;
        private NumericUpDown numHostPort;
        private TextBox txtECRIP;
        private NumericUpDown numECRPort;
        private ComboBox cmbConnectionType;
        private TextBox txtECRUsername;
        private TextBox txtECRPassword;
        private Button btnSave;
        private Button btnCancel;
        private int _row;

        public SettingsForm()
        {
            InitializeComponent();
            LoadSettings();
        }

        private void InitializeComponent()
        {
            cmbECRType = new ComboBox { Name = "cmbECRType", DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (ECRType t in Enum.GetValues(typeof(ECRType)))
                cmbECRType.Items.Add(t);
            txtHostIP = new TextBox { Name = "txtHostIP" };
            numHostPort = new NumericUpDown { Name = "numHostPort", Maximum = 65535 };
            txtECRIP = new TextBox { Name = "txtECRIP" };
            numECRPort = new NumericUpDown { Name = "numECRPort", Maximum = 65535 };
            cmbConnectionType = new ComboBox { Name = "cmbConnectionType", DropDownStyle = ComboBoxStyle.DropDownList };
            cmbConnectionType.Items.AddRange(new object[] { "TCP", "Socket" });
            txtECRUsername = new TextBox { Name = "txtECRUsername" };
            txtECRPassword = new TextBox { Name = "txtECRPassword", PasswordChar = '*' };

            AddField("Tipo registratore", cmbECRType);
            AddField("IP ECRHost", txtHostIP);
            AddField("Porta ECRHost", numHostPort);
            AddField("IP registratore", txtECRIP);
            AddField("Porta registratore", numECRPort);
            AddField("Connessione (CustomDLL)", cmbConnectionType);
            AddField("Utente (Epson)", txtECRUsername);
            AddField("Password (Epson)", txtECRPassword);

            btnSave = new Button { Name = "btnSave", Text = "Salva", Location = new Point(190, 20 + _row * 28 + 8), Size = new Size(90, 25) };
            btnSave.Click += new EventHandler(btnSave_Click);
            btnCancel = new Button { Name = "btnCancel", Text = "Annulla", DialogResult = DialogResult.Cancel, Location = new Point(290, 20 + _row * 28 + 8), Size = new Size(90, 25) };
            Controls.Add(btnSave);
            Controls.Add(btnCancel);

            AcceptButton = btnSave;
            CancelButton = btnCancel;
            ClientSize = new Size(400, 20 + _row * 28 + 50);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Configurazione";
        }

        private void AddField(string caption, Control control)
        {
            Controls.Add(new Label { Text = caption, Location = new Point(12, 23 + _row * 28), Size = new Size(170, 20) });
            control.Location = new Point(190, 20 + _row * 28);
            control.Size = new Size(190, 20);
            Controls.Add(control);
            _row++;
        }

        private void LoadSettings()
        {
            ECRType ecrType = (ECRType)AppCore.Settings.GetValue("ECRType", (int)ECRType.ECRNotSpecified);
            cmbECRType.SelectedItem = Enum.IsDefined(typeof(ECRType), ecrType) ? ecrType : ECRType.ECRNotSpecified;
            txtHostIP.Text = AppCore.Settings.GetValue("HostIP", Constants.DEF_LOCAL_IP);
            numHostPort.Value = AppCore.Settings.GetValue("HostPort", Constants.DEF_LOCAL_PORT);
            txtECRIP.Text = AppCore.Settings.GetValue("ECRIP", "");
            numECRPort.Value = AppCore.Settings.GetValue("ECRPort", Constants.DEF_CUSTOMDLL_ECRPORT);
            cmbConnectionType.SelectedIndex = AppCore.Settings.GetValue("CustomDLLConnectionType", Constants.DEF_CUSTOMDLL_CONNECTION_TYPE) == 0 ? 0 : 1;
            txtECRUsername.Text = AppCore.Settings.GetValue("ECRUsername", Constants.DEF_EPSON_USERNAME);
            string sPassword = AppCore.Settings.GetValue("ECRPassword", Constants.DEF_EPSON_PASSWORD);
            txtECRPassword.Text = sPassword.Trim() != "" ? SimpleEncrypter.DecryptShl(sPassword) : "";
        }

        public void SaveSettings()
        {
            AppCore.Settings.AutoSave = false;
            try
            {
                AppCore.Settings.SetValue("ECRType", (int)(ECRType)cmbECRType.SelectedItem);
                AppCore.Settings.SetValue("HostIP", txtHostIP.Text.Trim());
                AppCore.Settings.SetValue("HostPort", (int)numHostPort.Value);
                AppCore.Settings.SetValue("ECRIP", txtECRIP.Text.Trim());
                AppCore.Settings.SetValue("ECRPort", (int)numECRPort.Value);
                AppCore.Settings.SetValue("CustomDLLConnectionType", cmbConnectionType.SelectedIndex);
                AppCore.Settings.SetValue("ECRUsername", txtECRUsername.Text.Trim());
                AppCore.Settings.SetValue("ECRPassword", txtECRPassword.Text != "" ? SimpleEncrypter.EncryptShl(txtECRPassword.Text) : "");
                AppCore.Settings.Save();
            }
            finally
            {
                AppCore.Settings.AutoSave = true;
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveSettings();
            DialogResult = DialogResult.OK;
            MessageBox.Show(Properties.Resources.APP_DATA_SAVED + " " +
                            String.Format(Properties.Resources.APP_RESTARTING, Application.ProductName));
            AppCore.RestartApplication();
        }
    }
}
