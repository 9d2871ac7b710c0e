/*
 * Runs the server side in a process: one shared CommServer instance opens a named IPC remoting
 * channel and publishes three singleton remoting services, then builds and starts the underlying
 * communication objects from connection parameters. Callers use GetInstance, call Init once, then
 * one of the Open overloads; every overload leads to Open(ClassicConnectParams). Connection
 * changes of the classic communication are passed to a shared CommInfoSubject, which Open sets up
 * and Close tears down. Errors from the input context and the classic communication are logged and
 * re-raised through the ErrorProvider event.
 */
using System;
using System.Diagnostics;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using GALVONIA.WelraNor.Special.Interop.Remoting;
using System.Collections;
using GALVONIA.WelraNor.Special.Interop.Observer;
using NLog;
using NLog.Config;
using NLog.Targets;
using GALVONIA.WelraNor.Special.Interop.CommonObject;


namespace GALVONIA.WelraNor.Special.Interop
{
    public class CommServer : IDisposable
    {
        #region FIELDS
        //logger
        private static Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.Special.Interop.CommServer");

        private IpcChannel _ipcServer;

        /// <summary>
        /// Created with the instance and exposed as CommInfo; it is the point through which
        /// connection state reaches the rest of the server.
        /// </summary>
        private CommInfoSubject _infoObserver = new CommInfoSubject();

        private bool _isInitialized;

        /// <summary>
        /// Both communication objects are assigned by Builder.BuildComm in Open and may be left
        /// null; Close disposes and clears them.
        /// </summary>
        private GALVONIA.WelraNor.Utils.IOMComm _classicComm;

        private GALVONIA.WelraNor.Utils.Hermes.IHermesComm _hermesComm;

        private GALVONIA.WelraNor.Utils.IInputDataSynchronizationContext _inputContext;

        /// <summary>
        /// Holds the single instance created by GetInstance.
        /// </summary>
        private static CommServer _instance;
        #endregion

        #region EVENT
        public event EventHandler<GALVONIA.WelraNor.Utils.ErrorProviderEventArgs> ErrorProvider;
        #endregion

        #region CTOR
        /// <summary>
        /// Private so that instances come only from GetInstance.
        /// </summary>
        private CommServer()
        {
            LogSysInfoAndDependencies();
        }

        /// <summary>
        /// Clones the current NLog configuration twice: one copy is kept unchanged, the other gets
        /// a file target that receives Debug and above from all GALVONIA.WelraNor loggers. The
        /// system and assembly information is written through that temporary setup, and then the
        /// kept copy is assigned back, so the extra file target stays active only for these lines.
        /// </summary>
        private void LogSysInfoAndDependencies()
        {
            //preserve the NLog config
            NLog.Config.LoggingConfiguration origConfig = LogUtils.CloneLoggingConfig();

            //Temporarily set new logging which logs the dependencies
            NLog.Config.LoggingConfiguration newConfig = LogUtils.CloneLoggingConfig();
            
            FileTarget interopDepTarget = LogUtils.CreateFileTarget("zalmetro_comm_server.log", "interopDepTarget");
            newConfig.AddTarget(interopDepTarget.Name, interopDepTarget);

            LoggingRule rule1 = new LoggingRule("GALVONIA.WelraNor.*", NLog.LogLevel.Debug, interopDepTarget);
            rule1.EnableLoggingForLevel(NLog.LogLevel.Debug);
            newConfig.LoggingRules.Add(rule1);

            LogManager.Configuration = newConfig;

            _logger.Info("*********************************************************************************");
            _logger.Info("CommServer() " + Utils.BuildSystemInformation());
            _logger.Info("CommServer() - Galvonia Assemblies in the AppDomain:" + Utils.DependencyInformation());

            //restore the previous logging
            LogManager.Configuration = origConfig;
        }

        /// <summary>
        /// Creates the instance on the first call and returns the same object on every later call.
        /// </summary>
        public static CommServer GetInstance()
        {
            _logger.Debug("CommServer.GetInstance()");

            if (_instance == null)
            {
                _instance = new CommServer();
            }

            return _instance;
        }
        #endregion

        #region METHODS
        /// <summary>
        /// Sets up the remoting channel and services; a second call throws.
        /// </summary>
        public void Init()
        {
            _logger.Debug("CommServer.Init()");

            if (_isInitialized)
            {
                throw new Exception("System already initialized.");
            }
         
            // The flag is set before the try block, so if channel setup fails and the exception
            // propagates, a second Init still throws "already initialized".
            _isInitialized = true;

            try
            {
                // The lease manager checks for expired remoting leases every 200 ms.
                LifetimeServices.LeaseManagerPollTime = TimeSpan.FromMilliseconds(200);


                BinaryServerFormatterSinkProvider serverFormatter = new BinaryServerFormatterSinkProvider();
                // Full lets the server deserialize delegates and object references that clients
                // send, which the default Low level rejects.
                serverFormatter.TypeFilterLevel = System.Runtime.Serialization.Formatters.TypeFilterLevel.Full;

                BinaryClientFormatterSinkProvider clientFormatter = new BinaryClientFormatterSinkProvider();

                Hashtable properties = new Hashtable();
                // The fixed port name is the IPC pipe name clients must use to reach these
                // services on the same machine.
                properties["portName"] = "340BC529055D4725BE4C91A1879A1B32";
                // Only members of the group whose name is resolved from Utils.SID_EVERYONE may
                // connect to the channel.
                properties["authorizedGroup"] = Utils.GetAccountName(Utils.SID_EVERYONE);
                _ipcServer = new IpcChannel(properties, clientFormatter, serverFormatter);
                ChannelServices.RegisterChannel(_ipcServer, false);


 

                _logger.Debug("registering well known service");
                // Each URI is served by one shared object that handles the calls of all clients.
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(HermesRemotingServer), "GALVONIA_Hermes_Server.rem", WellKnownObjectMode.Singleton);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(ClassicRemotingServer), "GALVONIA_Classic_Server.rem", WellKnownObjectMode.Singleton);
                RemotingConfiguration.RegisterWellKnownServiceType(typeof(Remoting.Server), "GALVONIA_Server.rem", WellKnownObjectMode.Singleton);
            }
            catch (Exception ex)
            {
                _logger.Fatal("ERROR CommServer.Init() - ex=" + ex.ToString());
                throw;
            }
        }

        /// <summary>
        /// Overloads without hermesPort pass 0, which leaves the server port of OMConfig unchanged.
        /// </summary>
        public void Open(string comPort, GALVONIA.WelraNor.Utils.GALVONIA_BaudRate baudRate)
        {
            Open(comPort, baudRate, 0);
        }

        public void Open(string comPort, GALVONIA.WelraNor.Utils.GALVONIA_BaudRate baudRate, int hermesPort)
        {
            Open(comPort, baudRate, hermesPort, false);
        }

        /// <summary>
        /// Passes an empty COM port, so radio stays disabled while the OMB4 flag is set.
        /// </summary>
        public void OpenNet175()
        {
            Open("", (GALVONIA.WelraNor.Utils.GALVONIA_BaudRate)0, 0, true);
        }

        /// <summary>
        /// Turns the plain arguments into a ClassicConnectParams; useOmb4 carries the enableNet175
        /// flag.
        /// </summary>
        private void Open(string comPort, GALVONIA.WelraNor.Utils.GALVONIA_BaudRate baudRate, int hermesPort, bool enableNet175)
        {
            CommonObject.ClassicConnectParams p = new CommonObject.ClassicConnectParams();
            p.comPort = comPort;
            p.baudRate = (int)baudRate;
            p.hermesPort = hermesPort;
            p.useOmb4 = enableNet175;

            Open(p);
        }

        /// <summary>
        /// Throws if Init has not been called. Builds an OMConfig with Ethernet always on, lets
        /// BuildComm create the communication objects, registers them with CommInfo and starts
        /// those that are startable. Example: comPort "COM3" with hermesPort 0 gives EnableRadio
        /// true, ComPort "COM3", the given baud rate, EnableOmb4 false and the default ServerPort.
        /// </summary>
        public void Open(ClassicConnectParams connectParams)
        {
            _logger.Info("CommServer.Open(...)");
            
            if (!_isInitialized)
            {
                throw new Exception("ZalmetroOCXInterop.Init must be called first");
            }

            try
            {
                double startTime = Utils.LogTimeStart(_logger);
                
                GALVONIA.WelraNor.Utils.OMConfig cfg = new GALVONIA.WelraNor.Utils.OMConfig();
                cfg.MachineName = Environment.MachineName;

                cfg.EnableEthernet = true;
                
                // Only a positive port replaces the default server port; the same rule applies to
                // omb4Port below.
                if (connectParams.hermesPort > 0)
                    cfg.ServerPort = connectParams.hermesPort;

                //OMB4 setup
                cfg.EnableOmb4 = connectParams.useOmb4;
                if (connectParams.omb4Port > 0)
                    cfg.RadioPort = connectParams.omb4Port;

                // Radio is enabled only for a non-empty COM port; null and "" both leave it off
                // with ComPort set to "".
                if (connectParams.comPort != "" && connectParams.comPort != null)
                {
                    cfg.EnableRadio = true;
                    cfg.ComPort = connectParams.comPort;
                    cfg.BaudRate = (GALVONIA.WelraNor.Utils.GALVONIA_BaudRate)connectParams.baudRate;
                }
                else
                {
                    cfg.EnableRadio = false;
                    cfg.ComPort = "";
                }

                // Its errors go to the same handler as those of the classic communication.
                _inputContext = new ProtocolLayer.InputDataSynchronizationContext();
                _inputContext.ErrorProvider += new EventHandler<GALVONIA.WelraNor.Utils.ErrorProviderEventArgs>(_classicComm_ErrorProvider);

                // CommInfo is set up with whatever BuildComm produced, including null objects.
                Builder.BuildComm(cfg, out _classicComm, out _hermesComm, _inputContext);

                CommInfo.SetUp(_hermesComm, _classicComm);

                if (_classicComm != null)
                {
                    _classicComm.ErrorProvider += new EventHandler<GALVONIA.WelraNor.Utils.ErrorProviderEventArgs>(_classicComm_ErrorProvider);
                    _classicComm.Connected += new EventHandler(_classicComm_Connected);
                    _classicComm.ConnectionLost += new EventHandler(_classicComm_ConnectionLost);

                    // Objects that do not implement IStartable are used without a Start call.
                    if (_classicComm is GALVONIA.WelraNor.Utils.IStartable)
                    {
                        ((GALVONIA.WelraNor.Utils.IStartable)_classicComm).Start();
                    }
                }

                if (_hermesComm != null)
                {
                    if (_hermesComm is GALVONIA.WelraNor.Utils.IStartable)
                    {
                        ((GALVONIA.WelraNor.Utils.IStartable)_hermesComm).Start();
                    }
                }


                Utils.LogTimeEnd(_logger, startTime);
            }
            catch (Exception ex)
            {
                _logger.Error("ERROR CommServer.Open - ex=" + ex.ToString());
                throw ex;
            }
        }

        /// <summary>
        /// Re-raises with the original sender rather than this server.
        /// </summary>
        void _classicComm_ErrorProvider(object sender, GALVONIA.WelraNor.Utils.ErrorProviderEventArgs e)
        {
            _logger.Error("CommServer._classicComm_ErrorProvider - e=" + e.ToString());

            if (this.ErrorProvider != null)
            {
                this.ErrorProvider(sender, e);
            }
        }

        /// <summary>
        /// Detaches the handlers added in Open, disposes both communication objects and the input
        /// context, then tears down CommInfo. Safe to call when Open never ran, since each object
        /// is checked for null.
        /// </summary>
        public void Close()
        {
            _logger.Debug("CommServer.Close()");
   
            if (_classicComm != null)
            {
                // Removing a new delegate works because delegates with the same target and method
                // compare equal.
                _classicComm.ErrorProvider -= new EventHandler<GALVONIA.WelraNor.Utils.ErrorProviderEventArgs>(_classicComm_ErrorProvider);
                _classicComm.Connected -= new EventHandler(_classicComm_Connected);
                _classicComm.ConnectionLost -= new EventHandler(_classicComm_ConnectionLost);

                if (_classicComm is IDisposable)
                {
                    ((IDisposable)_classicComm).Dispose();
                }

                _classicComm = null;
            }

            if (_hermesComm != null)
            {
                if (_hermesComm != null)
                {
                    ((IDisposable)_hermesComm).Dispose();
                }

                _hermesComm = null;
            }

            if (_inputContext != null)
            {
                ((IDisposable)_inputContext).Dispose();
            }

            CommInfo.TearDown();

            _logger.Debug("CommServer.Close() END");
        }

        /// <summary>
        /// Both connection handlers only pass the state change on to CommInfo.
        /// </summary>
        void _classicComm_ConnectionLost(object sender, EventArgs e)
        {
            _logger.Info("CommServer._classicComm_ConnectionLost()");
            CommInfo.OMNetworkConnectionLost();
        }

        void _classicComm_Connected(object sender, EventArgs e)
        {
            _logger.Info("CommServer._classicComm_Connected()");
            CommInfo.OMNetworkConnected();
        }
        #endregion

        /// <summary>
        /// Returns the subject created with the instance; it is never replaced.
        /// </summary>
        internal CommInfoSubject CommInfo
        {
            get { return _infoObserver; }
        }


        #region IDisposable

        /// <summary>
        /// Disposing only closes the communication; the remoting channel and services registered by
        /// Init stay in place.
        /// </summary>
        public void Dispose()
        {
            _logger.Debug("CommServer.Dispose()");

            this.Close();
        }

        #endregion
    }
}
