using System;
using System.Collections.Generic;
using System.ComponentModel;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.Hermes
{
    /// <summary>
    /// A Hermes terminal as the application sees it.
    /// </summary>
    public interface IHermesDevice : ISynchronizeInvoke, IDevice
    {
        new int SerialNumber { get; }
        new DeviceType DeviceType { get; }
        new IDictionary<string, object> Tag { get; set; }
        Resources.IResources Resources { get; }
        Data.IData Data { get; }

        /// <summary>
        /// Sends every pending command to the terminal.
        /// </summary>
        void Transmit();

        /// <summary>
        /// Runs the action in turn with the device's other calls and events.
        /// </summary>
        void Invoke(Action action);

        IAsyncResult BeginInvoke(Delegate method);
    }

    internal class ReceivedCommandBlockEventArgs : EventArgs
    {
        public ReceivedCommandBlockEventArgs(RawCommandBlock commandBlock)
        {
            CommandBlock = commandBlock;
        }

        public RawCommandBlock CommandBlock { get; private set; }
    }
}

namespace GALVONIA.WelraNor.Hermes.Android
{
    public interface IAndroid : IAndroidServiceCommands
    {
    }
}

namespace GALVONIA.WelraNor.Devices.Hermes
{
    using GALVONIA.WelraNor.Hermes;
    using GALVONIA.WelraNor.Hermes.Forms;
    using GALVONIA.WelraNor.Utils;

    /// <summary>
    /// Base of the Hermes terminals on the host: the device's frontend, its queue of command
    /// blocks and their transmission through the comm layer.
    /// </summary>
    internal class HermesDevice : IHermesDevice, IDevice, IDisposable
    {
        private readonly IHermesComm _comm;
        private readonly HermesCommands _commands = new HermesCommands();
        private readonly object _sync = new object();

        private DeviceEVENTPowerOn _powerOn;

        internal HermesDevice(GALVONIADeviceType type, int serialNumber, IHermesComm comm)
        {
            SerialNumber = serialNumber;
            _comm = comm;
            Frontend = new Frontend(this);
            Resources = new GALVONIA.WelraNor.Hermes.Resources.HermesResources(this);
            Data = new GALVONIA.WelraNor.Hermes.Data.HermesData(this);
            FileIO = new GALVONIA.WelraNor.Hermes.FileIO.FileIOService(this);
            DeviceService = new GALVONIA.WelraNor.Hermes.DeviceService.DeviceServiceImpl(this);
            Maintenance = new GALVONIA.WelraNor.Hermes.Maintenance.MaintenanceService(this);
            Macros = new MacrosService(this);
        }

        public Version Version { get; private set; }

        public GALVONIA.WelraNor.Hermes.FileIO.IFileIO FileIO { get; private set; }
        public GALVONIA.WelraNor.Hermes.DeviceService.IDeviceService DeviceService { get; private set; }
        internal GALVONIA.WelraNor.Hermes.Maintenance.IMaintenance Maintenance { get; private set; }
        internal IMacrosInternal Macros { get; private set; }
        public GALVONIA.WelraNor.Hermes.Android.IAndroid Android { get; internal set; }

        public GALVONIA.WelraNor.Hermes.Maintenance.ISetup Setup
        {
            get { return Maintenance; }
        }

        /// <summary>
        /// The command blocks waiting for the next transmission.
        /// </summary>
        internal IHermes Commands
        {
            get { return _commands; }
        }

        /// <summary>
        /// Raised before a transmission gathers the pending blocks, so that services add theirs.
        /// </summary>
        internal event Action Transmitting;

        public virtual bool IsEmulation
        {
            get { return false; }
        }

        internal virtual bool FirmwareUpgradeFailed
        {
            get { return false; }
        }

        internal void SetVersion(Version version)
        {
            Version = version;
        }

        private class HermesCommands : IHermes
        {
            public ICommandList CommandList { get; set; } = ProtocolLayer.ProtocolFactory.CreateCommandList();

            public ICommand AddCMDBlock(int serviceID, int targetID, ICommand data)
            {
                return AddCMDBlock(serviceID, targetID, false, data);
            }

            public ICommand AddCMDBlock(int serviceID, int targetID, bool sensitive, ICommand data)
            {
                CommandBlock block = new CommandBlock((HermesService)serviceID, targetID);
                block.Sensitive = sensitive;
                block.Commands.Add(data);
                lock (this)
                    CommandList.Add(block);
                return block;
            }

            public ICommand SendSequence(IList<byte> data)
            {
                return AddCMDBlock((int)HermesService.DEVICE, 0, ProtocolLayer.ProtocolFactory.CreateCommand(data));
            }

            public ICommand SendSequence(params byte[] data)
            {
                return SendSequence((IList<byte>)data);
            }

            internal List<CommandBlock> Take()
            {
                List<CommandBlock> blocks = new List<CommandBlock>();
                lock (this)
                {
                    foreach (ICommand c in Utils.Implementation.CommandListImpl.Flatten(CommandList))
                        blocks.Add((CommandBlock)c);
                    CommandList.Clear();
                }
                return blocks;
            }
        }

        public virtual GALVONIA.WelraNor.HermesManager.ConnectionType ConnectionType
        {
            get
            {
                DeviceEVENTSolPowerOn sol = _powerOn as DeviceEVENTSolPowerOn;
                return sol == null ? GALVONIA.WelraNor.HermesManager.ConnectionType.ETHERNET : sol.ConnectionType;
            }
        }

        internal virtual bool IsNewSession(DeviceEVENTPowerOn data)
        {
            DeviceEVENTSolPowerOn old = _powerOn as DeviceEVENTSolPowerOn;
            DeviceEVENTSolPowerOn sol = data as DeviceEVENTSolPowerOn;
            return old == null || sol == null || old.SessionID != sol.SessionID;
        }

        /// <summary>
        /// A power-on of the terminal: a new session starts with an empty screen.
        /// </summary>
        internal bool ReceivedPowerOn(DeviceEVENTPowerOn data)
        {
            bool newSession = IsNewSession(data);
            lock (_sync)
            {
                if (newSession)
                {
                    Frontend = new Frontend(this);
                    _commands.CommandList.Clear();
                }
                ReceivedPowerOnOverride(data);
            }
            return newSession;
        }

        protected virtual void ReceivedPowerOnOverride(DeviceEVENTPowerOn powerOnData)
        {
            _powerOn = powerOnData;
            Version = powerOnData.Version;
        }

        public int SerialNumber { get; private set; }

        public virtual DeviceType DeviceType
        {
            get { return DeviceType.HermesSOL; }
        }

        public IDictionary<string, object> Tag { get; set; }

        object IDevice.Tag
        {
            get { return Tag; }
            set { Tag = (IDictionary<string, object>)value; }
        }

        public GALVONIA.WelraNor.Hermes.Resources.IResources Resources { get; internal set; }
        public GALVONIA.WelraNor.Hermes.Data.IData Data { get; internal set; }

        internal Frontend Frontend { get; private set; }

        internal void AddCommandBlock(CommandBlock block)
        {
            lock (_commands)
                _commands.CommandList.Add(block);
        }

        public void Transmit()
        {
            List<RawCommandBlock> blocks = new List<RawCommandBlock>();
            lock (_sync)
            {
                if (Transmitting != null)
                    Transmitting();
                foreach (CommandBlock block in _commands.Take())
                    blocks.Add(block.ToRawCommandBlock());
                foreach (CommandBlock block in Frontend.GatherCommandBlocks())
                    blocks.Add(block.ToRawCommandBlock());
            }
            if (blocks.Count > 0)
                _comm.Send(SerialNumber, blocks);
        }

        /// <summary>
        /// Hands blocks received from the terminal to the part they are meant for.
        /// </summary>
        internal void ProcessReceivedBlocks(IEnumerable<RawCommandBlock> blocks)
        {
            lock (_sync)
            {
                foreach (RawCommandBlock block in blocks)
                    ProcessCommandsBlock(block);
            }
        }

        protected virtual bool ProcessCommandsBlock(RawCommandBlock block)
        {
            if (block.ServiceId == (int)HermesService.FRONTEND)
                return Frontend.DecodeReceivedCommandBlock(new CommandBlock(block));
            bool result = ((HermesServiceBase)FileIO).DecodeReceivedComandBlock(block);
            result |= ((HermesServiceBase)DeviceService).DecodeReceivedComandBlock(block);
            result |= ((HermesServiceBase)Maintenance).DecodeReceivedComandBlock(block);
            if (Android != null)
                result |= ((HermesServiceBase)Android).DecodeReceivedComandBlock(block);
            return result;
        }

        #region ISynchronizeInvoke: the calls of one device run one at a time

        private bool _invoking;

        public bool InvokeRequired
        {
            get { return !System.Threading.Monitor.IsEntered(_sync); }
        }

        public object Invoke(Delegate method, object[] args)
        {
            lock (_sync)
            {
                bool outermost = !_invoking;
                _invoking = true;
                try
                {
                    return method.DynamicInvoke(args);
                }
                finally
                {
                    // what the call queued for the terminal goes out when the outermost call ends
                    if (outermost)
                    {
                        _invoking = false;
                        Transmit();
                    }
                }
            }
        }

        public void Invoke(Action action)
        {
            Invoke(action, null);
        }

        public IAsyncResult BeginInvoke(Delegate method)
        {
            return BeginInvoke(method, null);
        }

        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            Func<object> call = () => Invoke(method, args);
            return call.BeginInvoke(null, call);
        }

        public object EndInvoke(IAsyncResult result)
        {
            return ((Func<object>)result.AsyncState).EndInvoke(result);
        }

        #endregion

        public virtual void Dispose()
        {
        }
    }
}
