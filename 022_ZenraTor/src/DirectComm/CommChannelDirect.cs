/*
 * Builds the protocol stack inside this process instead of going through a separate server. Open
 * fills an OMConfig from the connect parameters, has the Builder create the OM and Hermes comm
 * objects with a new input synchronization context, and starts each one that implements
 * IStartable. SetLogging replaces the whole NLog configuration with four file targets under
 * LogDirectory, so LogDirectory has to be set first; Path.Combine throws on a null directory.
 * Dispose releases both comm objects and then the context.
 */
using System;
using System.Diagnostics;
using NLog;
using NLog.Config;
using NLog.Targets;
using System.IO;

namespace ZenraTor.DirectComm
{
    internal class CommChannelDirect : ICommChannel
    {
        private GALVONIA.WelraNor.Utils.IOMComm _omComm = null;
        private GALVONIA.WelraNor.Utils.Hermes.IHermesComm _hermesComm = null;
        private GALVONIA.WelraNor.Utils.IInputDataSynchronizationContext _inputContext;
        private static Logger _ocxLogger = LogManager.GetLogger("OCX");

        #region ICommChannel Members

        private string _logDirectory;

        public void Open(string rs232Port, string baudRate, int hermesPort, bool enableNet175)
        {
            GALVONIA.WelraNor.Utils.OMConfig omConfig = new GALVONIA.WelraNor.Utils.OMConfig();
            omConfig.MachineName = Environment.MachineName;
            omConfig.ComPort = rs232Port;
            // The parsed number is cast straight to the baud-rate enum, so "9600" becomes enum
            // value 9600; a number with no named member still casts without error.
            omConfig.BaudRate = (GALVONIA.WelraNor.Utils.GALVONIA_BaudRate)Convert.ToInt32(baudRate);
            omConfig.EnableOmb4 = enableNet175;
            // A port of 0 or below leaves OMConfig's own port in place.
            if (hermesPort > 0)
                omConfig.ServerPort = hermesPort;
            _inputContext = new GALVONIA.WelraNor.ProtocolLayer.InputDataSynchronizationContext();
            GALVONIA.WelraNor.Builder.BuildComm(omConfig, out _omComm, out _hermesComm, _inputContext);

            // The Builder may leave either output null, so each is checked before starting it.
            if (_omComm != null)
            {
                if (_omComm is GALVONIA.WelraNor.Utils.IStartable)
                {
                    ((GALVONIA.WelraNor.Utils.IStartable)_omComm).Start();
                }
            }
            if (_hermesComm != null)
            {
                if (_hermesComm is GALVONIA.WelraNor.Utils.IStartable)
                {
                    ((GALVONIA.WelraNor.Utils.IStartable)_hermesComm).Start();
                }
            }
        }

        public void SetLogging(LogType logType)
        {
            // A fresh configuration on every call, so rules from any earlier configuration are
            // discarded.
            LoggingConfiguration config = new LoggingConfiguration();

            // Error is the threshold unless a flag lowers it.
            NLog.LogLevel level = NLog.LogLevel.Error;

            FileTarget fileTargetLog = new FileTarget();
            fileTargetLog.FileName = Path.Combine(_logDirectory, "oxt_ocx_net.log");
            fileTargetLog.Layout = "${longdate}|${message}";
            fileTargetLog.Name = "fileLog";
            config.AddTarget("fileLog", fileTargetLog);

            FileTarget serialTargetLog = new FileTarget();
            serialTargetLog.FileName = Path.Combine(_logDirectory, "oxt_ocx.log");
            serialTargetLog.Layout = "${message}";
            serialTargetLog.DeleteOldFileOnStartup = false;
            serialTargetLog.Name = "serialLog";
            config.AddTarget("serialLog", serialTargetLog);

            FileTarget ocxLog = new FileTarget();
            ocxLog.FileName = Path.Combine(_logDirectory, "oxt_ocx1.log");
            ocxLog.Layout = "${message}";
            ocxLog.DeleteOldFileOnStartup = false;
            ocxLog.Name = "ocxLog";
            config.AddTarget("ocxLog", ocxLog);

            FileTarget tcpLog = new FileTarget();
            tcpLog.FileName = Path.Combine(_logDirectory, "oxt_ocx_tcp.log");
            tcpLog.Layout = "${message}";
            tcpLog.DeleteOldFileOnStartup = false;
            tcpLog.Name = "tcpLog";
            config.AddTarget("tcpLog", tcpLog);

            // The Communication flag lowers the telegram and TCP loggers to Debug.
            if ((logType & LogType.Communication) == LogType.Communication)
                level = NLog.LogLevel.Debug;

            config.LoggingRules.Add(new LoggingRule("ZalmetroTeleLog", level, serialTargetLog));

            config.LoggingRules.Add(new LoggingRule("GALVONIA_TCP_CHANNEL", level, tcpLog));

            // The level is recomputed from the Function flag alone. For example, Communication
            // without Function gives Debug for the telegram and TCP loggers but Error for the
            // rest.
            if ((logType & LogType.Function) == LogType.Function)
                level = NLog.LogLevel.Debug;
            else
                level = NLog.LogLevel.Error;
            config.LoggingRules.Add(new LoggingRule("GALVONIA.WelraNor.*", level, fileTargetLog));
            config.LoggingRules.Add(new LoggingRule("ZenraTor.*", level, fileTargetLog));
            config.LoggingRules.Add(new LoggingRule("GALVONIA.Ethernet.*", level, fileTargetLog));
            config.LoggingRules.Add(new LoggingRule("OCX", level, ocxLog));

            // Assigning the configuration applies it at once to loggers already obtained from
            // LogManager.
            LogManager.Configuration = config;

        }

        public GALVONIA.WelraNor.Utils.Hermes.IHermesComm HermesComm
        {
            get { return _hermesComm; }
        }

        public GALVONIA.WelraNor.Utils.IOMComm OMComm
        {
            get { return _omComm; }
        }

        public void Dispose()
        {
            if (_omComm != null)
            {
                // The OM object is disposed only if it implements IDisposable; the Hermes object
                // is disposed directly.
                if (_omComm is IDisposable)
                {
                    ((IDisposable)_omComm).Dispose();
                }
                _omComm = null;
            }

            if (_hermesComm != null)
            {
                _hermesComm.Dispose();
                _hermesComm = null;
            }

            // The context goes last, after the comm objects that were built with it.
            if (_inputContext != null)
                _inputContext.Dispose();

        }

        public string LogDirectory
        {
            get
            {
                return _logDirectory;
            }
            set
            {
                _logDirectory = value;
            }
        }

        public void Log(string message)
        {
            _ocxLogger.Info(message);
        }

        #endregion
    }
}
