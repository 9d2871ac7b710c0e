/*
 * Adapts a ClassicCommClient to IOMComm. The constructor hooks three client events and re-raises
 * them as this object's events, turning each received classic telegram into a type-0 telegram on
 * the way. Send does the reverse conversion before handing a telegram to the client. Dispose
 * unhooks the handlers and drops the client reference but does not dispose the client, which its
 * creator still owns. ErrorProvider and ConnectingStateChanged are declared here but never raised
 * by this class.
 */
using System;
using NLog;
using GALVONIA.WelraNor.Special.Interop;
using GALVONIA.WelraNor.Special.Interop.CommonObject;
using GALVONIA.WelraNor.Utils;

namespace ZenraTor.CommServerComm
{
    class ServerComm : IOMComm
    {
        private ClassicCommClient _classicComm;

        private static Logger _logger = LogManager.GetLogger(CommChannelServer.INTEROP_LOGGER);

        public ServerComm(ClassicCommClient client)
        {
            _classicComm = client;
            _classicComm.NetworkConnected += new EventHandler(_classicComm_NetworkConnected);
            _classicComm.NetworkConnectionLost += new EventHandler(_classicComm_NetworkConnectionLost);
            _classicComm.ReceivedTelegram += new EventHandler<ClassicDataReceivedEventArgs>(_classicComm_ReceivedTelegram);
        }

        void _classicComm_NetworkConnectionLost(object sender, EventArgs e)
        {
            _logger.Info("Galvonia network connection lost.");
            // Re-raised with this adapter as sender and the client's original args.
            if (ConnectionLost != null)
                ConnectionLost(this, e);

        }

        void _classicComm_NetworkConnected(object sender, EventArgs e)
        {
            _logger.Info("Galvonia network connection established.");
            if (Connected != null)
                Connected(this, e);

        }

        void _classicComm_ReceivedTelegram(object sender, ClassicDataReceivedEventArgs e)
        {
            _logger.Debug("ReceivedTelegram: " + e.Tele);

            if (ReceivedTelegram != null)
            {
                ReceivedTelegramEventArgs args = new ReceivedTelegramEventArgs();
                // The conversion only runs when ReceivedTelegram has a subscriber; without one the
                // telegram is just logged.
                ITelegramType0 tele = TelegramConverter.ToType0Telegram(e.Tele);
                args.Telegram = tele;
                ReceivedTelegram(this, args);
            }
        }

        #region IOMComm Members
        public event EventHandler Connected;

        public event EventHandler ConnectionLost;
        
        public event EventHandler<ErrorProviderEventArgs> ErrorProvider;

        public event ConnectingEventHandler ConnectingStateChanged;

        



        public void Send(ITelegram tele)
        {
            // The cast throws InvalidCastException for any telegram that is not type 0.
            ITelegramType0 type0Tele = (ITelegramType0)tele;
            ClassicTelegram classicTele = TelegramConverter.ToClassicRemotingTelegram(type0Tele);

            _logger.Debug("Sending Telegram: " + classicTele);
            _classicComm.Send(classicTele);
        }

        public event EventHandler<ReceivedTelegramEventArgs> ReceivedTelegram;
        
        #endregion

        #region IDisposable Members

        /// <summary>
        /// After this runs, _classicComm is null, so Send can no longer reach the client.
        /// </summary>
        public void Dispose()
        {
            if (_classicComm != null)
            {
                _classicComm.NetworkConnected -= _classicComm_NetworkConnected;
                _classicComm.NetworkConnectionLost -= _classicComm_NetworkConnectionLost;
                _classicComm.ReceivedTelegram -= _classicComm_ReceivedTelegram;
                _classicComm = null;
            }
        }

        #endregion
    }
}
