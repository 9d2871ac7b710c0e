/*
 * Base class for states that drive an OMT device, exposing the base device and command set as OMT
 * types; either view is null when the underlying object has another type.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using GALVONIA.WelraNor.Devices.Classic;
    using GALVONIA.WelraNor.OMCmdSequences.Classic;

    public abstract class OmtState : OMStateImpl
    {
        public OmtState() : base() {}
        protected IOmt Device
        {
            get
            {
                IOmt ret = base.Device as IOmt;
                return ret;
            }
        }
        protected IOmtCommands Commands
        {
            get
            {
                IOmtCommands ret = (base.Commands as OMCmdSequences.Classic.IOmtCommands);
                return ret;
            }
        }
    }
}
