namespace Resto.Front.Api.Galvonia.Forms
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using GALVONIA.WelraNor.Hermes;
	using GALVONIA.WelraNor.Hermes.Data;
	using GALVONIA.WelraNor.Hermes.Forms;

	using Resto.Front.Api.Data.Orders;
	using Resto.Front.Api.Data.Organization.Sections;
	using Resto.Front.Api.Galvonia.Helpers;
	using Resto.Front.Api.Galvonia.Resources;

	/// <summary>
	/// Схема столов зала: свободный стол открывает новый заказ, стол с заказами официанта - его заказ,
	/// стол со счётом - оплату (если она разрешена).
	/// </summary>
	internal sealed class TablesForm : BaseForm
	{
		#region Fields

		private Label lblHeader;
		private List lstTables;
		private Panel pnlBottom;
		private Button btnSection;
		private Button btnReady;
		private Button btnLogout;

		private int sectionIndex;

		#endregion

		#region Constructors and Destructors

		public TablesForm(IHermesDevice device)
			: base(device)
		{}

		#endregion

		#region Methods

		public override void SubscribeToEvents()
		{
			base.SubscribeToEvents();

			lstTables.CellButtonClick += LstTables_CellButtonClick;
			btnSection.Click += BtnSection_Click;
			btnReady.Click += BtnReady_Click;
			btnLogout.Click += BtnLogout_Click;
		}

		public override void UnsubscribeFromEvents()
		{
			base.UnsubscribeFromEvents();

			lstTables.CellButtonClick -= LstTables_CellButtonClick;
			btnSection.Click -= BtnSection_Click;
			btnReady.Click -= BtnReady_Click;
			btnLogout.Click -= BtnLogout_Click;
		}

		public override void Localize()
		{
			btnSection.Text = GalvoniaResources.TablesFormBtnSection;
			btnReady.Text = GalvoniaResources.ReadyOrderItemsFormLblHeader;
			btnLogout.Text = GalvoniaResources.TablesFormBtnLogout;
		}

		protected override void OnShown()
		{
			base.OnShown();
			PluginContext.Log.LogExt("[action] [{0}] Tables form shown.", Device.SerialNumber);
			FillTables();
		}

		private List<IRestaurantSection> GetSections()
		{
			return GalvoniaPlugin.Instance.Nomenclature.NomenclatureSets.Tables.Keys.OrderBy(s => s.Name).ToList();
		}

		private void FillTables()
		{
			var sections = GetSections();
			if (sections.Count == 0)
			{
				return;
			}

			var section = sections[sectionIndex % sections.Count];
			lblHeader.Text = string.Format(GalvoniaResources.TablesFormLblHeader, section.Name).TrimStringSize();
			btnSection.Enabled = sections.Count > 1;

			RecordSet tables;
			lstTables.Group.Clear();
			if (!Device.GetRecordSets().TryGetValue(string.Format(GalvoniaConsts.SectionTablesListFormat, section.Id), out tables))
			{
				return;
			}
			lstTables.Group.Append(tables);

			// столы с заказами официанта и со счетами выделяются шаблоном
			var user = GetLoggedInUser();
			var orders = PluginContext.Operations.GetOpenOrdersWithWaiters().Where(o => o.Waiter.Equals(user)).ToList();
			foreach (var item in lstTables.Group.ToList())
			{
				var table = ((Tag<ITable>)item.Tag).Value;
				var tableOrders = orders.Where(o => o.Tables.Contains(table)).ToList();
				item.TemplateName = tableOrders.Count == 0 ? GalvoniaConsts.DefaultTemplate
					: tableOrders.All(o => o.Status == OrderStatus.Bill) ? GalvoniaConsts.BillTemplate
					: GalvoniaConsts.OpenTemplate;
			}
			var items = lstTables.Group.ToList();
			lstTables.Group.Clear();
			lstTables.Group.AddRange(items);
		}

		private void LstTables_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
		{
			var tag = e.Item.Tag as Tag<ITable>;
			if (tag == null)
			{
				return;
			}

			var table = tag.Value;
			var user = GetLoggedInUser();
			var orders = PluginContext.Operations.GetOpenOrdersWithWaiters()
				.Where(o => o.Waiter.Equals(user) && o.Tables.Contains(table))
				.OrderBy(o => o.Number)
				.ToList();

			if (orders.Count == 0)
			{
				PluginContext.Log.LogExt("[action] [{0}] New order on table {1}.", Device.SerialNumber, table.Number);
				NavigateTo<GuestNumberForm>().Init(table);
				return;
			}

			var openOrder = orders.FirstOrDefault(o => o.Status == OrderStatus.New);
			if (openOrder != null)
			{
				PluginContext.Log.LogExt("[action] [{0}] Open order {1} on table {2}.", Device.SerialNumber, openOrder.Id, table.Number);
				OpenOrder(openOrder);
				return;
			}

			// на столе только заказы со счётом
			if (GalvoniaPlugin.Instance.Config.PaymentEnabled)
			{
				NavigateToBillForm(orders[0], orders.Skip(1).ToList());
			}
			else
			{
				OpenOrder(orders[0]);
			}
		}

		private void BtnSection_Click(object sender, EventArgs e)
		{
			sectionIndex = (sectionIndex + 1) % Math.Max(1, GetSections().Count);
			FillTables();
		}

		private void BtnReady_Click(object sender, EventArgs e)
		{
			PluginContext.Log.LogExt("[action] [{0}] Navigate to ready items.", Device.SerialNumber);
			NavigateTo<ReadyOrderItemsForm>().Init();
		}

		private void BtnLogout_Click(object sender, EventArgs e)
		{
			PluginContext.Log.LogExt("[action] [{0}] Logout.", Device.SerialNumber);
			NavigateTo<LoginForm>();
		}

		protected override string GetResourceFormName()
		{
			return "TablesForm";
		}

		#endregion
	}
}
