/*
 * Drives a state machine for one classic device: each telegram the device raises is routed to the
 * current state, except that a missing state or a power-on or host-login telegram restarts the
 * machine from a freshly built initial state. Each state entered is first given the device, and
 * only IOMState instances are accepted. A restart raises a flag that OnStateLeft clears after
 * cancelling any pending device response, and the triggering telegram is then passed to the new
 * state.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using System;
    using System.Diagnostics;
    using GALVONIA.WelraNor.Devices;
    using GALVONIA.WelraNor.Devices.Classic;
    using GALVONIA.WelraNor.OMCmdSequences;
    using GALVONIA.WelraNor.Utils;
    using GALVONIA.State.GenericStateMachine;

    internal class OMDeviceAppContextImpl : GenericStateContext, IDisposable
    {
        private IClassicDevice _targetDevice = null;

        private BuildInitialStateDelegate _initialStateBuilder;

        private Boolean _restartInProgress = false;

        public OMDeviceAppContextImpl(BuildInitialStateDelegate initialStateBuilder, IClassicDevice device)
        {
            Trace.Assert(initialStateBuilder != null);
            Trace.Assert(device != null);

            this.InitialStateBuilder = initialStateBuilder;

            _targetDevice = device;
            // Subscribing here means telegrams arriving before any state exists already reach
            // ProcessReceivedTelegram, which then restarts the machine.
            _targetDevice.ReceivedTelegram += new EventHandler<ReceivedTelegramEventArgs>(_targetDevice_ReceivedTelegram);
        }

        public BuildInitialStateDelegate InitialStateBuilder
        {
            get { return _initialStateBuilder; }
            set { _initialStateBuilder = value; }
        }
            
        void _targetDevice_ReceivedTelegram(object sender, ReceivedTelegramEventArgs e)
        {
            this.ProcessReceivedTelegram(e.Telegram);
        }

        public Boolean IsRestartInProgress
        {
            get { return _restartInProgress; }
        }

        /// <summary>
        /// Asks the builder for an initial state using the device and this context; if it returns
        /// null, nothing happens and the triggering telegram is dropped. Otherwise the flag is
        /// raised before the transition so OnStateLeft can cancel the response pending on the
        /// device.
        /// </summary>
        protected void Restart(ITelegram powerOnTele)
        {
            IState newState = null;
            newState = this.InitialStateBuilder(_targetDevice, this);

            if (newState != null)
            {
                _restartInProgress = true;
                this.ExecuteTransition(newState);
                //assuming that it is OMState first write and then read
                IOMState newOMState = _curState as IOMState;
                if (newOMState == null)
                    throw new Exception("Internal ERROR: Only state from type IOMState are allowed.");
                newOMState.ProcessReceivedTelegram(powerOnTele);
            }
        }

        /// <summary>
        /// Runs when a state is left; after a restart it cancels the device's pending response once
        /// and lowers the flag, while ordinary transitions leave the device untouched.
        /// </summary>
        protected override void OnStateLeft(IState oldState, IState nextState)
        {
            if (_restartInProgress)
            {
                _targetDevice.CancelResponse();
                _restartInProgress = false;
            }
        }

        /// <summary>
        /// A null state is ignored and a state that is not an IOMState throws ArgumentException;
        /// the device is assigned before the base transition so the new state already has it when
        /// that transition runs.
        /// </summary>
        public override void ExecuteTransition(IState newState)
        {
            if (newState != null)
            {
                if (newState is IOMState)
                {
                    (newState as IOMState).Device = _targetDevice;
                }
                else
                {
                    throw new ArgumentException("newState must be of type IOMState!");
                }
                base.ExecuteTransition(newState);
            }
        }

        private void ProcessReceivedTelegram(ITelegram tele)
        {
            if (_curState != null)
            {
                IOMState state = _curState as IOMState;
                if (state == null)
                    throw new Exception("Internal ERROR: Only state from type IOMState are allowed.");

                // Example: a LEO device receiving a type-0 power-on telegram restarts, but a
                // ROUTER receiving the same telegram passes it to the current state, since router
                // types restart only on host login.
                if (tele is ITelegramType0)
                { 
                    switch (_targetDevice.DeviceType)
                    {
                        case GALVONIADeviceType.LEO:
                        case GALVONIADeviceType.LEO_2:
                        case GALVONIADeviceType.MAX:
                        case GALVONIADeviceType.DON:
                        case GALVONIADeviceType.HERMES:
                        case GALVONIADeviceType.SOL:
                        case GALVONIADeviceType.OMT:
                            if ((tele as ITelegramType0).Instruction == Type0_Instruction.GALVONIA_POWER_ON_INSTR)
                            {
                                this.Restart(tele);
                                return;
                            }
                            break;
                        case GALVONIADeviceType.ROUTER:
                        case GALVONIADeviceType.ROUTER_LIGHT:
                        case GALVONIADeviceType.ROUTER_OMT:
                            if ((tele as ITelegramType0).Instruction == Type0_Instruction.HOST_LOGIN_INSTR)
                            {
                                this.Restart(tele);
                                return;
                            }
                            break;
                        default:
                            break;
                    }
                }

                if (_curState == null)
                {
                    this.Restart(tele);
                }
                else
                {
                    state.ProcessReceivedTelegram(tele);
                }
            }
            else
            {
                this.Restart(tele);
            }
        }

        public void Dispose()
        {
            // Removing a new delegate instance works because delegates compare equal by target and
            // method; after this the context no longer receives the device's telegrams.
            _targetDevice.ReceivedTelegram -= new EventHandler<ReceivedTelegramEventArgs>(_targetDevice_ReceivedTelegram);
            _targetDevice = null;
        }
    }
}
