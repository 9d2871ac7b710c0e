/*
 * Handles touch gestures on the rows of an order list. It also rebuilds that list, the header and
 * the quick-menu tabs. OrderItem_Touch checks the row's tag type and sends the gesture to one of
 * these actions: select or move a guest, show a comment, edit modifiers, serve an item or change
 * its course, or change its quantity. Several paths first call UpdateCurrentOrder to refresh the
 * shared order field. On a Conflict, or on a null result from an API call, they call
 * CleanUpAndExitFromOrder to leave the order. Steps that need confirmation show a MessageBox with
 * a state object, and the callback makes the change only when the close reason is BtnCntr.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Extensions;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;
using Resto.Front.Api.ServerApi.Responses;
using Resto.Front.Api.Data.View;
using Resto.Front.Api.Editors.Exceptions;
using Resto.Front.Api.Data.Orders.Payments;
using Resto.Front.Api.Data.Menu;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Editors;
using Resto.Front.Api.Editors.Stubs;
using Resto.Front.Api.Galvonia.Helpers.FinalAssembling;
using Resto.Front.Api.Galvonia.Hermes.Forms;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Forms;
using ListItem = GALVONIA.WelraNor.Hermes.Forms.ListItem;
using TextWidget = GALVONIA.WelraNor.Hermes.Forms.TextWidget;
using Resto.Front.Api.Galvonia.Hermes.Veneers;

namespace Resto.Front.Api.Galvonia.Forms
{
    internal sealed partial class OrdersForm : BaseForm
    {
        #region Private Methods

        /// <summary>
        /// Rebuilds every row from the current order. The selected guest row is kept only if the
        /// rebuilt group still contains it; otherwise the first row is selected. First() throws on
        /// an empty group, so BuildListItemsForOrders must yield at least one row.
        /// </summary>
        private void InvalidateOrder()
        {
            lstOrders.Group.Clear();
            lstOrders.Group.AddRange(BuildListItemsForOrders());

            if (currentGuestItem == null || !lstOrders.Group.Contains(currentGuestItem))
            {
                SelectGuest(lstOrders.Group.First());
            }
        }

        /// <summary>
        /// Chooses one of three headers. An order with no tables shows the new-order header with
        /// the user name. An order in Bill status shows the bill header. Any other order shows the
        /// first table number, the order number and the user name.
        /// </summary>
        private void SetHeader()
        {
            if (order.Tables == null || order.Tables.IsEmpty())
            {
                lblHeader.Text = string.Format(
                    GalvoniaResources.OrderFormNewHeaderFormat,
                    GetLoggedInUser().Name);
            }
            else if (order.Status == OrderStatus.Bill)
            {
                lblHeader.Text = GalvoniaResources.OrderFormBillHeader;
            }
            else
            {
                lblHeader.Text = string.Format(GalvoniaResources.OrderFormHeaderFormat, 
                    order.Tables.First().Number, order.Number, GetLoggedInUser()?.Name);
            }
        }
        
        /// <summary>
        /// Looks up the device's TableFastMenu data by the current section id and stores the result
        /// in the quickMenu field. The cast assumes the key exists and holds a dictionary keyed by
        /// section Guid.
        /// </summary>
        private void FillQuickMenu()
        {
            PluginContext.Log.LogExt("[action] [{0}] Update quick menu.", Device.SerialNumber);
            quickMenu = null;
            if (((IDictionary<Guid, IList<RecordSet>>)Device.GetDeviceData()["TableFastMenu"]).TryGetValue(section.Id, out quickMenu) && quickMenu.Count > 0)
            {
                // Pages are filled from index 2 downward. The first non-empty record set names
                // page 2, the next page 1, then page 0, so only three non-empty sets fit. Each
                // caption is the set name with its first 36 characters dropped.
                int tabIndex = 2;
                foreach (var rs in quickMenu.Where(p => p.Count > 0))
                {
                    tabItems.Pages[tabIndex--].Text = rs.Name.Substring(36);
                }
                tabItems.Visible = true;
                // While the tabs are visible, the menu list is shifted right and narrowed to leave
                // room for them. The else branch restores the full width.
                lstMenu.Left = 29;
                lstMenu.Width = 243;
            }
            else
            {
                tabItems.Visible = false;
                lstMenu.Left = 5;
                lstMenu.Width = 262;
            }
        }

        /// <summary>
        /// Handles a gesture on cell 2 of a product row. The result depends on the item's status.
        /// Served items are ignored. NotCooking items get a serve confirmation handled by
        /// ServeItemCallback. Printed or Sent items are served at once. Items with any other status
        /// have their kitchen course changed.
        /// </summary>
        private void ChangeOrderProductStatusOrCourse(IRecord listItem, GestureType type)
        {
            IOrderProductItem item = ((Tag<IOrderProductItem>) listItem.Tag).Value;
            switch (item.Status)
            {
                case OrderItemStatus.Served:
                    break;
                case OrderItemStatus.NotCooking:
                {
                    var msg = string.Format(GalvoniaResources.PrintedNotCookingItemFormat, (int) item.Course);
                    MessageBox.Show(Device, GalvoniaMessagesHelper.TrimStringSize(msg),
                            MessageBoxButtons.SkipCancel, item, ServeItemCallback);
                    break;
                }
                case OrderItemStatus.Printed:
                case OrderItemStatus.Sent:
                    // The order is refreshed before serving. If it was reloaded (Invalidate), the
                    // item is found again by Id. The form exits if the item is gone or its status
                    // no longer matches, because the served item must be the current version.
                    switch (UpdateCurrentOrder())
                    {
                        case OrderUpdateStates.Invalidate:
                            IOrderProductItem newItem =
                                (IOrderProductItem) order.Items.SingleOrDefault(p => p.Id == item.Id);
                            if (newItem == null || 
                                    newItem.Status != item.Status)
                            {
                                CleanUpAndExitFromOrder();
                                return;
                            }
                            item = newItem;
                            break;
                        case OrderUpdateStates.Conflict:
                            CleanUpAndExitFromOrder();
                            return;
                    }
                    if (GalvoniaPlugin.Instance.Config.EnableActionLog)
                    {
                        PluginContext.Log.InfoFormat("[action] [{0}] Serve item: '{1}'.", Device.SerialNumber, item.Product.GetShortName());
                    }
                    // ServeOrder returns the updated item. A null result, or a conflict on the
                    // refresh that follows, ends the session.
                    item = PluginContext.Operations.ServeOrder(order, item, GetLoggedInCredentials());
                    if (item == null || UpdateCurrentOrder() == OrderUpdateStates.Conflict)
                    {
                        CleanUpAndExitFromOrder();
                        return;
                    }
                    // Each row keeps its marked state when its tag is replaced, so a multi-row
                    // selection survives the update.
                    listItem.Tag = new Tag<IOrderProductItem>(item, ((IMarkable)listItem.Tag).IsMarked);
                    listItem.Cells[2].Value = GetCourseImage(item);
                    // If a mix row is linked to this product, its ParentProduct is pointed at the
                    // new item and the product row's template is recalculated.
                    ListItem mix = FindMixListItem(item);
                    if (mix != null)
                    {
                        ((Tag<MixChildItem>)mix.Tag).Value.ParentProduct = item;
                        listItem.TemplateName = GetItemTemplate(item);
                    }
                    break;
                default:
                    if (section.KitchenCoursesEnabled)
                    {
                        // Courses cycle through 0..maxCourse, where maxCourse is at least 4. With
                        // maxCourse 4, amount is 5. Swiping up or left goes 3→4 and 4→0. Swiping
                        // down adds maxCourse and takes the remainder, which steps back by one:
                        // 0→4, 3→2. Any other gesture leaves the course unchanged, but the change
                        // is still submitted.
                        int newCourse = (int)item.Course;
                        int maxCourse = Math.Max(PluginContext.Operations.GetHostTerminalsGroup().MaxCourseNumber, 4);
                        const int offset = 1;
                        int amount = maxCourse + offset;
                        switch (type)
                        {
                            case GestureType.FingerBottomToTop:
                            case GestureType.FingerRightToLeft:
                                newCourse++;
                                newCourse %= amount;
                                break;
                            case GestureType.FingerTopToBottom:
                                newCourse += maxCourse;
                                newCourse %= amount;
                                break;
                        }
                        PluginContext.Log.LogExt("[action] [{0}] Change course item: '{1}'. Prev course '{2}', new '{3}' ",
                            Device.SerialNumber,
                            item.Product.GetShortName(),
                            item.Course,
                            newCourse);

                        // The course change is applied and the order is reloaded inside
                        // ExecuteChangesWithApiSafe. A null result is treated as failure and
                        // leaves the order.
                        order = this.ExecuteChangesWithApiSafe(() =>
                        {
                            PluginContext.Operations.ChangeOrderCookingItemCourse((OrderItemCourse)newCourse, item, order, this.GetLoggedInCredentials());
                            return PluginContext.Operations.GetOrderById(order.Id);
                        });

                        if (order == null)
                        {
                            CleanUpAndExitFromOrder();
                            return;
                        }

                        IOrderProductItem newItem =
                                (IOrderProductItem)order.Items.SingleOrDefault(p => p.Id == item.Id);
                        listItem.Tag = new Tag<IOrderProductItem>(newItem, ((IMarkable)listItem.Tag).IsMarked);
                        listItem.Cells[2].Value = GetCourseImage(newItem);
                    }                    
                    break;
            }
        }

        /// <summary>
        /// Changes a product's quantity from a swipe outside the course cell. Orders in Bill status
        /// accept no quantity changes; they return after the log entry.
        /// </summary>
        private void ChangeQuantity(ListItem listItem, GestureType type)
        {
            if (order == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            IOrderProductItem item = ((Tag<IOrderProductItem>) listItem.Tag).Value;

            PluginContext.Log.LogExt("[action] [{0}] Change quantity item: '{1}'. ",
                Device.SerialNumber,
                item.Product.GetShortName());

            if (order.Status == OrderStatus.Bill)
            {
                return;
            }

            switch (type)
            {
                case GestureType.FingerBottomToTop:
                case GestureType.FingerRightToLeft:
                    // Adding is suppressed while delete mode is checked. An item that is no longer
                    // New cannot have its amount edited, so a copy is added instead. A New item's
                    // amount goes up by one.
                    if (!btnDeleteItem.Checked)
                    {
                        if (item.Status != OrderItemStatus.New)
                        {
                            AddOrderItemCopy(item);
                        }
                        else
                        {
                            ChangeAmount(new Dictionary<ListItem, IOrderProductItem>()
                            { 
                                { listItem, item } 
                            }, item.Amount + 1);
                        }
                    }
                    break;
                case GestureType.FingerTopToBottom:
                    // A swipe down only affects New items. Amount 3 becomes 2, while amount 1
                    // deletes the row instead of reaching zero.
                    if (item.Status == OrderItemStatus.New)
                    {
                        if (item.Amount > 1)
                        {
                            ChangeAmount(new Dictionary<ListItem, IOrderProductItem>()
                            { 
                                { listItem, item } 
                            }, item.Amount - 1);
                        }
                        else
                        {
                            DeleteOrderItem(listItem);
                        }
                    }
                    break;
                case GestureType.FingerLeftToRight:
                case GestureType.FingerStillRight:
                    if (item.Status == OrderItemStatus.New)
                    {
                        DeleteOrderItem(listItem);
                    }
                    break;
            }
        }

        /// <summary>
        /// The tag type decides what a touch does, checked in this order: guest, comment, modifier,
        /// mix child, product. Touches on mix child rows and on rows with an unknown tag are
        /// ignored.
        /// </summary>
        private void OrderItem_Touch(object sender, ListItem listItem, int cellIndex, GestureType type)
        {
            var guestTag = listItem.Tag as Tag<IOrderGuestItem>;
            if (guestTag != null)
            {
                // A touch on the left without movement moves the guest to a new order; any other
                // gesture selects the guest.
                if (type == GestureType.FingerOnLeftWithoutMoving)
                {
                    MoveGuestToNewOrder(guestTag.Value);
                }
                else
                {
                    SelectGuest(listItem);
                }
                return;
            }

            var itemComment = listItem.Tag as Tag<IOrderCookingItemComment>;
            if (itemComment != null)
            {
                // A comment row has no product of its own. Its owner is the product or mix row
                // whose ChildGroup contains it, and that row's tag is passed to the comment form.
                ListItem itemChild = (from i in GetProductAndMixListItems() where i.ChildGroup.Contains(listItem) select i).FirstOrDefault();
                if (itemChild == null)
                {
                    return;
                }
                PluginContext.Log.LogExt("[action] [{0}] Show comment for product '{1}'. ", Device.SerialNumber, itemChild.Tag);
                ShowCommentForm(itemChild.Tag as Tag<IOrderProductItem>);
                return;
            }

            var modifier = listItem.Tag as Tag<IOrderModifierItem>;
            if (modifier != null)
            {
                EditModifiers(GetProductOrderItem(listItem));
                return;
            }

            var mixTag = listItem.Tag as Tag<MixChildItem>;
            if (mixTag != null)
            {
                return;
            }

            var tag = listItem.Tag as Tag<IOrderProductItem>;
            if (tag == null)
            {
                return;
            }
            
            // On a product row, a still touch on the left shows the product name, and cell 2 is
            // the status/course cell. Every other touch counts as a quantity gesture.
            if (type == GestureType.FingerOnLeftWithoutMoving)
            {
                Device.ShowOkMessage(tag.Value.Product.GetShortName());
            }
            else if (cellIndex == 2)
            {
                ChangeOrderProductStatusOrCourse(listItem, type);
            }
            else
            {
                ChangeQuantity(listItem, type);
            }
        }

        /// <summary>
        /// Asks before moving a guest out of the order, passing the guest as callback state. Orders
        /// in Bill status are left unchanged.
        /// </summary>
        private void MoveGuestToNewOrder(IOrderGuestItem guest)
        {
            if (order.Status == OrderStatus.Bill)
            {
                return;
            }

            var msg = string.Format(GalvoniaResources.MoveGuestToNewOrder, guest.Name);

            MessageBox.Show(Device, msg.TrimStringSize(), MessageBoxButtons.SkipCancel, guest, MoveGuestToNewOrderCallback);
        }

        /// <summary>
        /// Runs only on BtnCntr. Everything is built in one edit session and submitted together. A
        /// new order on the same tables, with its own origin name and guest, is created with
        /// persistImmediately false. The guest's items are then moved into it.
        /// </summary>
        private void MoveGuestToNewOrderCallback(MessageBoxCloseReason reason, object state)
        {
            if (reason != MessageBoxCloseReason.BtnCntr)
            {
                return;
            }

            var guest = (IOrderGuestItem)state;
            var newOrder = this.ExecuteChangesWithApiSafe(() =>
            {
                var creds = GetLoggedInCredentials();
                IEditSession editSession = PluginContext.Operations.CreateEditSession();
                var newOrderStub = editSession.CreateOrder(order.Tables, persistImmediately: false, user: null);
                editSession.ChangeOrderOriginName("Galvonia", newOrderStub);
                var newGuestOrderStub = editSession.AddOrderGuest(guest.Name, newOrderStub);
                var orderItems = order.Items.Where(p => p.Guest.Equals(guest)).ToList();
                // If the guest has no items, nothing is submitted and the current order is
                // returned. The identity check below then ends the callback without navigation.
                if (orderItems.Count == 0)
                {
                    return order;
                }
                foreach (var item in orderItems)
                {
                    editSession.MoveOrderItemToAnotherOrder(item, order, newGuestOrderStub, newOrderStub);
                }

                var changesResult = PluginContext.Operations.SubmitChanges(editSession, creds);
                // The submit result maps the unsaved stub to the created order, and the form
                // switches to that order.
                return changesResult.Get(newOrderStub);
            });

            if (newOrder == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            if (order == newOrder)
            {
                return;
            }

            PluginContext.Log.LogExt("[action] [{0}] Navigate to new subtable order: '{1}'.", Device.SerialNumber, newOrder.Id);
            SelectAnotherOrder(newOrder);
        }

        /// <summary>
        /// Deletes the rows chosen in delete mode one at a time. Each row goes through the same
        /// checks as a single delete.
        /// </summary>
        private void Btn_DeleteItemClick(object sender, Resto.Front.Api.Galvonia.Helpers.EventArgs<List<ListItem>> e)
        {
            foreach (var li in e.Value)
            {
                DeleteOrderItem(li);
            }
        }

        /// <summary>
        /// Sends guest rows to DeleteGuest and mix rows to DeleteMix. Product rows can be removed
        /// only while their status is New; otherwise the user gets a message and the row stays.
        /// </summary>
        private void DeleteOrderItem(ListItem listItem)
        {
            var guestTag = listItem.Tag as Tag<IOrderGuestItem>;
            if (guestTag != null && guestTag.Value != null)
            {
                DeleteGuest(listItem, guestTag.Value);
                return;
            }

            var mixTag = listItem.Tag as Tag<MixChildItem>;
            if (mixTag != null)
            {
                DeleteMix(mixTag.Value);
                return;
            }

            var itemTag = listItem.Tag as Tag<IOrderProductItem>;
            if (itemTag == null || itemTag.Value == null)
            {
                return;
            }

            IOrderProductItem item = itemTag.Value;

            if (item.Status != OrderItemStatus.New)
            {
                PluginContext.Log.LogExt("[action] [{0}] Cannot remove item: '{1}'. Item status '{2}'", Device.SerialNumber, item.Product.GetShortName(), item.Status);
                Device.ShowOkMessage(GalvoniaResources.CantDeletePrintedItem);
                return;
            }
            PluginContext.Log.LogExt("[action] [{0}] Removing item: '{1}'. ", Device.SerialNumber, item.Product.GetShortName());
            RemoveOrderItem(listItem, item);
        }

        /// <summary>
        /// A mix can be split only if its group is non-empty and its parent product is still New.
        /// Otherwise the product names, joined with the separator, are shown in a cannot-split
        /// message. If splitting is allowed, a confirmation is shown and the mix item is passed as
        /// callback state.
        /// </summary>
        private void DeleteMix(MixChildItem mixItem)
        {
            if (mixItem.MixGroup.Count == 0 || mixItem.ParentProduct.Status != OrderItemStatus.New)
            {
                string msg = string.Format(
                    GalvoniaResources.CannotSplitMixGroup,
                        string.Join(GalvoniaResources.MixGroupSeparator,
                            mixItem.MixGroup.Select(p => p.Product.Name)));
                Device.ShowOkMessage(msg);
            }
            else
            {
                string msg = string.Format(
                GalvoniaResources.SplitMixGroup, string.Join(
                    GalvoniaResources.MixGroupSeparator,
                        mixItem.MixGroup.Select(p => p.Product.Name)));

                MessageBox.Show(Device, msg.TrimStringSize(), MessageBoxButtons.SkipCancel, mixItem, DeleteMixCallback);
            }
        }

        /// <summary>
        /// Runs only on BtnCntr. The order is refreshed first and a conflict ends the session. The
        /// update state is kept because it later decides how the list is updated.
        /// </summary>
        private void DeleteMixCallback(MessageBoxCloseReason reason, object state)
        {
            if (reason != MessageBoxCloseReason.BtnCntr)
            {
                return;
            }

            var item = (MixChildItem) state;

            var updateState = UpdateCurrentOrder();
            if (updateState == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            ICredentials credentials = GetLoggedInCredentials();
            // The mix group and credentials are captured before the call, because the order field
            // is overwritten with the call's result.
            var mixGroup = item.MixGroup;
            order = this.ExecuteChangesWithApiSafe(() => PluginContext.Operations.RemoveOrderMixItems(mixGroup, true, false, order,  
                credentials));
            if (order == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            // Delete mode is switched off once the mix removal succeeds.
            btnDeleteItem.Checked = false;

            // If the refresh reloaded the order, the existing rows may be stale, so the whole list
            // is rebuilt instead of removing single rows.
            if (updateState == OrderUpdateStates.Invalidate)
            {
                InvalidateOrder();
                return;
            }

            // Removes the product rows whose Id is in the mix group, and the mix rows whose
            // MixGroup is the captured group under ==. ToList materializes the matches before
            // RemoveItem changes the rows being enumerated.
            foreach (var mixListItem in GetProductAndMixListItems().Where(li =>
            {
                var productTag = li.Tag as Tag<IOrderProductItem>;
                if (productTag != null)
                {
                    return productTag.Value != null && mixGroup.Any(p => p.Id == productTag.Value.Id);
                }
                var mixTag = li.Tag as Tag<MixChildItem>;
                return mixTag != null && mixTag.Value.MixGroup == mixGroup;
            }).ToList())
            {
                RemoveItem(mixListItem);
            }
        }

        #endregion

    }
}
