using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes.Commands;

namespace GALVONIA.WelraNor.Devices.Hermes
{
    /// <summary>
    /// Subtypes of Hermes devices in the power-on event.
    /// </summary>
    internal static class DeviceSubtype
    {
        internal const HermesDeviceType SOL = HermesDeviceType.SOL;
    }

    /// <summary>
    /// Commands of the device service (service 0).
    /// </summary>
    internal static class ProtocolCommander
    {
        internal enum CMD : byte
        {
            CMD_START_SESSION = GALVONIA.WelraNor.Hermes.DeviceService.DeviceCommand.START_SESSION,
            /// <summary>Frontend configuration (sent to the frontend service, address 0).</summary>
            CMD_SET_CONFIG = 0x03
        }

        internal const byte EVENT_POWER_ON = (byte)GALVONIA.WelraNor.Hermes.DeviceService.DeviceEvent.POWER_ON;
    }

    /// <summary>
    /// The power-on event of a terminal (device service, address 0):
    /// 0x01, device subtype, version major, minor, then the subtype's own data.
    /// </summary>
    internal class DeviceEVENTPowerOn
    {
        internal HermesDeviceType DeviceType { get; set; }
        internal Version Version { get; set; }
    }

    /// <summary>
    /// SOL power-on data after the common part: session id (2 bytes), session time (4),
    /// hardware options (4), reserved 0 (4), reserved 1 (4), resource checksum (4),
    /// data checksum (4), connection type (1); little endian.
    /// </summary>
    internal class DeviceEVENTSolPowerOn : DeviceEVENTPowerOn
    {
        internal int SessionID { get; set; }
        internal uint SessionTime { get; set; }
        internal SolDevice.HardwareOptions HardwareOptions { get; set; }
        internal uint Reserved0 { get; set; }
        internal uint Reserved1 { get; set; }
        internal int ResourceChecksum { get; set; }
        internal int DataChecksum { get; set; }
        internal HermesManager.ConnectionType ConnectionType { get; set; }

        internal SolDevice.Reserved0 Reserved0Options
        {
            get { return (SolDevice.Reserved0)Reserved0; }
        }

        /// <summary>
        /// START_SESSION answer: command, session id.
        /// </summary>
        internal IList<byte> BuildStartSessionCommand()
        {
            return new byte[] { (byte)ProtocolCommander.CMD.CMD_START_SESSION, (byte)SessionID, (byte)(SessionID >> 8) };
        }
    }

    internal static class DeviceEVENTPowerOnFactory
    {
        internal static bool IsPowerOn(CommandBlock block)
        {
            return block.ServiceByVal == (int)HermesService.DEVICE && block.ID == 0
                && block.CommandData.Count > 0 && block.CommandData[0] == ProtocolCommander.EVENT_POWER_ON;
        }

        internal static DeviceEVENTPowerOn BuildPWOnData(CommandBlock block)
        {
            byte[] d = block.CommandData.ToArray();
            if (d.Length < 4 || d[0] != ProtocolCommander.EVENT_POWER_ON)
                throw new FormatException("Not a power-on event");
            HermesDeviceType subtype = (HermesDeviceType)d[1];
            if (subtype != DeviceSubtype.SOL)
                throw new NotSupportedException("Unknown device subtype " + d[1]);
            if (d.Length < 31)
                throw new FormatException("SOL power-on event too short: " + d.Length + " bytes");
            DeviceEVENTSolPowerOn sol = new DeviceEVENTSolPowerOn();
            sol.DeviceType = subtype;
            sol.Version = new Version(d[2], d[3]);
            sol.SessionID = BitConverter.ToUInt16(d, 4);
            sol.SessionTime = BitConverter.ToUInt32(d, 6);
            sol.HardwareOptions = (SolDevice.HardwareOptions)BitConverter.ToUInt32(d, 10);
            sol.Reserved0 = BitConverter.ToUInt32(d, 14);
            sol.Reserved1 = BitConverter.ToUInt32(d, 18);
            sol.ResourceChecksum = BitConverter.ToInt32(d, 22);
            sol.DataChecksum = BitConverter.ToInt32(d, 26);
            sol.ConnectionType = (HermesManager.ConnectionType)d[30];
            return sol;
        }
    }
}
