using System;
using System.Text;

namespace GALVONIA.WelraNor.Special.Interop.CommonObject
{
    /// <summary>
    /// Which logging the comm server and its interop clients write.
    /// </summary>
    [Flags]
    public enum LogType
    {
        None = 0,
        Communication = 1,
        Function = 2,
        IAPlugin = 4
    }

    /// <summary>
    /// How the comm server opens its link to the terminals (radio base on a COM port, TCP port
    /// of the Hermes terminals, OMB4/Net175 radio base over Ethernet).
    /// </summary>
    [Serializable]
    public class ClassicConnectParams
    {
        public string comPort;
        public int baudRate;
        public int hermesPort;
        public bool useOmb4;
        public int omb4Port;
    }

    /// <summary>
    /// A Type0 telegram as it crosses the remoting boundary.
    /// </summary>
    [Serializable]
    public class ClassicTelegram
    {
        public int SerialNo { get; set; }
        public byte TeleNumber { get; set; }
        public byte Instruction { get; set; }
        public byte[] Data { get; set; }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("snr={0}; nr={1}; instr=0x{2:X2}; data=", SerialNo, TeleNumber, Instruction);
            sb.Append(Data == null ? "" : BitConverter.ToString(Data));
            return sb.ToString();
        }
    }

    [Serializable]
    public class ClassicDataReceivedEventArgs : EventArgs
    {
        public ClassicDataReceivedEventArgs(ClassicTelegram tele)
        {
            Tele = tele;
        }

        public ClassicTelegram Tele { get; private set; }
    }

    [Serializable]
    public class LoggingChangedEventArgs : EventArgs
    {
        public LoggingChangedEventArgs(LogType logType)
        {
            LogType = logType;
        }

        public LogType LogType { get; private set; }
    }

    /// <summary>
    /// The comm server's root object (GALVONIA_Server.rem).
    /// </summary>
    public interface IServer
    {
        Version ServerVersion { get; }
    }

    /// <summary>
    /// Converts telegrams between the SDK and the remoting form.
    /// </summary>
    public static class TelegramConverter
    {
        public static GALVONIA.WelraNor.Utils.ITelegramType0 ToType0Telegram(ClassicTelegram tele)
        {
            GALVONIA.WelraNor.Utils.ITelegramType0 result = GALVONIA.WelraNor.ProtocolLayer.ProtocolFactory.CreateTelegramType0(
                tele.SerialNo, (GALVONIA.WelraNor.Utils.Type0_Instruction)tele.Instruction);
            result.TelegramNumber = tele.TeleNumber;
            result.Data.Add(GALVONIA.WelraNor.ProtocolLayer.ProtocolFactory.CreateCommand(tele.Data ?? new byte[0]));
            return result;
        }

        public static ClassicTelegram ToClassicRemotingTelegram(GALVONIA.WelraNor.Utils.ITelegramType0 tele)
        {
            ClassicTelegram result = new ClassicTelegram();
            result.SerialNo = tele.SerialNumber;
            result.TeleNumber = tele.TelegramNumber;
            result.Instruction = (byte)tele.Instruction;
            result.Data = tele.Data.RawData;
            return result;
        }
    }
}
