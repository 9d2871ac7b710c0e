// Example host of the SDK: waits for Hermes terminals on TCP 127.0.0.1:24999 (or the port given)
// and shows the Greeting form on each terminal that powers on.
// "upload FILE [firmware|image|menucard]" installs a file on the Galvonia 7 at 127.0.0.1 instead.
using System;
using System.IO;
using System.Linq;
using GALVONIA.WelraNor;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.HermesManager;
using GALVONIA.WelraNor.Utils;

namespace SdkExample
{
    /// <summary>
    /// Asks for a name; the button fetches the typed text by a postback and greets in a message box.
    /// Greeted names are listed; a tap on a name selects it; Print prints the list on the belt printer.
    /// </summary>
    public class GreetingForm : Form
    {
        private Label _lblTitle;
        private Textbox _tbName;
        private Button _btGreet;
        private List _lstNames;
        private Button _btPrint;

        public GreetingForm(IHermesDevice device) : base(device) { }

        public MessageBoxCloseReason? LastAnswer { get; private set; }

        private void PrintNames()
        {
            IBeltPrinter printer = ((ISol)Device).Bluetooth.BTServices.OfType<IBeltPrinter>().FirstOrDefault();
            if (printer == null)
            {
                _lblTitle.Text = "No printer";
                return;
            }
            IBeltPrinterJob job = printer.CreateBeltPrinterJob();
            job.Commands.SelectFont(0, 0, BeltPrinterFontSize.TwoCharacters, BeltPrinterFontSize.TwoCharacters, BeltPrinterFontRotation.NoRotation, 0);
            job.Commands.SetTabs(new byte[] { 4 });
            job.Commands.PrintText("Greeted:");
            foreach (ListItem item in _lstNames.Group)
                job.Commands.PrintText("\t" + item.Tag);
            job.Commands.PaperFeed(100);
            job.Commands.PrintOutJob();
            job.Completed += (s, e) =>
            {
                _lblTitle.Text = "Printed: " + e.ErrorCode;
                job.Close();
            };
        }

        protected override string GetResourceFormName()
        {
            return "Greeting";
        }

        protected override void OnLoad()
        {
            _lstNames.Group.Definition = Device.Resources.RecordDefinitions["NAMES"];
            _lstNames.CellButtonClick += (s, e) => _lblTitle.Text = "Selected " + e.Item.Tag;
            _btGreet.Click += (s, e) => DoPostback();
            _btPrint.Click += (s, e) => PrintNames();
            PostbackComplete += (s, e) =>
                MessageBox.Show(Device, "Hello " + _tbName.Text, MessageBoxButtons.OKAY_CANCEL, null, (reason, state) =>
                {
                    LastAnswer = reason;
                    _lblTitle.Text = reason == MessageBoxCloseReason.OKAY ? "Greeted " + _tbName.Text : "Not greeted";
                    if (reason == MessageBoxCloseReason.OKAY)
                    {
                        ListItem item = new ListItem(_lstNames.Group.Definition) { Tag = _tbName.Text };
                        item.Cells[0].Value = _tbName.Text;
                        _lstNames.Group.Add(item);
                    }
                });
        }
    }

    public static class Program
    {
        public static WelraNorFacade Open(int port, Action<IHermesDevice> onPowerOn)
        {
            WelraNorFacade facade = new WelraNorFacade();
            facade.ErrorProvider += (s, e) => Console.WriteLine("Error: " + e.ErrorMessage);
            facade.Connected += (s, e) => Console.WriteLine("Link open");
            facade.Open(new OMConfig(null, Environment.MachineName) { EnableEthernet = true, ServerPort = port });
            facade.Hermes.DevicePowerOn += (s, e) =>
            {
                Console.WriteLine("Terminal {0} powered on ({1})", e.Device.SerialNumber, e.ConnectionType);
                e.Device.Resources.Init(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources"));
                onPowerOn(e.Device);
            };
            return facade;
        }

        public static void Main(string[] args)
        {
            if (args.Length > 1 && args[0] == "upload")
            {
                var type = args.Length > 2 && args[2] == "image" ? GALVONIA.WelraNor.Devices.Galvonia7.RubiconUpgradeType.BeltprinterImage
                    : args.Length > 2 && args[2] == "menucard" ? GALVONIA.WelraNor.Devices.Galvonia7.RubiconUpgradeType.Menucard
                    : GALVONIA.WelraNor.Devices.Galvonia7.RubiconUpgradeType.Firmware;
                var uploader = new GALVONIA.WelraNor.Devices.Galvonia7.Galvonia7Uploader(System.Net.IPAddress.Loopback);
                uploader.InProgress += (s, e) => Console.WriteLine("{0} %", e.Progress);
                using (FileStream file = File.OpenRead(args[1]))
                {
                    var result = uploader.Upload(file, Path.GetFileName(args[1]), type);
                    Console.WriteLine("{0} {1}", result.Result, result.Error);
                }
                return;
            }
            int port = args.Length > 0 ? int.Parse(args[0]) : OMConfig.DefaultServerPort;
            using (Open(port, device => new GreetingForm(device).Show()))
            {
                Console.WriteLine("Waiting for terminals on 127.0.0.1:{0}. Enter quits.", port);
                Console.ReadLine();
            }
        }
    }
}
