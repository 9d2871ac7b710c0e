using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Devices.Hermes;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;
using NLog;

namespace GALVONIA.WelraNor.HermesManager
{
    public class PowerOnEventArgs : EventArgs
    {
        public PowerOnEventArgs(IHermesDevice device, ConnectionType connectionType)
        {
            Device = device;
            ConnectionType = connectionType;
        }

        public IHermesDevice Device { get; private set; }
        public ConnectionType ConnectionType { get; private set; }
    }

    /// <summary>
    /// The Hermes terminals known to the host, one device object per serial number: a power-on
    /// opens the device's session, other blocks go to the device they come from.
    /// </summary>
    public class HermesDeviceManager : IDisposable
    {
        private static readonly Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.HermesManager.HermesDeviceManager");

        private readonly IHermesComm _comm;
        private readonly Dictionary<int, HermesDevice> _devices = new Dictionary<int, HermesDevice>();

        internal HermesDeviceManager(IHermesComm comm)
        {
            _comm = comm;
            _comm.Received += Comm_Received;
        }

        public event EventHandler<PowerOnEventArgs> DevicePowerOn;

        internal event EventHandler<ErrorProviderEventArgs> ErrorProvider;

        public IList<IHermesDevice> Devices
        {
            get
            {
                lock (_devices)
                    return new List<IHermesDevice>(_devices.Values);
            }
        }

        private void Comm_Received(object sender, CommandBlocksReceivedEventArgs e)
        {
            try
            {
                List<RawCommandBlock> others = new List<RawCommandBlock>();
                foreach (RawCommandBlock raw in e.CommandBlocks)
                {
                    CommandBlock block = new CommandBlock(raw);
                    if (DeviceEVENTPowerOnFactory.IsPowerOn(block))
                    {
                        Dispatch(e.SourceId, others);
                        others.Clear();
                        PowerOn(e.SourceId, DeviceEVENTPowerOnFactory.BuildPWOnData(block));
                    }
                    else
                    {
                        others.Add(raw);
                    }
                }
                Dispatch(e.SourceId, others);
            }
            catch (Exception ex)
            {
                _logger.Error("Terminal {0}: {1}", e.SourceId, ex);
                OnError(new ErrorProviderEventArgs("Terminal " + e.SourceId + ": " + ex.Message, ex));
            }
        }

        private void PowerOn(int serial, DeviceEVENTPowerOn data)
        {
            HermesDevice device;
            lock (_devices)
            {
                if (!_devices.TryGetValue(serial, out device))
                {
                    device = new SolDevice(serial, _comm);
                    _devices[serial] = device;
                }
            }
            bool newSession = device.ReceivedPowerOn(data);
            _logger.Info("Power on of terminal {0}, new session: {1}", serial, newSession);
            EventHandler<PowerOnEventArgs> handler = DevicePowerOn;
            if (handler != null)
                device.Invoke(handler, new object[] { this, new PowerOnEventArgs(device, device.ConnectionType) });
            device.Transmit();
        }

        private void Dispatch(int serial, List<RawCommandBlock> blocks)
        {
            if (blocks.Count == 0)
                return;
            HermesDevice device;
            lock (_devices)
                _devices.TryGetValue(serial, out device);
            if (device == null)
            {
                _logger.Warn("Blocks of terminal {0} without power on dropped", serial);
                return;
            }
            device.ProcessReceivedBlocks(blocks);
            device.Transmit();
        }

        internal void TerminalGone(int serial)
        {
            HermesDevice device;
            lock (_devices)
                _devices.TryGetValue(serial, out device);
            if (device != null)
                OnError(new ErrorProviderEventArgs("Terminal " + serial + " is gone", new System.IO.IOException("Connection to terminal " + serial + " lost")));
        }

        private void OnError(ErrorProviderEventArgs e)
        {
            EventHandler<ErrorProviderEventArgs> handler = ErrorProvider;
            if (handler != null)
                handler(this, e);
        }

        public void Dispose()
        {
            _comm.Received -= Comm_Received;
            lock (_devices)
            {
                foreach (HermesDevice device in _devices.Values)
                    device.Dispose();
                _devices.Clear();
            }
        }
    }
}
