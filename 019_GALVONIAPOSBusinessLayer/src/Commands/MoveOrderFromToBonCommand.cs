/*
 * Command that moves an order, or part of its quantity, from one DefaultBonImpl to another.
 */
using System;
using System.IO;
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.POS.BusinessLayer.Commands
{
	public class MoveOrderFromToBonCommand : IMoveOrderFromToBonCmd
	{
		private CommandFactory _cmdFactory;

		private IOrder _order;
		private IBon _receiver;
		private IBon _source;
		private float _quantity;

		internal MoveOrderFromToBonCommand(CommandFactory cmdFactory)
		{	
			_cmdFactory = cmdFactory;
		}

		#region Implementation of IMoveOrderFromToBonCmd
		public IOrder Order
		{
			get { return _order; }
			set { _order = value; }
		}

		/// <summary>
		/// Receiver and Source are stored by key and resolved on restore to bons restored earlier.
		/// </summary>
		[PrimKeyRef]
		public IBon Receiver
		{
			get { return _receiver; }
			set { _receiver = value; }
		}

		[PrimKeyRef]
		public IBon Source
		{
			get { return _source; }
			set { _source = value; }
		}
		#endregion

		#region Implementation of ICommand
		/// <summary>
		/// Both bons must be DefaultBonImpl and the order must be in the source list, otherwise it
		/// throws. Moving the whole quantity removes the order from the source, adds it to the
		/// target, re-parents it and marks both modified. Moving less splits it: order quantity 5
		/// and Quantity 2 leave 3 on the source, and a new order of 2 for the same item goes to the
		/// target through an AddOrderToBonCommand.
		/// </summary>
		public void Execute(object parameter)
		{
			DefaultBonImpl source = Source as DefaultBonImpl;
			DefaultBonImpl target = Receiver as DefaultBonImpl;
			if (source == null)
				throw new ArgumentNullException("Source", "The source bon of a move order command can not be null.");
			if (target == null)
				throw new ArgumentNullException("Target", "The target bon of a move order command can not be null.");

			if (source.OrdersList.Contains(Order))
			{
				if (Quantity == Order.Quantity)
				{
					if (source.OrdersList.Remove(Order))
					{
						target.OrdersList.Add(Order);
						Order.Parent = target;
						// set bons dirty flag
						target.IsModified = true;
						source.IsModified = true;
					}
				}
				else
				{
					// adjust the quantity of the order being moved
					Order.Quantity -= Quantity;

					// create a new order for the one being moved
					IAddOrderToBonCmd addOrderCmd = _cmdFactory.CreateAddOrderToBonCmd();
					// The new order is created from the original order's item.
					addOrderCmd.Order	= Order.Item.Actions.CreateOrder(null).Data;
					addOrderCmd.Order.Quantity = Quantity;
					addOrderCmd.Receiver = target;
					addOrderCmd.Execute(null);
				}
			}
			else
				throw new Exception("Not able to execute command, order was not found in the source bon.");
		}

		public void DoPrint(StreamWriter printOutStream)
		{
		}
		#endregion

		// properties d'hoc

		public float Quantity
		{
			// Amount to move; compared with the order's quantity to choose between a whole move
			// and a split.
			get { return _quantity; }
			set { _quantity = value; }
		}
	}
}
