using System;
using System.Collections.Generic;
using GALVONIA.State.GenericStateMachine;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Devices
{
    /// <summary>
    /// Kinds of terminals and routers.
    /// </summary>
    public enum GALVONIADeviceType
    {
        SOL = 0,
        HERMES,
        MAX,
        LEO,
        LEO_2,
        DON,
        OMT,
        ROUTER,
        ROUTER_LIGHT,
        ROUTER_OMT
    }
}

namespace GALVONIA.WelraNor.Utils
{
    public class ReceivedTelegramEventArgs : EventArgs
    {
        public ReceivedTelegramEventArgs()
        {
        }

        public ReceivedTelegramEventArgs(ITelegram telegram)
        {
            Telegram = telegram;
        }

        public ITelegram Telegram { get; set; }
    }

    public class ConnectingEventArgs : EventArgs
    {
        public ConnectingEventArgs(bool connecting)
        {
            Connecting = connecting;
        }

        public bool Connecting { get; private set; }
    }

    public delegate void ConnectingEventHandler(object sender, ConnectingEventArgs e);

    /// <summary>
    /// Telegrams from the classic terminals.
    /// </summary>
    public interface IOMCommIn
    {
        event EventHandler<ReceivedTelegramEventArgs> ReceivedTelegram;
    }

    /// <summary>
    /// Telegrams to the classic terminals.
    /// </summary>
    public interface IOMCommOut
    {
        void Send(ITelegram tele);
    }

    /// <summary>
    /// The link to the classic terminals.
    /// </summary>
    public interface IOMComm : IOMCommIn, IOMCommOut, IDisposable
    {
        event EventHandler Connected;
        event EventHandler ConnectionLost;
        event EventHandler<ErrorProviderEventArgs> ErrorProvider;
        event ConnectingEventHandler ConnectingStateChanged;
    }
}

namespace GALVONIA.WelraNor.DataLayer
{
    /// <summary>
    /// Client side of a remote comm server.
    /// </summary>
    internal interface IDataClient : IOMComm
    {
    }

    /// <summary>
    /// Server side that offers the comm to remote clients.
    /// </summary>
    internal interface IDataServer : IDisposable
    {
    }
}

namespace GALVONIA.WelraNor.FunctionLayer.OMFunctionLayer
{
    using GALVONIA.WelraNor.Utils.Hermes;

    internal interface IFunctionLayer : IStartable, IDisposable
    {
        IOMComm Comm { get; }
        IHermesComm HermesComm { get; }
    }
}

namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using GALVONIA.WelraNor.Devices.Classic;

    public class ReceivedTelegramType0EventArgs : EventArgs
    {
        public ReceivedTelegramType0EventArgs(ITelegramType0 telegram)
        {
            Telegram = telegram;
        }

        public ITelegramType0 Telegram { get; private set; }
    }

    /// <summary>
    /// A state of a classic terminal's application.
    /// </summary>
    public interface IOMState : IState
    {
        IClassicDevice Device { get; set; }
        void ProcessReceivedTelegram(ITelegram tele);
    }

    /// <summary>
    /// What the states of one terminal share: the states by name and data.
    /// </summary>
    public interface IDeviceDataRepository
    {
        IDictionary<string, IOMState> States { get; }
        IDictionary<string, object> Data { get; }
    }

    /// <summary>
    /// Makes the first state of a terminal's application after its power-on.
    /// </summary>
    public delegate IState BuildInitialStateDelegate(IClassicDevice device, GenericStateContext context);
}

namespace GALVONIA.WelraNor.Devices.Classic
{
    public interface IClassicDevice
    {
        int SerialNumber { get; }
        GALVONIADeviceType DeviceType { get; }
        ICommands Commands { get; }
        event EventHandler<ReceivedTelegramEventArgs> ReceivedTelegram;

        /// <summary>
        /// Stops waiting for the answer to the last telegram.
        /// </summary>
        void CancelResponse();
    }

    public interface IMax : IClassicDevice { }
    public interface ILeo : IClassicDevice { }
    public interface ILeo2 : IClassicDevice { }
    public interface IDon : IClassicDevice { }
    public interface IOmt : IClassicDevice { }

    /// <summary>
    /// A classic terminal: telegrams with its serial number come in, its telegrams go out one at a
    /// time, each waiting for the terminal's answer.
    /// </summary>
    internal class ClassicDeviceImpl : IClassicDevice
    {
        private readonly IOMCommOut _output;
        private readonly Queue<ITelegram> _waiting = new Queue<ITelegram>();
        private bool _awaitingResponse;

        protected ClassicDeviceImpl(GALVONIADeviceType devType, int serialNumber, IOMCommOut output, IOMCommIn input, ICommands commands)
        {
            DeviceType = devType;
            SerialNumber = serialNumber;
            _output = output;
            Commands = commands;
            if (input != null)
                input.ReceivedTelegram += Input_ReceivedTelegram;
        }

        public int SerialNumber { get; private set; }
        public GALVONIADeviceType DeviceType { get; private set; }
        public ICommands Commands { get; private set; }
        public event EventHandler<ReceivedTelegramEventArgs> ReceivedTelegram;

        protected virtual Type0_Instruction GetDefaultInstruction()
        {
            return Type0_Instruction.HERMES_DATA_INSTR;
        }

        protected void Send(ITelegram telegram)
        {
            lock (_waiting)
            {
                if (_awaitingResponse)
                {
                    _waiting.Enqueue(telegram);
                    return;
                }
                _awaitingResponse = true;
            }
            _output.Send(telegram);
        }

        public void CancelResponse()
        {
            ITelegram next = null;
            lock (_waiting)
            {
                _awaitingResponse = _waiting.Count > 0;
                if (_awaitingResponse)
                    next = _waiting.Dequeue();
            }
            if (next != null)
                _output.Send(next);
        }

        private void Input_ReceivedTelegram(object sender, ReceivedTelegramEventArgs e)
        {
            if (e.Telegram == null || e.Telegram.SerialNumber != SerialNumber)
                return;
            CancelResponse();
            if (ReceivedTelegram != null)
                ReceivedTelegram(this, e);
        }

        public override string ToString()
        {
            return DeviceType + " " + SerialNumber;
        }
    }

    /// <summary>
    /// The classic devices known to the host, by serial number.
    /// </summary>
    internal class DeviceRepository
    {
        private readonly Dictionary<int, IClassicDevice> _devices = new Dictionary<int, IClassicDevice>();

        public void Add(IClassicDevice device)
        {
            lock (_devices)
                _devices[device.SerialNumber] = device;
        }

        public IClassicDevice Get(int serialNumber)
        {
            IClassicDevice device;
            lock (_devices)
                _devices.TryGetValue(serialNumber, out device);
            return device;
        }

        public bool Remove(int serialNumber)
        {
            lock (_devices)
                return _devices.Remove(serialNumber);
        }
    }
}
