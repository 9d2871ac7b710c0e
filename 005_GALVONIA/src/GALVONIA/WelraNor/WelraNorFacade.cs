using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.HermesManager;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;
using NLog;

namespace GALVONIA.WelraNor
{
    /// <summary>
    /// Entry of the SDK: opens the link to the terminals as the configuration says and offers
    /// the Hermes terminals through Hermes.
    /// </summary>
    public class WelraNorFacade : IDisposable
    {
        private static readonly Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.WelraNorFacade");

        private HermesComm _comm;
        private readonly HashSet<int> _terminals = new HashSet<int>();

        public event EventHandler Connected;
        public event EventHandler<ErrorProviderEventArgs> ErrorProvider;

        /// <summary>
        /// Null until a link is open.
        /// </summary>
        public HermesDeviceManager Hermes { get; private set; }

        /// <summary>
        /// True while the link is open and a terminal is connected.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                lock (_terminals)
                    return Hermes != null && _terminals.Count > 0;
            }
        }

        public void Open(OMConfig config)
        {
            Close();
            try
            {
                if (config.EnableRadio)
                {
                    throw new NotSupportedException("No radio base link in this SDK build (" + config.ComPort + "); use EnableEthernet");
                }
                if (!config.EnableEthernet)
                    return;

                _comm = new HermesComm(config.ServerPort);
                _comm.Connected += (s, e) => { if (Connected != null) Connected(this, EventArgs.Empty); };
                _comm.ErrorProvider += (s, e) => OnError(e);
                _comm.TerminalGone += (s, e) =>
                {
                    lock (_terminals) _terminals.Remove(e.SerialNumber);
                    if (Hermes != null) Hermes.TerminalGone(e.SerialNumber);
                };
                Hermes = new HermesDeviceManager(_comm);
                Hermes.ErrorProvider += (s, e) => OnError(e);
                Hermes.DevicePowerOn += (s, e) => { lock (_terminals) _terminals.Add(e.Device.SerialNumber); };
                _comm.Start();
                _logger.Info("Waiting for terminals on TCP port {0}", config.ServerPort);
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
                Close();
                OnError(new ErrorProviderEventArgs(ex));
            }
        }

        private void OnError(ErrorProviderEventArgs e)
        {
            EventHandler<ErrorProviderEventArgs> handler = ErrorProvider;
            if (handler != null)
                handler(this, e);
        }

        public void Close()
        {
            lock (_terminals)
                _terminals.Clear();
            if (Hermes != null)
            {
                Hermes.Dispose();
                Hermes = null;
            }
            if (_comm != null)
            {
                _comm.Dispose();
                _comm = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
