/*
 * Asks for a guest count for a table and opens a new order for that table. Init stores the table,
 * and OnShown clears and focuses the input. OK starts a postback whose completion handler checks
 * the text is a positive integer. It then creates the order in one edit session, setting its
 * origin name, estimated guest count and guest entries, submits with the logged-in credentials and
 * opens the result. Bad input shows an error and resets the field; Cancel or a failed creation
 * returns to the tables form.
 */
namespace Resto.Front.Api.Galvonia.Forms
{
	using System;

	using GALVONIA.WelraNor.Hermes;
	using GALVONIA.WelraNor.Hermes.Forms;

	using Resto.Front.Api.Data.Organization.Sections;
	using Resto.Front.Api.Data.Orders;
	using Resto.Front.Api.Editors.Stubs;
	using Resto.Front.Api.Exceptions;
	using Resto.Front.Api.Extensions;
	using Resto.Front.Api.Galvonia.Helpers;
	using Resto.Front.Api.Galvonia.Resources;

	internal sealed class GuestNumberForm : BaseForm
	{
		#region Fields

		/// <summary>
		/// Filled by TryParse as its out target, so after bad input it holds 0.
		/// </summary>
		private int guestNumber;
		private ITable table;

		private Panel pnlBottom;
		private Button btnCancel;
		private Button btnOK;
		private ToggleButton btnSplit;
		private ToggleButton btnKeys;
		private Keyboard kbdNumber;
		private Textbox txtGuestCount;
		private Label lblGuestNumber;
		private Label lblEnterAmountOfGuests;
		private Label lblGuestCount;

		#endregion

		#region Constructors and Destructors

		public GuestNumberForm(IHermesDevice device)
			: base(device)
		{}

		#endregion

		#region Methods

		protected override void OnLoad()
		{
			base.OnLoad();
			// the number of guests reaches the host with the postback that OK starts
			btnOK.Click += (s, e) => DoPostback();
		}

		public override void SubscribeToEvents()
		{
			base.SubscribeToEvents();

			PostbackComplete += GuestNumber_PostbackComplete;
			btnCancel.Click += BtnCancel_Click;
		}

		public override void UnsubscribeFromEvents()
		{
			base.UnsubscribeFromEvents();

			PostbackComplete -= GuestNumber_PostbackComplete;
			btnCancel.Click -= BtnCancel_Click;
		}

		public override void Localize()
		{
			lblGuestNumber.Text = GalvoniaResources.GuestNumberFormLblHeader;
			lblEnterAmountOfGuests.Text = GalvoniaResources.GuestNumberFormLblEnterAmountOfGuests;
			lblGuestCount.Text = GalvoniaResources.LblAmount;
		}

		protected override void OnShown()
		{
			PluginContext.Log.LogExt("[action] [{0}] Guest number form shown.", Device.SerialNumber);

			base.OnShown();
			txtGuestCount.Text = string.Empty;
			txtGuestCount.SetFocus();
		}

		private void BtnCancel_Click(object sender, EventArgs e)
		{
			PluginContext.Log.LogExt("[action] [{0}] Go back.", Device.SerialNumber);
			guestNumber = 0;
			NavigateTo<TablesForm>();
		}

		private void GuestNumber_PostbackComplete(object sender, EventArgs e)
		{
			// Only strictly positive integers pass: "0", "-3" or "abc" go to the error branch.
			if (!string.IsNullOrEmpty(txtGuestCount.Text)
				&& int.TryParse(txtGuestCount.Text, out guestNumber)
				&& guestNumber > 0)
			{
				var newOrderStub = ExecuteChangesWithApiSafe(() =>
					{
						var es = PluginContext.Operations.CreateEditSession();
						var orderStub = es.CreateOrder(table);
						es.ChangeOrderOriginName("Galvonia", orderStub);
						es.ChangeEstimatedOrderGuestsCount(guestNumber, orderStub);
						// Guest entries are capped at 50 while the estimated count keeps the full
						// number; entering 120 sets the estimate to 120 but adds 50 guests, and
						// entering 4 adds 4.
						for (int i = 0, maxOf = Math.Min(50, guestNumber); i < maxOf; i++)
						{
							es.AddOrderGuest(null, orderStub);
						}

						// Get(orderStub) resolves the stub to the order the submit created.
						return PluginContext.Operations.SubmitChanges(es, GetLoggedInCredentials()).Get(orderStub);
					});

				if (newOrderStub == null)
				{
					PluginContext.Log.LogExt("[action] [{0}] Can't create order/ Go to tables form.", Device.SerialNumber);
					NavigateTo<TablesForm>();
					return;
				}

				PluginContext.Log.LogExt("[action] [{0}] Go to order '{1}'.", Device.SerialNumber, newOrderStub.Id);

				OpenOrder(newOrderStub);
			}
			else
			{
				Device.ShowOkMessage(GalvoniaResources.WrongGuestCountError);
				txtGuestCount.Text = string.Empty;
				txtGuestCount.SetFocus();
			}
		}

		/// <summary>
		/// Must run before OK is pressed, since the stored table is passed to CreateOrder.
		/// </summary>
		internal void Init(ITable _table)
		{
			table = _table;
		}

		protected override string GetResourceFormName()
		{
			return "GuestNumberForm";
		}

		#endregion
	}
}
