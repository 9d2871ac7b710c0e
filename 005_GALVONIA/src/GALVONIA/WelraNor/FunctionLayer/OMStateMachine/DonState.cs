/*
 * Base class for states that drive a DON device, giving subclasses typed views of the base device
 * and command set; each cast yields null when the object is of another type.
 */
namespace GALVONIA.WelraNor.FunctionLayer.OMStateMachine
{
    using GALVONIA.WelraNor.Devices.Classic;
    using GALVONIA.WelraNor.OMCmdSequences.Classic;

    public abstract class DonState : OMStateImpl
    {
        public DonState() : base() {}
        protected IDon Device
        {
            get
            {
                IDon ret = base.Device as IDon;
                return ret;
            }
        }
        protected IDonCommands Commands
        {
            get
            {
                IDonCommands ret = (base.Commands as OMCmdSequences.Classic.IDonCommands);
                return ret;
            }
        }
    }
}
