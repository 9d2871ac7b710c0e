using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;
using Resto.Front.Api.Data.Orders;

namespace Resto.Front.Api.Galvonia.Helpers
{
	/// <summary>
	/// Events the plug-in's screens listen to, whatever device raised them.
	/// </summary>
	internal static class EventsHelper
	{
		/// <summary>A terminal was switched off.</summary>
		public static event EventHandler<EventArgs<ISol>> DevicePowerOff;

		/// <summary>The kitchen finished items of a waiter's order; the arguments carry the order and the items.</summary>
		public static event EventHandler OrderItemCooked;

		public static void OnDevicePowerOff(object sender, ISol sol)
		{
			DevicePowerOff?.Invoke(sender, new EventArgs<ISol>(sol));
		}

		public static void OnOrderItemCooked(object sender, IOrderProductItem[] items, IOrder order)
		{
			OrderItemCooked?.Invoke(sender, new EventArgs<KeyValuePair<IOrder, IOrderProductItem[]>>(new KeyValuePair<IOrder, IOrderProductItem[]>(order, items)));
		}
	}
}
