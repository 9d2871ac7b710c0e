/*
 * Supplies the command objects for working on a bon. Adding an order gives an AddLineaCommand,
 * adding a sub-order an AddFormatoLineaCommand and cancelling a BorrarLineaTicketCommand, while
 * moving and transferring keep the CommandFactory base behaviour. One shared factory is reached
 * through Instance, which builds it on first read.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;
using Lantavia.fo;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    public class CommandFactoryLANTAVIA : CommandFactory
    {
        //Sholud be invoked once and CommandFactory instance storaged as static property of POS class // Singleton
        private static CommandFactoryLANTAVIA _instance;
        public static CommandFactoryLANTAVIA Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new CommandFactoryLANTAVIA();
                    return _instance;
                }
                return _instance;
            }
        }

        public override IAddOrderToBonCmd CreateAddOrderToBonCmd()
        {
            // GetCommand builds a new AddLineaCommand on each call, so the Order and Receiver set
            // for one add do not carry over to the next.
            return AddLineaCommand.GetCommand();
        }

        public override IAddSubOrderCmd CreateAddSubOrderCmd()
        {
            return new AddFormatoLineaCommand();
        }

        public override ICancelOrderFromBonCmd CreateCancelOrderFromBonCmd()
        {
            return BorrarLineaTicketCommand.GetCommand();
        }

        public override IMoveOrderFromToBonCmd CreateMoverOrderFromToBonCmd()
        {
            // Overridden only to pass the call to the base factory.
            return base.CreateMoverOrderFromToBonCmd();
        }

        public override IBonTransferCmd CreateBonTransferCmd()
        {
            return base.CreateBonTransferCmd();
        }

    }
}
