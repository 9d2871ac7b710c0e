/*
 * Sends SMS messages through a phone on a serial port using GsmComm, from a Windows form or from
 * static calls. The constructor loads port, speed, timeout, carrier and message options from
 * Program.Param into the controls, and every later step reads its settings back from those
 * controls. A send first runs OpenCom, which builds and opens a fresh GsmCommMain in _Comm, and
 * then calls SendSMS once per number. The button path asks the BCService web service for an image
 * string and sends that text. The static Send path sends the caller's text, raises
 * ShowSendMessageStatus before each number and closes the port at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using GsmComm.GsmCommunication;
using GsmComm.PduConverter;


namespace SmsTool
{
    public partial class FormSms : System.Windows.Forms.Form
    {
        /// <summary>
        /// True when built by Test; OnLoad then skips the automatic send in Silent mode.
        /// </summary>
        private bool _TestMode;
        /// <summary>
        /// The open phone connection; OpenCom replaces it on every send, and CloseComm or closing
        /// the form releases it.
        /// </summary>
        private GsmComm.GsmCommunication.GsmCommMain _Comm;
        /// <summary>
        /// Set by either send handler; SendSMS clears it and polls it to wait for the phone.
        /// </summary>
        private bool _MessageSent;

        #region form
        public FormSms()
            : this(false)
        {
        }

        public FormSms(bool TestMode)
        {
            _TestMode = TestMode;
            InitializeComponent();
            // Turns off WinForms cross-thread checks, so GsmComm events on other threads do not
            // raise exceptions when they touch the form.
            Control.CheckForIllegalCrossThreadCalls = false;
            if (Program.Param.Caption != "")
            {
                this.Text = Program.Param.Caption;
            }

            TextTelefono.Text = Program.Param.Telefono;
            int baudrate = 9600;
            // If the parameter is not a number, the box keeps its designer value of "9600".
            if (int.TryParse(Program.Param.Baudrate, out baudrate))
            {
                TextBaudRate.Text = baudrate.ToString();
            }
            CheckUnicode.Checked = Program.Param.Unicode;
            CheckAlert.Checked = Program.Param.Alert;

            ComboOperatore.Items.AddRange(new object[] { "wind", "tim","tre","vodafone" });
            try
            {
                if (Program.Param.Operatore != "")
                {
                    // Lower case so the value matches the items added above, e.g. "TIM" becomes
                    // "tim"; any failure is ignored and the box stays blank.
                    ComboOperatore.Text = Program.Param.Operatore.ToLower();
                }
            }
            catch
            { }

            TextTimeOut.Text = Program.Param.Timeout;
            // Lists the ports present right now, but a COM value from the parameters is still
            // accepted even if it is missing from the list.
            ComboCom.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());
            try
            {
                ComboCom.Text = Program.Param.Com;
            }
            catch
            { }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            // Frees the serial port whenever the form closes, including after an auto-close send.
            CloseComm();
        }


        /// <summary>
        /// Ends the connection if it is open and drops the reference, ignoring any error so that
        /// closing never fails.
        /// </summary>
        private void CloseComm()
        {
            try
            {
                if (_Comm != null && _Comm.IsOpen())
                {
                    _Comm.Close();
                }

                _Comm = null;
            }
            catch { }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            switch (Program.Param.ShowForm)
            {
                case Params.ShowMode.Silent:
                    if (_TestMode == false)
                    {
                        // In Silent mode the send runs as soon as the form loads, with null
                        // arguments, which the handler does not use.
                        ButtonSendSMS_Click(null, null);
                    }
                    break;
                case Params.ShowMode.ShowSettingsForm:
                    break;
                case Params.ShowMode.ShowSendMessageForm:
                    break;
            }
        }
        #endregion
        #region Invio SMS
        /// <summary>
        /// Opens the port, asks the service for an image string built from the barcode parameters,
        /// then sends that string to each number typed in the phone box. Any error is shown in a
        /// message box and the send stops at that number.
        /// </summary>
        private void ButtonSendSMS_Click(object sender, EventArgs e)
        {
            if (OpenCom() == false)
            {
                return;
            }

            using (SmsTool.SmsService.BCService BCService = new SmsTool.SmsService.BCService())
            {
                try
                {
                    BCService.Url = Program.Param.Url;
                    Program.Param.Telefono = TextTelefono.Text;
                    // Numbers are separated by ';' and empty entries dropped, e.g. "3331;;3332;"
                    // gives two numbers.
                    string[] phonenumbers = TextTelefono.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);

                    if (phonenumbers.Length == 0)
                    {
                        throw new Exception("Numero di telefono non impostato");
                    }

                    // Handlers are attached for this send only and removed in the finally block,
                    // so repeated clicks do not stack them.
                    _Comm.MessageSendFailed += new GsmComm.GsmCommunication.GsmCommMain.MessageErrorEventHandler(_Comm_MessageSendFailed);
                    _Comm.MessageSendComplete += new GsmComm.GsmCommunication.GsmCommMain.MessageEventHandler(_Comm_MessageSendComplete);

                    SmsService.ImageInfo ii = new SmsTool.SmsService.ImageInfo();
                    ii.BCValue = Program.Param.Tcode;
                    ii.BCType = Program.Param.Barcode;
                    ii.Caption = Program.Param.Intestazione;
                    ii.LinkAs = Program.Param.LinkAs;

                    // The returned string is the message body sent to every number.
                    string img = BCService.CreateImage(ii);

                    for (int i = 0; i < phonenumbers.Length; i++)
                    {
                        string s = phonenumbers[i];
                        SendSMS(img, s);
                    }

                    if (CheckAutoClose.Checked)
                    {
                        this.Close();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message, Program.Param.Caption);
                }
                finally
                {
                    try
                    {
                        // Removal sits in its own try because _Comm may be null if the form has
                        // already closed.
                        _Comm.MessageSendFailed -= new GsmComm.GsmCommunication.GsmCommMain.MessageErrorEventHandler(_Comm_MessageSendFailed);
                        _Comm.MessageSendComplete -= new GsmComm.GsmCommunication.GsmCommMain.MessageEventHandler(_Comm_MessageSendComplete);
                    }
                    catch
                    {

                    }
                }
            }
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Builds one PDU from the Alert and Unicode boxes and the SMSC parameter, sends it and
        /// waits for the result.
        /// </summary>
        private void SendSMS(string message, string telefono)
        {
            SmsSubmitPdu pdu = null;
            bool SmsWithAlert = CheckAlert.Checked;
            bool SmsUnicode = CheckUnicode.Checked;
            string Smsc = Program.Param.Smsc;

            if (SmsWithAlert == false && SmsUnicode == false)
            {
                pdu = new SmsSubmitPdu(message, telefono, Smsc);
            }
            else
            {
                // The flag byte combines the two boxes: 8 for Unicode only, 16 for Alert only, 24
                // when both are set.
                byte flags = 0;
                if (SmsWithAlert == false && SmsUnicode == true)
                {
                    flags = 8;
                }
                else if (SmsWithAlert == true && SmsUnicode == false)
                {
                    flags = 16;
                 }
                 else if (SmsWithAlert == true && SmsUnicode == true)
                 {
                    flags = 24;
                 }

                pdu = new SmsSubmitPdu(message, telefono, Smsc, flags);
            }

            if (telefono == "")
            {
                throw new Exception("Numero di telefono non impostato");
            }

            this._MessageSent = false;
            _Comm.SendMessage(pdu);

            // Both the success and failure handlers set the flag, so the wait ends when the phone
            // finishes, whatever the result. The loop checks it at most 10 times, 300 ms apart, so
            // the longest wait is about 3 seconds. ButtonSendSMS_Click and Send attach the handlers.
            int count = 10;
            while (_MessageSent == false && count > 0)
            {
                count--;
                Thread.Sleep(300);
            }
        }

        /// <summary>
        /// Returns true only when the phone reports itself connected. It shows its own messages and
        /// returns false on a missing port, a failed open or a cancel.
        /// </summary>
        private bool OpenCom()
        {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (ComboCom.Text == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "Porta com non impostata.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            else
            {
                // GsmCommMain takes the port number, so "COM3" becomes 3; the speed and timeout
                // boxes must hold integers.
                string com = ComboCom.Text.Replace("COM", "");
                if (_Comm != null && _Comm.IsOpen())
                {
                    _Comm.Close();
                }

                _Comm = null;

                try
                {
                    _Comm = new GsmComm.GsmCommunication.GsmCommMain(Convert.ToInt32(com), Convert.ToInt32(TextBaudRate.Text), Convert.ToInt32(TextTimeOut.Text));
                    _Comm.Open();
                    // The user may retry as often as they like; Cancel closes the port and stops
                    // the send.
                    while (_Comm.IsConnected() == false)
                    {
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                        if (System.Windows.Forms.MessageBox.Show(this, "Telefono non connesso.",Program.Param.Caption, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                        {
                            _Comm.Close();
                            return false;
                        }
                        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(this, "Errore di connessione: " + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        void _Comm_MessageSendComplete(object sender, MessageEventArgs e)
        {
            this._MessageSent = true;
        }

        void _Comm_MessageSendFailed(object sender, MessageErrorEventArgs e)
        {
            this._MessageSent = true;
        }
        #endregion
        #region Event
        /// <summary>
        /// Gives the 1-based position of the message, the number of recipients and the number about
        /// to be sent.
        /// </summary>
        internal delegate void DelShowSendMessageStatus(int current, int total, string telephone);

        internal static event DelShowSendMessageStatus ShowSendMessageStatus;

        protected static void OnShowSendMessageStatus(int current, int total, string telephone)
        {
            if (ShowSendMessageStatus != null)
            {
                ShowSendMessageStatus(current, total, telephone);
            }
        }
        #endregion
        #region pubbliche
        /// <summary>
        /// Builds a test-mode form that is never shown and sends one message using the settings
        /// loaded from Program.Param.
        /// </summary>
        internal static bool Test(string message, string telephone)
        {
            FormSms sms = new FormSms(true);
           return sms.Send(message, telephone);
        }

        /// <summary>
        /// Sends without showing the form and then closes it; returns false if the port could not
        /// be opened or any send failed.
        /// </summary>
        internal static bool SendSms(string message, string[] telephone)
        {
            FormSms s = new FormSms();
            bool result = s.Send(message, telephone);
            s.Close();
            return result;
        }

        /// <summary>
        /// The port is always closed at the end, even on an early false return or an error. A
        /// failure stops the loop, so any later numbers are not sent.
        /// </summary>
        private bool Send(string message, string[] telefoni)
        {
            try
            {
                if (OpenCom()==false)
                {
                    return false;
                }
                _Comm.MessageSendFailed += new GsmComm.GsmCommunication.GsmCommMain.MessageErrorEventHandler(_Comm_MessageSendFailed);
                _Comm.MessageSendComplete += new GsmComm.GsmCommunication.GsmCommMain.MessageEventHandler(_Comm_MessageSendComplete);

                if (telefoni.Length == 0)
                {
                    throw new Exception("Numero di telefono non impostato");
                }

                for (int i = 0; i < telefoni.Length; i++)
                {
                    string s = telefoni[i];
                    OnShowSendMessageStatus(i + 1, telefoni.Length, s);
                    SendSMS(message, s);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Program.Param.Caption,MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            finally
            {
                CloseComm();
            }
            return true;
        }
        
        /// <summary>
        /// Passes the text through the phone box so it is split by ';' exactly as in the button
        /// path.
        /// </summary>
        private bool Send(string message, string telephone)
        {
            TextTelefono.Text = telephone;
            string[] phonenumbers = TextTelefono.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            return  Send(message, phonenumbers);
        }
        #endregion
    }
}
