/*
 * Base class for LEO_2 device states, offering typed views of the base device and command set and
 * logging each access at debug level; a cast yields null for any other type.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using GALVONIA.WelraNor.Devices.Classic;
    using GALVONIA.WelraNor.OMCmdSequences.Classic;
    using NLog;

    public abstract class Leo2State : OMStateImpl
    {
        private static Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.FunctionLayer.OMStateMachine.LEO2OMStateImpl");

        public Leo2State() : base()
        {
            _logger.Debug("LEO2OMStateImpl.LEO2OMStateImpl");
        }

        protected new ILeo2 Device
        {
            get
            {
                _logger.Debug("LEO2OMStateImpl.Device get");
                ILeo2 ret = base.Device as ILeo2;
                return ret;
            }
            // Writes through to the base property, so the base state and this typed view keep the
            // same device.
            set
            {
                _logger.Debug("LEO2OMStateImpl.Device set");
                base.Device = value;
            }
        }
        protected new ILeo2Commands Commands
        {
            get
            {
                _logger.Debug("LEO2OMStateImpl.Commands get");
                ILeo2Commands ret = (base.Commands as OMCmdSequences.Classic.ILeo2Commands);
                return ret;
            }
        }
    }
}
