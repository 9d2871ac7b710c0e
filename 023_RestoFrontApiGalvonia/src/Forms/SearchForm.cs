/*
 * A product search screen where typed text narrows a product list and choosing a product sends it
 * to the orders screen. Each button sets toRefreshListFlag and calls DoPostback, and the
 * PostbackComplete handler then either refreshes the list or navigates to OrdersForm, adding
 * SelectedProduct if one was picked. prevFilter holds the last applied filter, so RefreshList can
 * skip unchanged text and, when the new text extends the old, remove rows instead of reloading
 * every product.
 */
using System;
using System.Drawing;
using System.Linq;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;

namespace Resto.Front.Api.Galvonia.Forms
{
	internal sealed class SearchForm : BaseForm
	{
		public SearchForm(IHermesDevice device)
			: base(device)
		{
		}

		/// <summary>
		/// Tells the next postback completion what to do: true refreshes the list and stays, false
		/// leaves for OrdersForm.
		/// </summary>
		bool toRefreshListFlag;
		private string prevFilter = string.Empty;
		private bool isRussian;

		private Label lblHeader;
		private Panel pnlBottom;
		private Button btnCancel;
		private Button btnOk;
		private Button btnLang;
		private Button btnClear;
		private Keyboard kbdSearch;
		private Textbox txtFilter;
		private List lstProducts;
		private Button btnSearch;

		protected override void OnLoad()
		{
			base.OnLoad();
			// The language toggle starts from whichever keyboard definition was loaded.
			isRussian = kbdSearch.Definition.Name == "ru_qwert";
		}

		public override void SubscribeToEvents()
		{
			base.SubscribeToEvents();

			btnOk.Click += BtnOk_Click;
			btnCancel.Click += BtnOk_Click;
			btnSearch.Click += BtnSearch_Click;
			btnClear.Click += BtnClear_Click;
			btnLang.Click += BtnLang_Click;

			PostbackComplete += SearchForm_PostbackComplete;

			lstProducts.CellButtonClick += LstProducts_CellButtonClick;
		}

		public override void UnsubscribeFromEvents()
		{
			base.UnsubscribeFromEvents();

			btnOk.Click -= BtnOk_Click;
			btnCancel.Click -= BtnOk_Click;
			btnSearch.Click -= BtnSearch_Click;
			btnClear.Click -= BtnClear_Click;
			btnLang.Click -= BtnLang_Click;

			PostbackComplete -= SearchForm_PostbackComplete;

			lstProducts.CellButtonClick -= LstProducts_CellButtonClick;
		}

		public override void Localize()
		{
			lblHeader.Text = GalvoniaResources.SearchFormLblHeader;

			// Without a valid Russian keyboard the toggle is disabled and searching stays on the
			// English layout.
			if (!VerifyRussianKeyboard(kbdSearch))
			{
				isRussian = false;
				btnLang.Enabled = false;
			}
		}

		private void BtnLang_Click(object sender, EventArgs e)
		{
			isRussian = !isRussian;
			PluginContext.Log.LogExt("[action] [{0}] Change lang. Is russian '{1}'.", Device.SerialNumber, isRussian);
			kbdSearch.Definition = Device.Resources.KeyboardDefinitions[isRussian ? "ru_qwert" : "en_qwert"];
			(kbdSearch.Layers.FirstOrDefault(l => l.Enabled && l.Name == "alphaLow"))?.Select();
		}

		private void BtnClear_Click(object sender, EventArgs eventArgs)
		{
			PluginContext.Log.LogExt("[action] [{0}] Clear.", Device.SerialNumber);
			toRefreshListFlag = true;
			txtFilter.Text = string.Empty;
			// Clear refreshes directly without a postback; the empty filter reloads the full
			// product record set.
			RefreshList(false);
		}

		private void BtnSearch_Click(object sender, EventArgs eventArgs)
		{
			PluginContext.Log.LogExt("[action] [{0}] Refresh search.", Device.SerialNumber);
			toRefreshListFlag = true;
			DoPostback();
		}

		private void LstProducts_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
		{
			// The as cast yields null for a tag of another type, and the postback then navigates
			// without adding a product.
			SelectedProduct = e.Item.Tag as Tag<IProduct>;
			toRefreshListFlag = false;
			PluginContext.Log.LogExt("[action] [{0}] Product selected: '{1}'.", Device.SerialNumber, SelectedProduct);
			DoPostback();
		}

		private Tag<IProduct> SelectedProduct { get; set; }

		private void BtnOk_Click(object sender, EventArgs e)
		{
			toRefreshListFlag = false;
			DoPostback();
		}

		private void SearchForm_PostbackComplete(object sender, EventArgs e)
		{
			if (toRefreshListFlag)
			{
				RefreshList(false);
				return;
			}

			var f = NavigateTo<OrdersForm>();
			if (SelectedProduct != null)
			{
				PluginContext.Log.LogExt("[action] [{0}] Adding product: '{1}'.", Device.SerialNumber, SelectedProduct.Value);
				f.AddProduct(SelectedProduct.Value, Point.Empty);
			}
		}

		private void RefreshList(bool force)
		{
			var filter = string.Empty;
			// The filter text is read through Device.Invoke before it is used.
			Device.Invoke(() => filter = txtFilter.Text);
            PluginContext.Log.LogExt("[action] [{0}] Refresh filter: '{1}'.", Device.SerialNumber, filter);
            // Text equal to the last filter, ignoring case, changes nothing unless force is set.
            if (!force && prevFilter.Equals(filter, StringComparison.CurrentCultureIgnoreCase)) return;

			// If the new filter contains the old one, say "cof" after "co", the shown rows are
			// already a superset and only need trimming; otherwise the full list is reloaded
			// first.
			if (!filter.Contains(prevFilter) || string.IsNullOrEmpty(filter))
			{
				lstProducts.Group.Clear();
				lstProducts.Group.Append(Device.GetRecordSets()["braratroProductsList"]);
				Device.Transmit();
			}
			prevFilter = filter;

			if (string.IsNullOrEmpty(filter))
				return;

			// Rows whose short name lacks the filter, ignoring case, are collected and then
			// removed in one call.
			var productsToRemove =
				lstProducts.Group.Where(
					p => ((Tag<IProduct>)p.Tag).Value.GetShortName().IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) < 0).ToArray();
            lstProducts.Group.Remove(productsToRemove);
			Device.Transmit();
		}

		protected override void OnShown()
		{
			base.OnShown();
			SelectedProduct = null;
			toRefreshListFlag = false;
			// Seeding prevFilter with the current text means the forced refresh narrows the
			// existing rows, and only reloads the full list when the text is empty.
			prevFilter = txtFilter.Text;
			txtFilter.SetFocus();
			RefreshList(true);
            PluginContext.Log.LogExt("[action] [{0}] Search form shown. Filter: '{1}'.", Device.SerialNumber, prevFilter);
        }

		protected override string GetResourceFormName()
		{
			return "SearchForm";
		}
    }
}
