using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
    /// <summary>
    /// Shows the logged-in waiter's open orders that have cooked items, as a two-level list with
    /// one row per order and its cooked products below it. Init must run first, because it sets the
    /// "READY" record definition that Refresh uses for every row. Refresh rebuilds the list from
    /// scratch on the refresh button, on each order-item-cooked event and after each serve action.
    /// A cell button on an order row serves the whole order, and one on a product row serves just
    /// that product. Event handlers are attached and detached in matching pairs, so the cooked-item
    /// event stops refreshing the form once it is unsubscribed.
    /// </summary>
    internal sealed class ReadyOrderItemsForm : BaseForm
    {
        private Panel pnlBottom;
        private Button btnCancel;
        private ToggleButton btnBack;
        private Button btnOk;
        private Button btnRefresh;
        private Label lblHeader;
        private List lstReadyOrders;

        public ReadyOrderItemsForm(IHermesDevice device)
            : base(device)
        {
        }

        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();
            btnOk.Click += BtnOk_Click;
            btnRefresh.Click += BtnRefresh_Click;
            lstReadyOrders.CellButtonClick += LstReadyOrders_CellButtonClick;
            EventsHelper.OrderItemCooked += Events_OrderItemCooked;
        }

        public override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();
            btnOk.Click -= BtnOk_Click;
            btnRefresh.Click -= BtnRefresh_Click;
            lstReadyOrders.CellButtonClick -= LstReadyOrders_CellButtonClick;
            EventsHelper.OrderItemCooked -= Events_OrderItemCooked;
        }

        private void BtnRefresh_Click(object sender, EventArgs e)
        {
            Refresh();
            PluginContext.Log.LogExt("[action] [{0}] Ready order items - refresh.", Device.SerialNumber);
        }

        private void LstReadyOrders_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
        {
            // Order rows and product rows share one handler; the tag type tells which row was
            // pressed, and the order tag is tested first.
            var tagOrder = e.Item.Tag as Tag<IOrder>;
            if (tagOrder != null && tagOrder.Value != null)
            {
                PluginContext.Log.LogExt("[action] [{0}] Serve order : '{1}'.", Device.SerialNumber, tagOrder.Value.Id);
                // Passing null as the item serves the whole order rather than a single product.
                PluginContext.Operations.ServeOrder(tagOrder.Value, null, GetLoggedInCredentials());
                Refresh();
                return;
            }
            // Product rows carry both their order and the item, because serving one item also
            // needs its order.
            var orderAndItemPair = e.Item.Tag as Tag<KeyValuePair<IOrder, IOrderProductItem>>;
            if (orderAndItemPair != null && orderAndItemPair.Value.Value != null)
            {
                var orderedItem = orderAndItemPair.Value;
                PluginContext.Log.LogExt("[action] [{0}] Serve item: '{1}'.", Device.SerialNumber, orderedItem.Value.Product.GetShortName());
                PluginContext.Operations.ServeOrder(orderedItem.Key, orderedItem.Value, GetLoggedInCredentials());
                Refresh();
            }
        }

        private void Events_OrderItemCooked(object sender, System.EventArgs e)
        {
            // The cooked event can arrive while the form has no parent or device; it is ignored
            // then.
            if (Parent == null || Device == null) { return; }

            // Refresh is marshalled through Device.Invoke because the event comes from outside the
            // device's form flow.
            Device.Invoke(Refresh);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Navigate to tables form.", Device.SerialNumber);
            NavigateTo<TablesForm>();
        }

        public void Init()
        {
            // The same definition is later used for both parent and child rows in Refresh.
            lstReadyOrders.Group.Definition = Device.Resources.RecordDefinitions["READY"];
            Refresh();
        }

        private void Refresh()
        {
            IUser userId = GetLoggedInUser();
            // Only orders whose waiter equals the logged-in user are kept, each mapped to its
            // current cooked products.
            Dictionary<IOrder, List<IOrderProductItem>> cookedOrders = PluginContext.Operations.GetOpenOrdersWithWaiters()
                .Where(o => o.Waiter.Equals(userId))
                .ToDictionary(o => o, o => o.GetCookedProducts().ToList());

            var recordDefinition = lstReadyOrders.Group.Definition;
            // The list is cleared and rebuilt on each refresh, so served items vanish without any
            // per-row updates.
            lstReadyOrders.Group.Clear();
            // Orders with no cooked products get no row.
            foreach (KeyValuePair<IOrder, List<IOrderProductItem>> order in cookedOrders.Where(o => o.Value.Count > 0))
            {
                var listItem = new ListItem(recordDefinition);
                listItem.Cells[0].Value =
                    GalvoniaMessagesHelper.TrimStringSize(
                        string.Format(GalvoniaResources.CookedOrderInfoFormat, order.Key.Tables.First().Number,
                            order.Key.Number), 113);
                listItem.Tag = new Tag<IOrder>(order.Key);
                listItem.ChildGroup.Clear();
                listItem.ChildGroup.Definition = recordDefinition;

                foreach (IOrderProductItem item in order.Value)
                {
                    var childItem = new ListItem(recordDefinition);
                    childItem.Cells[0].Value = GalvoniaMessagesHelper.TrimStringSize(item.Product.GetShortName(),
                        113);
                    childItem.Tag = new Tag<KeyValuePair<IOrder, IOrderProductItem>>(
                        new KeyValuePair<IOrder, IOrderProductItem>(order.Key, item));
                    listItem.ChildGroup.Add(childItem);
                }

                // Rows start expanded so every cooked product is visible and can be served without
                // tapping the order first.
                listItem.Expand(ExpandCollapseMode.Expanded);
                lstReadyOrders.Group.Add(listItem);
            }
        }

        public override void Localize()
        {
            lblHeader.Text = GalvoniaResources.ReadyOrderItemsFormLblHeader;
        }

        protected override string GetResourceFormName()
        {
            return "ReadyOrderItemsForm";
        }
    }
}
