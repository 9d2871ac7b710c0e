/*
 * Button handlers and list helpers for the orders screen shown on a device. Items the user marks
 * in the order list feed the quantity and comment actions. A quantity change refreshes the order,
 * submits an edit session and rewrites the affected rows. OK prints unprinted items when the
 * terminal group asks for it and then leaves the order. In fast-food mode, leaving reopens or
 * creates an order for the logged-in user, and going back asks about logout instead of deleting
 * the order. The handlers share the form's order, its list and its flags, which ClearData resets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Resto.Front.Api.Data.Brd;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;
using Resto.Front.Api.UI;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Events;
using GALVONIA.WelraNor.Hermes.Forms;
using ListItem = GALVONIA.WelraNor.Hermes.Forms.ListItem;
using MessageBox = GALVONIA.WelraNor.Hermes.Forms.MessageBox;
using WaitBox = GALVONIA.WelraNor.Hermes.Forms.WaitBox;

namespace Resto.Front.Api.Galvonia.Forms
{
    sealed partial class OrdersForm : BaseForm
    {
        void BtnQuantity_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Quantity click.", Device.SerialNumber);
            var selectedItems = GetSelectedOrderItems();
            if (selectedItems.Count == 0)
            {
                PluginContext.Log.LogExt("[action] [{0}] No selected items. Can't change quantity.", Device.SerialNumber);
                Device.ShowOkMessage(GalvoniaResources.SelectSomething);
                return;
            }

            // The handler is attached before Show so that closing the quantity form always reaches
            // QuantityForm_Hidden; it detaches itself there, so repeated clicks don't stack
            // subscriptions on the shared form instance.
            var quantityForm = FormManager.GetForm<QuantityForm>();
            quantityForm.Hidden += QuantityForm_Hidden;
            quantityForm.Show(selectedItems);
        }

        void QuantityForm_Hidden(object sender, EventArgs eventArgs)
        {
            PluginContext.Log.LogExt("[action] [{0}] Quantity form hidden.", Device.SerialNumber);
            var quantityForm = (QuantityForm)sender;
            quantityForm.Hidden -= QuantityForm_Hidden;
            // With no new quantity (form dismissed) nothing is changed, but the selection is still
            // cleared below.
            if (quantityForm.NewQuantity.HasValue)
            {
                var listItemWithProducts = new Dictionary<ListItem, IOrderProductItem>();
                foreach (ListItem li in quantityForm.ListItems)
                {
                    // Rows whose tag is not a product tag (such as mix rows) or whose product is
                    // null are skipped, so only real product rows are sent to ChangeAmount.
                    var tag = li.Tag as Tag<IOrderProductItem>;
                    if (tag != null && tag.Value != null)
                        listItemWithProducts.Add(li, tag.Value);
                }
                // The quantity is rounded to three decimals, e.g. 1.23456 becomes 1.235. If
                // ChangeAmount fails the method returns early, because the order may already have
                // been left and the list cleared, so unmarking is skipped.
                if (!ChangeAmount(listItemWithProducts, Math.Round(quantityForm.NewQuantity.Value, 3)))
                    return;
            }
            UnmarkSelection();
        }

        void BtnShowOrHideMenu_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Show menu '{1}'.", Device.SerialNumber, btnShowOrHideMenu.Checked);
            // The toggle state is stored in user options before the list is re-laid out, so the
            // choice persists beyond this form.
            UserOptions.OrderItemsListShown = btnShowOrHideMenu.Checked;
            SetOrdersListProperties();
        }

        void BtnCancel_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Go back click.", Device.SerialNumber);
            // Fast-food mode asks for logout confirmation; otherwise the selection helper is reset
            // and the order is deleted.
            if (GalvoniaPlugin.Instance.IsFastFood)
            {
                MessageBox.Show(Device, GalvoniaResources.LogoutMessage, MessageBoxButtons.YesNo, null, LogoutAnswer);
            }
            else
            {
                selHelper.Reset();
                DeleteOrder();
            }
        }

        void LogoutAnswer(MessageBoxCloseReason reason, object state)
        {
            PluginContext.Log.LogExt("[action] [{0}] Logout reason '{1}'.", Device.SerialNumber, reason);
            // Only an explicit Yes logs out; any other close reason leaves the screen unchanged.
            if (reason == MessageBoxCloseReason.Closed_Yes)
            {
                ClearData();
                NavigateTo<LoginForm>();
            }
        }

        private void CleanUpAndExitFromOrder()
        {
            PluginContext.Log.LogExt("[action] [{0}] Clean Up And Exit From Order.", Device.SerialNumber);
            // State is cleared first so the next screen never sees the previous order or its rows.
            ClearData();
            if (GalvoniaPlugin.Instance.IsFastFood)
            {
                // An open order already held by the logged-in waiter is reused. Only when none
                // exists is an empty order with one guest created and submitted. A null result
                // from the safe wrapper sends the user back to login.
                var newOrder = PluginContext.Operations.GetOpenOrdersWithWaiters().FirstOrDefault(o => o.Waiter.Equals(GetLoggedInUser())) ??
                               ExecuteChangesWithApiSafe(() =>
                               {
                                   var editSession = PluginContext.Operations.CreateEditSession();
                                   // Прокидываем заказ анонимному кельнеру - иначе его не увидит
                                   // кассир.
                                   var fastOrderStub = editSession.CreateOrder();
                                   editSession.ChangeOrderOriginName("Galvonia", fastOrderStub);
                                   editSession.AddOrderGuest(null, fastOrderStub);
                                   return PluginContext.Operations.SubmitChanges(editSession, GetLoggedInCredentials()).Get(fastOrderStub);
                               });
                if (newOrder == null)
                {
                    NavigateTo<LoginForm>();
                }
                else
                {
                    OpenOrder(newOrder);
                }
            }
            else
            {
                NavigateTo<TablesForm>();
            }
        }

        void ClearData()
        {
            order = null;
            modifiersFormShown = false;
            // Clearing the list group drops all rows, including the child rows for comments and
            // mixes.
            lstOrders.Group.Clear();
        }

        void BtnOK_Click(object sender, EventArgs e)
        {
            // btnOkChecked blocks a second OK click while printing and navigation are still
            // running from the first.
            if (btnOkChecked)
                return;

            PluginContext.Log.LogExt("[action] [{0}] Ok Click.", Device.SerialNumber);
            btnOkChecked = true;
            if (PrintOnExit())
                CleanUpAndExitFromOrder();
            btnOkChecked = false;
        }

        bool PrintOnExit()
        {
            // Without an order there is nothing to print, so leaving is allowed.
            if (order == null)
                return true;
            PluginContext.Log.LogExt("[action] [{0}] Print order on exit '{1}'.", Device.SerialNumber, order.Id);
            if (PrintOrderIfConfigured())
                return true;

            // The error is shown whenever printing fails. The order may already have been left
            // inside PrintOrderIfConfigured.
            Device.ShowOkMessage(GalvoniaResources.PrintOrdersError);
            return false;
        }

        bool PrintOrderIfConfigured()
        {
            // When the terminal group does not require printing on exit, this counts as success.
            if (!PluginContext.Operations.GetHostTerminalsGroup().ServicePrintOnOrderExit)
                return true;

            var credentials = GetLoggedInCredentials();
            var items = order?.GetNotPrintedProducts();

            // Only items not yet printed are sent, so leaving twice does not reprint the same
            // lines.
            if (items.Count > 0)
            {
                if (ExecuteChangesWithApiSafe(() =>
                    {
                        PluginContext.Operations.PrintOrderItems(order, items.ToList(), credentials);
                        return true;
                    }) == false)
                {
                    // If the API call fails, the order is left here and false is returned, so the
                    // caller shows the print error instead of exiting again.
                    CleanUpAndExitFromOrder();
                    return false;
                }
            }

            return true;
        }

        bool ChangeAmount(Dictionary<ListItem, IOrderProductItem> listItemWithProducts, decimal amount)
        {
            // The order is refreshed before editing. On a conflict the screen is left, because the
            // local rows no longer match the order.
            var preAction = UpdateCurrentOrder();
            if (preAction == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return false;
            }

            // After an invalidating refresh, any selected product that is no longer in the order
            // aborts the change, since it could not be edited.
            if (preAction == OrderUpdateStates.Invalidate && listItemWithProducts.Any(kvp=> order.Items.SingleOrDefault(p => p.Id == kvp.Value.Id) == null))
            {
                CleanUpAndExitFromOrder();
                return false;
            }

            // The id is taken before the retry block, because order is overwritten with that
            // block's result.
            var orderId = order.Id;
            string changes = string.Empty;
            // Each retry builds a new edit session and change text. The second delegate gives the
            // wrapper the latest description of the changes.
            order = ExecuteWithRetrySafe(() =>
            {
                var sb = new StringBuilder();
                changes = sb.ToString().TrimStringSize();
                var editSession = PluginContext.Operations.CreateEditSession();
                foreach (var listItemWithProduct in listItemWithProducts)
                {
                    PluginContext.Log.LogExt(
                                "[action] [{0}]Change amount item '{1}', new amount '{2}'.",
                                Device.SerialNumber,
                                listItemWithProduct.Value.Product.GetShortName(),
                                amount);

                    // Each line records the difference from the current amount, e.g. new amount 3
                    // on an item with amount 1 gives "2 × name".
                    sb.AppendLine($"{amount - listItemWithProduct.Value.Amount} × {listItemWithProduct.Value.Product.GetShortName()}");
                    editSession.ChangeOrderCookingItemAmount(amount, listItemWithProduct.Value, order);
                }
                changes = sb.ToString().TrimStringSize();

                PluginContext.Operations.SubmitChanges(editSession, GetLoggedInCredentials());

                // The order is reloaded by id so that later row updates use server-side item
                // instances.
                return PluginContext.Operations.GetOrderById(orderId);
            },
            () => changes);

            // When lockForm is set after the attempt, the method stops without updating rows or
            // leaving the order.
            if (lockForm != null)
                return false;
            if (order == null)
            {
                CleanUpAndExitFromOrder();
                return false;
            }

            // An invalidated order is redrawn as a whole rather than patched row by row.
            if (preAction == OrderUpdateStates.Invalidate)
            {
                InvalidateOrder();
                return true;
            }

            foreach (var listItemWithProduct in listItemWithProducts)
            {
                var updatedItem = order.Items.SingleOrDefault(p => p.Id == listItemWithProduct.Value.Id);

                // The tag is rebuilt with the refreshed item while keeping the row's marked state,
                // and the amount cell shows the new value.
                listItemWithProduct.Key.Tag = new Tag<IOrderProductItem>((IOrderProductItem)updatedItem, ((IMarkable)listItemWithProduct.Key.Tag).IsMarked);
                listItemWithProduct.Key.Cells[0].Value = amount.ToString();
            }

            return true;
        }

        void UnmarkSelection()
        {
            // Only marked product and mix rows are visited. Each one is reset recursively along
            // with its children.
            GetSelectedOrderItems().ForEach(UnmarkSelection);
        }

        static void UnmarkSelection(ListItem item)
        {
            // The template and mark are reset together so the visual highlight and the selection
            // state stay in step.
            item.TemplateName = "Default";
            ((IMarkable)item.Tag).IsMarked = false;
            foreach (ListItem childItem in item.ChildGroup)
            {
                UnmarkSelection(childItem);
            }
        }

        ICollection<ListItem> GetSelectedOrderItems()
        {
            // The cast assumes every product and mix row tag implements IMarkable.
            return GetProductAndMixListItems().Select(item=>new { item, data = (IMarkable)item.Tag })
                                              .Where(i => i.data.IsMarked)
                                              .Select(i => i.item)
                                              .ToList();
        }
        
        void BtnEditComment_Click(object sender, EventArgs<List<ListItem>> eventArgs)
        {
            // Comments are not edited once the order is in bill status.
            if (order.Status == OrderStatus.Bill)
                return;

            // Only the first marked row is used when several are selected.
            var selectedItem = GetSelectedOrderItems().FirstOrDefault();
            if (selectedItem == null || selectedItem.Tag == null)
            {
                Device.ShowOkMessage(GalvoniaResources.SelectSomething);
                return;
            }

            var selectedProduct = selectedItem.Tag as Tag<IOrderProductItem>;
            ShowCommentForm(selectedProduct);
        }

        void ShowCommentForm(Tag<IOrderProductItem> selectedProduct)
        {
            // Comments open only for product rows whose item is still NotSent. Mix rows fail the
            // tag cast and are ignored.
            if (selectedProduct == null || selectedProduct.Value.Status != OrderItemStatus.NotSent)
                return;

            var commentForm = NavigateTo<CommentForm>();
            commentForm.Init(selectedProduct.Value, order);
        }

        void AddCommentInLstOrders(ListItem node, IOrderCookingItemComment comment, string templateName)
        {
            // Null or deleted comments add no row, so removed comments vanish on the next rebuild.
            if (comment == null || comment.Deleted)
            {
                return;
            }
            // A comment row uses the sub-record layout, with an empty first cell and the comment
            // text in the second.
            var commentItem = new ListItem(Device.Resources.RecordDefinitions["ORDERS_SUB"]);
            commentItem.Cells[0].Value = string.Empty;
            commentItem.Cells[1].Value = comment.Comment.TrimStringSize();
            commentItem.ChildGroup.Definition = Device.Resources.RecordDefinitions["ORDERS_SUB"];
            commentItem.Tag = new Tag<IOrderCookingItemComment>(comment);
            // A null template keeps the row definition's default look.
            if (templateName != null)
                commentItem.TemplateName = templateName;
            node.ChildGroup.Add(commentItem);
        }

        ListItem BuildMixItem(IOrderProductItem item, List<IOrderProductItem> mixGroup, RecordDefinition definition, string templateName)
        {
            var mixItem = new ListItem(definition);
            mixItem.Cells[0].Value = GalvoniaResources.MixName.TrimStringSize();
            mixItem.Cells[1].Value = string.Empty;
            mixItem.ChildGroup.Definition = Device.Resources.RecordDefinitions["ORDERS_SUB"];
            // The mix row's tag holds the item together with its mix group, and its children use
            // the sub-record layout.
            mixItem.Tag = new Tag<MixChildItem>(new MixChildItem(item, mixGroup));
            if (templateName != null)
            {
                mixItem.TemplateName = templateName;
            }
            return mixItem;
        }
    }
}
