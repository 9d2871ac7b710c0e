/*
 * Base class for states that drive a MAX device, exposing the base device and command set as MAX
 * types; either view is null when the underlying object has another type.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using GALVONIA.WelraNor.Devices.Classic;
    using GALVONIA.WelraNor.OMCmdSequences.Classic;

    public abstract class MaxState : OMStateImpl
    {
        public MaxState() : base() {}
        protected IMax Device
        {
            get
            {
                IMax ret = base.Device as IMax;
                return ret;
            }
        }
        protected IMaxCommands Commands
        {
            get
            {
                IMaxCommands ret = (base.Commands as OMCmdSequences.Classic.IMaxCommands);
                return ret;
            }
        }
    }
}
