/*
 * PrintBill returns null for a null order. Otherwise it looks up the BeltPrinterHelper stored in
 * the device data under "DEVICE_SPOOLER" and prints through it. Without that helper, it bills
 * through BillOrderSafe using the device's logged-in credentials.
 */
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Galvonia.Helpers;
using GALVONIA.WelraNor.Hermes;

namespace Resto.Front.Api.Galvonia.BeltPrinter
{
    public static class BeltPrinterSpooler
    {
		public static string PrintBill(IHermesDevice device, IOrder order)
		{
			if (order == null)
			{
				PluginContext.Log.Warn("There is nothing to print.");
				return null;
			}

			var deviceData = device.GetDeviceData();
			object helper;
			deviceData.TryGetValue("DEVICE_SPOOLER", out helper);
            var spooler = helper as BeltPrinterHelper;
			if (spooler == null)
			{
				PluginContext.Log.WarnFormat("Order {0} wasn't printed on belt printer. There is no belt printer", order.Id);
				return PluginContext.Operations.BillOrderSafe(order, device.GetLoggedInCredentials());
			}

			var result = spooler.PrintBillOnBeltPrinter(order);
			PluginContext.Log.InfoFormat("Order {0} was printed on belt printer", order.Id);
			return result;
		}
	}
}
