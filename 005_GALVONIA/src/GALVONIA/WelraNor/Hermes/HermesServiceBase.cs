using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using GALVONIA.WelraNor.Devices.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.Hermes
{
    /// <summary>
    /// Base of the device services: a service sends its commands as command blocks of its service
    /// id (the address picks a sub system) and takes the blocks of its service that the terminal sends.
    /// Values are little endian; texts UTF-8 with a zero; byte lists with a 2-byte count.
    /// </summary>
    internal abstract class HermesServiceBase : IHermesService
    {
        private readonly HermesDevice _device;
        private readonly HermesService _service;

        protected HermesServiceBase(HermesDevice device, HermesService service)
        {
            _device = device;
            _service = service;
        }

        protected HermesDevice Device
        {
            get { return _device; }
        }

        public HermesService ServiceType
        {
            get { return _service; }
        }

        public event EventHandler<ReceivedCommandBlockEventArgs> ReceivedCommandBlock;

        protected void Send(int address, params object[] values)
        {
            _device.AddCommandBlock(HermesCommandBuilder.CreateCMDBlock(_service, address, Encode(values)));
        }

        internal static List<byte> Encode(params object[] values)
        {
            List<byte> data = new List<byte>();
            foreach (object v in values)
                EncodeValue(data, v);
            return data;
        }

        private static void EncodeValue(List<byte> data, object v)
        {
            if (v == null)
                return;
            if (v is Enum)
                v = Convert.ChangeType(v, Enum.GetUnderlyingType(v.GetType()));
            if (v is byte) data.Add((byte)v);
            else if (v is bool) data.Add((byte)((bool)v ? 1 : 0));
            else if (v is char) data.AddRange(BitConverter.GetBytes((short)(char)v));
            else if (v is short) data.AddRange(BitConverter.GetBytes((short)v));
            else if (v is ushort) data.AddRange(BitConverter.GetBytes((ushort)v));
            else if (v is int) data.AddRange(BitConverter.GetBytes((int)v));
            else if (v is uint) data.AddRange(BitConverter.GetBytes((uint)v));
            else if (v is long) data.AddRange(BitConverter.GetBytes((long)v));
            else if (v is float) data.AddRange(BitConverter.GetBytes((float)v));
            else if (v is double) data.AddRange(BitConverter.GetBytes((double)v));
            else if (v is string) CommandBlock.AddText(data, (string)v);
            else if (v is IList<byte>)
            {
                IList<byte> bytes = (IList<byte>)v;
                CommandBlock.AddShort((ushort)bytes.Count, data);
                data.AddRange(bytes);
            }
            else if (v is IEnumerable)
            {
                List<object> items = new List<object>();
                foreach (object o in (IEnumerable)v)
                    items.Add(o);
                CommandBlock.AddShort((ushort)items.Count, data);
                foreach (object o in items)
                    EncodeValue(data, o);
            }
            else
                throw new ArgumentException("No encoding for " + v.GetType());
        }

        public bool DecodeReceivedComandBlock(RawCommandBlock commandBlock)
        {
            if (commandBlock.ServiceId != (int)_service)
                return false;
            if (ReceivedCommandBlock != null)
                ReceivedCommandBlock(this, new ReceivedCommandBlockEventArgs(commandBlock));
            byte[] data = new List<byte>(commandBlock.Data).ToArray();
            return data.Length > 0 && OnEvent(commandBlock.Address, data);
        }

        /// <summary>
        /// An event of the terminal for this service; true if the service handled it.
        /// </summary>
        protected virtual bool OnEvent(int address, byte[] data)
        {
            return false;
        }

        protected static string GetText(byte[] data, int start)
        {
            int end;
            return CommandBlock.GetText(data, start, out end);
        }

        public virtual void Dispose()
        {
        }
    }
}
