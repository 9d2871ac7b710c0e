/*
 * Holds the byte codes of the device service. DeviceSubsystem numbers the subsystems, and each
 * subsystem has a command enum for the codes sent and an event enum for the codes received. Most
 * code sets begin at 0x01, while NFC and plain MSR use the 0xB0 and 0xA0 ranges.
 */
namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    internal enum BarcodeScannerCommand : byte
    {
         START = 0x01,
         CANCEL = 0x02
    }

    internal enum BarcodeScannerEvent : byte
    {
        SCAN_RESULT = 0x01
    }
        
    /// <summary>
    /// The values jump from 0x04 to 0x10 and then to 0x20, so the codes are not contiguous.
    /// </summary>
    internal enum DeviceCommand : byte
    {
        START_SESSION = 0x01,
        ENABLE_POWERSTATE_EVENTS = 0x02,
        ENABLE_FLIPSTATE_EVENTS = 0x03,
        ENABLE_GALVONIA7_BUTTON_EVENTS = 0x04,
        ENABLE_ORDERCARD = 0x10,
        DISABLE_ORDERCARD = 0x11,
        SET_FRIENDLY_EXCEPTION = 0x20
    }
        
    internal enum DeviceEvent : byte
    {
        POWER_ON = 0x01,
        POWER_STATE_CHANGED = 0x03,
        FLIP_STATE_CHANGED = 0x04,
        GALVONIA7_BUTTON_STATE_CHANGED = 0x05,
        ENABLE_ORDERCARD_RESULT = 0x10
    }

    /// <summary>
    /// Only StatusBar has an explicit value (0x01). The later members count up from it: MSR = 2,
    /// NFC = 3, Battery = 4, Hitag = 5, BarcodeScanner = 6. Inserting a member in the middle shifts
    /// every value after it.
    /// </summary>
    internal enum DeviceSubsystem
    {
        StatusBar = 0x01,
        MSR,
        NFC,
        Battery,
        Hitag,
        BarcodeScanner
    }

    internal enum HitagCommand : byte
    {
         READ_UID = 0x01,
         CANCEL_READ = 0x02
    }

    internal enum HitagEvent : byte
    {
        READ_RESULT = 0x01
    }
        
    internal enum NFCCommand : byte
    {
        READ_UID = 0xB0,
        /// <summary>
        /// Has no explicit value, so it becomes READ_UID + 1 = 0xB1, the same number as
        /// NFCEvent.READ_RESULT, which sits in a separate enum.
        /// </summary>
        CANCEL_READ
    }
        
    internal enum NFCEvent : byte
    {
        READ_RESULT = 0xB1
    }
        
    /// <summary>
    /// The plain MSR codes share the 0xA1 to 0xA4 range with PlainMSREvent: 0xA2 and 0xA3 are
    /// events and fall between the two commands.
    /// </summary>
    internal enum PlainMSRCommand : byte
    {
        BEGIN_READ = 0xA1,
        CANCEL_READ = 0xA4
    }
        
    internal enum PlainMSREvent : byte
    {
        READ_DATA = 0xA2,
        READ_ERROR = 0xA3
    }

    /// <summary>
    /// Holds both the command code (0x01) and the event code (0x10) in one enum.
    /// </summary>
    internal enum BatterySubsystem : byte
    {
        ENABLE_BATTERY_EVENTS_COMMAND = 0x01,
        BATTERY_STATE_EVENT = 0x10
    }

    internal enum StatusBarCommand : byte
    {
        ENABLE_ICON_EVENTS = 0x01,
        SET_ICON_STATE = 0x02,
        RESTORE_ICON_STATE = 0x03
    }
        
    internal enum StatusBarEvent : byte
    {
        ICON_TOUCHED = 0x10
    }
}
