/*
 * Base for routing devices that keeps a device registry assigned from outside and sends raw router
 * command bytes as type 0 ROUTER_CMD_INSTR telegrams addressed by the device's serial number.
 */
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.ProtocolLayer;

namespace GALVONIA.WelraNor.Devices.Classic
{
    /// <summary>
    /// The base class for the routing devices (SES, PED, OCB, etcetera).
    /// Contains the device repository.
    /// </summary>
    class RoutingBase : ClassicDeviceImpl
    {
        DeviceRepository _devRepo = null;

        protected RoutingBase(GALVONIADeviceType devType, int serialNumber, IOMCommOut output, IOMCommIn input)
            : base(devType, serialNumber, output, input, null)
        { 
        }

        /// <summary>
        /// The registry stays null until a caller sets it through this property.
        /// </summary>
        internal DeviceRepository DevRepo
        {
            get { return _devRepo; }
            set { _devRepo = value; }
        }

        /// <summary>
        /// Each call sends exactly one telegram holding a single command built from data.
        /// </summary>
        protected void SendRouterCmdInstr(byte[] data)
        {
            ITelegramType0 telegram = ProtocolFactory.CreateTelegramType0(SerialNumber, Type0_Instruction.ROUTER_CMD_INSTR);
            telegram.Data.Add(ProtocolFactory.CreateCommand(data));
            Send(telegram);
        }

        /// <summary>
        /// Telegrams that name no instruction use the same router command instruction.
        /// </summary>
        protected override Type0_Instruction GetDefaultInstruction()
        {
            return Type0_Instruction.ROUTER_CMD_INSTR;
        }
    }
}
