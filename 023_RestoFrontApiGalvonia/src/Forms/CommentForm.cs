/*
 * Lets a user edit the comment on one product item of an order and write it back to that order.
 * Init must be called first with the item and its order. It fills the product label and preloads
 * any existing comment that isn't deleted. Pressing OK starts a postback; its completion handler
 * reloads the order, deletes or replaces the comment in an edit session, submits the session with
 * the logged-in credentials and reopens the refreshed order. Cancel goes back to the order
 * unchanged, and the language button switches the keyboard between two layouts.
 */
namespace Resto.Front.Api.Galvonia.Forms
{
	using System;
	using System.Linq;

	using GALVONIA.WelraNor.Hermes;
	using GALVONIA.WelraNor.Hermes.Forms;

	using Resto.Front.Api.Data.Orders;
	using Resto.Front.Api.Editors.Stubs;
	using Resto.Front.Api.Extensions;
	using Resto.Front.Api.Galvonia.Helpers;
	using Resto.Front.Api.Galvonia.Resources;

	internal sealed class CommentForm : BaseForm
	{
		#region Fields

		private IOrderProductItem product;

		private IOrder order;

		private bool isRussian;

		private Panel pnlBottom;
		private Button btnCancel;
		private Button btnOK;
		private ToggleButton btnKeys;
		private Button btnLang;
		private Label lblHeader;
		private Keyboard kbdComment;
		private Textbox txtComment;
		private Label lblProduct;

		#endregion

		#region Constructors and Destructors

		public CommentForm(IHermesDevice device)
			: base(device)
		{}

		#endregion

		#region Methods

		protected override void OnLoad()
		{
			base.OnLoad();
			// the comment reaches the host with the postback that OK starts
			btnOK.Click += (s, e) => DoPostback();

			// isRussian starts from whichever keyboard definition the form loaded with, so the
			// first language click switches to the other layout.
			isRussian = kbdComment.Definition.Name == "ru_qwert";
		}

		public override void SubscribeToEvents()
		{
			base.SubscribeToEvents();

			btnCancel.Click += BtnCancel_Click;
			PostbackComplete += CommentForm_PostbackComplete;
			btnLang.Click += BtnLang_Click;
		}

		public override void UnsubscribeFromEvents()
		{
			base.UnsubscribeFromEvents();

			btnCancel.Click -= BtnCancel_Click;
			PostbackComplete -= CommentForm_PostbackComplete;
			btnLang.Click -= BtnLang_Click;
		}

		public void Init(IOrderProductItem _product, IOrder _order)
		{
			order = _order;
			product = _product;
			lblProduct.Text = product.Product.GetShortName();
			txtComment.Tag = null;
			// A deleted comment shows as empty text, so confirming without typing takes the delete
			// branch in the postback handler.
			txtComment.Text = product.Comment == null || product.Comment.Deleted ? string.Empty : product.Comment.Comment;
			txtComment.SetFocus();
		}

		void BtnCancel_Click(object sender, EventArgs e)
		{
			PluginContext.Log.LogExt("[action] [{0}] Cancel click.", Device.SerialNumber);
			OpenOrder(order);
		}

		private void CommentForm_PostbackComplete(object sender, EventArgs e)
		{
			PluginContext.Log.LogExt("[action] [{0}] OK clicked.", Device.SerialNumber);
			// The order is looked up again by the id saved in Init rather than reused, so the edit
			// goes to its current state; if the lookup returns null, the user is sent to the
			// tables form.
			IOrder currentOrder = TryGetOrderByIdOrShowError(PluginContext.Operations, order.Id);
			if (currentOrder == null)
			{
				PluginContext.Log.LogExt("[action] [{0}] No order.", Device.SerialNumber);
				NavigateTo<TablesForm>();
				return;
			}

			var es = PluginContext.Operations.CreateEditSession();

			// Whitespace-only text counts as empty, so "   " deletes the comment instead of saving
			// blanks.
			if (string.IsNullOrWhiteSpace(txtComment.Text))
			{
				es.DeleteOrderItemComment(currentOrder, product);
			}
			else
			{
				es.ChangeOrderItemComment(txtComment.Text, currentOrder, product);
			}

			PluginContext.Log.LogExt("[action] [{0}] Adding comment '{1}' to product '{2}' in order '{3}'.", Device.SerialNumber, txtComment.Text, product.Product.GetShortName(), order.Id);

			// The submit and the re-read run inside ExecuteChangesWithApiSafe; a null result leads
			// to the tables form instead of the order.
			currentOrder = ExecuteChangesWithApiSafe(() =>
				{
					PluginContext.Operations.SubmitChanges(es,GetLoggedInCredentials());
					return PluginContext.Operations.GetOrderById(order.Id);
				});

			if (currentOrder == null)
			{
				NavigateTo<TablesForm>();
				return;
			}

			OpenOrder(currentOrder);
		}

		public override void Localize()
		{
			lblHeader.Text = GalvoniaResources.CommentFormLblHeader;

			// When the Russian keyboard can't be verified on the device, the flag is forced false
			// and the toggle is disabled, so the layout stays English.
			if (!VerifyRussianKeyboard(kbdComment))
			{
				isRussian = false;
				btnLang.Enabled = false;
			}
		}

		private void BtnLang_Click(object sender, EventArgs e)
		{
			isRussian = !isRussian;

			PluginContext.Log.LogExt("[action] [{0}] Change lang. Is russian '{1}'.", Device.SerialNumber, isRussian);

			kbdComment.Definition = Device.Resources.KeyboardDefinitions[isRussian ? "ru_qwert" : "en_qwert"];
			// After a swap, the lowercase alpha layer is selected if it exists and is enabled;
			// otherwise the layer selection is left untouched.
			var enabledLayer = kbdComment.Layers.FirstOrDefault(l => l.Enabled && l.Name == "alphaLow");
			enabledLayer?.Select();
		}

		protected override string GetResourceFormName()
		{
			return "CommentForm";
		}

		#endregion
	}
}
