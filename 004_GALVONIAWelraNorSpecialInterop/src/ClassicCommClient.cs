/*
 * Wraps a remoting client that reaches the communication server and hands its connection events,
 * received telegrams and logging changes to local subscribers, with itself as sender. The
 * constructor does most of the work: it extends the current NLog configuration with targets that
 * pass log output into the remoting client, subscribes to the client's events, and connects at
 * once. Init must then be called exactly once before any Open overload; Open, Init and Send throw
 * ObjectDisposedException after Dispose. The logging rules are kept in fields so that a logging
 * change from the remote side can widen or narrow them at run time.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using GALVONIA.WelraNor.Special.Interop.CommonObject;
using System.Runtime.Remoting.Activation;
using GALVONIA.WelraNor.Special.Interop.Remoting;
using NLog.Config;
using NLog.Targets;
using NLog;


namespace GALVONIA.WelraNor.Special.Interop
{
    internal class ClassicCommClient : MarshalByRefObject, IDisposable
    {
        #region FIELDS
        //logger
        private static Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.Special.Interop.ClassicCommClient");

        //InteropLogTarget 
        private NLog.Config.LoggingRule _interopLoggingRule;
        //InteropLogTarget 
        private NLog.Config.LoggingRule _ccwLoggingRule;
        //InteropLogTarget
        private NLog.Config.LoggingRule _ocxLoggingRule;

        /// <summary>
        /// Set by Dispose and never cleared; checked by Init, Open and Send.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Set by the first Init call; the Open overloads refuse to run while it is false.
        /// </summary>
        private bool _isInitialized;

        private ClassicRemotingClient _classicCommClient;
        #endregion

        #region EVENT
        public event EventHandler NetworkConnected;

        public event EventHandler NetworkConnectionLost;

        public event EventHandler<LoggingChangedEventArgs> LoggingChanged;
        
        
        public event EventHandler<ClassicDataReceivedEventArgs> ReceivedTelegram;
        #endregion

        #region CTOR
        public ClassicCommClient()
        {
            _classicCommClient = new ClassicRemotingClient();

            //Set up logging
            NLog.Config.LoggingConfiguration newconfig = LogUtils.CloneLoggingConfig();
            // Each rule is created with Error as its minimum level, so only Error and Fatal pass
            // until a logging change adds Trace through Warn.
            NLog.LogLevel nlogLevel = NLog.LogLevel.Error;


            //set up the Interop interpretation of the telegrams sent to CW
            InteropLogTarget cwInteropLogger = new InteropLogTarget(_classicCommClient, LogTarget.CW);
            cwInteropLogger.Name = "ccw";
            cwInteropLogger.Layout = "${longdate}|${message}";
            newconfig.AddTarget(cwInteropLogger.Name, cwInteropLogger);
            // Loggers whose names start with ZenraTor. write to the "ccw" target.
            _ccwLoggingRule = new LoggingRule("ZenraTor.*", nlogLevel, cwInteropLogger);
            newconfig.LoggingRules.Add(_ccwLoggingRule);
            

            //interop logging
            _interopLoggingRule = new LoggingRule("GALVONIA.WelraNor.Special.Interop.*", nlogLevel, cwInteropLogger);
            newconfig.LoggingRules.Add(_interopLoggingRule);


            //Set up the Interop interpretation of the telegrams sent to OCX-
            InteropLogTarget ocxInteropLogger = new InteropLogTarget(_classicCommClient, LogTarget.OCX);
            ocxInteropLogger.Name = "ocx";
            newconfig.AddTarget(ocxInteropLogger.Name, ocxInteropLogger);
            // Only the logger named exactly "ActiveX" feeds the OCX target.
            _ocxLoggingRule = new LoggingRule("ActiveX", nlogLevel, ocxInteropLogger);
            newconfig.LoggingRules.Add(_ocxLoggingRule);

            // Assigning the whole configuration puts the new targets and rules into effect for
            // every logger.
            LogManager.Configuration = newconfig;


            // Handlers are attached before Connect so that a connection event raised during
            // Connect is not lost.
            _classicCommClient.NetworkConnected += new EventHandler(_remotingClient_NetworkConnected);
            _classicCommClient.NetworkConnectionLost += new EventHandler(_remotingClient_NetworkConnectionLost);
            _classicCommClient.ReceivedTelegram += new EventHandler<ClassicDataReceivedEventArgs>(_classicCommClient_ReceivedTelegram);
            _classicCommClient.LoggingChanged += new EventHandler<LoggingChangedEventArgs>(_classicCommClient_LoggingChanged);


            _classicCommClient.Connect();
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Logs system information first, so even a call that then throws leaves a trace in the
        /// log.
        /// </summary>
        public void Init()
        {
            _logger.Info("ClassicCommClient.Init() " + Utils.BuildSystemInformation());

            if (_isDisposed)
            {
                throw new ObjectDisposedException("ClassicCommClient");
            }

            if (_isInitialized)
            {
                throw new Exception("System already initialized.");
            }

            _isInitialized = true;
        }


        public Exception Open(string comPort, int baudRate)
        {
            return Open(comPort, baudRate, 0);
        }




        /// <summary>
        /// All string-based overloads end here: the one without hermesPort passes 0, which also
        /// drops that part from the debug message. Failures from the remoting client propagate as
        /// exceptions; the returned value is null on success.
        /// </summary>
        public Exception Open(string comPort, int baudRate, int hermesPort, bool enableNet175)
        {
            _logger.Debug("ClassicCommClient.Open(comPort={0}; baudRate={1}{2}; enableNet175={3}",
                comPort, baudRate, hermesPort > 0 ? string.Format("; hermesPort={0}", hermesPort) : "", enableNet175);

            if (_isDisposed)
            {
                throw new ObjectDisposedException("ClassicCommClient");
            }

            if (!_isInitialized)
            {
                throw new Exception("ClassicCommClient.Init must be called first");
            }

            // When enableNet175 is true, comPort, baudRate and hermesPort are ignored.
            if (enableNet175)
            {
                _classicCommClient.OpenNet175();
            }
            else
            {
                _classicCommClient.Open(comPort, baudRate, hermesPort);
            }

            return null;
        }

        /// <summary>
        /// Same checks as the other overloads, but the full parameter set goes to the remoting
        /// client unchanged.
        /// </summary>
        public Exception Open(ClassicConnectParams connectParams)
        {
            if (_isDisposed)
            {
                throw new ObjectDisposedException("ClassicCommClient");
            }

            if (!_isInitialized)
            {
                throw new Exception("ClassicCommClient.Init must be called first");
            }

            _classicCommClient.Open(connectParams);

            return null;
        }



        public Exception Open(string comPort, int baudRate, int hermesPort)
        {
            return Open(comPort, baudRate, hermesPort, false);
        }


        private void _classicCommClient_LoggingChanged(object sender, LoggingChangedEventArgs e)
        {
            // Tests only the IAPlugin bit, so other flags set alongside it do not matter; for
            // example IAPlugin combined with any other flag still enables all three rules.
            if ((e.LogType & LogType.IAPlugin) == LogType.IAPlugin)
            {
                EnableLogging(_interopLoggingRule);
                EnableLogging(_ccwLoggingRule);
                EnableLogging(_ocxLoggingRule);
            }
            else
            {
                DisableLogging(_interopLoggingRule);
                DisableLogging(_ccwLoggingRule);
                DisableLogging(_ocxLoggingRule);
            }

            // Level changes on existing rules reach loggers that already exist only after this
            // call.
            LogManager.ReconfigExistingLoggers();

            //notify subscribers
            if (LoggingChanged != null)
                LoggingChanged(this, e);
        }



        /// <summary>
        /// Error and Fatal stay enabled, because those were the rules' levels from the start.
        /// </summary>
        private void DisableLogging(NLog.Config.LoggingRule rule)
        {
            rule.DisableLoggingForLevel(NLog.LogLevel.Trace);
            rule.DisableLoggingForLevel(NLog.LogLevel.Debug);
            rule.DisableLoggingForLevel(NLog.LogLevel.Info);
            rule.DisableLoggingForLevel(NLog.LogLevel.Warn);
        }


        private void EnableLogging(NLog.Config.LoggingRule rule)
        {
            rule.EnableLoggingForLevel(NLog.LogLevel.Trace);
            rule.EnableLoggingForLevel(NLog.LogLevel.Debug);
            rule.EnableLoggingForLevel(NLog.LogLevel.Info);
            rule.EnableLoggingForLevel(NLog.LogLevel.Warn);
        }

        /// <summary>
        /// Passes on the client's event arguments unchanged, but with this object as sender.
        /// </summary>
        void _classicCommClient_ReceivedTelegram(object sender, ClassicDataReceivedEventArgs e)
        {
            _logger.Debug("ClassicCommClient._classicCommClient_ReceivedTelegram snr=" + e.Tele.SerialNo.ToString() + "; instr=" + e.Tele.Instruction.ToString());
            
            if (this.ReceivedTelegram != null)
            {
                this.ReceivedTelegram(this, e);
            }
        }


        /// <summary>
        /// The telegram is logged before the disposed check, so a call after Dispose still writes
        /// its debug line before throwing.
        /// </summary>
        public void Send(ClassicTelegram tele)
        {
            _logger.Debug("ClassicCommClient.Send snr=" + tele.SerialNo.ToString() + "; instr=" + tele.Instruction.ToString());

            if (_isDisposed)
            {
                throw new ObjectDisposedException("ClassicCommClient");
            }
            _classicCommClient.Send(tele);
        }


        /// <summary>
        /// Both network handlers raise the public event with EventArgs.Empty, not the client's
        /// arguments.
        /// </summary>
        private void _remotingClient_NetworkConnectionLost(object sender, EventArgs e)
        {
            _logger.Debug("ClassicCommClient._remotingClient_NetworkConnectionLost");
            
            if (this.NetworkConnectionLost != null)
            {
                this.NetworkConnectionLost(this, EventArgs.Empty);
            }
        }

        private void _remotingClient_NetworkConnected(object sender, EventArgs e)
        {
            _logger.Debug("ClassicCommClient._remotingClient_NetworkConnected");
            
            if (this.NetworkConnected != null)
            {
                this.NetworkConnected(this, EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Forwards the requested log types to the remoting client.
        /// </summary>
        public void SetLogging(LogType logType)
        {
            _classicCommClient.SetLogging(logType);
        }

        public string LogPath
        {
            get
            {
                return _classicCommClient.LogPath;
            }
        }

        #region IDisposable

        /// <summary>
        /// Calling Dispose again is harmless: the client is released only while the field is
        /// non-null.
        /// </summary>
        public void Dispose()
        {
            _logger.Debug("ClassicCommClient.Dispose");
            
            if(_classicCommClient != null)
            {
                _classicCommClient.Dispose();
                _classicCommClient = null;
            }

            _isDisposed = true;

            GC.SuppressFinalize(this);
        }

        #endregion


        /// <summary>
        /// A null lease keeps this object alive across remoting for as long as the process runs,
        /// rather than letting the lease manager expire it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
