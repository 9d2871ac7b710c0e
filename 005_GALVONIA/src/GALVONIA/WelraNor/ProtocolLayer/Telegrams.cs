using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using GALVONIA.WelraNor.ProtocolLayer.Compression;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Utils
{
    /// <summary>
    /// Instructions of Type0 telegrams.
    /// </summary>
    public enum Type0_Instruction : byte
    {
        ACK_INSTR = 0x06,
        HERMES_DATA_INSTR = 0x20,
        GALVONIA_POWER_ON_INSTR = 0x21,
        ROUTER_CMD_INSTR = 0x30,
        HOST_LOGIN_INSTR = 0x40
    }

    /// <summary>
    /// A telegram between host and terminal.
    /// </summary>
    public interface ITelegram : ISerialization
    {
        int SerialNumber { get; set; }
        byte TelegramNumber { get; set; }
        byte[] BuildTelegram();
    }

    /// <summary>
    /// Type0 telegram: serial, telegram number, instruction and the commands of its data.
    /// </summary>
    public interface ITelegramType0 : ITelegram
    {
        Type0_Instruction Instruction { get; set; }
        ICommandList Data { get; set; }
    }
}

namespace GALVONIA.WelraNor.ProtocolLayer
{
    /// <summary>
    /// Checksum of a telegram.
    /// </summary>
    public interface ICheckSumCalculator
    {
        ushort Calculate(IList<byte> data, int start, int count);
    }

    /// <summary>
    /// CRC-16/CCITT (polynomial 0x1021, start value 0xFFFF).
    /// </summary>
    public sealed class CrcCheckSumCalculator : ICheckSumCalculator
    {
        public static readonly CrcCheckSumCalculator Instance = new CrcCheckSumCalculator();

        private CrcCheckSumCalculator()
        {
        }

        public ushort Calculate(IList<byte> data, int start, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = start; i < start + count; i++)
            {
                crc ^= (ushort)(data[i] << 8);
                for (int bit = 0; bit < 8; bit++)
                    crc = (crc & 0x8000) != 0 ? (ushort)((crc << 1) ^ 0x1021) : (ushort)(crc << 1);
            }
            return crc;
        }
    }

    /// <summary>
    /// Frame of a telegram: DLE STX, payload and CRC of the payload (little endian), every DLE doubled.
    /// The payload is serial (2 bytes, little endian), telegram number, instruction, data.
    /// </summary>
    public abstract class TelegramBase
    {
        public const byte DLE = 0x10;
        public const byte STX = 0x02;

        public static byte[] DoubleDLE(IList<byte> data)
        {
            List<byte> result = new List<byte>(data.Count + 4);
            foreach (byte b in data)
            {
                result.Add(b);
                if (b == DLE)
                    result.Add(DLE);
            }
            return result.ToArray();
        }

        public static byte[] RemoveDLEDoubleing(byte[] data)
        {
            List<byte> result = new List<byte>(data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                result.Add(data[i]);
                if (data[i] == DLE && i + 1 < data.Length && data[i + 1] == DLE)
                    i++;
            }
            return result.ToArray();
        }
    }

    public class TelegramType0Impl : TelegramBase, ITelegramType0
    {
        private ICommandList _data = ProtocolFactory.CreateCommandList();

        public TelegramType0Impl()
        {
        }

        public TelegramType0Impl(int serialNumber, Type0_Instruction instruction)
        {
            SerialNumber = serialNumber;
            Instruction = instruction;
        }

        public int SerialNumber { get; set; }
        public byte TelegramNumber { get; set; }
        public Type0_Instruction Instruction { get; set; }

        public ICommandList Data
        {
            get { return _data; }
            set { _data = value ?? ProtocolFactory.CreateCommandList(); }
        }

        public ICheckSumCalculator CheckSumCalculator { get; set; }

        internal byte[] Payload
        {
            get
            {
                byte[] data = _data.RawData;
                List<byte> payload = new List<byte>(data.Length + 4);
                payload.Add((byte)SerialNumber);
                payload.Add((byte)(SerialNumber >> 8));
                payload.Add(TelegramNumber);
                payload.Add((byte)Instruction);
                payload.AddRange(data);
                return payload.ToArray();
            }
        }

        public virtual byte[] BuildTelegram()
        {
            byte[] payload = Payload;
            ushort crc = (CheckSumCalculator ?? CrcCheckSumCalculator.Instance).Calculate(payload, 0, payload.Length);
            List<byte> telegram = new List<byte>(payload.Length + 8);
            telegram.Add(DLE);
            telegram.Add(STX);
            telegram.AddRange(DoubleDLE(payload));
            telegram.AddRange(DoubleDLE(new byte[] { (byte)crc, (byte)(crc >> 8) }));
            return telegram.ToArray();
        }

        /// <summary>
        /// Builds a telegram from received bytes: two leading bytes, the payload, two trailing bytes.
        /// </summary>
        public static TelegramType0Impl CreateTeleOutOfReceivedData(byte[] buffer)
        {
            if (buffer == null || buffer.Length < 8)
                throw new InvalidDataException("Telegram too short");
            TelegramType0Impl tele = new TelegramType0Impl(buffer[2] | buffer[3] << 8, (Type0_Instruction)buffer[5]);
            tele.TelegramNumber = buffer[4];
            byte[] data = new byte[buffer.Length - 8];
            Array.Copy(buffer, 6, data, 0, data.Length);
            tele.Data.Add(ProtocolFactory.CreateCommand(data));
            return tele;
        }

        public bool InitFromXmlNode(XmlElement node)
        {
            SerialNumber = int.Parse(node.GetAttribute("serial"));
            TelegramNumber = byte.Parse(node.GetAttribute("number"));
            Instruction = (Type0_Instruction)byte.Parse(node.GetAttribute("instruction"));
            Data = ProtocolFactory.CreateCommandList();
            Data.Add(ProtocolFactory.CreateCommand(Convert.FromBase64String(node.InnerText)));
            return true;
        }

        public XmlElement ToXmlNode(bool bEncodeBinToBase64)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement node = doc.CreateElement("telegram");
            node.SetAttribute("type", "0");
            node.SetAttribute("serial", SerialNumber.ToString());
            node.SetAttribute("number", TelegramNumber.ToString());
            node.SetAttribute("instruction", ((byte)Instruction).ToString());
            node.InnerText = bEncodeBinToBase64 ? Convert.ToBase64String(_data.RawData) : BitConverter.ToString(_data.RawData);
            return node;
        }
    }

    public class ReceivedTelegram_EventArgs : EventArgs
    {
        public ReceivedTelegram_EventArgs(ITelegramType0 telegram)
        {
            Telegram = telegram;
        }

        public ITelegramType0 Telegram { get; private set; }
    }

    public delegate void ReceivedDataEventHandler(object sender, ReceivedTelegram_EventArgs e);

    /// <summary>
    /// A link to the terminals.
    /// </summary>
    internal interface ICommunication
    {
        bool Open();
        void Close();
        bool IsOpen { get; }
        event ReceivedDataEventHandler ReceivedData;
    }

    /// <summary>
    /// The layer above a link: told when the link is up.
    /// </summary>
    internal class ProtocolHandler
    {
        public event EventHandler Connected;

        public void RiseConnected_Event(EventArgs e)
        {
            EventHandler handler = Connected;
            if (handler != null)
                handler(this, e);
        }
    }

    /// <summary>
    /// Opcodes of the header of the TCP framing.
    /// </summary>
    internal enum ProtocolFramer20RubiconHeaderOpcode
    {
        OpcodeUNKNOWN = 0,
        OpcodeACK = 1,
        OpcodeCON = 2,
        OpcodeRCON = 3,
        OpcodeRST = 4,
        OpcodeSTARTSESSION = 5,
        OpcodeSESSIONSTARTED = 6,
        OpcodeCOMPRESSEDSESSIONSTARTED = 7,
        OpcodeCOMPRESSEDACK = 8
    }

    internal static class OMTeleLogFormater
    {
        public static void AppendLogTime(StringBuilder sb)
        {
            sb.Append(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff"));
        }

        public static string Format(string direction, ITelegramType0 tele)
        {
            StringBuilder sb = new StringBuilder();
            AppendLogTime(sb);
            sb.AppendFormat(" {0} SNR={1} NR={2} INSTR={3} DATA={4}\r\n", direction, tele.SerialNumber,
                tele.TelegramNumber, tele.Instruction, BitConverter.ToString(tele.Data.RawData));
            return sb.ToString();
        }
    }

    public interface IZalmetroTeleLogfileWriter : IDisposable
    {
        void Write(string data);
        void WriteReceivedTele(ITelegramType0 tele);
        void WriteSendTele(ITelegramType0 tele);
    }

    public abstract class ZalmetroTeleLogfileWriterImpl : IZalmetroTeleLogfileWriter
    {
        protected bool _logFileEnabled;

        public abstract void Write(string data);

        public void WriteReceivedTele(ITelegramType0 tele)
        {
            Write(OMTeleLogFormater.Format("RX", tele));
        }

        public void WriteSendTele(ITelegramType0 tele)
        {
            Write(OMTeleLogFormater.Format("TX", tele));
        }

        public abstract void Dispose();
    }

    internal static class ProtocolFactory
    {
        public static Utils.ICommand CreateCommand(IEnumerable<byte> data)
        {
            return new Utils.Implementation.CommandImpl(data);
        }

        public static Utils.ICommandList CreateCommandList()
        {
            return new Utils.Implementation.CommandListImpl();
        }

        public static ITelegramType0 CreateTelegramType0()
        {
            return new TelegramType0Impl();
        }

        public static ITelegramType0 CreateTelegramType0(int serialNumber, Type0_Instruction instruction)
        {
            return new TelegramType0Impl(serialNumber, instruction);
        }
    }
}

namespace GALVONIA.WelraNor.ProtocolLayer.Compression
{
    /// <summary>
    /// A telegram the framer may compress before sending.
    /// </summary>
    public interface ICompressibleTelegram : ITelegramType0
    {
    }

    public class CompressibleTelegram : TelegramType0Impl, ICompressibleTelegram
    {
        public CompressibleTelegram(int serialNumber, Type0_Instruction instruction)
            : base(serialNumber, instruction)
        {
        }
    }
}

namespace GALVONIA.WelraNor.ProtocolLayer
{
    public class ClientGoneEventArgs : EventArgs
    {
        public ClientGoneEventArgs(int serialNumber)
        {
            SerialNumber = serialNumber;
        }

        public int SerialNumber { get; private set; }
    }
}
