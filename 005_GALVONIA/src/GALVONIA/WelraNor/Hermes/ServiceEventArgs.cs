using System;

// Event arguments of the device services. The services raise them; nothing in the SDK reads
// their content yet, so they carry only what the terminal event names.

namespace GALVONIA.WelraNor.Hermes.BarcodeScanner
{
    public class BarcodeScanResultEventArgs : EventArgs
    {
        public string Barcode { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    public class BatteryEventArgs : EventArgs
    {
        public byte Value { get; internal set; }
    }

    public class FlipStateChangedEventArgs : EventArgs
    {
        public bool Opened { get; internal set; }
    }

    public class PowerStateChangedEventArgs : EventArgs
    {
        public byte State { get; internal set; }
    }

    public class Galvonia7ButtonStateChangedEventArgs : EventArgs
    {
        public bool Pressed { get; internal set; }
    }

    public class IconTouchedEventArgs : EventArgs
    {
        public int IconId { get; internal set; }
    }

    public class NFCReadUIDFinishedEventArgs : EventArgs
    {
        public byte[] Uid { get; internal set; }
    }

    public class PlainReadMSRFinishedEventArgs : EventArgs
    {
        public string[] Tracks { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Maintenance
{
    public class ReceivedMessageEventArgs : EventArgs
    {
        public string Address { get; internal set; }
        public string Text { get; internal set; }
    }

    public class MessageConfirmedByDeviceEventArgs : EventArgs
    {
        public ushort ID { get; internal set; }
    }

    public class UidReceivedEventArgs : EventArgs
    {
        public byte[] Uid { get; internal set; }
    }

    public class MeasuredBrightnessEventArgs : EventArgs
    {
        public int Brightness { get; internal set; }
    }

    public class BrightnessEventArgs : EventArgs
    {
        public int Brightness { get; internal set; }
    }

    public class SetupExitedEventArgs : EventArgs
    {
    }
}

namespace GALVONIA.WelraNor.Hermes.Diagnostics
{
    public class EchoReplyReceivedEventArgs : EventArgs
    {
        public byte[] Data { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Logging
{
    public class LogDataFromHermesLoggingReceivedEventArgs : EventArgs
    {
        public string Text { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Messaging
{
    public class Message
    {
        public string From { get; set; }
        public string Text { get; set; }
    }

    public class ReceivedMessageEventArgs : EventArgs
    {
        public Message Message { get; internal set; }
    }

    public class MessageAcknowledgedEventArgs : EventArgs
    {
        public Message Message { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Hitag
{
    public class ResultEventArgs : EventArgs
    {
        public byte[] Data { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Ordercard
{
    public class ResultEventArgs : EventArgs
    {
        public byte[] Data { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Cryptography
{
    public class ReadMSRFinishedEventArgs : EventArgs
    {
        public ReadMSRResult Result { get; internal set; }
    }

    public class MasterSecretRenewalFinishedEventArgs : EventArgs
    {
        public MasterSecretRenewalResult Result { get; internal set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Perform
{
    public class HermesLua
    {
    }
}

namespace GALVONIA.WelraNor.Hermes.Android
{
    public class ComponentName
    {
        public string Package { get; set; }
        public string Class { get; set; }
    }

    public class RemoteLargeString
    {
        public string Value { get; set; }
    }

    public class RemoteLargeByteArray
    {
        public byte[] Value { get; set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.FileIO
{
    public class DirectoryEntry
    {
        public string Name { get; internal set; }
        public bool IsDirectory { get; internal set; }
        public int Size { get; internal set; }
    }

    public class ListOfFileObjects : System.Collections.Generic.List<DirectoryEntry>
    {
    }

    public class StatusEntry
    {
        public string Name { get; internal set; }
        public int Value { get; internal set; }
    }
}
