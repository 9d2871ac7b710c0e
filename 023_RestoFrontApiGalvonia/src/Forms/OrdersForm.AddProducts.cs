/*
 * Adds products to the open order from the device menu. Taps on menu records move through record
 * sets. A tapped product either opens the modifier picker, when it has modifiers with a minimum
 * amount, or goes to a stop-list check before it is written to the order in an edit session. Order
 * writes run through ExecuteWithRetrySafe: if the order is locked, a LockForm is shown that can
 * rerun the same change, and LockForm_Hidden later adopts the resulting order or leaves the order
 * view. The shared fields order, lockForm, currentGuestItem and messageShown carry state between
 * these calls and their message box callbacks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Text;
using Resto.Front.Api.Galvonia.Modes;
using Resto.Front.Api.Galvonia.Helpers;
using GALVONIA.WelraNor.Config;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Forms;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Common;
using Resto.Front.Api.Data.Device;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Editors;
using Resto.Front.Api.Editors.Stubs;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
    internal sealed partial class OrdersForm : BaseForm
    {
        /// <summary>
        /// Returns true when any group or simple modifier of the product has a minimum amount above
        /// zero. Simple modifiers are fetched only if no group modifier already requires a choice.
        /// A null product throws.
        /// </summary>
        private bool HasRequiredModifiers(IProduct item)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            var groupMods =
                PluginContext.Operations.GetGroupModifiers(item, null);

            if (groupMods.Any(m => m.MinimumAmount > 0))
                return true;

            var simpleMods = PluginContext.Operations.GetSimpleModifiers(item, null);

			if (simpleMods.Any(m => m.MinimumAmount > 0))
				return true;

			return false;
        }

        /// <summary>
        /// Tap-and-hold only shows the item's full name, a plain tap acts on it, and other gesture
        /// types are ignored.
        /// </summary>
        private void Menu_Item_CellGesture(object sender, ListCellGestureEventArgs e)
        {
            if (e.Gesture.Type == GestureType.TapHold)
            {
                ShowFullNameFromMenu(e.Item.Tag);
            }
            else if (e.Gesture.Type == GestureType.Tap)
            {
                MenuItemClick(e);
            }
            
        }

        /// <summary>
        /// The tag is tested against each menu wrapper type in turn, and the first match handles
        /// the tap and returns. Only a tag that matches none of them is treated as a product.
        /// </summary>
        private void MenuItemClick(ListCellGestureEventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Menu record click.", Device.SerialNumber);

            RecordSet menuRecordSet = e.Item.Tag as RecordSet;
            if (menuRecordSet != null)
            {
                PluginContext.Log.LogExt("[action] [{0}] Menu recordset clicked: '{1}'. ", Device.SerialNumber, menuRecordSet.Name);
                FillItemGroupsWithItems(menuRecordSet);                
                return;
            }

            QuickMenuRecordSet quickMenuRecordSet = e.Item.Tag as QuickMenuRecordSet;
            if (quickMenuRecordSet != null)
            {
                PluginContext.Log.LogExt("[action] [{0}] Menu recordset clicked: '{1}'. ", Device.SerialNumber, quickMenuRecordSet.RecordSet.Name);
                FillItemGroupsWithItems(quickMenuRecordSet.RecordSet, true);
                return;
            }

            UpperFolderRecordSet upperFolderWrapper = e.Item.Tag as UpperFolderRecordSet;
            if (upperFolderWrapper != null)
            {
                // A Home wrapper rebuilds the top menu page; any other upper-folder wrapper
                // reopens its own record set.
                if (upperFolderWrapper.Home)
                {
                    RefillMenuPage();
                }
                else
                {
                    FillItemGroupsWithItems(upperFolderWrapper.RecordSet);
                }
                return;
            }

            MenuProductClick(e);
        }

        private void MenuProductClick(ListCellGestureEventArgs e)
        {
            IProduct productClicked = e.Item.Tag as IProduct;
            if (productClicked == null)
            {
                PluginContext.Log.WarnFormat("Unknown menu object {0}", e.Item.Tag);
                return;
            }

            PluginContext.Log.LogExt("[action] [{0}] Menu click on prodict: '{1}'. ", Device.SerialNumber, productClicked.GetShortName());

            // Arguments without a region, or region 0, count as a tap on the cell's main area; any
            // other region is the modifier section of the cell.
            ListCellRegionGestureEventArgs ee = e as ListCellRegionGestureEventArgs;

            if (ee == null || ee.Region == 0)
            {
                // With required modifiers the picker is opened with true, so the product is not
                // added without them; otherwise one unit is added directly.
                if (HasRequiredModifiers(productClicked))
                {
                    PluginContext.Log.LogExt("[action] [{0}] Item has required mods.", Device.SerialNumber);
                    ShowModifiersForProduct(productClicked, e.Gesture.HotPoint, true);
                }
                else
                {
                    AddOrderItem(productClicked, 1);
                }
            }
            else
            {
                // The modifier section opens the picker with false only if the product has any
                // modifiers at all; otherwise the tap does nothing.
                if (PluginContext.Operations.GetGroupModifiers(productClicked, null).Count > 0 ||
                    PluginContext.Operations.GetSimpleModifiers(productClicked, null).Count > 0)
                {
                    PluginContext.Log.LogExt("[action] [{0}] Item mod section click.", Device.SerialNumber);
                    ShowModifiersForProduct(productClicked, e.Gesture.HotPoint, false);
                }
            }            
        }

        /// <summary>
        /// Later type matches overwrite earlier ones. Tags of other types, such as upper-folder
        /// wrappers, leave the name empty, so no message is shown.
        /// </summary>
        private void ShowFullNameFromMenu(object tag)
        {
            string name = String.Empty;
            RecordSet rs = tag as RecordSet;
            if (rs != null)
            {
                name = rs.Name;
            }

            QuickMenuRecordSet qrs = tag as QuickMenuRecordSet;
            if (qrs != null)
            {
                name = qrs.RecordSet.Name;
            }

            IProduct pr = tag as IProduct;
            if (pr != null)
            {
                name = pr.GetShortName();
            }

            if (!String.IsNullOrEmpty(name))
            {
                Device.ShowOkMessage(name);
            }
        }

        /// <summary>
        /// Applies the same choice as a main-area menu tap, for callers that already hold a product
        /// and a touch point.
        /// </summary>
        internal void AddProduct(IProduct item, Point touchLocation)
        {
            if (item == null)
                throw new ArgumentNullException("item");

            if (HasRequiredModifiers(item))
            {
                ShowModifiersForProduct(item, touchLocation, true);
            }
            else
            {
                AddOrderItem(item, 1);
            }
        }

        /// <summary>
        /// Adds one unit with the shared emptyModifiers list through the stop-list check.
        /// </summary>
        private void AddOrderItem(IProduct product, int quantity)
        {
            CheckStopListAndAddProductOrderItem(product, quantity, emptyModifiers);
        }

        private void CheckStopListAndAddProductOrderItem(IProduct product, int amount,
                                                         IList<ModifierWrapper> modifiers)
        {   
            // A missing order leaves the order view; an order in Bill status silently ignores the
            // addition.
            if (order == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            if (order.Status == OrderStatus.Bill)
			{
				return;
			}

            PluginContext.Log.LogExt("[action] [{0}] Adding order item: '{1}'. ModifierWrapper count {2} ",
                Device.SerialNumber, product.GetShortName(), modifiers.Count);

            // The stop-list check gets a single entry: the product at its default scale size with
            // the requested amount.
            IDictionary<ProductAndSize, decimal> productAmounts = new Dictionary<ProductAndSize, decimal> 
            { 
                { new ProductAndSize(product, product.Scale.DefaultSize), amount}
            };
            var result = PluginContext.Operations.CheckStopListProductsSellingRestrictions(productAmounts, GetLoggedInCredentials());

            switch (result.CheckResult)
            {
                case ProductsSellingPossibility.Available:
                    AddProductOrderItem(product, amount, modifiers);
                    break;
                case ProductsSellingPossibility.NotAvailable:
                    // The product name is cut to 24 characters to fit the device message.
                    Device.ShowOkMessage(string.Format(GalvoniaResources.ProductInStopListWarning,
                                                       product.GetShortName().TrimStringSize(24)));
                    break;
                case ProductsSellingPossibility.AvailableWithWarning:
                    // A warning asks for confirmation. Product, amount and modifiers travel in the
                    // message box state because the answer arrives later in
                    // AddItemFromStopListCallback. The prompt is cut to 113 characters.
                    var message = string.Format(GalvoniaResources.AddProductAnyway,
                                                 string.Format(GalvoniaResources.ProductInStopListWarning,
                                                               product.GetShortName().TrimStringSize(24)));
                    var state = new ProductToAdd(product, amount, modifiers);
                    MessageBox.Show(Device, message.TrimStringSize(113),
                                    MessageBoxButtons.YesNo, state,
                                    AddItemFromStopListCallback);
                    break;
            }
        }

        private void AddItemFromStopListCallback(MessageBoxCloseReason reason, object state)
        {
            PluginContext.Log.LogExt("[action] [{0}] Adding item in stop list reason '{1}'", Device.SerialNumber, reason);
            // Only Button3 adds the product; any other close reason drops it.
            if (reason == MessageBoxCloseReason.Button3)
            {
                ProductToAdd productToAdd = (ProductToAdd)state;
                AddProductOrderItem(productToAdd.Product, productToAdd.Amount, productToAdd.Modifiers);
            }
        }

        /// <summary>
        /// messageShown stops a second copy prompt from opening while one is on screen; the
        /// callback clears it whatever the answer.
        /// </summary>
        private void AddOrderItemCopy(IOrderProductItem item)
        {
            if (messageShown)
            {
                return;
            }

            messageShown = true;
            string message = string.Format(GalvoniaResources.AddPrintedItemCopyConfirm, item.Guest.Name, item.Product.GetShortName());
            MessageBox.Show(Device, message.TrimStringSize(113), MessageBoxButtons.YesNo, item, AddOrderItemCopyCallback);
        }

        private void AddOrderItemCopyCallback(MessageBoxCloseReason reason, object state)
        {
            messageShown = false;
            PluginContext.Log.LogExt("[action] [{0}] Adding copy of item in order reason '{1}'", Device.SerialNumber, reason);

            if (reason != MessageBoxCloseReason.Button3)
                return;

            var item = (IOrderProductItem) state;
            // If the original item's guest has no row in the order list, no copy is added.
            var guestItem = GetGuestListItem(item);

            if (guestItem == null)
                return;

            SelectGuest(guestItem);
            // The copy is added as one unit to the original guest, after that guest is selected.
            // Modifiers that are independent of the parent amount keep their amount; the others
            // are divided by the item amount and truncated. For example, an item amount of 2 with
            // a modifier amount of 6 gives 3, and a modifier amount of 5 gives 2.
            CheckStopListAndAddProductOrderItem(item.Product, 1, item.AssignedModifiers.Select(m => new ModifierWrapper(m.Product, 0, m.AmountIndependentOfParentAmount ? (int)m.Amount : (int)(m.Amount / item.Amount), 0, 0, 0, m.ProductGroup)).ToList());
        }

        private ListItem GetGuestListItem(IOrderProductItem item)
        {
            // Assumes every group row tag is a Tag<IOrderGuestItem> and matches the row whose
            // guest equals the item's guest.
            return lstOrders.Group.FirstOrDefault(g => ((Tag<IOrderGuestItem>)g.Tag).Value.Equals(item.Guest));
        }

        private void AddProductOrderItem(IProduct product, int amount, IList<ModifierWrapper> modifiers)
        {
            // Bill status is checked again here because the stop-list callback reaches this method
            // directly.
            if (order.Status == OrderStatus.Bill)
            {
                PluginContext.Log.LogExt("[action] [{0}] Can't add item to bill order.", Device.SerialNumber);
                return;
            }

            PluginContext.Log.LogExt("[action] [{0}] Adding item '{1}'.", Device.SerialNumber, product.GetShortName());

            // Outside fast-food mode, adding an item enables printing and billing.
            if (!GalvoniaPlugin.Instance.IsFastFood)
            {
                btnPrint.Enabled = true;
                btnBill.Enabled = true;
            }

            // Local edits are pushed first; a Conflict result leaves the order view without adding
            // anything.
            var state = UpdateCurrentOrder();

            if (state == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            var changes = string.Empty;
            IOrderProductItem productItem = null;
            // The id is captured so the lambda refetches the order each time it runs, including
            // reruns from the lock form, instead of using the stored order.
            Guid orderId = order.Id;
            // The field is replaced by the lambda's result. It becomes null when the order cannot
            // be fetched or is locked.
            order = ExecuteWithRetrySafe(
                () =>
                {
                    var orderNow = TryGetOrderByIdOrShowError(PluginContext.Operations, orderId);

                    if (orderNow == null)
                        return null;

                    IEditSession editSession = PluginContext.Operations.CreateEditSession();
                    // The guest is read from the currently selected guest row at the moment the
                    // lambda runs.
                    IOrderGuestItem guestItem = ((Tag<IOrderGuestItem>)currentGuestItem.Tag).Value;

                    var sb = new StringBuilder();

                    INewOrderProductItemStub item = editSession.AddOrderProductItem(amount, product, orderNow, guestItem);

                    // Builds the change summary shown on the lock form, e.g. "2 × name" followed
                    // by "- 1 × modifier" for each modifier.
                    sb.AppendLine(string.Format("{0} × {1}", amount, product.GetShortName()));

                    foreach (var mod in modifiers)
                    {
                        PluginContext.Log.LogExt("[action] [{0}] Adding mod '{1}'.", Device.SerialNumber, mod.Product.GetShortName());

                        editSession.AddOrderModifierItem(
                            mod.Amount,
                            mod.Product,
                            mod.ProductGroup,
                            orderNow,
                            item);

                        sb.AppendLine(string.Format("- {0} × {1}", mod.Amount, mod.Product.GetShortName()));

                    }

                    // The summary is cut to 113 characters and passed to the lock form lazily
                    // through the changes closure.
                    changes = sb.ToString().TrimStringSize(113);
                    ISubmittedEntities submittedEntities = PluginContext.Operations.SubmitChanges(editSession, GetLoggedInCredentials());
                    // Resolves the stub into the saved item so a list row can be built for it.
                    productItem = submittedEntities.Get(item);

                    return PluginContext.Operations.GetOrderById(orderId);
                }, () => changes);

            // When a lock form was opened, LockForm_Hidden handles the result, so nothing more
            // happens here.
            if (lockForm != null)
                return;

            if (order == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            // An Invalidate state rebuilds the whole order view. Otherwise only the new item's row
            // is appended under the current guest and scrolled into view.
            if (state == OrderUpdateStates.Invalidate)
            {
                InvalidateOrder();
            }
            else
            {
                CollectionsHelper.AddRange(currentGuestItem.ChildGroup,
                                           BuildProductToOrderListItem(Device, lstOrders.Group, productItem,
                                                                       Enumerable.Empty<List<IOrderProductItem>>(), null));
                currentGuestItem.ChildGroup.Last().EnsureVisible();
            }

            // Cancel stays enabled after adding only in fast-food mode.
            btnCancel.Enabled = GalvoniaPlugin.Instance.IsFastFood;

            PluginContext.Log.LogExt("[action] [{0}] Item added '{1}'.", Device.SerialNumber, product.GetShortName());
        }

        /// <summary>
        /// Wraps the lock handling in ExecuteChangesWithApiSafe, so lock retries and other API
        /// failures are handled at separate levels.
        /// </summary>
        private IOrder ExecuteWithRetrySafe(Func<IOrder> func, Func<string> changeMessage)
        {
            return
                this.ExecuteChangesWithApiSafe(() => ExecuteWithRetryOnOrderLock(func, changeMessage));
        }

        /// <summary>
        /// On a lock exception, the lock form is given the same func to retry, and null is
        /// returned. Other exceptions reach the outer wrapper.
        /// </summary>
        private IOrder ExecuteWithRetryOnOrderLock(Func<IOrder> func, Func<string> changeMessage)
        {
            try
            {
                return func.Invoke();
            }
            catch (EntityAlreadyInUseException ex)
            {
                var lockMessage = GetLockedMessage(ex);
                ShowLockForm(func, lockMessage, changeMessage);
            }
            return null;
        }

        /// <summary>
        /// Terminal and user both known gives a message with both; terminal only gives a terminal
        /// message. Without a terminal name, the common text is used even if a user is known.
        /// </summary>
        private static string GetLockedMessage(EntityAlreadyInUseException ex)
        {
            if (ex.LockedTerminalName != null)
            {
                return ex.LockedUser != null
                           ? string.Format(GalvoniaResources.OrderLockedOnTerminalByUser, ex.LockedTerminalName,
                                           ex.LockedUser.Name)
                           : string.Format(GalvoniaResources.OrderLockedOnTerminal, ex.LockedTerminalName);
            }
            return GalvoniaResources.OrderLockedCommon;
        }

        private void ShowLockForm(Func<IOrder> func, string lockMessage, Func<string> changeMessage)
        {
            // The non-null lockForm field is what makes AddProductOrderItem return early until the
            // form is hidden.
            lockForm = FormManager.GetForm<LockForm>();
            lockForm.Hidden += LockForm_Hidden;
            lockForm.Show(changeMessage.Invoke(), lockMessage, func);
        }

        /// <summary>
        /// The handler unsubscribes and clears lockForm before acting, and the null guard ignores
        /// repeated events. A non-null resulting order is adopted and redrawn; otherwise the order
        /// view is left.
        /// </summary>
        private void LockForm_Hidden(object sender, EventArgs e)
        {
            if (lockForm == null)
                return;

            lockForm.Hidden -= LockForm_Hidden;

            IOrder orderAfterChanges = lockForm.OrderAfterChanges;
            lockForm = null;

            if (orderAfterChanges != null)
            {
                order = orderAfterChanges;
                InvalidateOrder();                
            }
            else
            {
                CleanUpAndExitFromOrder();
            }
        }
    }    
}
