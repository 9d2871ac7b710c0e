using System;
using System.Collections.Generic;
using System.Net;

namespace GALVONIA.WelraNor.Utils.Hermes
{
    /// <summary>
    /// A command block as it travels between host and terminal: service, address (form or widget id),
    /// direction and data.
    /// </summary>
    public class RawCommandBlock
    {
        public RawCommandBlock(int serviceId, int address, bool isEvent, IList<byte> data)
        {
            ServiceId = serviceId;
            Address = address;
            IsEvent = isEvent;
            Data = new List<byte>(data ?? new byte[0]).AsReadOnly();
        }

        public int ServiceId { get; private set; }
        public int Address { get; private set; }
        public bool IsEvent { get; private set; }
        public IList<byte> Data { get; private set; }

        /// <summary>
        /// Wire form: service (2 bytes), address (2 bytes), flags, length (2 bytes), data; little endian.
        /// </summary>
        public byte[] ToBytes()
        {
            List<byte> raw = new List<byte>(Data.Count + 7);
            raw.Add((byte)ServiceId);
            raw.Add((byte)(ServiceId >> 8));
            raw.Add((byte)Address);
            raw.Add((byte)(Address >> 8));
            raw.Add((byte)(IsEvent ? 1 : 0));
            raw.Add((byte)Data.Count);
            raw.Add((byte)(Data.Count >> 8));
            raw.AddRange(Data);
            return raw.ToArray();
        }

        public static List<RawCommandBlock> FromBytes(IList<byte> raw)
        {
            List<RawCommandBlock> blocks = new List<RawCommandBlock>();
            int pos = 0;
            while (pos + 7 <= raw.Count)
            {
                int service = raw[pos] | raw[pos + 1] << 8;
                int address = raw[pos + 2] | raw[pos + 3] << 8;
                bool isEvent = raw[pos + 4] != 0;
                int length = raw[pos + 5] | raw[pos + 6] << 8;
                pos += 7;
                if (pos + length > raw.Count)
                    throw new FormatException("Command block longer than its telegram");
                byte[] data = new byte[length];
                for (int i = 0; i < length; i++)
                    data[i] = raw[pos + i];
                pos += length;
                blocks.Add(new RawCommandBlock(service, address, isEvent, data));
            }
            if (pos != raw.Count)
                throw new FormatException("Truncated command block");
            return blocks;
        }
    }

    public class CommandBlocksReceivedEventArgs : EventArgs
    {
        public CommandBlocksReceivedEventArgs(int sourceId, IList<RawCommandBlock> commandBlocks)
        {
            SourceId = sourceId;
            CommandBlocks = commandBlocks;
        }

        /// <summary>Serial number of the terminal that sent the blocks.</summary>
        public int SourceId { get; private set; }
        public IList<RawCommandBlock> CommandBlocks { get; private set; }
    }

    /// <summary>
    /// The link to the Hermes terminals: blocks in, blocks out, per serial number.
    /// </summary>
    public interface IHermesComm : IDisposable
    {
        event EventHandler<CommandBlocksReceivedEventArgs> Received;
        void Send(int receiverId, IEnumerable<RawCommandBlock> commandBlocks);
        IPAddress GetIPAddress(int receiverId);
    }
}

namespace GALVONIA.WelraNor.Utils
{
    public class ErrorProviderEventArgs : EventArgs
    {
        public ErrorProviderEventArgs(Exception exception)
            : this(exception == null ? string.Empty : exception.Message, exception)
        {
        }

        public ErrorProviderEventArgs(string errorMessage, Exception exception)
        {
            ErrorMessage = errorMessage;
            Exception = exception;
        }

        public string ErrorMessage { get; private set; }
        public Exception Exception { get; private set; }
    }

    public interface IStartable
    {
        void Start();
    }
}

namespace GALVONIA.WelraNor.HermesManager
{
    /// <summary>
    /// How a terminal is connected to the host.
    /// </summary>
    public enum ConnectionType
    {
        RADIO = 0,
        ETHERNET = 1,
        USB = 2
    }
}

namespace GALVONIA.WelraNor.Devices
{
    public enum DeviceType
    {
        HermesSOL = 0
    }

    public interface IDevice
    {
        int SerialNumber { get; }
        DeviceType DeviceType { get; }
        object Tag { get; set; }
    }
}

namespace GALVONIA.WelraNor
{
    /// <summary>
    /// Key material that is kept masked in memory and wiped on Dispose.
    /// </summary>
    public sealed class SecureByteArray : IDisposable
    {
        private readonly byte[] _masked;
        private readonly byte[] _mask;

        public SecureByteArray(byte[] data)
        {
            _mask = new byte[data.Length];
            using (var rng = System.Security.Cryptography.RandomNumberGenerator.Create())
                rng.GetBytes(_mask);
            _masked = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
                _masked[i] = (byte)(data[i] ^ _mask[i]);
        }

        public int Length
        {
            get { return _masked.Length; }
        }

        public byte[] ToArray()
        {
            byte[] plain = new byte[_masked.Length];
            for (int i = 0; i < plain.Length; i++)
                plain[i] = (byte)(_masked[i] ^ _mask[i]);
            return plain;
        }

        public void Dispose()
        {
            Array.Clear(_masked, 0, _masked.Length);
            Array.Clear(_mask, 0, _mask.Length);
        }
    }
}
