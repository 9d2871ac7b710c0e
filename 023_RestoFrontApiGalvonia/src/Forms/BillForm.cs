/*
 * Shows a payment screen for one order on a device. Init takes the order and a queue of further
 * orders, then fills the item list and the summary labels; OnShown loads the enabled payout
 * payment types into a drop-down. Pressing Next starts a postback. When the postback completes,
 * the entered sum is checked against the order's remaining balance and the chosen payment type,
 * and a confirmation box opens. Its callback pays the order, then opens the bill form for the next
 * queued order if that order is still New, or else returns to the tables form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Forms;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
    internal sealed class BillForm : BaseForm
    {
        /// <summary>
        /// The order being paid. Init must set it before the form can validate or display anything.
        /// </summary>
        private IOrder order;
        /// <summary>
        /// Set once a postback starts validation and cleared on every rejection or in the
        /// confirmation callback. While it is set, further postback completions return at once.
        /// </summary>
        private bool btnOkChecked;
        /// <summary>
        /// The currently selected payment type. It stays null when no enabled payout type exists,
        /// which blocks payment in the postback handler.
        /// </summary>
        private IPaymentType paymentType;
        /// <summary>
        /// Orders still to be paid after this one. ProcessPayment removes the head and hands the
        /// rest to the next bill form.
        /// </summary>
        private IList<IOrder> nextOrders;
        private Label lblHeader;
        private Panel pnlBottom;
        private Button btnCancel;
        private ToggleButton btnSplit;
        private ToggleButton btnKeys;
        private Button btnNext;
        private Label lblTotal;
        private Label lblTotalVal;
        private List lstOrder;
        private Keyboard kbdSum;
        private Label lblDiscount;
        private Label lblDiscountVal;
        private Label lblDiscountPercent;
        private Textbox txtPayIn;
        private Label lblResult;
        private Label lblResultVal;
        private Label lblCurrencyAfter;
        private Label lblPayIn;
        private Label lblIncrease;
        private Label lblCurrencyBefore;
        private DropDownMenu ddPaymentType;
        private Label lblProcessed;
        private Label lblProcessedSum;
        /// <summary>
        /// Shown from the moment the confirmation box opens until the payment attempt ends or is
        /// cancelled.
        /// </summary>
        private Panel pnlGlass;
        private Label lblPaymentProcess;

		#region Init

        public BillForm(IHermesDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Payment types are reloaded on every show, so the selection resets to the first type in
        /// the sorted list.
        /// </summary>
        protected override void OnShown()
        {
            base.OnShown();            
            InitPaymentTypes();
        }

        private void UpdatePaymentTypeHeader()
        {
            // When no type is selected, the format uses the "not set" text; the result is trimmed
            // to 113 characters.
            lblHeader.Text = GalvoniaMessagesHelper.TrimStringSize(
                string.Format(
                    GalvoniaResources.PaymentFormat,
                    (paymentType == null ? GalvoniaResources.PaymentTypeNotSet : paymentType.Name)),
                113);
        }

        /// <summary>
        /// Throws on a null order or queue. The list definition is assigned before UpdateOrderInfo
        /// because AddItemListItem copies the group's definition into each row.
        /// </summary>
        public void Init(IOrder _order, IList<IOrder> _nextOrders)
        {
            order = _order ?? throw new ArgumentNullException("_order");
            nextOrders = _nextOrders ?? throw new ArgumentNullException("_nextOrders");

            lstOrder.Group.Definition = Device.Resources.RecordDefinitions["ORDERS"];
            txtPayIn.Text = string.Empty;
            txtPayIn.SetFocus();
            pnlGlass.Visible = false;

            UpdatePaymentTypeHeader();
            UpdateOrderInfo();
        }

        #endregion Init

        #region Postback

        /// <summary>
        /// Each handler attached here is detached in UnsubscribeFromEvents, so the two lists must
        /// stay in step.
        /// </summary>
        public override void SubscribeToEvents()
        {
            base.SubscribeToEvents();            
            lstOrder.CellButtonClick += LstOrder_CellButtonClick;
            lstOrder.CellGesture += LstOrder_CellGesture;
            btnCancel.Click += BtnCancel_Click;
            btnNext.Click += BtnNext_Click;
            PostbackComplete += BillForm_PostbackComplete;
        }

        /// <summary>
        /// A hold on a product or modifier row shows its short name. A hold on a comment row shows
        /// the comment text. Rows without either tag show nothing.
        /// </summary>
        private void LstOrder_CellGesture(object sender, ListCellGestureEventArgs e)
        {
            if (e.Gesture.Type == GestureType.Hold)
            {
                string orderName = string.Empty;
                if (e.Item.Tag is Tag<Data.Assortment.IProduct> productTag)
                    orderName = productTag.Value.GetShortName();

                if (e.Item.Tag is Tag<string> stringTag)
                    orderName = stringTag.Value;

                if (!string.IsNullOrEmpty(orderName))
                    Device.ShowOkMessage(orderName);
            }
        }

        public override void UnsubscribeFromEvents()
        {
            base.UnsubscribeFromEvents();
            lstOrder.CellButtonClick -= LstOrder_CellButtonClick;
            lstOrder.CellGesture -= LstOrder_CellGesture;
            btnCancel.Click -= BtnCancel_Click;
            btnNext.Click -= BtnNext_Click;
            PostbackComplete -= BillForm_PostbackComplete;
        }

        #endregion Postback

        #region Functions

        public override void Localize()
        {
            lblHeader.Text = GalvoniaResources.BillFormLblHeader;
            lblTotal.Text = GalvoniaResources.BillFormLblTotal;
            lblDiscount.Text = GalvoniaResources.BillFormLblDiscount;
            lblIncrease.Text = GalvoniaResources.BillFormLblIncrease;
            lblResult.Text = GalvoniaResources.BillFormLblResult;
            lblPayIn.Text = GalvoniaResources.BillFormLblPayIn;
            lblPaymentProcess.Text = GalvoniaResources.BillFormLblPaymentProcess;
            lblProcessed.Text = GalvoniaResources.BillFormLblProcessedText;

            var numberFormat = GalvoniaPlugin.Instance.GetNumberFormatInfo();

            // In .NET NumberFormatInfo, positive currency patterns 1 and 3 place the symbol after
            // the number. Only one of the two currency labels is shown; for example, pattern 3
            // displays "12.50 $" using lblCurrencyAfter.
            bool isCurrencyAfter = numberFormat.CurrencyPositivePattern.In(1, 3);
            lblCurrencyAfter.Text = lblCurrencyBefore.Text = numberFormat.CurrencySymbol;
            lblCurrencyAfter.Visible = isCurrencyAfter;
            lblCurrencyBefore.Visible = !isCurrencyAfter;
        }

        /// <summary>
        /// Validation runs in order: a parseable non-negative number, the upper limit, enough to
        /// cover the balance, a selected type, and change only when that type allows it. Every
        /// failure shows a message and clears btnOkChecked so the user can retry.
        /// </summary>
        private void BillForm_PostbackComplete(object sender, EventArgs e)
        {
            if (btnOkChecked)
                return;

            PluginContext.Log.LogExt("[action] [{0}] Bill button pressed.", Device.SerialNumber);

            btnOkChecked = true;
            // Zero passes this check, so it is accepted whenever processed payments already cover
            // the result sum.
            if (!decimal.TryParse(txtPayIn.Text, out decimal payIn) || payIn < 0)
            {
                Device.ShowOkMessage(GalvoniaResources.WrongPayIn);
                btnOkChecked = false;
                return;
            }

            // Only two decimal places are kept; for example, 10.005 becomes 10.00 under the
            // default banker's rounding.
            decimal sumToPay = Math.Round(payIn, 2);
            if (sumToPay > 9999999999999999999m)
            {
                Device.ShowOkMessage(
                    string.Format(
                        GalvoniaResources.TooLargeSumFormat,
                        GalvoniaPlugin.Instance.FormatSum(9999999999999999999m)));
                btnOkChecked = false;
                return;
            }

            // Change is what the new sum and earlier payments exceed the order total by. For
            // example, entering 50 with 20 already processed on a 65 total gives 5.
            decimal change = sumToPay + order.ProcessedPaymentsSum - order.ResultSum;
            if (change < 0)
            {
                Device.ShowOkMessage(GalvoniaResources.WrongChange);
                btnOkChecked = false;
                return;
            }

            if (paymentType == null)
            {
                Device.ShowOkMessage(GalvoniaResources.PaymentTypeNotSet);
                btnOkChecked = false;
                return;
            }

            // Overpaying is allowed only with a type that can display change; with any other type,
            // change must be exactly zero.
            if (change > 0 && !paymentType.CanDisplayChange)
            {
                Device.ShowOkMessage(GalvoniaResources.WrongPayIn);
                btnOkChecked = false;
                return;
            }

            pnlGlass.Visible = true;

            // sumToPay is passed as the state object and comes back as the second argument of
            // ProcessPayment.
            MessageBox.Show(
                Device,
                string.Format(
                    GalvoniaResources.PayInAndChangeMessage,
                    GalvoniaPlugin.Instance.FormatSum(sumToPay),
                    GalvoniaPlugin.Instance.FormatSum(change)),
                MessageBoxButtons.OkCancel,
                sumToPay,
                ProcessPayment);
        }
        
        /// <summary>
        /// btnOkChecked is cleared before anything else, so a later Next press is handled whether
        /// the user confirmed or cancelled.
        /// </summary>
        private void ProcessPayment(MessageBoxCloseReason reason, object sumToPay)
        {
            PluginContext.Log.LogExt("[action] [{0}] Payment confirm: '{1}'.", Device.SerialNumber, reason.ToString());

            btnOkChecked = false;
            if (reason != MessageBoxCloseReason.Ok)
            {
                pnlGlass.Visible = false;
                return;
            }

			// The unbox matches the boxed decimal that BillForm_PostbackComplete passed to
			// MessageBox.Show.
			var sum = (decimal)sumToPay;
            try
            {
                PluginContext.Log.LogExt("[action] [{0}] Try pay order: '{1}'.", Device.SerialNumber, order.Id);

                var cashier = GetLoggedInCredentials();

                // Exceptions that reach this try are logged and reported to the user, and
                // execution continues to the navigation below.
                this.ExecuteChangesWithApiSafe(() => 
                {
                    PluginContext.Operations.PayOrderAndPayOutOnUser(
                        order,
                        true,
                        paymentType,
                        sum,
                        cashier,
                        null);
                    return true;
                });
			}
            catch (Exception ex)
            {
                PluginContext.Log.Error("Exception on payment.", ex);
                Device.ShowOkMessage(GalvoniaResources.PaymentError);
			}
            finally
            {
                // The glass panel is hidden whether the payment succeeded or threw.
                pnlGlass.Visible = false;
			}

			// Navigation below runs after both a successful and a failed payment attempt.
			if (nextOrders.Count > 0)
            {
                var nextOrder = nextOrders[0];

                PluginContext.Log.LogExt(
                    "[action] [{0}] Navigate to next order {1} payment form.",
                    Device.SerialNumber,
                    nextOrder.Id);

				// The head is removed before navigating, so each step passes on a shorter queue;
				// three queued orders leave two for the next form.
				nextOrders.Remove(nextOrder);

                // The order is fetched again so its current status is checked rather than the
                // status captured when the queue was built.
                nextOrder = TryGetOrderByIdOrShowError(PluginContext.Operations, nextOrder.Id);

                if (nextOrder == null || nextOrder.Status != OrderStatus.New)
                {
                    PluginContext.Log.LogExt("[action] [{0}] updating next order failed.", Device.SerialNumber);
					NavigateToTablesForm();
                    return;
                }

                NavigateToBillForm(nextOrder, nextOrders);
                return;
			}

            NavigateToTablesForm();
        }

        private void NavigateToTablesForm()
        {
            PluginContext.Log.LogExt("[action] [{0}] Navigate to tables form.", Device.SerialNumber);
            this.NavigateTo<TablesForm>();
        }

        /// <summary>
        /// A positive difference between FullSum and ResultSum is a discount and a negative one is
        /// a surcharge. For example, FullSum 100 with ResultSum 110 gives -10, which shows the
        /// increase label with 10 and 10%. The result label shows what is still due after processed
        /// payments.
        /// </summary>
        private void UpdateOrderInfo()
        {
            PluginContext.Log.LogExt("[action] [{0}] Update order info'.", Device.SerialNumber);

            decimal discountSum = order.FullSum - order.ResultSum;
            bool isSurcharge = discountSum < 0;

            lblDiscount.Visible = !isSurcharge;
            lblIncrease.Visible = isSurcharge;
            lblTotalVal.Text = GalvoniaPlugin.Instance.FormatSum(order.FullSum);
            lblDiscountPercent.Text = FormatPercent(Math.Abs(CalculateDiscountPercent(order.FullSum, discountSum)));
            lblDiscountVal.Text = GalvoniaPlugin.Instance.FormatSum(Math.Abs(discountSum));
            lblProcessedSum.Text = GalvoniaPlugin.Instance.FormatSum(order.ProcessedPaymentsSum);
            lblResultVal.Text = GalvoniaPlugin.Instance.FormatSum(order.ResultSum - order.ProcessedPaymentsSum);
            lstOrder.Group.Clear();
            lstOrder.Group.AddRange(BildListItemsForOrders());
        }

        /// <summary>
        /// Throws when the full sum is zero but the discount is not; zero over zero yields 0. For
        /// example, 15 over 200 gives 7.5, shown with two decimals.
        /// </summary>
        private static decimal CalculateDiscountPercent(decimal fullSum, decimal discountSum)
        {
            if (fullSum == 0 && discountSum != 0)
                throw new ArithmeticException($"Cannot calculate discount percent for zero full sum and non-zero ({discountSum}) discount sum");

            return fullSum != 0 ? Math.Round(discountSum / fullSum * 100, 2, MidpointRounding.AwayFromZero) : 0m;
        }

        private static string FormatPercent(decimal percent)
        {
            return string.Format(GalvoniaResources.PercentFormat, Math.Round(percent, 2));
        }

        /// <summary>
        /// Builds one top-level row per product that is not deleted, keeping the order's product
        /// sequence.
        /// </summary>
        private IEnumerable<ListItem> BildListItemsForOrders()
        {
            var items = new LinkedList<ListItem>();

            foreach (var item in order.GetNotDeletedProducts())
            {
                items.AddLast(BuildOrderToOrdersListItem(lstOrder.Group, item));
            }

            return items;
        }

        /// <summary>
        /// Each product row gets its modifiers as child rows, plus an optional comment row.
        /// AddItemListItem reads only the definition of the group it is given, so the comment row
        /// is built against target and then placed under the product.
        /// </summary>
        private ListItem BuildOrderToOrdersListItem(ListGroup target, IOrderProductItem item)
        {
            var listItem = AddItemListItem(target, item.Product.GetShortName(), item.Amount, item.Cost);
            listItem.Tag = new Tag<Data.Assortment.IProduct>(item.Product);
            listItem.ChildGroup.AddRange(item.AssignedModifiers.Select(
                m =>
                BuildOrderToOrdersListItem(listItem.ChildGroup, m)));

            // Deleted comments are skipped, and so are products without a comment.
            if (item.Comment != null && !item.Comment.Deleted)
            {
                var itemComment = AddItemListItem(
                    target,
                    item.Comment.Comment,
                    default(decimal?),
                    default(decimal?));

                itemComment.Tag = new Tag<string>(item.Comment.Comment);
                listItem.ChildGroup.Add(itemComment);
            }

            return listItem;
        }

        /// <summary>
        /// Modifier rows are leaves; no children are added under them.
        /// </summary>
        private ListItem BuildOrderToOrdersListItem(ListGroup childGroup, IOrderModifierItem item)
        {
            var listItem = AddItemListItem(childGroup, item.Product.GetShortName(), item.Amount, item.Cost);
            listItem.Tag = new Tag<Data.Assortment.IProduct>(item.Product);
            return listItem;
        }

        /// <summary>
        /// Cell 0 holds the amount, or is blank when the amount is null; cell 1 holds the name
        /// trimmed to 113 characters; cell 2 is set only when a cost is given. The child group gets
        /// the same definition so nested rows share the layout.
        /// </summary>
        private static ListItem AddItemListItem(ListGroup target, string name, decimal? amount, decimal? cost)
        {
            var listItem = new ListItem(target.Definition);
            listItem.Cells[0].Value = !amount.HasValue ? string.Empty : amount.ToString();
            listItem.Cells[1].Value = GalvoniaMessagesHelper.TrimStringSize(name, 113);
            if (cost.HasValue)
                listItem.Cells[2].Value = GalvoniaPlugin.Instance.FormatSum(cost.Value);
            listItem.ChildGroup.Definition = target.Definition;
            return listItem;
        }

        private void LstOrder_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
        {
            // do nothing
        }

        /// <summary>
        /// Next only requests a postback; the checks and the confirmation happen in
        /// BillForm_PostbackComplete.
        /// </summary>
        private void BtnNext_Click(object sender, EventArgs e)
        {
            DoPostback();
        }

        private void BtnCancel_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Go back from payment form.", Device.SerialNumber);
            NavigateToTablesForm();
        }

        private void InitPaymentTypes()
        {
            // Ordering by a bool puts false first, so cash types come before all others, and each
            // group is sorted by name.
            var usedPaymentTypes = PluginContext.Operations.GetPaymentTypesToPayOutOnUser()
                .Where(t => t.IsEnabled)
                .OrderBy(s => s.Kind != PaymentTypeKind.Cash)
                .ThenBy(s => s.Name)
                .ToList();

            paymentType = usedPaymentTypes.FirstOrDefault();

            // Old items lose their click handler before the menu is cleared, so repeated shows do
            // not leave handlers attached.
            for (int i = 0; i < ddPaymentType.MenuItems.Count; i++)
            {
                ddPaymentType.MenuItems[i].Click -= PaymentTypeChange_Click;
            }
            ddPaymentType.MenuItems.Clear();

            foreach (var type in usedPaymentTypes)
            {
                var item = ddPaymentType.MenuItems.Add(type.Name);
                item.Tag = type;
                item.Click += PaymentTypeChange_Click;
            }
        }

        /// <summary>
        /// Ignores senders that are not menu items carrying a payment type. The change is logged
        /// before the equality check, so re-selecting the current type is also logged but leaves
        /// the header unchanged.
        /// </summary>
        private void PaymentTypeChange_Click(object sender, EventArgs e)
        {
            if (!(sender is MenuItem menuItem))
                return;

            if (!(menuItem.Tag is IPaymentType newPaymentType))
                return;

            PluginContext.Log.LogExt(
                "[action] [{0}] Payment Type changed from '{1}' to '{2}'.",
                Device.SerialNumber,
                paymentType,
                newPaymentType);

            if (paymentType != null && newPaymentType.Equals(paymentType))
                return;

            paymentType = newPaymentType;
            UpdatePaymentTypeHeader();
        }

        #endregion Functions

        protected override string GetResourceFormName()
        {
            return @"BillForm";
        }
    }
}
