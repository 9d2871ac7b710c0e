/*
 * Creates command instances through virtual methods, so a subclass can substitute its own
 * implementations.
 */
namespace GALVONIA.POS.BusinessLayer.Commands
{
	public class CommandFactory
	{

		public CommandFactory()
		{
		}

		public virtual IAddOrderToBonCmd CreateAddOrderToBonCmd()
		{
			return new AddOrderToBonCommand();
		}

		public virtual IAddSubOrderCmd CreateAddSubOrderCmd()
		{
			return new AddSubOrderCommand();
		}

		public virtual ICancelOrderFromBonCmd CreateCancelOrderFromBonCmd()
		{
			return new CancelOrderFromBonCommand();
		}

		/// <summary>
		/// The move command receives this factory so a partial move can create an add-order
		/// command.
		/// </summary>
		public virtual IMoveOrderFromToBonCmd CreateMoverOrderFromToBonCmd()
		{
			return new MoveOrderFromToBonCommand(this);
		}

		public virtual IBonTransferCmd CreateBonTransferCmd()
		{
			return new BonTransferCommand();
		}
	}
}
