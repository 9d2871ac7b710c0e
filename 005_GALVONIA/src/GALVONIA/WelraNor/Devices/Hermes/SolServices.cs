using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using GALVONIA.WelraNor.Devices.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.Devices.Hermes
{
    /// <summary>
    /// What a SOL firmware version offers.
    /// </summary>
    internal class SolFeatures
    {
        private readonly Version _version;

        public SolFeatures(Version version)
        {
            _version = version ?? new Version(0, 0);
        }

        public Version MessagingMinVersion
        {
            get { return new Version(1, 5); }
        }

        public bool SupportsMessaging
        {
            get { return _version >= MessagingMinVersion; }
        }

        public bool SupportsScripting
        {
            get { return _version >= new Version(1, 6); }
        }

        public bool SupportsCryptography
        {
            get { return _version >= new Version(1, 7); }
        }

        /// <summary>
        /// Firmware 1.7 announces cryptography with a key exchange that does not work.
        /// </summary>
        public bool IsCryptoBroken
        {
            get { return _version.Major == 1 && _version.Minor == 7; }
        }
    }
}

namespace GALVONIA.WelraNor.Hermes
{
    internal static class ServiceFactory
    {
        public static Bluetooth.IBluetooth CreateBluetooth(ISol device)
        {
            return new Bluetooth.BluetoothService((HermesDevice)device);
        }

        public static Android.IAndroid CreateAndroid(HermesDevice device)
        {
            return new Android.AndroidService(device);
        }
    }

    /// <summary>
    /// Macros: command blocks stored on the terminal as files and run by number.
    /// </summary>
    internal class MacrosService : HermesServiceBase, IMacrosInternal
    {
        private const byte SET_RESOURCE_PATH = 0x01, RUN_MACRO = 0x02, SET_PRINTER_RESOURCE_PATH = 0x03, RUN_PRINTER_MACRO = 0x04, LOAD_FORM = 0x05;

        public MacrosService(HermesDevice device)
            : base(device, HermesService.MACROS)
        {
        }

        public void SetMacroResourcePath(string path) { Send(0, SET_RESOURCE_PATH, path); }
        public void RunMacro(IMacro macro) { RunMacro(macro.ID.Value); }
        public void RunMacro(int macroID) { Send(0, RUN_MACRO, (ushort)macroID); }
        public void SetPrinterMacroResourcePath(string path) { Send(0, SET_PRINTER_RESOURCE_PATH, path); }
        public void RunPrinterMacro(int macroID) { Send(0, RUN_PRINTER_MACRO, (ushort)macroID); }
        public void LoadForm(int formID) { Send(0, LOAD_FORM, (ushort)formID); }

        public IMacro<CMD_TYPE> CreateMacro<CMD_TYPE>()
        {
            if (typeof(CMD_TYPE) == typeof(Bluetooth.IBeltPrinterCommands))
            {
                ISol sol = (ISol)Device;
                foreach (Bluetooth.IBTService s in sol.Bluetooth.BTServices)
                    if (s is Bluetooth.IBeltPrinter)
                        return (IMacro<CMD_TYPE>)((Bluetooth.IBeltPrinter)s).CreateBeltPrinterMacro2();
            }
            throw new NotSupportedException("No macros of " + typeof(CMD_TYPE).Name + " on this device");
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.FileIO
{
    using GALVONIA.WelraNor.Hermes.Forms;

    /// <summary>
    /// Files on the terminal. Reads, lists and checksums complete when the terminal answers.
    /// </summary>
    internal class FileIOService : HermesServiceBase, IFileIO
    {
        private const int PartSize = 160;
        private readonly Queue<Action<byte[]>> _pendingReads = new Queue<Action<byte[]>>();
        private readonly Queue<Action<byte[]>> _pendingLists = new Queue<Action<byte[]>>();
        private readonly Queue<Action<int>> _pendingChecksums = new Queue<Action<int>>();
        private int _nextHandle = 1;

        public FileIOService(HermesDevice device)
            : base(device, HermesService.FILE_IO)
        {
        }

        private class HermesFile : IFile
        {
            private readonly FileIOService _service;
            private readonly int _handle;

            public HermesFile(FileIOService service, int handle)
            {
                _service = service;
                _handle = handle;
            }

            public void Seek(SeekOffsetType offsetType, int offset) { _service.Send(_handle, HermesFileIOCommand.Seek, offsetType, offset); }

            public void Read(int length, ReadFileCallback callback, object callbackArg)
            {
                lock (_service._pendingReads)
                    _service._pendingReads.Enqueue(data => callback(this, data, callbackArg));
                _service.Send(_handle, HermesFileIOCommand.Read, (ushort)length);
            }

            public void Write(IList<byte> data)
            {
                for (int pos = 0; pos < data.Count; pos += PartSize)
                {
                    List<byte> part = new List<byte>();
                    for (int i = pos; i < pos + PartSize && i < data.Count; i++)
                        part.Add(data[i]);
                    _service.Send(_handle, HermesFileIOCommand.Write, part);
                }
            }

            public void Close() { _service.Send(_handle, HermesFileIOCommand.CloseFile); }

            public void Dispose() { Close(); }
        }

        public IFile OpenFile(string path, OpenFileMode openMode)
        {
            int handle;
            lock (this)
                handle = _nextHandle++;
            Send(handle, HermesFileIOCommand.OpenFile, openMode, path);
            return new HermesFile(this, handle);
        }

        public void CopyFileToDevice(string localFile, string remoteFile)
        {
            CopyFileToDevice(localFile, remoteFile, null, null, null, null);
        }

        public void CopyFileToDevice(string localFile, string remoteFile, CopyFileCallback callback, object callbackArg,
            ProgressCallback progressCallback, object progressCallbackArg)
        {
            byte[] content = File.ReadAllBytes(localFile);
            using (IFile f = OpenFile(remoteFile, OpenFileMode.WriteErase))
                f.Write(content);
            if (progressCallback != null)
                progressCallback(progressCallbackArg, 100);
            if (callback != null)
                callback(callbackArg);
        }

        public void CopyFileToDeviceAsBeltprinterImage(string localFile, int imageNo, CopyFileCallback callback, object callbackArg,
            ProgressCallback progressCallback, object progressCallbackArg)
        {
            CopyFileToDevice(localFile, "res/bp/" + imageNo.ToString("X4"), callback, callbackArg, progressCallback, progressCallbackArg);
        }

        public void CopyFileFromDevice(string remoteFile, string localFile, CopyFileCallback callback, object callbackArg)
        {
            IFile f = OpenFile(remoteFile, OpenFileMode.Read);
            f.Read(0xFFFF, (file, data, arg) =>
            {
                File.WriteAllBytes(localFile, data);
                file.Close();
                if (callback != null)
                    callback(callbackArg);
            }, null);
        }

        public void DownloadLogs(string localFile, CopyFileCallback callback, object callbackArg, ProgressCallback progressCallback, object progressCallbackArg)
        {
            CopyFileFromDevice("log/hermes.log", localFile, callback, callbackArg);
        }

        public void AbortDownloadLogs()
        {
            lock (_pendingReads)
                _pendingReads.Clear();
        }

        public void ListFileObject(string path, ListFileObjectInfo requestedInfo, ListFileObjectCallback callback, object callbackArg)
        {
            lock (_pendingLists)
                _pendingLists.Enqueue(data =>
                {
                    ListOfFileObjects list = new ListOfFileObjects();
                    int pos = 1;
                    while (pos < data.Length)
                    {
                        DirectoryEntry e = new DirectoryEntry();
                        e.IsDirectory = data[pos++] == (byte)DirEntryType.Directory;
                        e.Size = BitConverter.ToInt32(data, pos);
                        pos += 4;
                        int end;
                        e.Name = CommandBlock.GetText(data, pos, out end);
                        pos = end;
                        list.Add(e);
                    }
                    callback(callbackArg, list);
                });
            Send(0, HermesFileIOCommand.ListFileObject, requestedInfo, path);
        }

        /// <summary>
        /// The terminal's checksum over the files under the path.
        /// </summary>
        internal void GetChecksum(string path, ChecksumCallback callback)
        {
            lock (_pendingChecksums)
                _pendingChecksums.Enqueue(c => callback(c));
            Send(0, HermesFileIOCommand.GetCheckSum, path);
        }

        public void DeleteFileObject(string path)
        {
            Send(0, HermesFileIOCommand.DeleteFileObject, path);
        }

        public void SendAndUncompressFile(string localPath, bool remoteOverwrite, UncompressFileCheckSumCallback resCallback, UncompressFileCheckSumCallback dataCallback)
        {
            string remote = "tmp/" + Path.GetFileName(localPath);
            CopyFileToDevice(localPath, remote);
            lock (_pendingChecksums)
            {
                _pendingChecksums.Enqueue(c => { if (resCallback != null) resCallback(c); });
                _pendingChecksums.Enqueue(c => { if (dataCallback != null) dataCallback(c); });
            }
            Send(0, HermesFileIOCommand.UncompressFile, remoteOverwrite, remote);
        }

        protected override bool OnEvent(int address, byte[] data)
        {
            switch ((HermesFileIOEvent)data[0])
            {
                case HermesFileIOEvent.ReadSucceeded:
                    return Complete(_pendingReads, a => a(SubArray(data, 1)));
                case HermesFileIOEvent.ListOfFileObject:
                    return Complete(_pendingLists, a => a(data));
                case HermesFileIOEvent.CheckSum:
                    return Complete(_pendingChecksums, a => a(BitConverter.ToInt32(data, 1)));
            }
            return false;
        }

        private static bool Complete<T>(Queue<T> pending, Action<T> run)
        {
            T next;
            lock (pending)
            {
                if (pending.Count == 0)
                    return false;
                next = pending.Dequeue();
            }
            run(next);
            return true;
        }

        private static byte[] SubArray(byte[] data, int start)
        {
            byte[] result = new byte[data.Length - start];
            Array.Copy(data, start, result, 0, result.Length);
            return result;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    using GALVONIA.WelraNor.Hermes.BarcodeScanner;
    using GALVONIA.WelraNor.Hermes.Hitag;

    /// <summary>
    /// The device service and its sub systems (status bar, MSR, NFC, battery, Hitag, barcode scanner).
    /// </summary>
    internal class DeviceServiceImpl : HermesServiceBase, IDeviceService, IStatusBar, IBattery, IPlainMSR, INFC, IHitag, IBarcodeScanner
    {
        private const byte ENABLE_EVENTS = 0x01, SET_STATE = 0x02, RESTORE_STATE = 0x03, READ = 0x01, CANCEL = 0x02;

        public DeviceServiceImpl(HermesDevice device)
            : base(device, HermesService.DEVICE)
        {
        }

        public void EnableFlipStateEvents() { Send(0, DeviceCommand.ENABLE_FLIPSTATE_EVENTS); }
        public void EnablePowerStateEvents() { Send(0, DeviceCommand.ENABLE_POWERSTATE_EVENTS); }
        public void EnableGalvonia7ButtonsEvents(params Galvonia7ButtonEventType[] types) { Send(0, DeviceCommand.ENABLE_GALVONIA7_BUTTON_EVENTS, types); }
        public void SetFriendlyException() { Send(0, DeviceCommand.SET_FRIENDLY_EXCEPTION); }

        public IStatusBar StatusBar { get { return this; } }
        public IBattery Battery { get { return this; } }
        public IPlainMSR MSR { get { return this; } }
        public INFC NFC { get { return this; } }
        public IHitag Hitag { get { return this; } }
        public IBarcodeScanner BarcodeScanner { get { return this; } }

        public event EventHandler<FlipStateChangedEventArgs> FlipStateChanged;
        public event EventHandler<PowerStateChangedEventArgs> PowerStateChanged;
        public event EventHandler<Galvonia7ButtonStateChangedEventArgs> Galvonia7ButtonStateChanged;
        public event IconTouchedEventHandler IconTouched;
        public event EventHandler<BatteryEventArgs> BatteryEvent;
        public event PlainReadMSRFinishedEventHandler PlainReadMSRFinished;
        public event NFCReadUIDFinishedEventHandler ReadUIDFinished;
        public event EventHandler<Hitag.ResultEventArgs> ReadFinished;
        public event EventHandler<BarcodeScanResultEventArgs> ScanResultReceived;

        public void EnableEvents(params StatusBarIcon[] icons) { Send((int)DeviceSubsystem.StatusBar, ENABLE_EVENTS, icons); }
        public void SetState(StatusBarIcon icon, Color color, byte interval) { Send((int)DeviceSubsystem.StatusBar, SET_STATE, icon, color.ToArgb(), interval); }
        public void RestoreState(StatusBarIcon icon) { Send((int)DeviceSubsystem.StatusBar, RESTORE_STATE, icon); }
        public void EnableBatteryEvents(IList<byte> values) { Send((int)DeviceSubsystem.Battery, ENABLE_EVENTS, values); }
        public void ReadMSR(byte timeout) { Send((int)DeviceSubsystem.MSR, READ, timeout); }
        public void CancelReadMSR() { Send((int)DeviceSubsystem.MSR, CANCEL); }
        public void ReadUID(byte timeout) { Send((int)DeviceSubsystem.NFC, NFCCommand.READ_UID, timeout); }
        public void CancelReadUID() { Send((int)DeviceSubsystem.NFC, NFCCommand.CANCEL_READ); }
        public void ReadHitag(Mode mode, byte timeout) { Send((int)DeviceSubsystem.Hitag, HitagCommand.READ_UID, (byte)mode, timeout); }
        public void ReadHitag(Mode mode, int timeout) { ReadHitag(mode, (byte)Math.Min(timeout, 255)); }
        public void CancelReadHitag() { Send((int)DeviceSubsystem.Hitag, HitagCommand.CANCEL_READ); }
        public void StartScan(byte timeout, BarcodeScannerOption flags, params BarcodeType[] barcodeTypes) { Send((int)DeviceSubsystem.BarcodeScanner, BarcodeScannerCommand.START, timeout, flags, barcodeTypes); }
        public void CancelScan() { Send((int)DeviceSubsystem.BarcodeScanner, BarcodeScannerCommand.CANCEL); }

        protected override bool OnEvent(int address, byte[] data)
        {
            switch ((DeviceSubsystem)address)
            {
                case DeviceSubsystem.StatusBar:
                    if (IconTouched != null) IconTouched(this, new IconTouchedEventArgs { IconId = data[1] });
                    return true;
                case DeviceSubsystem.Battery:
                    if (BatteryEvent != null) BatteryEvent(this, new BatteryEventArgs { Value = data[1] });
                    return true;
                case DeviceSubsystem.MSR:
                    if (PlainReadMSRFinished != null) PlainReadMSRFinished(this, new PlainReadMSRFinishedEventArgs { Tracks = Encoding.ASCII.GetString(data, 1, data.Length - 1).Split('\0') });
                    return true;
                case DeviceSubsystem.NFC:
                    if (ReadUIDFinished != null) ReadUIDFinished(this, new NFCReadUIDFinishedEventArgs { Uid = Tail(data) });
                    return true;
                case DeviceSubsystem.Hitag:
                    if (ReadFinished != null) ReadFinished(this, new Hitag.ResultEventArgs { Data = Tail(data) });
                    return true;
                case DeviceSubsystem.BarcodeScanner:
                    if (ScanResultReceived != null) ScanResultReceived(this, new BarcodeScanResultEventArgs { Barcode = GetText(data, 1) });
                    return true;
            }
            switch ((DeviceEvent)data[0])
            {
                case DeviceEvent.FLIP_STATE_CHANGED:
                    if (FlipStateChanged != null) FlipStateChanged(this, new FlipStateChangedEventArgs { Opened = data[1] != 0 });
                    return true;
                case DeviceEvent.POWER_STATE_CHANGED:
                    if (PowerStateChanged != null) PowerStateChanged(this, new PowerStateChangedEventArgs { State = data[1] });
                    return true;
                case DeviceEvent.GALVONIA7_BUTTON_STATE_CHANGED:
                    if (Galvonia7ButtonStateChanged != null) Galvonia7ButtonStateChanged(this, new Galvonia7ButtonStateChangedEventArgs { Pressed = data[1] != 0 });
                    return true;
            }
            return false;
        }

        private static byte[] Tail(byte[] data)
        {
            byte[] result = new byte[data.Length - 1];
            Array.Copy(data, 1, result, 0, result.Length);
            return result;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Maintenance
{
    internal class MaintenanceService : HermesServiceBase, IMaintenance
    {
        public MaintenanceService(HermesDevice device)
            : base(device, HermesService.MAINTENANCE)
        {
        }

        public void StartUpdateDownload() { Send(0, HermesMaintenanceCommand.StartUpdateDownload); }
        public void UpdateDownloadFinished(string path) { Send(0, HermesMaintenanceCommand.UpdateDownLoadFinished, path); }
        public void AbortUpdateDownload(byte reason) { Send(0, HermesMaintenanceCommand.AbortUpdateDownLoad, reason); }
        public void UpdateDownloadProgress(byte percent) { Send(0, HermesMaintenanceCommand.UpdateDownloadProgress, percent); }
        public void EnableMessaging() { Send(0, HermesMaintenanceCommand.EnableMessaging); }
        public void SendMessage(string address, string text) { Send(0, HermesMaintenanceCommand.SendMessage, address, text); }
        public void SendMessage(ushort id, string address, string text) { Send(0, HermesMaintenanceCommand.SendMessageWithId, id, address, text); }
        public void RestartSol() { Send(0, HermesMaintenanceCommand.RestartSol); }
        public void EraseUserData() { Send(0, HermesMaintenanceCommand.EraseUserData); }
        public void SetUid(IList<byte> uid) { Send(0, HermesMaintenanceCommand.SetUid, uid); }
        public void GetUid() { Send(0, HermesMaintenanceCommand.GetUid); }
        public void SetDisplayParameters(double[] parameters) { Send(0, HermesMaintenanceCommand.SetDisplayParameters, parameters); }
        public void HandleEprom(EpromAction action) { Send(0, HermesMaintenanceCommand.HandleEprom, (byte)action); }
        public void MeasureBrightness() { Send(0, HermesMaintenanceCommand.MeasureBrightness); }
        public void SetBrightnessCalibration(double E0, double slope) { Send(0, HermesMaintenanceCommand.SetBrightnessCalibration, E0, slope); }
        public void GetBrightness() { Send(0, HermesMaintenanceCommand.GetBrightness); }
        public void ShowSetup(SetupDialog dialog) { Send(1, HermesMaintenanceCommand.ShowSetup, (ushort)dialog); }
        public void HideSetup() { Send(1, HermesMaintenanceCommand.HideSetup); }

        public event EventHandler<ReceivedMessageEventArgs> MessageReceived;
        public event EventHandler<MessageConfirmedByDeviceEventArgs> MessageConfirmedByDevice;
        public event EventHandler<UidReceivedEventArgs> UidReceived;
        public event EventHandler<MeasuredBrightnessEventArgs> MeasuredBrightness;
        public event EventHandler<BrightnessEventArgs> ReceivedBrightness;
        public event EventHandler<SetupExitedEventArgs> SetupExited;

        protected override bool OnEvent(int address, byte[] data)
        {
            if (address == 1)
            {
                if (data[0] == (byte)HermesMaintenanceCommand.SetupExited && SetupExited != null)
                    SetupExited(this, new SetupExitedEventArgs());
                return true;
            }
            switch ((HermesMaintenanceCommand)data[0])
            {
                case HermesMaintenanceCommand.ReceiveMessage:
                    {
                        int end;
                        string from = CommandBlock.GetText(data, 1, out end);
                        if (MessageReceived != null) MessageReceived(this, new ReceivedMessageEventArgs { Address = from, Text = GetText(data, end) });
                        return true;
                    }
                case HermesMaintenanceCommand.MessageConfirmedByDevice:
                    if (MessageConfirmedByDevice != null) MessageConfirmedByDevice(this, new MessageConfirmedByDeviceEventArgs { ID = BitConverter.ToUInt16(data, 1) });
                    return true;
                case HermesMaintenanceCommand.GetUid:
                    if (UidReceived != null) { byte[] uid = new byte[data.Length - 1]; Array.Copy(data, 1, uid, 0, uid.Length); UidReceived(this, new UidReceivedEventArgs { Uid = uid }); }
                    return true;
                case HermesMaintenanceCommand.MeasureBrightness:
                    if (MeasuredBrightness != null) MeasuredBrightness(this, new MeasuredBrightnessEventArgs { Brightness = BitConverter.ToInt32(data, 1) });
                    return true;
                case HermesMaintenanceCommand.Brightness:
                    if (ReceivedBrightness != null) ReceivedBrightness(this, new BrightnessEventArgs { Brightness = BitConverter.ToInt32(data, 1) });
                    return true;
            }
            return false;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Messaging
{
    internal class MessagingImpl : HermesServiceBase, IMessaging
    {
        private const byte ENABLE = 0x01, SEND = 0x02, RECEIVED = 0x02, ACKNOWLEDGED = 0x03;

        public MessagingImpl(HermesDevice device)
            : base(device, HermesService.MAINTENANCE)
        {
        }

        public void EnableMessaging() { Send(2, ENABLE); }
        public void SendMessage(string from, string message) { SendMessage(new Message { From = from, Text = message }); }
        public void SendMessage(Message message) { Send(2, SEND, message.From, message.Text); }

        public event EventHandler<ReceivedMessageEventArgs> ReceivedMessage;
        public event EventHandler<MessageAcknowledgedEventArgs> MessageAcknowledged;

        protected override bool OnEvent(int address, byte[] data)
        {
            if (address != 2)
                return false;
            int end;
            Message m = new Message { From = CommandBlock.GetText(data, 1, out end) };
            m.Text = GetText(data, end);
            if (data[0] == RECEIVED && ReceivedMessage != null)
                ReceivedMessage(this, new ReceivedMessageEventArgs { Message = m });
            else if (data[0] == ACKNOWLEDGED && MessageAcknowledged != null)
                MessageAcknowledged(this, new MessageAcknowledgedEventArgs { Message = m });
            return true;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Perform
{
    internal class ScriptingService : HermesServiceBase, IScripting
    {
        private readonly HermesLua _lua = new HermesLua();

        public ScriptingService(HermesDevice device)
            : base(device, HermesService.SCRIPTING)
        {
        }

        public HermesLua Lua
        {
            get { return _lua; }
        }

        internal void SendData(IList<byte> data) { Send(0, ScriptingCommand.SEND_DATA_TO_HERMES_LUA, data); }

        internal event EventHandler<ReceivedCommandBlockEventArgs> DataFromLua;

        protected override bool OnEvent(int address, byte[] data)
        {
            if (data[0] != (byte)ScriptingEvent.DATA_FROM_HERMES_LUA)
                return false;
            if (DataFromLua != null)
                DataFromLua(this, new ReceivedCommandBlockEventArgs(new RawCommandBlock((int)ServiceType, address, true, data)));
            return true;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Logging
{
    internal class LoggingService : HermesServiceBase, ILogging
    {
        public LoggingService(HermesDevice device)
            : base(device, HermesService.LOGGING)
        {
        }

        public event EventHandler<LogDataFromHermesLoggingReceivedEventArgs> LogDataFromHermesLoggingReceived;

        protected override bool OnEvent(int address, byte[] data)
        {
            if (data[0] != (byte)LoggingEvent.LOG_ENTRY_FROM_HERMES_LOGGING)
                return false;
            if (LogDataFromHermesLoggingReceived != null)
                LogDataFromHermesLoggingReceived(this, new LogDataFromHermesLoggingReceivedEventArgs { Text = GetText(data, 1) });
            return true;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Ordercard
{
    using GALVONIA.WelraNor.Hermes.DeviceService;

    internal class OrdercardImpl : HermesServiceBase, IOrdercard
    {
        public OrdercardImpl(HermesDevice device)
            : base(device, HermesService.DEVICE)
        {
        }

        public event EventHandler<ResultEventArgs> ResultReceived;

        public void Enable(byte timeout) { Send(0, DeviceCommand.ENABLE_ORDERCARD, timeout); }
        public void Disable() { Send(0, DeviceCommand.DISABLE_ORDERCARD); }

        protected override bool OnEvent(int address, byte[] data)
        {
            if (address != 0 || data[0] != (byte)DeviceEvent.ENABLE_ORDERCARD_RESULT)
                return false;
            byte[] result = new byte[data.Length - 1];
            Array.Copy(data, 1, result, 0, result.Length);
            if (ResultReceived != null)
                ResultReceived(this, new ResultEventArgs { Data = result });
            return true;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Cryptography
{
    /// <summary>
    /// Key exchange and secured MSR reading. The premaster secret goes to the terminal, which
    /// answers whether it stored it.
    /// </summary>
    internal class CryptographyService : HermesServiceBase, ICryptography, IMSR
    {
        private readonly bool _cryptoBroken;

        public CryptographyService(HermesDevice device, bool cryptoBroken)
            : base(device, HermesService.CRYPTOGRAPHY)
        {
            _cryptoBroken = cryptoBroken;
        }

        public IMSR MSR
        {
            get { return this; }
        }

        public event MasterSecretRenewalFinishedEventHandler MasterSecretRenewalFinished;
        public event ReadMSRFinishedEventHandler ReadMSRFinished;

        public void InitiateMasterSecretRenewal(SecureByteArray premasterSecret)
        {
            if (_cryptoBroken)
            {
                if (MasterSecretRenewalFinished != null)
                    MasterSecretRenewalFinished(this, new MasterSecretRenewalFinishedEventArgs { Result = MasterSecretRenewalResult.ErrorOnClient });
                return;
            }
            Send((int)CryptographySubsystems.CryptographyService, CryptographyServiceCommand.PRE_MASTER_SECRET, premasterSecret.ToArray());
        }

        public void ReadMSR(byte timeout, SecureByteArray masterKey) { Send((int)CryptographySubsystems.MSR, MSRCommand.BEGIN_READ, timeout, masterKey.ToArray()); }
        public void StartAuth(SecureByteArray masterKey) { Send((int)CryptographySubsystems.MSR, MSRCommand.START_AUTH, masterKey.ToArray()); }
        public void StartReadMSR() { Send((int)CryptographySubsystems.MSR, MSRCommand.START_READ); }
        public void StopReadMSR() { Send((int)CryptographySubsystems.MSR, MSRCommand.STOP_READ); }
        public void CancelReadMSR() { Send((int)CryptographySubsystems.MSR, MSRCommand.CANCEL_READ); }

        protected override bool OnEvent(int address, byte[] data)
        {
            if (address == (int)CryptographySubsystems.CryptographyService && data[0] == (byte)CryptographyServiceEvent.STORAGE_RESULT)
            {
                if (MasterSecretRenewalFinished != null)
                    MasterSecretRenewalFinished(this, new MasterSecretRenewalFinishedEventArgs { Result = (MasterSecretRenewalResult)data[1] });
                return true;
            }
            if (address == (int)CryptographySubsystems.MSR && (data[0] == (byte)MSREvent.READ_DATA || data[0] == (byte)MSREvent.READ_ERROR))
            {
                if (ReadMSRFinished != null)
                    ReadMSRFinished(this, new ReadMSRFinishedEventArgs { Result = data[0] == (byte)MSREvent.READ_DATA ? ReadMSRResult.Successfull : (ReadMSRResult)data[1] });
                return true;
            }
            return false;
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Android
{
    /// <summary>
    /// Starts activities on an Android terminal: the intent is built up with the macro commands
    /// and sent with StartActivityForResult.
    /// </summary>
    internal class AndroidService : HermesServiceBase, IAndroid
    {
        private const byte PLAY_SOUND = 0x20, SHOW_TOAST = 0x21, GET_INSTALLED_APPS = 0x22, SET_PACKAGE = 0x23, SET_DATA = 0x24;
        private const byte ACTIVITY_FINISHED = 0x01, ACTIVITY_ERROR = 0x02, PACKAGE_LIST = 0x03;
        private ActivityFinishedDelegate _onFinished;
        private ActivityErrorDelegate _onError;
        private PackageListDelegate _onPackages;

        public AndroidService(HermesDevice device)
            : base(device, HermesService.ANDROID)
        {
        }

        public void PlaySound() { Send(0, PLAY_SOUND, string.Empty); }
        public void PlaySound(string path) { Send(0, PLAY_SOUND, path); }
        public void ShowToast(string text, ToastDuration duration) { Send(0, SHOW_TOAST, duration, text); }

        public void StartActivityForResult(ActivityFinishedDelegate onFinished, ActivityErrorDelegate onError)
        {
            _onFinished = onFinished;
            _onError = onError;
            Send(0, CmdID.START_ACTIVITY);
        }

        public void GetInstalledUserApps(PackageListDelegate handler)
        {
            _onPackages = handler;
            Send(0, GET_INSTALLED_APPS);
        }

        public void AddFilterKey(string key) { Send(0, CmdID.ADD_FILTER_KEY, key); }
        public void PutExtra(string key, bool value) { Send(0, CmdID.EXTRA_BOOL, key, value); }
        public void PutExtra(string key, byte value) { Send(0, CmdID.EXTRA_BYTE, key, value); }
        public void PutExtra(string key, short value) { Send(0, CmdID.EXTRA_SHORT, key, value); }
        public void PutExtra(string key, int value) { Send(0, CmdID.EXTRA_INT, key, value); }
        public void PutExtra(string key, long value) { Send(0, CmdID.EXTRA_LONG, key, value); }
        public void PutExtra(string key, char value) { Send(0, CmdID.EXTRA_CHAR, key, value); }
        public void PutExtra(string key, float value) { Send(0, CmdID.EXTRA_FLOAT, key, value); }
        public void PutExtra(string key, double value) { Send(0, CmdID.EXTRA_DOUBLE, key, value); }
        public void PutExtra(string key, IList<byte> value) { Send(0, CmdID.EXTRA_BYTEARRAY, key, value); }
        public void PutExtra(string key, string value) { Send(0, CmdID.EXTRA_STRING, key, value); }
        public void PutExtra(string key, RemoteLargeString value) { Send(0, CmdID.EXTRA_LONG_STRING, key, value.Value); }
        public void PutExtra(string key, RemoteLargeByteArray value) { Send(0, CmdID.EXTRA_LONG_BYTEARRAY, key, (IList<byte>)value.Value); }
        public void PutExtra(string key, IList<bool> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_BOOL, key, value); }
        public void PutExtra(string key, IList<char> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_CHAR, key, value); }
        public void PutExtra(string key, IList<short> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_SHORT, key, value); }
        public void PutExtra(string key, IList<int> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_INT, key, value); }
        public void PutExtra(string key, IList<long> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_LONG, key, value); }
        public void PutExtra(string key, IList<float> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_FLOAT, key, value); }
        public void PutExtra(string key, IList<double> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_DOUBLE, key, value); }
        public void PutExtra(string key, IList<string> value) { Send(0, CmdID.EXTRA_DEFINE_ARRAY, CmdID.EXTRA_STRING, key, value); }
        public void SetIntentAction(string action) { Send(0, CmdID.SET_INTENT_ACTION, action); }
        public void AddIntentCategory(string category) { Send(0, CmdID.ADD_INTENT_CATEGORY, category); }
        public void SetComponentName(ComponentName componentName) { Send(0, CmdID.SET_COMPONENT_NAME, componentName.Package, componentName.Class); }
        public void SetPackage(string package) { Send(0, SET_PACKAGE, package); }
        public void SetData(Uri uri) { Send(0, SET_DATA, uri.ToString()); }

        protected override bool OnEvent(int address, byte[] data)
        {
            switch (data[0])
            {
                case ACTIVITY_FINISHED:
                    if (_onFinished != null) _onFinished(BitConverter.ToInt32(data, 1), new Dictionary<string, object>());
                    return true;
                case ACTIVITY_ERROR:
                    if (_onError != null) _onError(GetText(data, 1));
                    return true;
                case PACKAGE_LIST:
                    if (_onPackages != null)
                    {
                        List<PackageInfo> packages = new List<PackageInfo>();
                        int pos = 1;
                        while (pos < data.Length)
                        {
                            PackageInfo p = new PackageInfo();
                            p.Name = CommandBlock.GetText(data, pos, out pos);
                            p.ApplicationLabel = CommandBlock.GetText(data, pos, out pos);
                            p.Version = CommandBlock.GetText(data, pos, out pos);
                            p.VersionCode = BitConverter.ToInt32(data, pos);
                            pos += 4;
                            packages.Add(p);
                        }
                        _onPackages(packages);
                    }
                    return true;
            }
            return false;
        }
    }
}
