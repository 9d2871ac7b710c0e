/*
 * Holds five callbacks, for order pre-processing, order printing, bill processing, bon pricing and
 * order pricing, as plain settable delegate properties. Nothing here invokes them, and each stays
 * null until assigned, so a caller must check for null before invoking one.
 */
namespace GALVONIA.POS.BusinessLayer
{
	public class CallbackProviderImpl : ICallbackProvider
	{
		private PreProcessOrdersDelegate _preProcessOrders;
		private PrintOrdersDelegate _printOrders;
		private ProcessBillDelegate _processBill;
		private ProcessBonPriceDelegate _processBonPrice;
		private ProcessOrderPriceDelegate _processOrderPrice;

		public CallbackProviderImpl()
		{
		}

		#region ICallbackProvider Members
		public PreProcessOrdersDelegate PreProcessOrders
		{
			get { return _preProcessOrders; }
			set { _preProcessOrders = value; }
		}
		public PrintOrdersDelegate PrintOrders
		{
			get { return _printOrders; }
			set { _printOrders = value; }
		}
		public ProcessBillDelegate ProcessBill
		{
			get { return _processBill; }
			set { _processBill = value; }
		}
		public ProcessBonPriceDelegate ProcessBonPrice
		{
			get { return _processBonPrice; }
			set { _processBonPrice = value; }
		}
		public ProcessOrderPriceDelegate ProcessOrderPrice
		{
			get { return _processOrderPrice; }
			set { _processOrderPrice = value; }
		}
		#endregion
	}
}
