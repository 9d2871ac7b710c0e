/*
 * Presents a communication server reached through an IServer handle as a communication channel.
 * The constructor logs the server's version, creates a ClassicCommClient and a ServerComm adapter
 * over that same client, and listens for the client's logging changes. Open must follow
 * construction: it initialises the client and then opens it with the connect parameters. OMComm
 * hands out the adapter, while HermesComm always returns null, so no Hermes traffic goes through
 * this channel. Dispose releases the adapter before the client it wraps.
 */
using System;
using NLog;
using GALVONIA.WelraNor.Special.Interop;
using GALVONIA.WelraNor.Special.Interop.CommonObject;

namespace ZenraTor.CommServerComm
{
    internal class CommChannelServer : ICommChannel
    {
        /// <summary>
        /// Shared logger name; ServerComm uses the same constant, so both classes write to one
        /// logger.
        /// </summary>
        public const string INTEROP_LOGGER = "INTEROP_CLIENT";
        static Logger _logger = LogManager.GetLogger(INTEROP_LOGGER);
        /// <summary>
        /// Messages passed to Log go to this separate "ActiveX" logger, not the interop logger.
        /// </summary>
        static Logger _ocxLogger = LogManager.GetLogger("ActiveX");

        IServer _server;
        private ClassicCommClient _classicComm = null;
        private ServerComm _serverComm = null;

        public CommChannelServer(IServer server)
        {
            _server = server;
            Version version = _server.ServerVersion;
            _logger.Info("Connecting to Communication Server version {0}", version);


            _classicComm = new ClassicCommClient();
            // The adapter subscribes to the client's events in its constructor, so it must wrap
            // the same client instance that Open later opens.
            _serverComm = new ServerComm(_classicComm);
            _classicComm.LoggingChanged += new EventHandler<LoggingChangedEventArgs>(_classicComm_LoggingChanged);

        }

        void _classicComm_LoggingChanged(object sender, LoggingChangedEventArgs e)
        {
            _logger.Info("Logging changed to {0}", e.LogType);
        }

        public void Open(string rs232Port, string baudRate, int hermesPort, bool enableNet175)
        {
            // Init runs on every Open, before the client is opened.
            _classicComm.Init();
            _logger.Info("");
            // The baud rate arrives as text and is parsed here, so "9600" becomes 9600;
            // non-numeric text makes int.Parse throw after Init has already run.
            _classicComm.Open(rs232Port, int.Parse(baudRate), hermesPort, enableNet175);
        }


        public GALVONIA.WelraNor.Utils.Hermes.IHermesComm HermesComm
        {
            get { return null; }
        }

        public GALVONIA.WelraNor.Utils.IOMComm OMComm
        {
            get { return _serverComm; }
        }

        #region IDisposable Members

        public void Dispose()
        {
            // The adapter goes first so it unhooks its handlers while the client still exists;
            // nulling each field makes a second Dispose skip it.
            if (_serverComm != null)
            {
                _serverComm.Dispose();
                _serverComm = null;
            }

            if (_classicComm != null)
            {
                _classicComm.Dispose();
                _classicComm = null;
            }
            _logger.Info("Disposed.");
        }

        #endregion

        #region ICommChannel Members

        /// <summary>
        /// Translates this program's LogType flags into the interop LogType bit by bit. Only
        /// Communication and Function carry over, so Communication|Function sets both interop bits
        /// and any other bit is dropped.
        /// </summary>
        public void SetLogging(LogType logType)
        {
            GALVONIA.WelraNor.Special.Interop.CommonObject.LogType ccLogType = GALVONIA.WelraNor.Special.Interop.CommonObject.LogType.None;
            if ((logType & LogType.Communication) != 0)
            {
                ccLogType |= GALVONIA.WelraNor.Special.Interop.CommonObject.LogType.Communication;
            }
            if ((logType & LogType.Function) != 0)
            {
                ccLogType |= GALVONIA.WelraNor.Special.Interop.CommonObject.LogType.Function;
            }
            _classicComm.SetLogging(ccLogType);
        }

        /// <summary>
        /// Reads back the client's log path. Assigned values are discarded, so the directory cannot
        /// be changed through this channel.
        /// </summary>
        public string LogDirectory
        {
            get
            {
                return _classicComm.LogPath;
            }
            set
            {
                // do nothing
            }
        }

        public void Log(string message)
        {
            _ocxLogger.Info(message);
        }

        #endregion
    }
}
