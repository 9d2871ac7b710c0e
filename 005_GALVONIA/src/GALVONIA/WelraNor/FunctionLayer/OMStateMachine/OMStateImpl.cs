/*
 * Base class for device states: holds the device the context assigns, exposes that device's
 * command set, and reads the state table and a string-keyed data map from the repository stored in
 * the context's Tag, so states sharing a context share both. Incoming telegrams become a
 * ReceivedTelegramType0 event for subclasses, raised only for type-0 telegrams.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using GALVONIA.WelraNor.Devices.Classic;
    using GALVONIA.WelraNor.OMCmdSequences;
    using GALVONIA.WelraNor.Utils;
    using GALVONIA.State.GenericStateMachine;
    using NLog;

    public delegate void ReceivedTelegramType0EventHandler(Object sender, ReceivedTelegramType0EventArgs e);

    public abstract class OMStateImpl : GenericState, IOMState
    {
        private static Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.FunctionLayer.OMStateMachine." + typeof(OMStateImpl).Name);

        /// <summary>
        /// Set by the context in ExecuteTransition before the state is entered.
        /// </summary>
        private IClassicDevice _targetDevice = null;

        /// <summary>
        /// Raised synchronously from ProcessReceivedTelegram; subclasses subscribe to react to
        /// type-0 telegrams.
        /// </summary>
        protected event ReceivedTelegramType0EventHandler ReceivedTelegramType0;

        public OMStateImpl() : base()
        {
            _logger.Debug("OMStateImpl.OMStateImpl");
        }
        
        /// <summary>
        /// Throws if the context Tag is not an IDeviceDataRepository or its States map is null, so
        /// a context must be given a filled repository before states read it.
        /// </summary>
        protected IDictionary<String, IOMState> States
        {
            get
            {
                IDeviceDataRepository data = this.Context.Tag as IDeviceDataRepository;
                if (data == null)
                {
                    throw new Exception("The states context data is not of type IDeviceDataRepository.");
                }
                else
                {
                    if (data.States == null)
                    {
                        throw new Exception("The states collection of the context does not have the correct type (IDictionary<string, IOMState>).");
                    }
                    else
                    {
                        return data.States;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same checks as States, to the repository's Data map.
        /// </summary>
        protected IDictionary<String, Object> Data
        {
            get
            {
                IDeviceDataRepository data = this.Context.Tag as IDeviceDataRepository;
                if (data == null)
                {
                    throw new Exception("The context data is not of type IDeviceDataRepository.");
                }
                else
                {
                    if (data.Data == null)
                    {
                        throw new Exception("The data collection of the context does not have the correct type (IDictionary<string, object>).");
                    }
                    else
                    {
                        return data.Data;
                    }
                }
            }
        }

        public IClassicDevice Device
        {
            get
            {
                _logger.Debug("OMStateImpl.Device get");
                return _targetDevice;
            }
            set
            {
                _logger.Debug("OMStateImpl.Device set");
                _targetDevice = value;
            }
        }

        /// <summary>
        /// Needs a device to be assigned first; before that the field is null and reading this
        /// property throws.
        /// </summary>
        internal ICommands Commands
        {
            get
            {
                _logger.Debug("OMStateImpl.Commands get");
                return _targetDevice.Commands;
            }
        }

        public void ProcessReceivedTelegram(ITelegram tele)
        {
            _logger.Debug("OMStateImpl.ProcessReceivedTelegram");
            ITelegramType0 t0 = tele as ITelegramType0;
            // Telegrams of other types, and type-0 telegrams with no subscriber, are dropped
            // without notice.
            if (t0 != null && ReceivedTelegramType0 != null)
            {
                ReceivedTelegramType0EventArgs eventArg = new ReceivedTelegramType0EventArgs(t0);
                ReceivedTelegramType0(this, eventArg);
            }
        }
    }
}
