using System;
using System.Runtime.Remoting;
using GALVONIA.WelraNor.Special.Interop.CommonObject;

namespace GALVONIA.WelraNor.Special.Interop.Remoting
{
    /// <summary>
    /// An interop client's link to the comm server's ClassicRemotingServer; the server calls it
    /// back through the client's own IPC channel.
    /// </summary>
    internal class ClassicRemotingClient : MarshalByRefObject, IClassicRemotingClient, IDisposable
    {
        private ClassicRemotingServer _server;

        public event EventHandler NetworkConnected;

        public event EventHandler NetworkConnectionLost;

        public event EventHandler<ClassicDataReceivedEventArgs> ReceivedTelegram;

        public event EventHandler<LoggingChangedEventArgs> LoggingChanged;

        public void Connect()
        {
            _server = Client.Factory.GetClassicServer();
            _server.Attach(this);
        }

        public void Open(string comPort, int baudRate, int hermesPort)
        {
            ClassicConnectParams p = new ClassicConnectParams();
            p.comPort = comPort;
            p.baudRate = baudRate;
            p.hermesPort = hermesPort;
            Open(p);
        }

        public void OpenNet175()
        {
            ClassicConnectParams p = new ClassicConnectParams();
            p.comPort = "";
            p.useOmb4 = true;
            Open(p);
        }

        public void Open(ClassicConnectParams connectParams)
        {
            _server.Open(this, connectParams);
        }

        public void Send(ClassicTelegram tele)
        {
            _server.Send(tele);
        }

        public void SetLogging(LogType logType)
        {
            _server.SetLogging(logType);
        }

        public string LogPath
        {
            get { return _server.LogPath; }
        }

        public void Log(LogTarget target, string message)
        {
            _server.Log(target, message);
        }

        public void Dispose()
        {
            if (_server != null)
            {
                try
                {
                    _server.Detach(this);
                }
                catch (RemotingException)
                {
                    // the comm server is gone
                }
                _server = null;
            }
            RemotingServices.Disconnect(this);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region IClassicRemotingClient

        public void OnNetworkConnected()
        {
            if (NetworkConnected != null)
                NetworkConnected(this, EventArgs.Empty);
        }

        public void OnNetworkConnectionLost()
        {
            if (NetworkConnectionLost != null)
                NetworkConnectionLost(this, EventArgs.Empty);
        }

        public void OnReceivedTelegram(ClassicTelegram tele)
        {
            if (ReceivedTelegram != null)
                ReceivedTelegram(this, new ClassicDataReceivedEventArgs(tele));
        }

        public void OnLoggingChanged(LogType logType)
        {
            if (LoggingChanged != null)
                LoggingChanged(this, new LoggingChangedEventArgs(logType));
        }

        #endregion
    }
}
