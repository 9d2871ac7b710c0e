using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.Hermes.Commands
{
    /// <summary>
    /// Read-only window on the data of a command block.
    /// </summary>
    internal class DataPackageView
    {
        private readonly IList<byte> _data;
        private readonly int _offset;
        private readonly int _count;

        public DataPackageView(IList<byte> data)
            : this(data, 0, data.Count)
        {
        }

        public DataPackageView(IList<byte> data, int offset, int count)
        {
            _data = data;
            _offset = offset;
            _count = count;
        }

        public byte this[int index]
        {
            get
            {
                if (index < 0 || index >= _count)
                    throw new IndexOutOfRangeException("Index " + index + " outside the command data (" + _count + " bytes)");
                return _data[_offset + index];
            }
        }

        public int Count
        {
            get { return _count; }
        }

        public byte[] GetSubView(int start, int count)
        {
            byte[] result = new byte[count];
            for (int i = 0; i < count; i++)
                result[i] = this[start + i];
            return result;
        }

        public byte[] ToArray()
        {
            return GetSubView(0, _count);
        }
    }

    /// <summary>
    /// A command block of the Hermes protocol: a service, an id (form, widget or sub system) and commands.
    /// </summary>
    internal class CommandBlock : ICommandBlock
    {
        private readonly ICommandList _commands = ProtocolFactory.CreateCommandList();
        private byte[] _receivedData;

        public CommandBlock(HermesService service, int id)
        {
            ServiceByVal = (int)service;
            ID = id;
        }

        public CommandBlock(RawCommandBlock raw)
        {
            ServiceByVal = raw.ServiceId;
            ID = raw.Address;
            IsEvent = raw.IsEvent;
            _receivedData = new List<byte>(raw.Data).ToArray();
            _commands.Add(ProtocolFactory.CreateCommand(_receivedData));
        }

        public HermesService Service
        {
            get { return (HermesService)ServiceByVal; }
            set { ServiceByVal = (int)value; }
        }

        public int ServiceByVal { get; set; }
        public int ID { get; set; }
        public bool IsEvent { get; set; }
        public bool Sensitive { get; set; }

        public ICommandList Commands
        {
            get { return _commands; }
        }

        public DataPackageView CommandData
        {
            get { return new DataPackageView(_receivedData ?? _commands.RawData); }
        }

        public RawCommandBlock ToRawCommandBlock()
        {
            return new RawCommandBlock(ServiceByVal, ID, IsEvent, _commands.RawData);
        }

        public byte[] RawData
        {
            get { return ToRawCommandBlock().ToBytes(); }
            set { throw new NotSupportedException(); }
        }

        public int RawDataLength
        {
            get { return _commands.RawDataLength + 7; }
        }

        public bool InitFromXmlNode(XmlElement node)
        {
            ServiceByVal = int.Parse(node.GetAttribute("service"));
            ID = int.Parse(node.GetAttribute("id"));
            _receivedData = Convert.FromBase64String(node.InnerText);
            _commands.Clear();
            _commands.Add(ProtocolFactory.CreateCommand(_receivedData));
            return true;
        }

        public XmlElement ToXmlNode(bool bEncodeBinToBase64)
        {
            XmlElement node = new XmlDocument().CreateElement("cmdblock");
            node.SetAttribute("service", ServiceByVal.ToString());
            node.SetAttribute("id", ID.ToString());
            node.InnerText = Convert.ToBase64String(_commands.RawData);
            return node;
        }

        #region value helpers (little endian, texts UTF-8 and zero terminated)

        internal static void AddShort(ushort value, IList<byte> data)
        {
            data.Add((byte)value);
            data.Add((byte)(value >> 8));
        }

        internal static void AddInt16(int value, IList<byte> data)
        {
            AddShort((ushort)(short)value, data);
        }

        internal static void AddInt(int value, IList<byte> data)
        {
            AddShort((ushort)value, data);
            AddShort((ushort)(value >> 16), data);
        }

        internal static void SetShort(ushort value, IList<byte> data, int pos)
        {
            data[pos] = (byte)value;
            data[pos + 1] = (byte)(value >> 8);
        }

        internal static void AddText(IList<byte> data, string text)
        {
            foreach (byte b in Encoding.UTF8.GetBytes(text ?? string.Empty))
                data.Add(b);
            data.Add(0);
        }

        internal static ushort GetUShort(IList<byte> data, ref int pos)
        {
            ushort value = (ushort)(data[pos] | data[pos + 1] << 8);
            pos += 2;
            return value;
        }

        internal static short GetShort(IList<byte> data, ref int pos)
        {
            return (short)GetUShort(data, ref pos);
        }

        internal static string GetText(IList<byte> data, int startPos, out int endPos)
        {
            List<byte> text = new List<byte>();
            endPos = startPos;
            while (endPos < data.Count && data[endPos] != 0)
                text.Add(data[endPos++]);
            endPos++;
            return Encoding.UTF8.GetString(text.ToArray());
        }

        #endregion
    }

    internal static class HermesCommandBuilder
    {
        internal static CommandBlock CreateCMDBlock(HermesService service, int id, IList<byte> data)
        {
            CommandBlock block = new CommandBlock(service, id);
            block.Commands.Add(ProtocolFactory.CreateCommand(data));
            return block;
        }
    }
}
