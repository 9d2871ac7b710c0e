using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Devices.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.Hermes.Bluetooth
{
    /// <summary>
    /// A blocks source that a macro can store: the command blocks made so far.
    /// </summary>
    internal interface ICommandBlockSource
    {
        IList<CommandBlock> CommandBlocks { get; }
    }

    /// <summary>
    /// The Bluetooth devices paired with the terminal. The host asks for the list with the first
    /// transmission of a session; each entry is a sub system (address) with its type, flags and name.
    /// </summary>
    internal class BluetoothService : HermesServiceBase, IBluetooth
    {
        private readonly List<IBTService> _services = new List<IBTService>();
        private BluetoothServiceListReceived _listCallback;
        private bool _printerProgressEnabled;
        private bool _listRequested;

        public BluetoothService(HermesDevice device)
            : base(device, HermesService.BLUETOOTH)
        {
            device.Transmitting += PreSaveCommandBlocks;
        }

        public IList<IBTService> BTServices
        {
            get
            {
                lock (_services)
                    return _services.AsReadOnly();
            }
        }

        public bool PrinterProgressEnabled
        {
            get { return _printerProgressEnabled; }
            set
            {
                _printerProgressEnabled = value;
                Send(0, BluetoothCommand.EnablePrinterProgress, value);
            }
        }

        public void GetBTServices(BluetoothServiceListReceived callback)
        {
            _listCallback = callback;
            Send(0, BluetoothCommand.GetBluetoothServiceList);
        }

        internal void Reset()
        {
            lock (_services)
                _services.Clear();
            _listRequested = false;
        }

        private void PreSaveCommandBlocks()
        {
            if (!_listRequested)
            {
                _listRequested = true;
                Send(0, BluetoothCommand.GetBluetoothServiceList);
            }
            List<IBTService> services;
            lock (_services)
                services = new List<IBTService>(_services);
            foreach (BaseBlueToothService s in services)
                s.PreSaveCommandBlocks();
        }

        internal void SendToSubSystem(int subSystemId, IList<byte> data)
        {
            Send(subSystemId, data);
        }

        internal void Queue(CommandBlock block)
        {
            Device.AddCommandBlock(block);
        }

        /// <summary>
        /// Address 0: the list of services: count, then per service: id (2 bytes), type (2 bytes),
        /// flags, name. Other addresses: a service's own blocks.
        /// </summary>
        protected override bool OnEvent(int address, byte[] data)
        {
            if (address == 0)
            {
                if (data[0] != (byte)BluetoothEvent.BluetoothDeviceListReceived)
                    return false;
                List<IBTService> list = new List<IBTService>();
                int pos = 2;
                for (int i = 0; i < data[1]; i++)
                {
                    int id = BitConverter.ToUInt16(data, pos);
                    BTServiceType type = (BTServiceType)BitConverter.ToUInt16(data, pos + 2);
                    byte flags = data[pos + 4];
                    string name = CommandBlock.GetText(data, pos + 5, out pos);
                    if (type == BTServiceType.BELTPRINTER)
                        list.Add(new BeltPrinter((ISol)Device, this, id, flags, name));
                }
                lock (_services)
                {
                    _services.Clear();
                    _services.AddRange(list);
                }
                if (_listCallback != null)
                    _listCallback();
                return true;
            }
            BaseBlueToothService target = null;
            lock (_services)
                foreach (BaseBlueToothService s in _services)
                    if (s.ID == address)
                        target = s;
            if (target == null)
                return false;
            target.ClientTelegramReceived(new CommandBlock(new RawCommandBlock((int)ServiceType, address, true, data)));
            return true;
        }

        public override void Dispose()
        {
            Device.Transmitting -= PreSaveCommandBlocks;
            lock (_services)
                _services.Clear();
        }
    }

    /// <summary>
    /// A device reached over the terminal's Bluetooth: a sub system of the Bluetooth service.
    /// </summary>
    internal abstract class BaseBlueToothService
    {
        protected readonly BluetoothService _bluetoothService;
        protected readonly byte _flags;
        private readonly string _deviceName;

        protected BaseBlueToothService(BluetoothService bluetoothService, int subSystemId, byte flags, string deviceName)
        {
            _bluetoothService = bluetoothService;
            ID = subSystemId;
            _flags = flags;
            _deviceName = deviceName;
        }

        internal int ID { get; private set; }

        /// <summary>
        /// False once the service list was renewed without this device.
        /// </summary>
        internal bool ThisIsUsable
        {
            get { return _bluetoothService.BTServices.Contains((IBTService)this); }
        }

        public string DeviceName
        {
            get { return _deviceName; }
        }

        public bool HasExtendedInformation
        {
            get { return !string.IsNullOrEmpty(_deviceName); }
        }

        internal abstract void ClientTelegramReceived(ICommandBlock commandBlock);

        internal virtual void PreSaveCommandBlocks()
        {
        }
    }

    /// <summary>
    /// Printer commands of a job or macro, framed as the printer's sub system takes them:
    /// command Send (1), length, printer commands; at most MAX_PRINTER_COMMANDS_LENGTH a block.
    /// </summary>
    internal class BeltPrinterCommands : IBeltPrinterCommands, ICommandBlockSource
    {
        private const int MAX_PRINTER_COMMANDS_LENGTH = 231;
        private readonly BeltPrinter _printer;
        private readonly ISol _device;
        private readonly List<CommandBlock> _blocks = new List<CommandBlock>();
        private List<byte> _current = new List<byte>();

        internal BeltPrinterCommands(BeltPrinter printer, ISol device)
        {
            _printer = printer;
            _device = device;
        }

        private void Add(List<byte> printerCommand)
        {
            if (_current.Count + printerCommand.Count > MAX_PRINTER_COMMANDS_LENGTH)
                Finish();
            _current.AddRange(printerCommand);
        }

        private void Finish()
        {
            if (_current.Count == 0)
                return;
            _current.Insert(0, (byte)_current.Count);
            _current.Insert(0, (byte)BluetoothBeltPrinterCommand.Send);
            _blocks.Add(HermesCommandBuilder.CreateCMDBlock(HermesService.BLUETOOTH, _printer.ID, _current));
            _current = new List<byte>();
        }

        public IList<CommandBlock> CommandBlocks
        {
            get
            {
                Finish();
                return _blocks;
            }
        }

        /// <summary>
        /// Takes the blocks made so far out of this list.
        /// </summary>
        internal List<CommandBlock> TakeCommandBlocks()
        {
            List<CommandBlock> blocks = new List<CommandBlock>(CommandBlocks);
            _blocks.Clear();
            return blocks;
        }

        internal void ClearBuffer() { Add(BeltprinterCommandBuilder.ClearBuffer()); }

        public void MarkerFeed(byte distance) { Add(BeltprinterCommandBuilder.MarkerFeed(distance)); }
        public void PaperFeed(short distance) { Add(BeltprinterCommandBuilder.PaperFeed(distance)); }
        public void PrintModeSetup(PrintMode mode, byte distance) { Add(BeltprinterCommandBuilder.PrintModeSetup(mode, distance)); }
        public void PrintOutJob() { Add(BeltprinterCommandBuilder.PrintOutJob()); }
        public void PrintStoredImage(short xPos, short yPos, int imageNo) { Add(BeltprinterCommandBuilder.PrintStoredImage(xPos, yPos, imageNo)); }
        public void PrintText(string text) { Add(BeltprinterCommandBuilder.PrintText(text)); }
        public void PrintTextFile(string path) { Add(BeltprinterCommandBuilder.PrintTextFile(path)); }

        public void SelectFont(short xPos, short yPos, BeltPrinterFontSize width, BeltPrinterFontSize height, BeltPrinterFontType fontType, BeltPrinterFontRotation rotation, byte spacing)
        {
            SelectFont(xPos, yPos, width, height, rotation, spacing);
        }

        public void SelectFont(short xPos, short yPos, BeltPrinterFontSize width, BeltPrinterFontSize height, BeltPrinterFontRotation rotation, byte spacing)
        {
            Add(BeltprinterCommandBuilder.SelectFont(xPos, yPos, width, height, BeltPrinterFontType.NormalSizeCharacters, rotation, spacing));
        }

        public void SetTabs(byte[] tabs) { Add(BeltprinterCommandBuilder.SetTabs(tabs)); }
        public void SetCodepage(BeltPrinterCodepage codepage) { Add(BeltprinterCommandBuilder.SetCodepage(codepage)); }
        public void SetBTLinkReleaseTimeout(bool on) { Add(BeltprinterCommandBuilder.SetBTLinkReleaseTimeout(on)); }

        public void RunMacro(int id)
        {
            Finish();
            ((HermesDevice)_device).Macros.RunPrinterMacro(id);
        }

        public void DownloadBitmapImage(int imageNo)
        {
            Add(BeltprinterCommandBuilder.DownloadBitmapImage("res/bp/" + imageNo.ToString("X4"), imageNo));
        }

        public void PrintBarcodeQRCode(string barcodeData, short xPos, short yPos, BeltPrinterBarQRCodeErrorCorrection errorCorrection,
            BeltPrinterBarQRCodeType type, BeltPrinterBarQRCodeModuleSize moduleSize)
        {
            if (!_printer.SupportsQRCodes)
                throw new NotSupportedException("The printer " + _printer.DeviceName + " prints no QR codes");
            Add(BeltprinterCommandBuilder.SelectBarcode2D(xPos, yPos, (byte)BeltPrinter2DBar.QRCode, (byte)errorCorrection, (byte)type, (byte)moduleSize, 0,
                (byte)BeltPrinterBarCodeRotation.DegreeRotation0));
            Add(BeltprinterCommandBuilder.PrintBarcode((byte)BeltPrinter2DBar.QRCode, barcodeData));
        }
    }

    /// <summary>
    /// A print job: its commands go to the printer with the device's next transmission; the
    /// printer's answer completes it.
    /// </summary>
    internal class BeltPrinterJob : IBeltPrinterJob
    {
        private readonly BeltPrinter _printer;
        private readonly ISol _device;

        internal BeltPrinterJob(BeltPrinter printer, ISol device, BeltPrinter resultSource)
        {
            _printer = printer;
            _device = device;
            resultSource.Result += Printer_Result;
        }

        public IBeltPrinterCommands Commands { get; internal set; }

        public event EventHandler<BeltprinterEventArgs> Completed;
        internal event EventHandler JobClosedEventHandler;

        internal void Transmit()
        {
            foreach (CommandBlock block in ((BeltPrinterCommands)Commands).TakeCommandBlocks())
                ((HermesDevice)_device).AddCommandBlock(block);
        }

        private void Printer_Result(object sender, EventArgs e)
        {
            if (Completed != null)
                Completed(this, (BeltprinterEventArgs)e);
        }

        public void Close()
        {
            _printer.Result -= Printer_Result;
            if (JobClosedEventHandler != null)
                JobClosedEventHandler(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Printer commands stored on the terminal as a macro file.
    /// </summary>
#pragma warning disable 618
    internal class BeltPrinterMacro : Macro<BeltPrinterCommands, IBeltPrinterCommands>, IBeltPrinterMacro, IBeltPrinterMacro2
#pragma warning restore 618
    {
        internal BeltPrinterMacro(ISol device, BeltPrinter printer)
            : base(device, "res/bpmacros/")
        {
            Commands = new BeltPrinterCommands(printer, device);
        }
    }
}
