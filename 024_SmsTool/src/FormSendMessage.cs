/*
 * Lets the user edit an SMS text, pre-filled from Program.Param, and send it to a
 * semicolon-separated list of numbers. After the user confirms, a worker thread calls the static
 * FormSms.SendSms. It subscribes to FormSms.ShowSendMessageStatus so that each progress report
 * updates the bar and label on the UI thread. When sending ends, the worker unsubscribes, shrinks
 * the form back, shows any error and closes the form. _SendSms holds the single worker, and
 * StopThread aborts it before a new start, on close and on dispose.
 */
namespace SmsTool
{
    using System;
    using System.Windows.Forms;
    using System.Threading;

    public class FormSendMessage : Form
    {
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private Label label1;
        private TextBox TextMessage;
        private Label label2;
        private Label LabelDestinatari;
        private Label LabelCaratteri;
        private Button ButtonInvia;
        private ProgressBar ProgressAvanzamento;
        private Label LabelAvanzamento;

        /// <summary>
        /// Recipient numbers; their count sets the button text, the confirmation text and the
        /// progress maximum.
        /// </summary>
        private string[] _Destinatari;

        /// <summary>
        /// Worker running SendSms; StopThread sets it back to null.
        /// </summary>
        private Thread _SendSms;

        protected override void Dispose(bool disposing)
        {
            // Ends any worker that is still sending before the components are released.
            this.StopThread();

            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.ButtonInvia = new Button();
            this.LabelCaratteri = new Label();
            this.LabelDestinatari = new Label();
            this.label2 = new Label();
            this.TextMessage = new TextBox();
            this.label1 = new Label();
            this.ProgressAvanzamento = new System.Windows.Forms.ProgressBar();
            this.LabelAvanzamento = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.LabelAvanzamento);
            this.panel1.Controls.Add(this.ProgressAvanzamento);
            this.panel1.Controls.Add(this.ButtonInvia);
            this.panel1.Controls.Add(this.LabelCaratteri);
            this.panel1.Controls.Add(this.LabelDestinatari);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.TextMessage);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(333, 194);
            this.panel1.TabIndex = 0;


            this.ButtonInvia.Location = new System.Drawing.Point(192, 166);
            this.ButtonInvia.Name = "ButtonInvia";
            this.ButtonInvia.Size = new System.Drawing.Size(124, 23);
            this.ButtonInvia.TabIndex = 6;
            this.ButtonInvia.Text = "Invia";
            this.ButtonInvia.UseVisualStyleBackColor = true;
            this.ButtonInvia.Click += new System.EventHandler(this.ButtonInvia_Click);
            //
            // LabelCaratteri
            //
            this.LabelCaratteri.AutoSize = true;
            this.LabelCaratteri.ForeColor = System.Drawing.Color.Gray;
            this.LabelCaratteri.Location = new System.Drawing.Point(11, 103);
            this.LabelCaratteri.Name = "LabelCaratteri";
            this.LabelCaratteri.Size = new System.Drawing.Size(0, 13);
            this.LabelCaratteri.TabIndex = 5;
            //
            // LabelDestinatari
            //
            this.LabelDestinatari.AutoSize = true;
            this.LabelDestinatari.Location = new System.Drawing.Point(11, 146);
            this.LabelDestinatari.Name = "LabelDestinatari";
            this.LabelDestinatari.Size = new System.Drawing.Size(136, 13);
            this.LabelDestinatari.TabIndex = 3;
            this.LabelDestinatari.Text = "Destinatari del messaggio: ";
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.Blue;
            this.label2.Location = new System.Drawing.Point(11, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(63, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Destinatari:";
            //
            // TextMessage
            //
            this.TextMessage.Location = new System.Drawing.Point(14, 24);
            this.TextMessage.MaxLength = 160;
            this.TextMessage.Multiline = true;
            this.TextMessage.Name = "TextMessage";
            this.TextMessage.Size = new System.Drawing.Size(302, 76);
            this.TextMessage.TabIndex = 1;
            this.TextMessage.TextChanged += new System.EventHandler(this.TextMessage_TextChanged);
            //
            // label1
            //
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.Blue;
            this.label1.Location = new System.Drawing.Point(11, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(108, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Testo del messaggio:";
            // 
            // ProgressAvanzamento
            // 
            this.ProgressAvanzamento.Location = new System.Drawing.Point(11, 188+22);
            this.ProgressAvanzamento.Name = "ProgressAvanzamento";
            this.ProgressAvanzamento.Size = new System.Drawing.Size(305, 23);
            this.ProgressAvanzamento.TabIndex = 7;
            this.ProgressAvanzamento.Visible = false;
            // 
            // LabelAvanzamento
            // 
            this.LabelAvanzamento.AutoSize = true;
            this.LabelAvanzamento.BackColor = System.Drawing.Color.Transparent;
            this.LabelAvanzamento.ForeColor = System.Drawing.Color.DimGray;
            this.LabelAvanzamento.Location = new System.Drawing.Point(11, 194);
            this.LabelAvanzamento.Name = "LabelAvanzamento";
            this.LabelAvanzamento.Size = new System.Drawing.Size(57, 13);
            this.LabelAvanzamento.TabIndex = 8;
            this.LabelAvanzamento.Text = "Messaggio";
            this.LabelAvanzamento.Visible = false;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(333, 194);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximumSize = new System.Drawing.Size(339, 264);
            this.MinimumSize = new System.Drawing.Size(339, 218);
            this.Name = "FormSendMessage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Invio Messaggio:";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        public FormSendMessage()
        {
            this.InitializeComponent();

            Control.CheckForIllegalCrossThreadCalls = false;

            this.Text = Program.Param.Caption;

            this.TextMessage.Text = Program.Param.Tcode;

            // Empty entries are dropped, so "111;;222;" gives two recipients.
            this._Destinatari = Program.Param.Telefono.Split(new Char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Runs after the constructor has filled _Destinatari, so the counts shown are final.
            this.SetNumberOfDest();
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);

            this.StopThread();
        }

        private void SetNumberOfDest()
        {
            this.LabelDestinatari.Text = "Destinatari del messaggio: " + this._Destinatari.Length;
            this.ButtonInvia.Text = "Invia " + this._Destinatari.Length + " messaggi";
        }

        private void TextMessage_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Counts against the 160-character MaxLength, so 40 typed characters shows 120
                // remaining.
                this.LabelCaratteri.Text = "Caratteri rimanenti: " + (this.TextMessage.MaxLength - this.TextMessage.Text.Length);
            }
            catch
            { }
        }

        private void ButtonVisualizza_Click(object sender, EventArgs e)
        {

        }

        private void ButtonInvia_Click(object sender, EventArgs e)
        {
            // Sending starts only on Yes.
            if (MessageBox.Show(
                "Procedere con l'invio del messaggio:\r\n\r\n" + 
                "Corpo del messaggio: " + this.TextMessage.Text + "\r\n" +
                "Numero dei messaggi inviati: " + this._Destinatari.Length,
                Program.Param.Caption,
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Question) == DialogResult.Yes)
            {
                this.StartThread();
            }
        }

        private void StartThread()
        {
            // Aborts any earlier worker, so at most one send runs at a time.
            this.StopThread();

            try
            {
                this._SendSms = new Thread(new ThreadStart(this.SendSms));
                this._SendSms.Start();
            }
            catch
            {}
        }

        protected void SendSms()
        {
            string testo = null;
            string errore = null;

            // Invoke waits for the UI thread, so testo is read and the progress bar reset before
            // sending starts; Maximum equals the recipient count, so the bar is full when current
            // reaches it.
            this.Invoke(new MethodInvoker(delegate
            {
                this.Size = this.MaximumSize;

                this.ButtonInvia.Enabled = false;

                this.ProgressAvanzamento.Visible = this.LabelAvanzamento.Visible = true;
                this.ProgressAvanzamento.Minimum = 0;
                this.ProgressAvanzamento.Maximum = this._Destinatari.Length;
                this.ProgressAvanzamento.Value = 0;
                this.ProgressAvanzamento.Refresh();
                this.LabelAvanzamento.Text = "Sms 0 di " + this._Destinatari.Length;

                testo = this.TextMessage.Text;
            }));

            try
            {
                // The event is static, so the finally block must remove this handler again
                // whatever the outcome.
                FormSms.ShowSendMessageStatus += new FormSms.DelShowSendMessageStatus(this.FormSms_ShowSendMessageStatus);

                FormSms.SendSms(testo, this._Destinatari);
            }
            catch (ThreadAbortException)
            {}
            catch (Exception ex)
            {
                // Only the message is kept; the error box shows it after the layout is restored.
                errore = ex.Message;
            }
            finally
            {
                FormSms.ShowSendMessageStatus -= new FormSms.DelShowSendMessageStatus(this.FormSms_ShowSendMessageStatus);

                try
                {
                    // BeginInvoke throws InvalidOperationException when the form's handle no
                    // longer exists, for example after it was closed; that case is swallowed.
                    this.BeginInvoke(new MethodInvoker(delegate
                    {
                        this.ButtonInvia.Enabled = true;
                        this.ProgressAvanzamento.Visible = this.LabelAvanzamento.Visible = false;
                        this.Size = this.MinimumSize;
                        if (errore != null)
                        {
                            MessageBox.Show(this, "Errore durante l'invio dei messaggi:\r\n" + errore, Program.Param.Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                        // The form closes after every send, whether it succeeded or failed.
                        this.Close();
                    }));
                }
                catch (InvalidOperationException)
                {}
            }
        }

        private void FormSms_ShowSendMessageStatus(int current, int total, string telephone)
        {
            // Raised on the worker thread once per message; BeginInvoke queues the update without
            // making the sender wait.
            this.BeginInvoke(new MethodInvoker(delegate
            {
                this.ProgressAvanzamento.Value = current;
                this.LabelAvanzamento.Text = "Invio SMS " + current + " di " + total + ", destinatario: " + telephone;
                this.ProgressAvanzamento.Refresh();
                this.LabelAvanzamento.Refresh();
            }));
        }

        private void StopThread()
        {
            try
            {
                // Only a live worker is aborted; the field is cleared in either case.
                if (this._SendSms != null && this._SendSms.IsAlive)
                {
                    this._SendSms.Abort();
                }
                _SendSms = null;
            }
            catch
            {}
        }
    }
}
