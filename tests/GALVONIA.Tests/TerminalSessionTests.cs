using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using GALVONIA.WelraNor;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Utils;
using NUnit.Framework;
using SdkExample;
using Terminal = HermesTerminal.HermesTerminal;

namespace GALVONIA.Tests
{
    /// <summary>
    /// The example host's Greeting form on the Hermes terminal stand-in, through the facade.
    /// </summary>
    [TestFixture]
    public class TerminalSessionTests
    {
        private WelraNorFacade _facade;
        private Terminal _terminal;
        private int _port;
        private readonly List<IHermesDevice> _poweredOn = new List<IHermesDevice>();
        private readonly List<ErrorProviderEventArgs> _errors = new List<ErrorProviderEventArgs>();
        private GreetingForm _form;

        [SetUp]
        public void Start()
        {
            _poweredOn.Clear();
            _errors.Clear();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _facade = Program.Open(_port, device =>
            {
                lock (_poweredOn) _poweredOn.Add(device);
                _form = new GreetingForm(device);
                _form.Show();
            });
            _facade.ErrorProvider += (s, e) => { lock (_errors) _errors.Add(e); };
            _terminal = new Terminal(4711);
            for (int i = 0; ; i++)
            {
                try { _terminal.PowerOn("127.0.0.1", _port); break; }
                catch (SocketException) { if (i > 50) throw; System.Threading.Thread.Sleep(100); }
            }
            Assert.IsTrue(_terminal.WaitFor(t => t.Find("_btPrint") != null, 10000), "form not shown");
        }

        [TearDown]
        public void Stop()
        {
            _terminal.Dispose();
            _facade.Dispose();
        }

        private void WaitForPrinter()
        {
            var sol = (ISol)_poweredOn.Single();
            for (int i = 0; i < 100 && sol.Bluetooth.BTServices.Count == 0; i++) System.Threading.Thread.Sleep(50);
        }

        private void GreetAna()
        {
            _terminal.Type("_tbName", "Ana");
            _terminal.Tap("_btGreet");
            Assert.IsTrue(_terminal.WaitFor(t => t.MessageBoxVisible), "no message box");
        }

        [Test]
        public void PowerOnReachesTheHostWithTheSerialAndStartsTheSession()
        {
            Assert.AreEqual(4711, _poweredOn.Single().SerialNumber);
            Assert.IsTrue(_terminal.SessionStarted);
            Assert.IsTrue(_facade.IsConnected);
        }

        [Test]
        public void FormShowsAsItsLayoutSays()
        {
            var screen = _terminal.Screen;
            var form = screen.Single(w => w.IsForm);
            Assert.AreEqual("Greeting", form.Name);
            Assert.IsTrue(form.Visible);
            var label = _terminal.Find("_lblTitle");
            Assert.AreEqual("Who are you?", label.Text);
            Assert.AreEqual(new[] { 10, 10, 250, 25 }, new[] { label.X, label.Y, label.Width, label.Height });
            Assert.AreEqual("Label", HermesTerminal.ScreenWidget.TypeName(label.Type));
            Assert.AreEqual("Button", HermesTerminal.ScreenWidget.TypeName(_terminal.Find("_btGreet").Type));
            Assert.AreEqual("Textbox", HermesTerminal.ScreenWidget.TypeName(_terminal.Find("_tbName").Type));
            Assert.AreEqual("List", HermesTerminal.ScreenWidget.TypeName(_terminal.Find("_lstNames").Type));
            Assert.IsTrue(screen.Where(w => !w.IsForm).All(w => w.ParentId == form.Id));
        }

        [Test]
        public void ButtonTapRunsTheHandlerAndTypedTextArrivesWithThePostback()
        {
            GreetAna();
            Assert.AreEqual("Hello Ana", _terminal.MessageBoxText);
        }

        [Test]
        public void MessageBoxCallbackGetsTheButtonPressed()
        {
            GreetAna();
            Assert.AreEqual((byte)MessageBoxButtons.OKAY_CANCEL, _terminal.MessageBoxButtons);
            _terminal.AnswerMessageBox((ushort)MessageBoxCloseReason.CANCEL);
            Assert.IsTrue(_terminal.WaitFor(t => t.Find("_lblTitle").Text == "Not greeted"));
            Assert.AreEqual(MessageBoxCloseReason.CANCEL, _form.LastAnswer);
        }

        [Test]
        public void ListCellTapReachesCellButtonClick()
        {
            GreetAna();
            _terminal.AnswerMessageBox((ushort)MessageBoxCloseReason.OKAY);
            Assert.IsTrue(_terminal.WaitFor(t => t.Find("_lstNames").Rows.Count == 1));
            _terminal.TapCell("_lstNames", 0, 0);
            Assert.IsTrue(_terminal.WaitFor(t => t.Find("_lblTitle").Text == "Selected Ana"));
        }

        [Test]
        public void BeltPrinterJobReachesThePrinterAndItsCompletionComesBack()
        {
            GreetAna();
            _terminal.AnswerMessageBox((ushort)MessageBoxCloseReason.OKAY);
            Assert.IsTrue(_terminal.WaitFor(t => t.Find("_lstNames").Rows.Count == 1));
            WaitForPrinter();
            _terminal.Tap("_btPrint");
            Assert.IsTrue(_terminal.WaitFor(t => t.Find("_lblTitle").Text == "Printed: OKAY"), _terminal.Dump());
            Assert.AreEqual("Greeted:\n\tAna\n", _terminal.Printouts.Single());
        }

        [Test]
        public void PrinterOutOfPaperIsReportedToTheJob()
        {
            _terminal.PrinterOutOfPaper = true;
            WaitForPrinter();
            _terminal.Tap("_btPrint");
            Assert.IsTrue(_terminal.WaitFor(t => t.Find("_lblTitle").Text == "Printed: OUT_OF_PAPER"), _terminal.Dump());
            Assert.IsEmpty(_terminal.Printouts);
        }

        [Test]
        public void ResourcesDownloadToTheTerminalAndItsChecksumFollowsThem()
        {
            IHermesDevice device = _poweredOn.Single();
            var checksums = new List<int>();
            var done = new System.Threading.ManualResetEvent(false);
            device.Invoke(() =>
            {
                device.Resources.GetChecksum(c => checksums.Add(c));
                device.Resources.Download(p => { });
                device.Resources.GetChecksum(c => { checksums.Add(c); done.Set(); });
                device.Transmit();
            });
            Assert.IsTrue(done.WaitOne(5000));
            var layout = System.IO.File.ReadAllBytes(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "forms", "Greeting.layout"));
            CollectionAssert.AreEqual(layout, _terminal.Files["res/forms/Greeting.layout"]);
            Assert.AreNotEqual(checksums[0], checksums[1]);
        }

        [Test]
        public void TerminalGoingAwayRaisesTheErrorProviderAndDisconnects()
        {
            _terminal.Dispose();
            for (int i = 0; i < 100 && _errors.Count == 0; i++) System.Threading.Thread.Sleep(50);
            StringAssert.Contains("4711", _errors.Single().ErrorMessage);
            Assert.IsFalse(_facade.IsConnected);
        }
    }
}
