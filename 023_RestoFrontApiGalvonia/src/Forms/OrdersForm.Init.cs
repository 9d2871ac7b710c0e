using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Forms;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Galvonia.BeltPrinter;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
    /// <summary>
    /// Форма выбора блюд в заказе: виджеты, состояние, инициализация заказа, счёт и оплата.
    /// </summary>
    internal sealed partial class OrdersForm : BaseForm
    {
        #region Widgets

        private Label lblHeader;
        private List lstOrders;
        private List lstMenu;
        private TabWidget tabItems;
        private Panel pnlMenu;
        private Panel pnlActionBar;
        private DropDownMenu ddMenu;
        private Button btnBill;
        private Button btnPrint;
        private Button btnPay;
        private Button btnCancel;
        private Button btnOK;
        private Button btnSearch;
        private Button btnBack;
        private Button btnNext;
        private Button btnAddGuest;
        private Button btnQuantity;
        private Button btnMenuByColumns;
        private Button btnMenuByHierarchy;
        private ToggleButton btnShowOrHideMenu;
        private ToggleButton btnDeleteItem;

        #endregion

        #region State

        private IOrder order;
        private IRestaurantSection section;
        private IList<RecordSet> quickMenu;
        private ListItem currentGuestItem;
        private LockForm lockForm;
        private SelectionHelper selHelper;
        private bool modifiersFormShown;
        private bool messageShown;
        private bool btnOkChecked;

        #endregion

        public OrdersForm(IHermesDevice device)
            : base(device)
        {
        }

        /// <summary>
        /// Текущий заказ формы.
        /// </summary>
        public IOrder Order
        {
            get { return order; }
        }

        protected override void OnLoad()
        {
            // четыре вкладки: три страницы быстрого меню и полное меню
            while (tabItems.Pages.Count < GalvoniaConsts.MenuTabsCount)
            {
                tabItems.Pages.Add(string.Empty);
            }

            base.OnLoad();

            lstOrders.Group.Definition = Device.Resources.RecordDefinitions["ORDERS"];

            selHelper = new SelectionHelper(lstOrders, OrderItem_Touch, GetUnmarkedTemplate);
            selHelper.AddFunctionToggleButton(btnDeleteItem, Btn_DeleteItemClick);

            if (ddMenu.MenuItems.Count == 0)
            {
                ddMenu.MenuItems.Add(GalvoniaResources.OrdersFormMix, Device.Resources.Images[GalvoniaConsts.ImgMix]);
                ddMenu.MenuItems.Add(GalvoniaResources.OrdersFormNextCourse, Device.Resources.Images[GalvoniaConsts.ImgNextCourse]);
                ddMenu.MenuItems.Add(GalvoniaResources.OrdersFormComment, Device.Resources.Images[GalvoniaConsts.ImgComment]);
                ddMenu.MenuItems.Add(GalvoniaResources.OrdersFormSum, Device.Resources.Images[GalvoniaConsts.ImgSum]);
                ddMenu.MenuItems.Add(GalvoniaResources.OrdersFormMods, Device.Resources.Images[GalvoniaConsts.ImgMods]);
                ddMenu.MenuItems.Add(GalvoniaResources.OrdersFormNewOrder, Device.Resources.Images[GalvoniaConsts.ImgAdd]);
            }

            selHelper.AddFunctionDropDownMenuItem(ddMenu.MenuItems[GalvoniaConsts.DdmEntryMix], BtnMix_Click);
            selHelper.AddFunctionDropDownMenuItem(ddMenu.MenuItems[GalvoniaConsts.DdmEntryNextCourse], BtnNextCourse_Click);
            selHelper.AddFunctionDropDownMenuItem(ddMenu.MenuItems[GalvoniaConsts.DdmEntryAddComment], BtnEditComment_Click);
            selHelper.AddFunctionDropDownMenuItem(ddMenu.MenuItems[GalvoniaConsts.DdmEntrySum], BtnShowSum_Click);
            selHelper.AddFunctionDropDownMenuItem(ddMenu.MenuItems[GalvoniaConsts.DdmEntryMods], BtnEditMods_Click);
            ddMenu.MenuItems[GalvoniaConsts.DdmEntryNewOrder].Click += BtnSubTable_Click;
        }

        /// <summary>
        /// Открывает заказ на форме.
        /// </summary>
        public void Init(IOrder newOrder)
        {
            if (newOrder == null)
            {
                throw new ArgumentNullException("newOrder");
            }

            PluginContext.Log.LogExt("[action] [{0}] Init order form: '{1}'.", Device.SerialNumber, newOrder.Id);

            order = newOrder;
            section = order.Tables.IsEmpty() ? null : PluginContext.Operations.GetOrdersSection(order);
            currentGuestItem = null;
            modifiersFormShown = false;
            messageShown = false;
            btnOkChecked = false;
            selHelper.Reset();

            SetHeader();
            InvalidateOrder();

            if (section != null)
            {
                FillQuickMenu();
            }
            InitTabs();

            var isNotBillStatus = order.Status != OrderStatus.Bill;
            UpdateButtons(isNotBillStatus);
            SetOrdersListProperties();

            btnPay.Enabled = GalvoniaPlugin.Instance.Config.PaymentEnabled;
            ddMenu.MenuItems[GalvoniaConsts.DdmEntrySum].Enabled = GalvoniaPlugin.Instance.Config.ShowOrderSum;
            btnPrint.Enabled = isNotBillStatus;
            btnCancel.Enabled = true;

            var tableOrdersCount = GetTableOrders().Count();
            btnBack.Enabled = tableOrdersCount > 1;
            btnNext.Enabled = tableOrdersCount > 1;
        }

        private string GetUnmarkedTemplate(ListItem item)
        {
            var productTag = item.Tag as Tag<IOrderProductItem>;
            if (productTag != null && productTag.Value != null)
            {
                return GetItemTemplate(productTag.Value);
            }

            if (item.Tag is Tag<IOrderGuestItem>)
            {
                return item.Equals(currentGuestItem) ? GalvoniaConsts.TemplateNameGuestMarked : GalvoniaConsts.TemplateNameGuest;
            }

            return GalvoniaConsts.TemplateNameDefault;
        }

        /// <summary>
        /// Блюдо заказа, которому принадлежит строка модификатора.
        /// </summary>
        private IOrderProductItem GetProductOrderItem(ListItem modifierListItem)
        {
            var productListItem = GetProductAndMixListItems().FirstOrDefault(i => i.ChildGroup.Contains(modifierListItem));
            var tag = productListItem?.Tag as Tag<IOrderProductItem>;
            return tag?.Value;
        }

        /// <summary>
        /// Печать счёта: сначала отправляются неотпечатанные блюда, затем счёт идёт на поясной принтер
        /// (или на принтер счетов фронта).
        /// </summary>
        private void BtnBill_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Bill click, order '{1}'.", Device.SerialNumber, order.Id);

            if (UpdateCurrentOrder() == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            if (!PrintOnExit())
            {
                return;
            }

            order = TryGetOrderByIdOrShowError(PluginContext.Operations, order.Id);
            var error = BeltPrinterSpooler.PrintBill(Device, order);
            if (!string.IsNullOrEmpty(error))
            {
                Device.ShowOkMessage(string.Format(GalvoniaResources.OrderEditExceptionFormat, error));
                return;
            }

            CleanUpAndExitFromOrder();
        }

        /// <summary>
        /// Оплата заказа на терминале; следом оплачиваются остальные заказы стола со счётом.
        /// </summary>
        private void BtnPay_Click(object sender, EventArgs e)
        {
            PluginContext.Log.LogExt("[action] [{0}] Pay click, order '{1}'.", Device.SerialNumber, order.Id);

            if (UpdateCurrentOrder() == OrderUpdateStates.Conflict)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            if (!PrintOnExit())
            {
                return;
            }

            var currentOrder = TryGetOrderByIdOrShowError(PluginContext.Operations, order.Id);
            if (currentOrder == null)
            {
                CleanUpAndExitFromOrder();
                return;
            }

            var nextOrders = GetTableOrders()
                .Where(o => !o.Equals(currentOrder) && o.Status == OrderStatus.Bill)
                .OrderBy(o => o.Number)
                .ToList();

            ClearData();
            NavigateToBillForm(currentOrder, nextOrders);
        }
    }
}
