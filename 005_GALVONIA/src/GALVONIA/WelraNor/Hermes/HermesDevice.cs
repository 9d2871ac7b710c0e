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
    public interface IHermesDevice : ISynchronizeInvoke
    {
        int SerialNumber { get; }
        DeviceType DeviceType { get; }
        object Tag { get; set; }
        Resources.IResources Resources { get; }
        Data.IData Data { get; }

        /// <summary>
        /// Sends every pending command to the terminal.
        /// </summary>
        void Transmit();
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

    /// <summary>
    /// Base of the Hermes terminals on the host: the device's frontend, its queue of command
    /// blocks and their transmission through the comm layer.
    /// </summary>
    internal class HermesDevice : IHermesDevice, IDevice, IDisposable
    {
        private readonly IHermesComm _comm;
        private readonly List<CommandBlock> _pending = new List<CommandBlock>();
        private readonly object _sync = new object();

        private DeviceEVENTPowerOn _powerOn;

        internal HermesDevice(int serialNumber, IHermesComm comm)
        {
            SerialNumber = serialNumber;
            _comm = comm;
            Frontend = new Frontend(this);
            Resources = new GALVONIA.WelraNor.Hermes.Resources.HermesResources(this);
            Data = new GALVONIA.WelraNor.Hermes.Data.HermesData(this);
        }

        public Version Version { get; private set; }

        public virtual GALVONIA.WelraNor.HermesManager.ConnectionType ConnectionType
        {
            get
            {
                DeviceEVENTSolPowerOn sol = _powerOn as DeviceEVENTSolPowerOn;
                return sol == null ? GALVONIA.WelraNor.HermesManager.ConnectionType.ETHERNET : sol.ConnectionType;
            }
        }

        internal int ResourceChecksum
        {
            get { DeviceEVENTSolPowerOn sol = _powerOn as DeviceEVENTSolPowerOn; return sol == null ? 0 : sol.ResourceChecksum; }
        }

        internal int DataChecksum
        {
            get { DeviceEVENTSolPowerOn sol = _powerOn as DeviceEVENTSolPowerOn; return sol == null ? 0 : sol.DataChecksum; }
        }

        internal virtual bool IsNewSession(DeviceEVENTPowerOn data)
        {
            DeviceEVENTSolPowerOn old = _powerOn as DeviceEVENTSolPowerOn;
            DeviceEVENTSolPowerOn sol = data as DeviceEVENTSolPowerOn;
            return old == null || sol == null || old.SessionID != sol.SessionID;
        }

        /// <summary>
        /// A power-on of the terminal: a new session starts with an empty screen; the terminal
        /// gets START_SESSION with the next transmission.
        /// </summary>
        internal bool ReceivedPowerOn(DeviceEVENTPowerOn data)
        {
            bool newSession = IsNewSession(data);
            lock (_sync)
            {
                if (newSession)
                {
                    Frontend = new Frontend(this);
                    _pending.Clear();
                }
                ReceivedPowerOnOverride(data);
            }
            return newSession;
        }

        protected virtual void ReceivedPowerOnOverride(DeviceEVENTPowerOn powerOnData)
        {
            _powerOn = powerOnData;
            Version = powerOnData.Version;
            DeviceEVENTSolPowerOn sol = powerOnData as DeviceEVENTSolPowerOn;
            if (sol != null)
                AddCommandBlock(HermesCommandBuilder.CreateCMDBlock(HermesService.DEVICE, 0, sol.BuildStartSessionCommand()));
        }

        public int SerialNumber { get; private set; }

        public virtual DeviceType DeviceType
        {
            get { return DeviceType.HermesSOL; }
        }

        public object Tag { get; set; }
        public GALVONIA.WelraNor.Hermes.Resources.IResources Resources { get; internal set; }
        public GALVONIA.WelraNor.Hermes.Data.IData Data { get; internal set; }

        internal Frontend Frontend { get; private set; }

        internal void AddCommandBlock(CommandBlock block)
        {
            lock (_sync)
                _pending.Add(block);
        }

        public void Transmit()
        {
            List<RawCommandBlock> blocks = new List<RawCommandBlock>();
            lock (_sync)
            {
                foreach (CommandBlock block in Frontend.GatherCommandBlocks())
                    blocks.Add(block.ToRawCommandBlock());
                foreach (CommandBlock block in _pending)
                    blocks.Add(block.ToRawCommandBlock());
                _pending.Clear();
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
            return false;
        }

        #region ISynchronizeInvoke: the calls of one device run one at a time

        public bool InvokeRequired
        {
            get { return !System.Threading.Monitor.IsEntered(_sync); }
        }

        public object Invoke(Delegate method, object[] args)
        {
            lock (_sync)
                return method.DynamicInvoke(args);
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
