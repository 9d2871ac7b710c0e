/*
 * Reports order items that have newly become cooked. The constructor snapshots the cooked items of
 * every open order with a waiter. For each change to a New order with a waiter, it takes the
 * cooked items missing from the previous snapshot and replaces the snapshot. It then calls
 * OnOrderItemCooked only if any items are new.
 */
using System;
using System.Linq;
using System.Reactive;
using System.Reactive.Linq;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Galvonia.Helpers;
using Wintellect.PowerCollections;

namespace Resto.Front.Api.Galvonia
{
	internal sealed class OrderItemReadyChangeNotifier : IDisposable
	{
		private readonly IDisposable subscription;

		public OrderItemReadyChangeNotifier(IObservable<IOrder> OrderChanged)
		{
			var ordersItems = new MultiDictionary<Guid, IOrderProductItem>(false);

			foreach (var order in PluginContext.Operations.GetOpenOrdersWithWaiters())
				ordersItems.AddMany(order.Id, order.GetCookedProducts());
			subscription = OrderChanged
				.Where(o => o.Status == OrderStatus.New && o.Waiter != null)
				.Select(o => new { Order = o, CookedItems = o.GetCookedProducts().ToArray() })
				.Select(currentOrdersItems => new
				{
					currentOrdersItems.Order,
					currentOrdersItems.CookedItems,
					NewCookedItems = currentOrdersItems.CookedItems.Length > 0 && ordersItems.ContainsKey(currentOrdersItems.Order.Id) ?
						currentOrdersItems.CookedItems.Except(ordersItems[currentOrdersItems.Order.Id]).ToArray() : currentOrdersItems.CookedItems
				})
				.Do(changes => ordersItems[changes.Order.Id] = changes.CookedItems)
				.Where(changes => changes.NewCookedItems.Length > 0)
				.Do(changes => EventsHelper.OnOrderItemCooked(this, changes.NewCookedItems, changes.Order))
				.Subscribe();
		}

		public void Dispose()
		{
			subscription.Dispose();
		}
	}
}
