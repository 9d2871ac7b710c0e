using System;
using System.Collections.Generic;
using System.Net;
using GALVONIA.WelraNor.ProtocolLayer.Compression;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.ProtocolLayer
{
    /// <summary>
    /// Hermes command blocks over the TCP framer: the blocks of a telegram's data follow each other
    /// (see RawCommandBlock.ToBytes); a telegram carries at most MaxTelegramData bytes of blocks.
    /// Telegrams of other instructions are the classic terminals' (IOMComm).
    /// </summary>
    internal class HermesComm : IHermesComm, IOMComm, IStartable
    {
        internal const int MaxTelegramData = 251;

        private readonly ProtocolHandler _handler = new ProtocolHandler();
        private readonly ProtocolFramer20Rubicon _framer;
        private readonly Dictionary<int, byte> _telegramNumbers = new Dictionary<int, byte>();
        private readonly IInputDataSynchronizationContext _context;
        private bool _started;

        public HermesComm(int port)
            : this(port, null)
        {
        }

        public HermesComm(int port, IInputDataSynchronizationContext context)
        {
            _context = context;
            _framer = new ProtocolFramer20Rubicon(_handler, port);
            _framer.ReceivedData += (s, e) => Dispatch(() => Framer_ReceivedData(s, e));
            _framer.ClientGone += (s, e) => Dispatch(() =>
            {
                if (TerminalGone != null) TerminalGone(this, e);
            });
            _handler.Connected += (s, e) => { if (Connected != null) Connected(this, e); };
        }

        public event EventHandler<CommandBlocksReceivedEventArgs> Received;
        public event EventHandler Connected;
        public event EventHandler ConnectionLost;
        public event ConnectingEventHandler ConnectingStateChanged;
        public event EventHandler<ReceivedTelegramEventArgs> ReceivedTelegram;
        public event EventHandler<ClientGoneEventArgs> TerminalGone;
        public event EventHandler<ErrorProviderEventArgs> ErrorProvider;

        public void Start()
        {
            lock (_framer)
            {
                if (_started)
                    return;
                _started = true;
            }
            _framer.Open();
        }

        private void Dispatch(Action action)
        {
            if (_context != null)
                _context.Post(action);
            else
                action();
        }

        /// <summary>
        /// A classic telegram to a terminal.
        /// </summary>
        public void Send(ITelegram tele)
        {
            ICompressibleTelegram compressible = tele as ICompressibleTelegram;
            if (compressible == null)
            {
                ITelegramType0 t0 = (ITelegramType0)tele;
                CompressibleTelegram copy = new CompressibleTelegram(t0.SerialNumber, t0.Instruction);
                copy.TelegramNumber = t0.TelegramNumber;
                copy.Data = t0.Data;
                compressible = copy;
            }
            _framer.SendTelegram(compressible, 0);
        }

        private void Framer_ReceivedData(object sender, ReceivedTelegram_EventArgs e)
        {
            if (e.Telegram.Instruction != Type0_Instruction.HERMES_DATA_INSTR)
            {
                if (ReceivedTelegram != null && e.Telegram.Instruction != Type0_Instruction.ACK_INSTR)
                    ReceivedTelegram(this, new ReceivedTelegramEventArgs(e.Telegram));
                return;
            }
            try
            {
                List<RawCommandBlock> blocks = RawCommandBlock.FromBytes(e.Telegram.Data.RawData);
                if (Received != null)
                    Received(this, new CommandBlocksReceivedEventArgs(e.Telegram.SerialNumber, blocks));
            }
            catch (Exception ex)
            {
                if (ErrorProvider != null)
                    ErrorProvider(this, new ErrorProviderEventArgs("Terminal " + e.Telegram.SerialNumber + ": " + ex.Message, ex));
            }
        }

        public void Send(int receiverId, IEnumerable<RawCommandBlock> commandBlocks)
        {
            List<byte> data = new List<byte>();
            foreach (RawCommandBlock block in commandBlocks)
            {
                byte[] raw = block.ToBytes();
                if (raw.Length > MaxTelegramData)
                    throw new ArgumentException("Command block of " + raw.Length + " bytes exceeds a telegram (" + MaxTelegramData + ")");
                if (data.Count + raw.Length > MaxTelegramData)
                {
                    SendTelegram(receiverId, data);
                    data.Clear();
                }
                data.AddRange(raw);
            }
            if (data.Count > 0)
                SendTelegram(receiverId, data);
        }

        private void SendTelegram(int receiverId, List<byte> data)
        {
            byte number;
            lock (_telegramNumbers)
            {
                _telegramNumbers.TryGetValue(receiverId, out number);
                _telegramNumbers[receiverId] = (byte)(number + 1);
            }
            CompressibleTelegram tele = new CompressibleTelegram(receiverId, Type0_Instruction.HERMES_DATA_INSTR);
            tele.TelegramNumber = number;
            tele.Data.Add(ProtocolFactory.CreateCommand(data));
            _framer.SendTelegram(tele, 0);
        }

        public IPAddress GetIPAddress(int receiverId)
        {
            return _framer.GetIPAddress(receiverId);
        }

        public void Dispose()
        {
            _framer.Dispose();
        }
    }
}
