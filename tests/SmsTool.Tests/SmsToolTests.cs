using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BCService;
using Garverio.IO.Cryptography;
using NUnit.Framework;
using SmsTool.SmsService;

namespace SmsTool.Tests
{
    [TestFixture, Apartment(ApartmentState.STA)]
    public class SmsToolTests
    {
        private BCServer _Service;
        private string _Outbox;
        private readonly List<string> _Dialogs = new List<string>();
        private System.Windows.Forms.Timer _Watcher;

        [OneTimeSetUp]
        public void StartService()
        {
            _Service = new BCServer(0);
        }

        [OneTimeTearDown]
        public void StopService()
        {
            _Service.Dispose();
        }

        [SetUp]
        public void SetUp()
        {
            string dir = Path.Combine(Path.GetTempPath(), "smstool-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("GSMCOMM_OUTBOX", dir);
            _Outbox = Path.Combine(dir, "COM5.outbox");

            Program.Param = new Params();
            Program.Param.Com = "COM5";
            Program.Param.Caption = "Sms Test";
            Program.Param.Intestazione = "Codice";
            Program.Param.Url = _Service.Url;
            Program.Param.Barcode = BarcodeType.QRCode;
            Program.Param.Unicode = true;

            // Answers every message box as a user would (Yes to a question, Cancel to a retry)
            // and keeps its text.
            _Dialogs.Clear();
            _Watcher = new System.Windows.Forms.Timer();
            _Watcher.Interval = 50;
            _Watcher.Tick += delegate
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList().Where(f => f.GetType().Name == "MessageBoxForm"))
                {
                    Type t = f.GetType();
                    _Dialogs.Add((string)t.GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                    MessageBoxButtons b = (MessageBoxButtons)t.GetField("msgbox_buttons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.DialogResult = b == MessageBoxButtons.YesNo ? DialogResult.Yes : b == MessageBoxButtons.RetryCancel ? DialogResult.Cancel : DialogResult.OK;
                }
            };
            _Watcher.Start();
        }

        [TearDown]
        public void TearDown()
        {
            _Watcher.Dispose();
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                f.Dispose();
            }
            Environment.SetEnvironmentVariable("GSMCOMM_OUTBOX", null);
            Directory.Delete(Path.GetDirectoryName(_Outbox), true);
        }

        private static T Get<T>(object form, string name)
        {
            return (T)form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private static void WaitUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private string[] Outbox()
        {
            if (!File.Exists(_Outbox))
            {
                return new string[0];
            }
            using (StreamReader r = new StreamReader(new FileStream(_Outbox, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                return r.ReadToEnd().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }

        /// <summary>The text as it stands in a UCS2 PDU.</summary>
        private static string Ucs2(string text)
        {
            return BitConverter.ToString(Encoding.BigEndianUnicode.GetBytes(text)).Replace("-", "");
        }

        private FormSms ClickSend(string telefono)
        {
            Program.Param.Telefono = telefono;
            FormSms form = new FormSms();
            form.Show();
            Get<Button>(form, "ButtonSendSMS").PerformClick();
            return form;
        }

        [Test]
        public void BarcodeSms_GoesToEveryNumberWithTheServiceText()
        {
            FormSms form = ClickSend("3331234567;;+393339876543");

            string code = CRC32.Compute("3331234567;;+393339876543").ToString();
            string[] pdus = Outbox();
            Assert.That(_Dialogs, Is.Empty);
            Assert.That(pdus.Length, Is.EqualTo(2));
            Assert.That(pdus[0], Does.Contain("0A813313325476"));
            Assert.That(pdus[1], Does.Contain("0C91933393785634"));
            Assert.That(pdus, Has.All.Contains(Ucs2("Codice ")).And.All.Contains(Ucs2(code)));
            Assert.That(form.IsDisposed, "the form closes after the send");
        }

        [Test]
        public void SilentMode_SendsWhenTheFormLoads()
        {
            Program.Param.ShowForm = Params.ShowMode.Silent;
            Program.Param.Telefono = "3331234567";
            FormSms form = new FormSms();
            form.Show();

            Assert.That(Outbox().Length, Is.EqualTo(1));
            Assert.That(form.IsDisposed);
        }

        [Test]
        public void EmptyPhoneNumber_GivesTheCodesMessage()
        {
            FormSms form = ClickSend(";");

            Assert.That(_Dialogs, Is.EqualTo(new[] { "Numero di telefono non impostato" }));
            Assert.That(Outbox(), Is.Empty);
            Assert.That(form.IsDisposed, Is.False);
        }

        [Test]
        public void ServiceDown_ShowsTheErrorAndSendsNothing()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            Program.Param.Url = "http://127.0.0.1:" + port + "/SmsService/BCService.asmx";

            ClickSend("3331234567");

            Assert.That(_Dialogs.Single(), Does.Contain("Connection refused"));
            Assert.That(Outbox(), Is.Empty);
        }

        [Test]
        public void BulkText_SendsToAllWithProgress()
        {
            Program.Param.ShowForm = Params.ShowMode.ShowSendMessageForm;
            Program.Param.Telefono = "3330000001;3330000002;3330000003";
            Program.Param.Tcode = "Stasera menu di pesce";
            List<string> status = new List<string>();
            FormSms.DelShowSendMessageStatus h = (c, t, tel) => status.Add(c + "/" + t + " " + tel);
            FormSms.ShowSendMessageStatus += h;
            try
            {
                FormSendMessage form = new FormSendMessage();
                form.Show();
                Get<Button>(form, "ButtonInvia").PerformClick();
                WaitUntil(() => form.IsDisposed || !form.Visible);
            }
            finally
            {
                FormSms.ShowSendMessageStatus -= h;
            }

            Assert.That(_Dialogs.Single(), Does.StartWith("Procedere con l'invio del messaggio:"));
            Assert.That(status, Is.EqualTo(new[] { "1/3 3330000001", "2/3 3330000002", "3/3 3330000003" }));
            string[] pdus = Outbox();
            Assert.That(pdus.Length, Is.EqualTo(3));
            Assert.That(pdus, Has.All.Contains(Ucs2("Stasera menu di pesce")));
        }

        [Test]
        public void FormConfig_SavesAndARestartReadsItBack()
        {
            string file = Path.Combine(Application.StartupPath, "smsconfig.xml");
            string saved = File.Exists(file) ? File.ReadAllText(file) : null;
            try
            {
                FormConfig form = new FormConfig();
                form.Show();
                Get<TextBox>(form, "TextBaudRate").Text = "19200";
                Get<ComboBox>(form, "ComboOperatore").SelectedItem = "wind";
                Get<CheckBox>(form, "CheckAlert").Checked = true;
                Get<ComboBox>(form, "ComboLinkAs").SelectedItem = LinkType.Html;
                Get<ComboBox>(form, "ComboShowForm").SelectedItem = Params.ShowMode.Silent;
                Get<Button>(form, "ButtonSalva").PerformClick();

                Params p = new Params();
                p.Load();
                Assert.That(form.DialogResult, Is.EqualTo(DialogResult.OK));
                Assert.That(p.Baudrate, Is.EqualTo("19200"));
                Assert.That(p.Operatore, Is.EqualTo("wind"));
                Assert.That(p.Smsc, Is.EqualTo("+393205858500"));
                Assert.That(p.Alert, Is.True);
                Assert.That(p.Unicode, Is.True);
                Assert.That(p.Com, Is.EqualTo("COM5"));
                Assert.That(p.Url, Is.EqualTo(_Service.Url));
                Assert.That(p.Barcode, Is.EqualTo(BarcodeType.QRCode));
                Assert.That(p.LinkAs, Is.EqualTo(LinkType.Html));
                Assert.That(p.ShowForm, Is.EqualTo(Params.ShowMode.Silent));
            }
            finally
            {
                if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
            }
        }

        [Test]
        public void FormTest_SendsOneMessage()
        {
            FormTest form = new FormTest();
            form.Show();
            Get<TextBox>(form, "TextTelefono").Text = "3331234567";
            Get<TextBox>(form, "TextMessaggio").Text = "Prova";
            Get<Button>(form, "ButtonInvia").PerformClick();

            Assert.That(Get<Label>(form, "LabelEsito").Text, Is.EqualTo("Messaggio inviato."));
            Assert.That(Outbox().Single(), Does.EndWith(Ucs2("Prova")));
        }

        [Test]
        public void ModemRefusesTheNumber_SendFails()
        {
            Assert.That(FormSms.Test("Prova", "333-ABC"), Is.False);
            Assert.That(_Dialogs.Single(), Does.Contain("invalid destination address"));
            Assert.That(Outbox(), Is.Empty);
        }

        [Test]
        public void PhoneNotConnected_CancelStopsTheSend()
        {
            Program.Param.Baudrate = "1234";

            Assert.That(FormSms.Test("Prova", "3331234567"), Is.False);
            Assert.That(_Dialogs, Is.EqualTo(new[] { "Telefono non connesso." }));
            Assert.That(Outbox(), Is.Empty);
        }

        [Test]
        public void LinuxPortName_GivesAConnectionError()
        {
            Program.Param.Com = "/dev/ttyS0";

            Assert.That(FormSms.Test("Prova", "3331234567"), Is.False);
            Assert.That(_Dialogs.Single(), Does.StartWith("Errore di connessione:"));
        }

        [Test]
        public void Tcode_IsTheCrc32OfThePhoneNumber()
        {
            Assert.That(CRC32.Compute("123456789"), Is.EqualTo(0xCBF43926u));
            Program.Param.Telefono = "123456789";
            Assert.That(Program.Param.Tcode, Is.EqualTo("3421780262"));
        }
    }
}
