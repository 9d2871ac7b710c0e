using System;
using System.Collections.Generic;
using System.Xml;

namespace GALVONIA.WelraNor.Serialization
{
    /// <summary>
    /// Xml form of commands and telegrams.
    /// </summary>
    public interface ISerialization
    {
        bool InitFromXmlNode(XmlElement node);
        XmlElement ToXmlNode(bool bEncodeBinToBase64);
    }
}

namespace GALVONIA.WelraNor.Utils
{
    /// <summary>
    /// A command: a byte sequence that is sent to a device.
    /// </summary>
    public interface ICommand
    {
        bool Sensitive { get; set; }
        byte[] RawData { get; set; }
        int RawDataLength { get; }
    }

    /// <summary>
    /// An ordered list of commands; its raw data is the concatenation of its commands.
    /// </summary>
    public interface ICommandList : ICommand
    {
        void Add(ICommand command);
        void Add(IEnumerable<ICommand> commands);
        void Clear();
        int Count { get; }
    }
}

namespace GALVONIA.WelraNor.Utils.Implementation
{
    internal class CommandImpl : ICommand
    {
        private byte[] _rawData;

        public CommandImpl(IEnumerable<byte> data)
        {
            _rawData = new List<byte>(data).ToArray();
        }

        public bool Sensitive { get; set; }

        public byte[] RawData
        {
            get { return _rawData; }
            set { _rawData = value ?? new byte[0]; }
        }

        public int RawDataLength
        {
            get { return _rawData.Length; }
        }
    }

    internal class CommandListImpl : ICommandList
    {
        private readonly List<ICommand> _commands = new List<ICommand>();

        public void Add(ICommand command)
        {
            if (command != null)
                _commands.Add(command);
        }

        public void Add(IEnumerable<ICommand> commands)
        {
            foreach (ICommand c in commands)
                Add(c);
        }

        public void Clear()
        {
            _commands.Clear();
        }

        /// <summary>
        /// The single commands of this list and of the lists in it, in order.
        /// </summary>
        internal static IEnumerable<ICommand> Flatten(ICommand command)
        {
            CommandListImpl list = command as CommandListImpl;
            if (list == null)
            {
                if (command != null)
                    yield return command;
                yield break;
            }
            foreach (ICommand c in list._commands)
                foreach (ICommand single in Flatten(c))
                    yield return single;
        }

        public int Count
        {
            get { return _commands.Count; }
        }

        public bool Sensitive
        {
            get { return _commands.Exists(c => c.Sensitive); }
            set { _commands.ForEach(c => c.Sensitive = value); }
        }

        public byte[] RawData
        {
            get
            {
                List<byte> data = new List<byte>();
                foreach (ICommand c in _commands)
                    data.AddRange(c.RawData);
                return data.ToArray();
            }
            set { throw new NotSupportedException(); }
        }

        public int RawDataLength
        {
            get
            {
                int length = 0;
                foreach (ICommand c in _commands)
                    length += c.RawDataLength;
                return length;
            }
        }
    }
}
