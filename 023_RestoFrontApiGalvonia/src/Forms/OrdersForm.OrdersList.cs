/*
 * Manages the orders list on this part of the form: it deletes a guest or a single product from
 * the current order through the Front API, updates the on-screen list to match, and builds that
 * list from the order. Each deletion first calls UpdateCurrentOrder. A Conflict result leaves the
 * order, an Invalidate result rebuilds the view through InvalidateOrder, and any other result
 * removes only the affected rows. Changes are submitted inside ExecuteChangesWithApiSafe, which
 * also re-reads the order by id; if that yields null, the form leaves the order. The list holds
 * guest rows with product rows beneath them, and a product row can be followed by a mix row. The
 * shared state is the order field and lstOrders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using Resto.Front.Api;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Extensions;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;
using Resto.Front.Api.UI;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Drawing;
using GALVONIA.WelraNor.Hermes.Forms;

namespace Resto.Front.Api.Galvonia.Forms
{
    internal sealed partial class OrdersForm : BaseForm
    {
        /// <summary>
        /// Removes all of the guest's products in one edit session, and removes the guest too when
        /// the list shows more than one guest row.
        /// </summary>
        private void DeleteGuest(ListItem listItem, IOrderGuestItem guest)
        {
            OrderUpdateStates status = UpdateCurrentOrder();

            if (status == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            // Collects the guest's products before anything changes, because this list is reused
            // after the submit to find the mix rows that must go.
            var processedProducts = order.Items
                .Where(p => p.Guest.Equals(guest))
                .Cast<IOrderProductItem>()
                .ToList();

            // If any of the guest's products has moved past Added, the whole deletion is refused
            // and nothing is submitted.
            if (processedProducts.Any(p => p.Status != OrderItemStatus.Added))
            {
                PluginContext.Log.LogExt("[action] [{0}] Cannot remove guest: '{1}'. Some items have more than 'Added' status", this.Device.SerialNumber, guest.Name);
                this.Device.ShowOkMessage(GalvoniaResources.CantDeletePrintedItem);
                return;
            }

            bool isOrderChanged = false;
            IEditSession session = PluginContext.Operations.CreateEditSession();
            foreach (var item in processedProducts)
            {
                isOrderChanged = true;
                session.DeleteOrderItem(this.order, item);
            }

            // The guest is deleted only when the list holds more than one guest row; with a single
            // guest row, only that guest's products are removed.
            bool isLastPersonRemoved = this.lstOrders.Group.Count > 1;
            if (isLastPersonRemoved)
            {
                isOrderChanged = true;
                session.DeleteOrderGuest(this.order, guest);
            }

            // Nothing was queued, for example a lone guest with no products, so the API round trip
            // is skipped.
            if (!isOrderChanged)
            {
                return;
            }

            // The submit and the re-read run together, so this.order holds the server's state
            // after the change, or null if the call failed.
            this.order = this.ExecuteChangesWithApiSafe(() =>
            {
                PluginContext.Operations.SubmitChanges(session, GetLoggedInCredentials());
                return PluginContext.Operations.GetOrderById(this.order.Id);
            });

            if (this.order == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            // The index is taken before the row is removed, so the selection can move to whichever
            // row takes the deleted guest's place.
            int deletedItemIndex = this.lstOrders.Group.IndexOf(listItem);
            if (status == OrderUpdateStates.Invalidate)
            {
                InvalidateOrder();
            }
            else
            {
                // ToList copies the children first, because RemoveItem changes ChildGroup while
                // the loop runs.
                foreach (ListItem subListItem in listItem.ChildGroup.ToList())
                {
                    RemoveItem(subListItem);
                }

                foreach (var subListItem in processedProducts.Select(FindMixListItem).Where(p => p != null).ToList())
                {
                    RemoveItem(subListItem);
                }

                if (isLastPersonRemoved)
                {
                    RemoveItem(listItem);
                }
            }

            // If the row was not found (-1), the first row is picked. If the index now lies past
            // the end, the last row is picked: deleting the third of three guests gives index 2
            // with a count of 2. Otherwise the row now at that index is picked.
            ListItem selectedItem = deletedItemIndex < 0
                ? this.lstOrders.Group.First()
                : deletedItemIndex >= this.lstOrders.Group.Count
                    ? this.lstOrders.Group.Last()
                    : this.lstOrders.Group[deletedItemIndex];

            SelectGuest(selectedItem);

            // Counts the child rows (products and mix rows) under all guests. Bill needs at least
            // one such row and no fast food mode; Cancel is enabled when no rows remain or in fast
            // food mode.
            int countItems = this.lstOrders.Group.Sum(i => i.ChildGroup.Count);
            this.btnBill.Enabled = !GalvoniaPlugin.Instance.IsFastFood && countItems > 0;
            this.btnCancel.Enabled = countItems == 0 || GalvoniaPlugin.Instance.IsFastFood;
        }

        /// <summary>
        /// Items past Added status are ignored without any message.
        /// </summary>
        private void RemoveOrderItem(ListItem listItem, IOrderProductItem item)
        {
            if (item.Status != OrderItemStatus.Added)
            {
                return;
            }

            OrderUpdateStates status = UpdateCurrentOrder();

            if (status == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }
            this.order = this.ExecuteChangesWithApiSafe(() =>
            {
                PluginContext.Operations.DeleteOrderItem(this.order, item, GetLoggedInCredentials());
                return PluginContext.Operations.GetOrderById(this.order.Id);
            });

            if (this.order == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            if (status == OrderUpdateStates.Invalidate)
            {
                InvalidateOrder();
            }
            else
            {
                RemoveItem(listItem);
                // The mix row whose parent is this product is removed together with it.
                ListItem mixListItem = FindMixListItem(item);

                if (mixListItem != null)
                {
                    var mixChildItem = (Tag<MixChildItem>) mixListItem.Tag;
                    mixChildItem.Value.MixGroup.Remove(item);

                    RemoveItem(mixListItem);
                }

                // The product may also be a member of another mix row's group, so it is taken out
                // of the last such row's MixGroup.
                ListItem searchMixItem = GetProductAndMixListItems().LastOrDefault(t => t.Tag is Tag<MixChildItem> tag && tag.Value.MixGroup.Contains(item));
                if (searchMixItem != null)
                {
                    ((Tag<MixChildItem>) searchMixItem.Tag).Value.MixGroup.Remove(item);
                }
            }

            int countItems = this.lstOrders.Group.Sum(i => i.ChildGroup.Count);
            this.btnBill.Enabled = !GalvoniaPlugin.Instance.IsFastFood && countItems > 0;
            this.btnCancel.Enabled = countItems == 0 || GalvoniaPlugin.Instance.IsFastFood;
        }

        /// <summary>
        /// Returns the first product or mix row whose mix tag has this item as ParentProduct, or
        /// null if there is none.
        /// </summary>
        private ListItem FindMixListItem(IOrderProductItem item)
        {
            return GetProductAndMixListItems()
                .FirstOrDefault(t => t.Tag is Tag<MixChildItem> tag && tag.Value.ParentProduct.Equals(item));
        }

        /// <summary>
        /// Tries the top level (guest rows) first, then each guest's direct children, and stops at
        /// the first match; deeper rows such as modifiers are not searched.
        /// </summary>
        private void RemoveItem(ListItem listItem)
        {
            if (this.lstOrders.Group.Remove(listItem))
            {
                return;
            }

            foreach (var group in this.lstOrders.Group)
            {
                if (group.ChildGroup.Remove(listItem))
                {
                    return;
                }
            }
        }

        private void BtnMenuByColumns_Click(object sender, EventArgs e)
        {
            // The logged value shows whether the menu had two items per row before the toggle.
            PluginContext.Log.LogExt("[action] [{0}] Menu by columns: '{1}'. ", this.Device.SerialNumber, this.lstMenu.Group.ItemsPerRow == 2);
            this.lstMenu.Group.ItemsPerRow = this.lstMenu.Group.ItemsPerRow == 2 ? 1 : 2;
        }

        private void BtnMenuByHierarchy_Click(object sender, EventArgs e)
        {
            RefillMenuPage();
        }

        /// <summary>
        /// The button state is set on every call, but the layout is recalculated only when the
        /// stored option actually changes.
        /// </summary>
        private void ShowMenu(bool show)
        {
            PluginContext.Log.LogExt("[action] [{0}] Menu shown: '{1}'. ", this.Device.SerialNumber, show);
            this.btnShowOrHideMenu.Checked = show;

            if (UserOptions.OrderItemsListShown == show)
            {
                return;
            }

            UserOptions.OrderItemsListShown = show;
            SetOrdersListProperties();
        }

        private void SetOrdersListProperties()
        {
            if (UserOptions.OrderItemsListShown)
            {
                this.pnlMenu.Visible = true;
                this.btnShowOrHideMenu.Checked = true;

                // The orders list stretches to 5 pixels above the menu panel; when the menu is
                // hidden, it stretches to 5 pixels above the action bar instead.
                this.lstOrders.Height = this.pnlMenu.Top - this.lstOrders.Top - 5;
            }
            else
            {
                this.pnlMenu.Visible = false;
                this.btnShowOrHideMenu.Checked = false;

                this.lstOrders.Height = this.pnlActionBar.Top - this.lstOrders.Top - 5;
            }
        }

        /// <summary>
        /// Deferred LINQ: rows are built only when the result is enumerated. Guests with no
        /// remaining products get an entry with a null item so they still appear as empty rows.
        /// Grouping by guest and ordering by Rank gives one guest row per guest, in rank order.
        /// </summary>
        private IEnumerable<ListItem> BuildListItemsForOrders()
        {
            var items = order?.GetNotDeletedProducts();
            var guests = order?.Guests.Where(g => !items.Any(i => i.Guest.Equals(g)));
            // Each product group from the API becomes a list of product items, which later decides
            // where mix rows are placed.
            var mixGroups = PluginContext.Operations.GetOrderItemProductGroups(order).Select(i => i.Cast<IOrderProductItem>().ToList());
            return items.Select(i => new
                {
                    guest = i.Guest,
                    item = i
                })
                .Concat(
                    guests.Select(g => new
                        {
                            guest = g,
                            item = (IOrderProductItem) null
                        })
                )
                .GroupBy(i => i.guest)
                .OrderBy(i => i.Key.Rank)
                .Select(item =>
                {
                    var target = this.lstOrders.Group;
                    var result = BuildGuestListItem(target, item.Key);

                    result.ChildGroup.AddRange(item
                        .Where(i => i.item != null)
                        .SelectMany(i => BuildProductToOrderListItem(this.Device, target, i.item, mixGroups, GetItemTemplate(i.item))));
                    return result;
                });
        }

        /// <summary>
        /// Builds a guest row tagged with the guest and fully expanded, using the GuestBill
        /// template while the order is in Bill status.
        /// </summary>
        private ListItem BuildGuestListItem(ListGroup target, IOrderGuestItem guest)
        {
            var result = new ListItem(target.Definition);
            result.Cells[1].Value = guest.Name;
            result.Tag = new Tag<IOrderGuestItem>(guest);
            result.ChildGroup.Definition = target.Definition;
            result.ChildGroup.Definition = target.Definition;
            result.Expand(ExpandCollapseMode.Recursive);
            result.TemplateName = order.Status == OrderStatus.Bill ? "GuestBill" : "Guest";
            return result;
        }

        /// <summary>
        /// A Bill-status order shows every item as Committed. Otherwise, for example,
        /// CookingStarted maps to Printed, Served to Committed, and Added to Default.
        /// </summary>
        private string GetItemTemplate(IOrderProductItem item)
        {
            if (this.order.Status == OrderStatus.Bill)
            {
                return "Committed";
            }

            switch (item.Status)
            {
                case OrderItemStatus.PrintedNotCooking:
                case OrderItemStatus.CookingStarted:
                case OrderItemStatus.CookingCompleted:
                    return "Printed";

                case OrderItemStatus.Served:
                    return "Committed";
            }

            return "Default";
        }

        private object GetCourseImage(IOrderProductItem item)
        {
            int imageIndex = GetCourseImageIndex(item);
            return this.Device.Resources.Images[imageIndex];
        }

        /// <summary>
        /// Returns 92 for a billed order or a served item. Added and PrintedNotCooking items take
        /// the index from CourseImages by course, and any other status returns 41.
        /// </summary>
        private int GetCourseImageIndex(IOrderProductItem item)
        {
            if (this.order.Status == OrderStatus.Bill || item.Status == OrderItemStatus.Served)
            {
                return 92;
            }

            if (item.Status == OrderItemStatus.Added || item.Status == OrderItemStatus.PrintedNotCooking)
            {
                return CourseImages[item.Course];
            }

            return 41;
        }

        /// <summary>
        /// Yields the product row, with its modifier and comment children, and may then yield a mix
        /// row right after it in the same group.
        /// </summary>
        private IEnumerable<ListItem> BuildProductToOrderListItem(IHermesDevice device, ListGroup target, IOrderProductItem item, IEnumerable<List<IOrderProductItem>> mixGroups, string templateName)
        {
            var result = new ListItem(target.Definition);
            result.Cells[0].Value = item.Amount.ToString();
            result.Cells[1].Value = item.Product.GetShortName();
            result.Tag = new Tag<IOrderProductItem>(item);
            result.ChildGroup.Definition = device.Resources.RecordDefinitions["ORDERS_SUB"];
            result.Cells[2].Value = GetCourseImage(item);
            var modifiers = item.AssignedModifiers;
            if (modifiers.Count > 0)
            {
                this.BuildSubOrderToOrdersListItem(device, result.ChildGroup, modifiers, templateName, item.Amount);
            }

            AddCommentInLstOrders(result, item.Comment, templateName);

            if (templateName != null)
            {
                result.TemplateName = templateName;
            }

            yield return result;

            // SingleOrDefault throws if the item belongs to more than one product group.
            var mixGroup = mixGroups.SingleOrDefault(mg => mg.Contains(item));
            if (mixGroup != null)
            {
                // A mix row follows the product when its group has a single member or when the
                // product is not the group's last member: for group [A, B], a mix row follows A
                // but not B.
                if (mixGroup.Count == 1 || !item.Equals(mixGroup.LastOrDefault()))
                {
                    yield return BuildMixItem(item, mixGroup, target.Definition, templateName);
                }
            }
        }

        private ListItem BuildModifierToOrderListItem(IHermesDevice device, ListGroup target, IOrderModifierItem item, string templateName, decimal productAmount)
        {
            var result = new ListItem(target.Definition);
            // Shows the amount per unit of the parent product. An independent amount is shown as
            // it is; otherwise it is divided by the product amount, so 4 on a product amount of 2
            // shows 2. A zero product amount shows 1.
            decimal amount = productAmount == decimal.Zero ? decimal.One : item.AmountIndependentOfParentAmount ? item.Amount : item.Amount / productAmount;
            result.Cells[0].Value = string.Format(GalvoniaMessagesHelper.AmountStringFormat(item.AmountIndependentOfParentAmount), amount);
            result.Cells[1].Value = item.Product.GetShortName();
            result.ChildGroup.Definition = device.Resources.RecordDefinitions["ORDERS_SUB"];
            result.Tag = new Tag<IOrderModifierItem>(item);
            if (templateName != null)
            {
                result.TemplateName = templateName;
            }
            return result;
        }

        private void BuildSubOrderToOrdersListItem(IHermesDevice device, ListGroup listItem, IEnumerable<IOrderModifierItem> modifiers, string templateName, decimal productAmount)
        {
            // Each modifier row takes its definition from the product row's child group that
            // receives it.
            listItem.AddRange(modifiers.Select(m => BuildModifierToOrderListItem(device, listItem, m, templateName, productAmount)));
        }

        private void InitTabs()
        {
            // Selects tab index 3 before filling the root list of item groups.
            this.tabItems.SelectedIndex = 3;
            FillItemGroupsRootList();
        }
    }
}
