/*
 * Extension methods over IOrder and IOperationService. They cover item filters by OrderItemStatus,
 * a query for open non-delivery orders that have a waiter, lookup of an order's section, and two
 * actions that print a bill or serve cooked items. BillOrderSafe and ServeOrder both re-read the
 * order by Id and catch FrontApiException, which they log and turn into a return value instead of
 * letting it propagate.
 */
namespace Resto.Front.Api.Galvonia.Helpers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using Resto.Front.Api.Data.Common;
    using Resto.Front.Api.Data.Orders;
    using Resto.Front.Api.Data.Print;
    using Resto.Front.Api.Data.Security;
    using Resto.Front.Api.Exceptions;
    using Resto.Front.Api.Galvonia.Resources;

    internal static class OperationServiceExtentions
    {
        /// <summary>
        /// The filter runs each time the result is enumerated, unlike the siblings that return a
        /// List snapshot.
        /// </summary>
        public static IEnumerable<IOrderProductItem> GetCookedProducts(this IOrder order)
        {
            return order.Items.OfType<IOrderProductItem>().Where(x => x.Status == OrderItemStatus.CookingCompleted);
        }

        public static List<IOrder> GetOpenOrdersWithWaiters(this IOperationService operationService)
        {
            // Leaves out delivery orders, orders with no waiter, and orders in any status other
            // than New or Bill.
            return operationService.GetOrders(false, false).Where(o => !(o is IDeliveryOrder) && o.Waiter != null && o.Status.In(OrderStatus.New, OrderStatus.Bill)).ToList();
        }

        public static List<IOrderProductItem> GetNotPrintedProducts(this IOrder order)
        {
            return order.Items.OfType<IOrderProductItem>().Where(i => i.Status == OrderItemStatus.Added).ToList();
        }

        public static IEnumerable<IOrderProductItem> GetCookingProducts(this IOrder order)
        {
            // Includes completed items as well, so every item from GetCookedProducts is also
            // returned here.
            return order.Items.OfType<IOrderProductItem>().Where(i => i.Status == OrderItemStatus.CookingStarted || i.Status == OrderItemStatus.CookingCompleted);
        }

        public static List<IOrderProductItem> GetPrintedNotCookingProducts(this IOrder order)
        {
            return order.Items.OfType<IOrderProductItem>().Where(i => i.Status == OrderItemStatus.PrintedNotCooking).ToList();
        }

        public static List<IOrderProductItem> GetNotDeletedProducts(this IOrder order)
        {
            return order.Items.OfType<IOrderProductItem>().Where(i => !i.Deleted).ToList();
        }

        public static Resto.Front.Api.Data.Organization.Sections.IRestaurantSection GetOrdersSection(this IOperationService operationService, IOrder order)
        {
            // Uses only the order's first table. It throws if the order has no tables, or if no
            // section or more than one section contains that table.
            return operationService.GetRestaurantSections().Single(s => s.Tables.Contains(order.Tables.First()));
        }

        public static string BillOrderSafe(this IOperationService operationService, IOrder order, ICredentials credentials)
        {
            try
            {
                // Prints from the order as fetched now by Id rather than from the passed object; a
                // missing order yields the constraint-violation text.
                var orderModel = operationService.TryGetOrderById(order.Id);
                if (orderModel == null)
                {
                    return GalvoniaResources.ConstraintViolationException;
                }

                // Success returns null and failure returns a message, so callers test for null to
                // learn whether the bill printed. default(PrinterSelectionMode) is the enum's zero
                // value.
                operationService.PrintBillCheque(orderModel, credentials, default(PrinterSelectionMode));
                return null;
            }
            catch (FrontApiException exception)
            {
                PluginContext.Log.Error("Api Exception On Galvonia", exception);
                return GalvoniaMessagesHelper.GetMessageFromException(exception);
            }
        }

        /// <summary>
        /// Serves one item when orderItem is given. Otherwise it serves every cooking item that has
        /// a finish time but no serve time. The return value is the refreshed item, or null in
        /// three cases: no single item was requested, the order is gone after submit, or the API
        /// threw.
        /// </summary>
        public static IOrderProductItem ServeOrder(this IOperationService operationService, IOrder order, IOrderProductItem orderItem, ICredentials credentials)
        {
            try
            {
                var session = operationService.CreateEditSession();

                if (orderItem != null)
                {
                    session.ServeOrderCookingItem(orderItem, order);
                }
                else
                {
                    order?.Items.OfType<IOrderCookingItem>()
                          .Where(product => product.CookingFinishTime.HasValue && product.ServeTime == null)
                          .ForEach(product => session.ServeOrderCookingItem(product, order));
                }

                // The edit session is submitted once, after all serve calls have been queued on
                // it.
                operationService.SubmitChanges(session, credentials);

                // The order is re-read after submit so that the returned item reflects the new
                // state rather than the earlier snapshot.
                order = operationService.TryGetOrderById(order.Id);

                if (order == null || orderItem == null)
                {
                    return null;
                }

                // An item with that Id that is not a product item comes back as null.
                return order.Items.SingleOrDefault(p => p.Id == orderItem.Id) as IOrderProductItem;
            }
            catch (FrontApiException exception)
            {
                PluginContext.Log.Error("Api Exception On Galvonia", exception);
            }

            return null;
        }
    }
}
