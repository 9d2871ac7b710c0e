/*
 * Base class for states that drive a LEO device, exposing the base device and command set as LEO
 * types; either view is null when the underlying object has another type.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using GALVONIA.WelraNor.Devices.Classic;
    using GALVONIA.WelraNor.OMCmdSequences.Classic;

    public abstract class LeoState : OMStateImpl
    {
        public LeoState() : base() {}
        protected ILeo Device
        {
            get
            {
                ILeo ret = base.Device as ILeo;
                return ret;
            }
        }
        protected ILeoCommands Commands
        {
            get
            {
                ILeoCommands ret = (base.Commands as OMCmdSequences.Classic.ILeoCommands);
                return ret;
            }
        }
    }
}
