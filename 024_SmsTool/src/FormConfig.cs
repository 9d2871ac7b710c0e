namespace SmsTool
{
    using System;
    using System.Windows.Forms;
    using SmsTool.SmsService;

    /// <summary>
    /// Edits what Program.Param holds and, on Salva, writes it to smsconfig.xml with Params.Save.
    /// </summary>
    public class FormConfig : Form
    {
        private Panel panel1;
        private ComboBox ComboCom;
        private TextBox TextBaudRate;
        private TextBox TextTimeOut;
        private ComboBox ComboOperatore;
        private TextBox TextSmsc;
        private CheckBox CheckAlert;
        private CheckBox CheckUnicode;
        private TextBox TextTitolo;
        private TextBox TextIntestazione;
        private TextBox TextUrl;
        private ComboBox ComboBarcode;
        private ComboBox ComboLinkAs;
        private ComboBox ComboShowForm;
        private Button ButtonSalva;
        private Button ButtonAnnulla;

        private int _Riga;

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.ComboCom = new ComboBox();
            this.TextBaudRate = new TextBox();
            this.TextTimeOut = new TextBox();
            this.ComboOperatore = new ComboBox();
            this.TextSmsc = new TextBox();
            this.CheckAlert = new CheckBox();
            this.CheckUnicode = new CheckBox();
            this.TextTitolo = new TextBox();
            this.TextIntestazione = new TextBox();
            this.TextUrl = new TextBox();
            this.ComboBarcode = new ComboBox();
            this.ComboLinkAs = new ComboBox();
            this.ComboShowForm = new ComboBox();
            this.ButtonSalva = new Button();
            this.ButtonAnnulla = new Button();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";

            this.AddRiga("COM:", this.ComboCom, "ComboCom");
            this.AddRiga("Baud Rate:", this.TextBaudRate, "TextBaudRate");
            this.AddRiga("Timeout:", this.TextTimeOut, "TextTimeOut");
            this.AddRiga("Operatore:", this.ComboOperatore, "ComboOperatore");
            this.AddRiga("Centro servizi (SMSC):", this.TextSmsc, "TextSmsc");
            this.AddRiga("", this.CheckAlert, "CheckAlert");
            this.AddRiga("", this.CheckUnicode, "CheckUnicode");
            this.AddRiga("Titolo:", this.TextTitolo, "TextTitolo");
            this.AddRiga("Intestazione:", this.TextIntestazione, "TextIntestazione");
            this.AddRiga("Url servizio barcode:", this.TextUrl, "TextUrl");
            this.AddRiga("Tipo barcode:", this.ComboBarcode, "ComboBarcode");
            this.AddRiga("Collegamento come:", this.ComboLinkAs, "ComboLinkAs");
            this.AddRiga("All'avvio:", this.ComboShowForm, "ComboShowForm");

            this.CheckAlert.Text = "Invia come Alert";
            this.CheckUnicode.Text = "Invia come Unicode";
            this.ComboOperatore.Items.AddRange(new object[] { "wind", "tim", "tre", "vodafone" });
            this.ComboOperatore.SelectedIndexChanged += new System.EventHandler(this.ComboOperatore_SelectedIndexChanged);
            this.ComboBarcode.DropDownStyle = this.ComboLinkAs.DropDownStyle = this.ComboShowForm.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ComboBarcode.Items.AddRange(new object[] { BarcodeType.BC3of9, BarcodeType.QRCode, BarcodeType.BCCode128 });
            this.ComboLinkAs.Items.AddRange(new object[] { LinkType.Image, LinkType.Html });
            this.ComboShowForm.Items.AddRange(new object[] { Params.ShowMode.Silent, Params.ShowMode.ShowSettingsForm, Params.ShowMode.ShowSendMessageForm });
            //
            // ButtonSalva
            //
            this.ButtonSalva.Location = new System.Drawing.Point(160, 12 + this._Riga * 27);
            this.ButtonSalva.Name = "ButtonSalva";
            this.ButtonSalva.Size = new System.Drawing.Size(75, 23);
            this.ButtonSalva.Text = "Salva";
            this.ButtonSalva.UseVisualStyleBackColor = true;
            this.ButtonSalva.Click += new System.EventHandler(this.ButtonSalva_Click);
            //
            // ButtonAnnulla
            //
            this.ButtonAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.ButtonAnnulla.Location = new System.Drawing.Point(241, 12 + this._Riga * 27);
            this.ButtonAnnulla.Name = "ButtonAnnulla";
            this.ButtonAnnulla.Size = new System.Drawing.Size(75, 23);
            this.ButtonAnnulla.Text = "Annulla";
            this.ButtonAnnulla.UseVisualStyleBackColor = true;
            this.panel1.Controls.Add(this.ButtonSalva);
            this.panel1.Controls.Add(this.ButtonAnnulla);

            this.AcceptButton = this.ButtonSalva;
            this.CancelButton = this.ButtonAnnulla;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 48 + this._Riga * 27);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configurazione";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Places a label and its control on the next row of the panel.
        /// </summary>
        private void AddRiga(string etichetta, Control control, string name)
        {
            int y = 12 + this._Riga * 27;
            if (etichetta != "")
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Location = new System.Drawing.Point(11, y + 3);
                label.Text = etichetta;
                this.panel1.Controls.Add(label);
            }
            control.Location = new System.Drawing.Point(144, y);
            control.Name = name;
            control.Size = new System.Drawing.Size(172, 21);
            control.TabIndex = this._Riga;
            this.panel1.Controls.Add(control);
            this._Riga++;
        }

        public FormConfig()
        {
            this.InitializeComponent();

            Params p = Program.Param;
            this.ComboCom.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            this.ComboCom.Text = p.Com;
            this.TextBaudRate.Text = p.Baudrate;
            this.TextTimeOut.Text = p.Timeout;
            this.ComboOperatore.Text = p.Operatore;
            this.TextSmsc.Text = p.Smsc;
            this.CheckAlert.Checked = p.Alert;
            this.CheckUnicode.Checked = p.Unicode;
            this.TextTitolo.Text = p.Caption;
            this.TextIntestazione.Text = p.Intestazione;
            this.TextUrl.Text = p.Url;
            this.ComboBarcode.SelectedItem = p.Barcode;
            this.ComboLinkAs.SelectedItem = p.LinkAs;
            this.ComboShowForm.SelectedItem = p.ShowForm;
        }

        /// <summary>
        /// A new carrier brings its own service centre number.
        /// </summary>
        private void ComboOperatore_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.TextSmsc.Text = Params.GetSmscDefault(this.ComboOperatore.Text.ToLower());
        }

        private void ButtonSalva_Click(object sender, EventArgs e)
        {
            Params p = Program.Param;
            p.Com = this.ComboCom.Text;
            p.Baudrate = this.TextBaudRate.Text;
            p.Timeout = this.TextTimeOut.Text;
            p.Operatore = this.ComboOperatore.Text;
            p.Smsc = this.TextSmsc.Text;
            p.Alert = this.CheckAlert.Checked;
            p.Unicode = this.CheckUnicode.Checked;
            p.Caption = this.TextTitolo.Text;
            p.Intestazione = this.TextIntestazione.Text;
            p.Url = this.TextUrl.Text;
            p.Barcode = (BarcodeType)this.ComboBarcode.SelectedItem;
            p.LinkAs = (LinkType)this.ComboLinkAs.SelectedItem;
            p.ShowForm = (Params.ShowMode)this.ComboShowForm.SelectedItem;
            p.Save();

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
