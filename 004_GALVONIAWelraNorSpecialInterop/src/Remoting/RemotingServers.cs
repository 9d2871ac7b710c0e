using System;
using System.Collections.Generic;
using System.IO;
using NLog;
using NLog.Config;
using NLog.Targets;
using GALVONIA.WelraNor.Special.Interop.CommonObject;
using GALVONIA.WelraNor.Special.Interop.Observer;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Hermes;

namespace GALVONIA.WelraNor.Special.Interop.Remoting
{
    /// <summary>
    /// What the comm server calls on a connected interop client.
    /// </summary>
    public interface IClassicRemotingClient
    {
        void OnNetworkConnected();
        void OnNetworkConnectionLost();
        void OnReceivedTelegram(ClassicTelegram tele);
        void OnLoggingChanged(LogType logType);
    }

    /// <summary>
    /// The comm server's root object (GALVONIA_Server.rem): tells its version.
    /// </summary>
    public class Server : MarshalByRefObject, IServer
    {
        public Version ServerVersion
        {
            get { return typeof(Server).Assembly.GetName().Version; }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// Endpoint of the Hermes link for remote clients (GALVONIA_Hermes_Server.rem). The interop's
    /// clients reach the terminals through the classic server only, so it offers no members.
    /// </summary>
    public class HermesRemotingServer : MarshalByRefObject
    {
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>
    /// The comm server's telegram service (GALVONIA_Classic_Server.rem): opens the server's link to
    /// the terminals for its clients, sends their telegrams and passes on to every client the
    /// telegrams, connection changes and logging changes of the link.
    /// </summary>
    public class ClassicRemotingServer : MarshalByRefObject, ICommInfoObserver
    {
        private static Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.Special.Interop.Remoting.ClassicRemotingServer");

        private readonly List<IClassicRemotingClient> _clients = new List<IClassicRemotingClient>();
        private readonly object _logLock = new object();
        private IOMComm _classicComm;

        public ClassicRemotingServer()
        {
            CommServer.GetInstance().CommInfo.Attach(this);
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Attach(IClassicRemotingClient client)
        {
            lock (_clients)
                _clients.Add(client);
            _logger.Info("ClassicRemotingServer.Attach - {0} client(s)", _clients.Count);
        }

        public void Detach(IClassicRemotingClient client)
        {
            lock (_clients)
                _clients.Remove(client);
            _logger.Info("ClassicRemotingServer.Detach - {0} client(s)", _clients.Count);
        }

        /// <summary>
        /// The first client opens the link; later ones share it and learn at once that it is connected.
        /// </summary>
        public void Open(IClassicRemotingClient client, ClassicConnectParams connectParams)
        {
            CommInfoSubject commInfo = CommServer.GetInstance().CommInfo;
            lock (this)
            {
                if (!commInfo.IsSetUp)
                {
                    CommServer.GetInstance().Open(connectParams);
                    return;
                }
            }
            _logger.Info("ClassicRemotingServer.Open - link already open, shared");
            if (commInfo.IsNetworkConnected)
            {
                // after the client's Open has returned, as the link's own Connected would come
                System.Threading.ThreadPool.QueueUserWorkItem(_ =>
                {
                    try
                    {
                        client.OnNetworkConnected();
                    }
                    catch (Exception ex)
                    {
                        _logger.Error("ClassicRemotingServer.Open - client gone: " + ex.Message);
                    }
                });
            }
        }

        public void Send(ClassicTelegram tele)
        {
            IOMComm comm = _classicComm;
            if (comm == null)
                throw new InvalidOperationException("The comm server has no open link to the terminals.");
            comm.Send(TelegramConverter.ToType0Telegram(tele));
        }

        public void SetLogging(LogType logType)
        {
            lock (_logLock)
            {
                LoggingConfiguration config = new LoggingConfiguration();
                FileTarget file = LogUtils.CreateFileTarget("zalmetro_comm_server.log", "commServerLog");
                config.AddTarget(file.Name, file);
                config.LoggingRules.Add(new LoggingRule("GALVONIA.WelraNor.*", (logType & LogType.Function) != 0 ? LogLevel.Debug : LogLevel.Error, file));
                config.LoggingRules.Add(new LoggingRule("ZalmetroTeleLog", (logType & LogType.Communication) != 0 ? LogLevel.Debug : LogLevel.Error, file));
                LogManager.Configuration = config;
            }
            ForEachClient(c => c.OnLoggingChanged(logType));
        }

        public string LogPath
        {
            get { return Utils.GetLogPath(); }
        }

        /// <summary>
        /// A message of a client's interop log (interop_cw.log, interop_ocx.log).
        /// </summary>
        public void Log(LogTarget target, string message)
        {
            lock (_logLock)
                File.AppendAllText(Path.Combine(LogPath, "interop_" + target.ToString().ToLower() + ".log"), message + Environment.NewLine);
        }

        private void ForEachClient(Action<IClassicRemotingClient> call)
        {
            IClassicRemotingClient[] clients;
            lock (_clients)
                clients = _clients.ToArray();
            foreach (IClassicRemotingClient client in clients)
            {
                try
                {
                    call(client);
                }
                catch (Exception ex)
                {
                    _logger.Error("ClassicRemotingServer - client gone, detached: " + ex.Message);
                    Detach(client);
                }
            }
        }

        private void ClassicComm_ReceivedTelegram(object sender, ReceivedTelegramEventArgs e)
        {
            ITelegramType0 tele = e.Telegram as ITelegramType0;
            if (tele != null)
            {
                ClassicTelegram classicTele = TelegramConverter.ToClassicRemotingTelegram(tele);
                ForEachClient(c => c.OnReceivedTelegram(classicTele));
            }
        }

        #region ICommInfoObserver

        void ICommInfoObserver.CommSetUp(IHermesComm hermesComm, IOMComm classicComm)
        {
            _classicComm = classicComm;
            if (_classicComm != null)
                _classicComm.ReceivedTelegram += ClassicComm_ReceivedTelegram;
        }

        void ICommInfoObserver.CommTearDown()
        {
            if (_classicComm != null)
                _classicComm.ReceivedTelegram -= ClassicComm_ReceivedTelegram;
            _classicComm = null;
        }

        void ICommInfoObserver.OMNetworkConnected()
        {
            ForEachClient(c => c.OnNetworkConnected());
        }

        void ICommInfoObserver.OMNetworkConnectionLost()
        {
            ForEachClient(c => c.OnNetworkConnectionLost());
        }

        #endregion
    }
}
