/*
 * Keeps the app's online or offline mode in step with the socket connection and the network signal
 * strength. A Windows Forms timer runs the check every interval, 2000 ms by default. Callers can
 * also run it at once through Update or by setting Enabled. Reconnecting needs a signal 15 points
 * above the online threshold, while dropping offline happens as soon as the signal falls below
 * that threshold, so the mode does not flip back and forth near one value.
 */
using System;
using System.Windows.Forms;

using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.ClientApp
{
    public class ConnectionManager
    {
        private Timer _internalTimer;
        private int _interval;

        public ConnectionManager()
        {
            initialize(2000);
        }

        public ConnectionManager(int interval)
        {
            initialize(interval);
        }

        private void initialize(int interval)
        {
            _interval = interval;
            _internalTimer = new Timer();
            _internalTimer.Enabled = false;
            _internalTimer.Interval = _interval;
            _internalTimer.Tick += new EventHandler(internalTimer_Tick);
        }

        private void internalTimer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the check runs so that ticks cannot pile up during a slow
            // connect, and the finally block restarts it even if the check throws.
            _internalTimer.Enabled = false;
            try
            {
                manageConnection();
            }
            finally
            {
                _internalTimer.Enabled = true;
            }
        }

        public bool Enabled
        {
            get { return _internalTimer.Enabled; }
            set
            {
                // Setting the property, even to false, runs one check first.
                manageConnection();
                _internalTimer.Enabled = value;
            }
        }

        public void Update()
        {
            manageConnection();
        }

        private void manageConnection()
        {
            //-- Manage Online/Offline Mode
            AppCore.ClientAppMode = AppCore.ComCore.SocketConnected ? ClientMode.Online : ClientMode.Offline;
            int basicValue = AppCore.GetOnlineThreshold();
            uint netValue = AppCore.NetworkMonitor.SignalPercent;
            switch (AppCore.ClientAppMode)
            {
                case ClientMode.Offline:
                    AppCore.ComCore.DisconnectSocket();
                    // With a threshold of 40, an offline client reconnects only at a signal of 55
                    // or more, while an online client drops below 40. A signal of 50 keeps the
                    // current mode either way.
                    int threshold = basicValue + 15;
                    if (netValue >= threshold)
                    {
                        //-- Verify signal strength in comparison to setting
                        AppCore.ComCore.ConnectSocket();
                    }
                    break;
                case ClientMode.Online:
                    if (netValue < basicValue)
                    {
                        AppCore.ClientAppMode = ClientMode.Offline;
                        AppCore.ComCore.DisconnectSocket();
                    }
                    break;
            }
        }

        #region Destructor

        internal void Free()
        {
            try
            {
                try
                {
                    // Going through the property runs one last check before stopping, and the
                    // outer catch discards any failure during shutdown.
                    Enabled = false;
                }
                finally
                {
                    if (_internalTimer.Enabled)
                    {
                        _internalTimer.Enabled = false;
                    }
                    _internalTimer.Dispose();
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
