/*
 * Handles the order actions on this terminal form: grouping selected dishes into a mix, editing
 * modifiers, showing the sum, moving between orders on the same tables, adding guests and
 * sub-table orders, deleting an empty order and switching controls for bill status. The mix and
 * add-guest actions follow one sequence: call UpdateCurrentOrder, leave the order on Conflict, run
 * the API change inside ExecuteChangesWithApiSafe, reload the order by id, leave if that yields
 * null, then either InvalidateOrder or patch the list in place. The shared order field is replaced
 * by each reloaded order, and currentGuestItem remembers which guest row is highlighted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes.Forms.Design;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Extensions;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Helpers.Api;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
    /// <summary>
    /// Форма выбора блюд в заказе.
    /// </summary>
    internal sealed partial class OrdersForm : BaseForm
    {
        /// <summary>
        /// Checks run in this order, and the first failure shows one CannotAddMixGroup message and
        /// stops: at least two product rows, every item in Added status, one guest, no item already
        /// in a mix, a guest row exists, and the rows sit next to each other.
        /// </summary>
        private void BtnMix_Click(object sender, EventArgs<List<ListItem>> e)
        {
            // Only rows tagged with a product item are counted, so other selected rows are
            // ignored; each item is paired with its list row for the position check and insertion
            // below.
            var products = GetSelectedOrderItems().
                Where(li => li.Tag is Tag<IOrderProductItem>).
                Select(li => new { ProductItem = ((Tag<IOrderProductItem>)li.Tag).Value, ListItem = li }).
                ToList();

            if (products.Count < 2)
            {
                Device.ShowOkMessage(string.Format(GalvoniaResources.CannotAddMixGroup,
                    GalvoniaResources.MoreThаnTwo));
                return;
            }

            var product = products.First().ProductItem;

            if (products.Any(i => i.ProductItem.Status != OrderItemStatus.Added))
            {
                Device.ShowOkMessage(string.Format(GalvoniaResources.CannotAddMixGroup, GalvoniaResources.NotPrinted));
                return;
            }

            if (products.Select(i => i.ProductItem.Guest).Distinct().Count() != 1)
            {
                Device.ShowOkMessage(string.Format(GalvoniaResources.CannotAddMixGroup, GalvoniaResources.OneGuest));
                return;
            }

            // Flattening the order's product groups gives every item already in some mix, so a
            // selected item found here would be grouped twice.
            var flatMixes = PluginContext.Operations.GetOrderItemProductGroups(order).
                SelectMany(i => i).ToList();

            if (products.Any(i => flatMixes.Contains(i.ProductItem)))
            {
                Device.ShowOkMessage(string.Format(GalvoniaResources.CannotAddMixGroup, GalvoniaResources.NotInMix));
                return;
            }

            // Any product would do here because the check above guarantees a single guest.
            var guest = GetGuestListItem(product);

            if (guest == null)
            {
                Device.ShowOkMessage(string.Format(GalvoniaResources.CannotAddMixGroup, GalvoniaResources.OneGuest));
                return;
            }

            // Sorted positions inside the guest's child rows are contiguous exactly when their
            // count equals their span: positions 3, 4, 5 give 5 - 3 + 1 = 3 and pass, while 3, 5
            // give 3 against a count of 2 and are rejected.
            var indexes = products.Select(i => guest.ChildGroup.IndexOf(i.ListItem)).OrderBy(i => i).ToArray();

            if (indexes.Length != (indexes[indexes.Length - 1] - indexes[0]) + 1)
            {
                Device.ShowOkMessage(string.Format(GalvoniaResources.CannotAddMixGroup, GalvoniaResources.OneByOne));
                return;
            }

            // Pending local edits are pushed before grouping; Conflict means the order cannot be
            // updated safely, so the form leaves it.
            var updateState = UpdateCurrentOrder();

            if (updateState == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            var credentials = GetLoggedInCredentials();

            var flatGroup = products.Select(i => i.ProductItem).ToList();

            // The grouping call and the reload share one protected call; a null result replaces
            // order and leads to leaving the order below.
            order = this.ExecuteChangesWithApiSafe(() =>
            {
                PluginContext.Operations.GroupOrderCookingItems(flatGroup, order, credentials);

                return PluginContext.Operations.GetOrderById(order.Id);
            });
            
            if (order == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            // Invalidate rebuilds the whole view, so the in-place insertion of mix rows below is
            // skipped.
            if (updateState == OrderUpdateStates.Invalidate)
            {
                InvalidateOrder();
                return;
            }

            // A mix row is inserted after every product row except the last, which is only
            // scrolled into view: for rows A, B, C the list becomes A, mix, B, mix, C. IndexOf is
            // looked up again on each pass because earlier insertions shift positions.
            foreach (var productItem in products)
            {
                if (productItem.Equals(products.LastOrDefault()))
                {
                    productItem.ListItem.EnsureVisible();
                    break;
                }

                // Each mix row gets its own copy of the grouped item list.
                var mixItem = BuildMixItem(productItem.ProductItem, flatGroup.ToList(),
                    lstOrders.Group.Definition, GetItemTemplate(productItem.ProductItem));

                guest.ChildGroup.Insert(guest.ChildGroup.IndexOf(productItem.ListItem) + 1, mixItem);
            }

            // Clearing the selection keeps the grouped rows out of the next button action.
            this.UnmarkSelection();
        }

        /// <summary>
        /// Does nothing silently unless the order is not in Bill status and exactly one selected
        /// row carries a product item tag.
        /// </summary>
        private void BtnEditMods_Click(object sender, EventArgs<List<ListItem>> e)
        {
            if (order.Status == OrderStatus.Bill)
            {
                return;
            }

            var products = GetSelectedOrderItems().ToList();

            if (products.Count != 1)
            {
                return;
            }

            if (products[0].Tag == null)
            {
                return;
            }

            var tag = products[0].Tag as Tag<IOrderProductItem>;

            if (tag == null)
            {
                return;
            }

            EditModifiers(tag.Value);
        }

        /// <summary>
        /// Only items still in Added status can have their modifiers changed; the existing item is
        /// passed last so the modifier dialog edits it rather than adding a new dish.
        /// </summary>
        private void EditModifiers(IOrderProductItem selectedProduct)
        {
            PluginContext.Log.LogExt("[action] [{0}] Edit modifiers order: '{1}', dish '{2}'.",
                Device.SerialNumber, order.Id, selectedProduct.Product.GetShortName());

            if (selectedProduct == null || selectedProduct.Status != OrderItemStatus.Added)
            {
                return;
            }

            ShowModifiersForProduct(selectedProduct.Product, System.Drawing.Point.Empty, false,
                selectedProduct);
        }

        /// <summary>
        /// Shows the order number and its result sum formatted by the plugin.
        /// </summary>
        private void BtnShowSum_Click(object sender, EventArgs<List<ListItem>> e)
        {
            Device.ShowOkMessage(string.Format(GalvoniaResources.OrderSumFormat,
                order?.Number, GalvoniaPlugin.Instance.FormatSum(order.ResultSum)));
        }

        #region Обработчики событий

        /// <summary>
        /// Every handler attached here is detached in UnsubscribeFromEvents; adding one to only one
        /// of the two methods would fire it twice after the form subscribes again. Both list
        /// gestures share one handler.
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();

            btnBill.Click += BtnBill_Click;
            btnPrint.Click += BtnPrint_Click;
            btnPay.Click += BtnPay_Click;
            btnMenuByColumns.Click += BtnMenuByColumns_Click;
            btnMenuByHierarchy.Click += BtnMenuByHierarchy_Click;
            tabItems.SelectedIndexChanged += TabItems_TabSelected;
            lstMenu.CellGesture += Menu_Item_CellGesture;
            lstMenu.CellRegionGesture += Menu_Item_CellGesture;
            btnCancel.Click += BtnCancel_Click;
            btnShowOrHideMenu.Click += BtnShowOrHideMenu_Click;
            btnQuantity.Click += BtnQuantity_Click;
            btnOK.Click += BtnOK_Click;
            btnSearch.Click += BtnSearch_Click;
            btnBack.Click += BtnBack_Click;
            btnNext.Click += BtnNext_Click;
            btnAddGuest.Click += BtnAddGuest_Click;
        }

        public override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();

            btnBill.Click -= BtnBill_Click;
            btnPrint.Click -= BtnPrint_Click;
            btnPay.Click -= BtnPay_Click;
            btnMenuByColumns.Click -= BtnMenuByColumns_Click;
            btnMenuByHierarchy.Click -= BtnMenuByHierarchy_Click;
            tabItems.SelectedIndexChanged -= TabItems_TabSelected;
            lstMenu.CellGesture -= Menu_Item_CellGesture;
            lstMenu.CellRegionGesture -= Menu_Item_CellGesture;
            btnCancel.Click -= BtnCancel_Click;
            btnShowOrHideMenu.Click -= BtnShowOrHideMenu_Click;
            btnQuantity.Click -= BtnQuantity_Click;
            btnOK.Click -= BtnOK_Click;
            btnSearch.Click -= BtnSearch_Click;
            btnBack.Click -= BtnBack_Click;
            btnNext.Click -= BtnNext_Click;
            btnAddGuest.Click -= BtnAddGuest_Click;
        }

        #endregion

        /// <summary>
        /// The fourth tab is addressed by index and shares its caption with the hierarchy menu
        /// button, so reordering tabs changes which page gets this text.
        /// </summary>
        public override void Localize()
        {
            lblHeader.Text = GalvoniaResources.OrderFormBillHeader;
            btnMenuByHierarchy.Text = GalvoniaResources.OrdersFormMenu;
            tabItems.Pages[3].Text = GalvoniaResources.OrdersFormMenu;
            btnSearch.Text = GalvoniaResources.OrdersFormSearch;
        }

        /// <summary>
        /// Builds a new order on the same tables in a single edit session, setting the origin name
        /// and adding one guest, then submits it and resolves the created order from the stub
        /// through the submit result.
        /// </summary>
        private void BtnSubTable_Click(object sender, EventArgs e)
        {
            var newOrder = this.ExecuteChangesWithApiSafe(() =>
            {
                var credentials = GetLoggedInCredentials();

                var editSession = PluginContext.Operations.CreateEditSession();

                var orderStub = editSession.CreateOrder(order.Tables, null, false, null);

                editSession.ChangeOrderOriginName("Galvonia", orderStub);
                editSession.AddOrderGuest(null, orderStub);

                var result = PluginContext.Operations.SubmitChanges(editSession, credentials);

                return result.Get(orderStub);
            });
            
            // A null result means the submit did not produce an order, and the form leaves the
            // current order.
            if (newOrder == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }
            
            PluginContext.Log.LogExt("[action] [{0}] Navigate to new subtable order: '{1}'.",
                Device.SerialNumber, newOrder.Id);

            SelectAnotherOrder(newOrder);
        }

        private void BtnNext_Click(object sender, EventArgs eventArgs)
        {
            SelectNextOrder(true);
        }

        private void BtnBack_Click(object sender, EventArgs eventArgs)
        {
            SelectNextOrder(false);
        }

        /// <summary>
        /// Orders sorted by number are walked with wrap-around: with three orders, moving forward
        /// from index 2 gives 3, which wraps to 0, and moving back from 0 gives -1, which wraps to
        /// 2. If the current order is not in the list, IndexOf gives -1, so forward lands on 0 and
        /// back on the last order.
        /// </summary>
        private void SelectNextOrder(Boolean forward)
        {
            var orders = GetTableOrders().
                OrderBy(o => o.Number).
                ToList();

            if (orders.Count <= 1)
            {
                return;
            }

            var lastIndex = orders.Count - 1;
            
            var currentIndex = orders.IndexOf(order);

            var newIndex = currentIndex + (forward ? 1 : -1);

            newIndex = newIndex > lastIndex ? 0 :
                newIndex < 0 ? lastIndex : newIndex;

            var newOrder = orders[newIndex];

            // Nothing is reloaded when the step lands on the order already open.
            if (newOrder.Equals(order))
            {
                return;
            }

            PluginContext.Log.LogExt("[action] [{0}] Select new order '{1}', old order '{2}'.",
                Device.SerialNumber, newOrder.Id, order.Id);

            SelectAnotherOrder(newOrder);
        }

        /// <summary>
        /// The guest is captured from inside the protected call, and both it and the reloaded order
        /// must be non-null; otherwise the form leaves the order.
        /// </summary>
        private void BtnAddGuest_Click(object sender, EventArgs e)
        {
            if (order.Status == OrderStatus.Bill)
            {
                PluginContext.Log.LogExt("[action] [{0}] Can't add guest to bill order.", Device.SerialNumber);
                return;
            }

            PluginContext.Log.LogExt("[action] [{0}] Adding guest.", Device.SerialNumber);

            var updateState = UpdateCurrentOrder();

            if (updateState == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            IOrderGuestItem guest = null;

            order = this.ExecuteChangesWithApiSafe(() =>
            {
                guest = PluginContext.Operations.AddOrderGuest(null, order, GetLoggedInCredentials());
                return PluginContext.Operations.GetOrderById(order.Id);
            });

            if (order == null || guest == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            if (updateState == OrderUpdateStates.Invalidate)
            {
                InvalidateOrder();
            }
            else
            {
                // Without invalidation, only the new guest row is appended and highlighted instead
                // of redrawing the list.
                var item = BuildGuestListItem(lstOrders.Group, guest);

                lstOrders.Group.Add(item);

                SelectGuest(item);
            }

            PluginContext.Log.LogExt("[action] [{0}] Guest added '{1}'.", Device.SerialNumber, guest.Name);
        }

        /// <summary>
        /// Highlighting swaps template names, so at most one row shows GuestSelected. The Bill
        /// check comes before the null check, so a null item on a bill order returns without
        /// throwing.
        /// </summary>
        private void SelectGuest(ListItem item)
        {
            if (order.Status == OrderStatus.Bill)
            {
                return;
            }

            if (item == null)
            {
                throw new ArgumentNullException("item");
            }

            if (item.Equals(currentGuestItem))
            {
                return;
            }

            if (currentGuestItem != null)
            {
                currentGuestItem.TemplateName = "Guest";
            }

            currentGuestItem = item;
            currentGuestItem.TemplateName = "GuestSelected";
            currentGuestItem.EnsureVisible();
        }

        /// <summary>
        /// The current order goes through PrintOnExit before the new one is opened.
        /// </summary>
        private void SelectAnotherOrder(IOrder newOrder)
        {
            PrintOnExit(); 
            OpenOrder(newOrder);
        }

        /// <summary>
        /// Deletion is refused when any guest row has child rows; guests with no dishes do not
        /// block it.
        /// </summary>
        private void DeleteOrder()
        {
            if (lstOrders.Group.Sum(i => i.ChildGroup.Count) > 0)
            {
                if (GalvoniaPlugin.Instance.Config.EnableActionLog)
                {
                    PluginContext.Log.InfoFormat("[action] [{0}] Deleting not empty order illegal.",
                        Device.SerialNumber);
                }

                Device.ShowOkMessage(GalvoniaResources.DeleteNotEmptyOrderWarning);
                return;
            }

            PluginContext.Log.LogExt("[action] [{0}] Deleting empty order '{1}'.", Device.SerialNumber,
                order.Id);

            // The result of the protected call is ignored, and the form leaves the order whether
            // the deletion succeeded or not.
            this.ExecuteChangesWithApiSafe(() =>
            {
                PluginContext.Operations.DeleteOrder(order, GetLoggedInCredentials());
                return true;
            });

            CleanUpAndExitFromOrder();
        }

        /// <summary>
        /// Reads the Order property rather than the field. With no order it returns the empty list,
        /// with no tables just the order itself, and otherwise open orders with the same waiter and
        /// the same set of table ids, where {1, 2} matches {2, 1} but not {1}.
        /// </summary>
        private IEnumerable<IOrder> GetTableOrders()
        {
            if (Order == null)
            {
                return emptyOrderList;
            }

            if (Order.Tables == null || Order.Tables.IsEmpty())
            {
                return new[] { Order };
            }

            return PluginContext.Operations.GetOpenOrdersWithWaiters().
                Where(o => o.Waiter.Equals(Order.Waiter) && o.Tables.Select(table => table.Id).
                SetEqual(Order.Tables.Select(table => table.Id))).
                ToList();
        }

        private void BtnSearch_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Search button click.'.", Device.SerialNumber);

            this.NavigateTo<SearchForm>();
        }

        /// <summary>
        /// The argument is true when the order is not a bill; the drop-down entries are addressed
        /// by position, and entry 3 is left unchanged.
        /// </summary>
        private void UpdateButtons(bool isNotBillStatus)
        {
            PluginContext.Log.LogExt("[action] [{0}] Update buttons. Is bill '{1}'.", Device.SerialNumber, !isNotBillStatus);
            ShowMenu(isNotBillStatus);

            btnQuantity.Enabled = isNotBillStatus;
            btnShowOrHideMenu.Enabled = isNotBillStatus;
            btnAddGuest.Enabled = isNotBillStatus;
            ddMenu.MenuItems[0].Enabled = isNotBillStatus;
            ddMenu.MenuItems[1].Enabled = isNotBillStatus;
            ddMenu.MenuItems[2].Enabled = isNotBillStatus;
            ddMenu.MenuItems[4].Enabled = isNotBillStatus;
            ddMenu.MenuItems[5].Enabled = isNotBillStatus;
        }
    }
}
