/*
 * Command that adds one order to a bon and prints a line for it.
 */
using System.Text;
using System.IO;

namespace GALVONIA.POS.BusinessLayer.Commands
{
	/// <remarks>
	///  for internal use only
	/// </remarks>
	public class AddOrderToBonCommand : IAddOrderToBonCmd
	{
		private IOrder _order;
		private IBon _receiver;

		internal AddOrderToBonCommand()
		{
		}

		#region Implementation of IAddOrderToBonCmd
		public IOrder Order
		{
			get { return _order; }
			set { _order = value; }
		}

		/// <summary>
		/// PrimKeyRef makes the serializer store the receiver by key; on restore it resolves to an
		/// already restored bon.
		/// </summary>
		[GALVONIA.Runtime.Serialization.PrimKeyRef]
		public IBon Receiver
		{
			get { return _receiver; }
			set { _receiver = value; }
		}
		#endregion

		#region Implementation of ICommand
		/// <summary>
		/// Sets the order's parent, appends it under a lock on the bon's order list and marks the
		/// bon modified so the next snapshot writes it; Receiver must be a DefaultBonImpl.
		/// </summary>
		public void Execute(object parameter)
		{
			Order.Parent = Receiver;
			DefaultBonImpl recvBon = Receiver as DefaultBonImpl;
			lock (recvBon.OrdersList)
			{
				recvBon.OrdersList.Add(Order);
			}
			recvBon.IsModified = true;
		}
		
		public void DoPrint(StreamWriter printOutStream)
		{
			System.Text.StringBuilder sb = new StringBuilder(32);
			// For example, quantity 2 and item name Soup print as "2x Soup".
			sb.Append(Order.Quantity.ToString("###"));
			sb.Append("x ");
			sb.Append(Order.Item.Name);
			printOutStream.WriteLine(sb.ToString());
		}
		#endregion
	}
}
