/*
 * PIN login screen for the device. On load it enables power-state and flip-state events and shows
 * the PIN pad. Each time it is shown, it logs out by removing "Users" from the device data and
 * resets the pad. The login button starts a postback; the handler authenticates the PIN, requires
 * an open personal session and stores the credentials under "Users". In fast-food mode it then
 * creates and opens an order with no table, otherwise it goes to the tables form.
 */
namespace Resto.Front.Api.Galvonia.Forms
{
	using System;

	using GALVONIA.WelraNor.Hermes;

	using Resto.Front.Api.Exceptions;
	using Resto.Front.Api.UI;
	using Resto.Front.Api.Galvonia.Helpers;
	using Resto.Front.Api.Galvonia.Resources;

	using GALVONIA.WelraNor.Hermes.Forms;

	using Resto.Front.Api.Data.Organization.PaymentTypes;
	using Resto.Front.Api.Editors.Stubs;

	using Resto.Front.Api.Extensions;

	using Resto.Front.Api.UI.Keyboards;

	internal sealed class LoginForm : BaseForm
	{
		#region Fields

		private Label lblHeader;
		private Label lblPinText;
		private Textbox txtPin;
		private Keyboard kbdPinpad;
		private Panel pnlBottom;
		private Button btnCancel;
		private ToggleButton tbtBack;
		private ToggleButton btnKeys;
		private Button btnLogin;
		private Label lblLogin;

		#endregion

		#region Constructors and Destructors

		public LoginForm(IHermesDevice device)
			: base(device)
		{}

		#endregion

		#region Methods

		protected override void OnLoad()
		{
			base.OnLoad();

			// the PIN reaches the host with the postback that the login button starts
			btnLogin.Click += (s, e) => DoPostback();
			((ISol) Device).DeviceService.EnablePowerStateEvents();
			((ISol) Device).DeviceService.EnableFlipStateEvents();

			ShowPinPad(true);
		}

		public override void SubscribeToEvents()
		{
			base.SubscribeToEvents();

			PostbackComplete += LoginForm_PostbackComplete;
		}

		public override void UnsubscribeFromEvents()
		{
			base.UnsubscribeFromEvents();

			PostbackComplete -= LoginForm_PostbackComplete;
		}

		public override void Localize()
		{
			lblHeader.Text = GalvoniaResources.LoginFormLblHeader;
			lblPinText.Text = GalvoniaResources.LoginFormLblPinText;
			lblLogin.Text = GalvoniaResources.LoginFormLblLogin;
		}

		private void LoginForm_PostbackComplete(object sender, EventArgs e)
		{
			Data.Security.ICredentials cred;
			try
			{
				// Both ArgumentException and AuthenticationException from AuthenticateByPin are
				// shown as a wrong PIN, and the user stays on this form with the typed PIN still
				// in the field.
				cred = PluginContext.Operations.AuthenticateByPin(txtPin.Text);
			}
			catch (ArgumentException)
			{
				Device.ShowOkMessage(GalvoniaResources.WrongPin);
				return;
			}
			catch (AuthenticationException)
			{
				Device.ShowOkMessage(GalvoniaResources.WrongPin);
				return;
			}

			// A valid PIN whose user has no open personal session is rejected before anything is
			// written to the device data.
			if (!PluginContext.Operations.GetUser(cred).IsSessionOpen)
			{
				Device.ShowOkMessage(GalvoniaResources.NoPersonalSession);
				return;
			}

			Login(cred);

			// Login has already stored the credentials, so the order creation below can use
			// GetLoggedInCredentials.
			if (GalvoniaPlugin.Instance.IsFastFood)
			{
				ShowOrder();
				return;
			}

			ShowTables();
		}

		protected override void OnDestroying()
		{
			base.OnDestroying();
			PluginContext.Log.InfoFormat("Login ({0}) disposed", this);
		}

		private void ShowTables()
		{
			ShowPinPad(false);
			PluginContext.Log.LogExt("[action] [{0}] Navigate to table form.", Device.SerialNumber);
			NavigateTo<TablesForm>();
		}

		private void ShowOrder()
		{
			var order = ExecuteChangesWithApiSafe(() =>
			{
				var editSession = PluginContext.Operations.CreateEditSession();
				// The fast-food order is created with a null table and exactly one guest.
				var orderStub = editSession.CreateOrder(null);
				editSession.ChangeOrderOriginName("Galvonia", orderStub);
				editSession.AddOrderGuest(null, orderStub);

				return PluginContext.Operations.SubmitChanges(editSession, GetLoggedInCredentials()).Get(orderStub);
			});

			// If creation returns null, no navigation happens: the user stays on this form,
			// already logged in, with the PIN pad still shown.
			if (order != null)
			{
                PluginContext.Log.LogExt("[action] [{0}] Order {1} opened.", this.Device.SerialNumber, order.Id);
                this.OpenOrder(order);
			}
		}

		protected override void OnShown()
		{
			base.OnShown();
			// Logging out on every show clears the previous user's credentials whenever navigation
			// returns to this form.
			Logout();
			ShowPinPad(true);
		}

		private void ShowPinPad(bool show)
		{
			// The PIN controls are shown or hidden together, and the PIN text is cleared in both
			// cases, so hiding the pad also wipes the entered PIN.
			lblPinText.Visible = show;
			txtPin.Visible = show;
			kbdPinpad.Visible = show;
			btnLogin.Enabled = show;
			btnKeys.Checked = show;
			
			txtPin.Text = string.Empty;

			if (show)
			{
				txtPin.SetFocus();
			}
		}

		private void Login(Data.Security.ICredentials credentials)
		{
			PluginContext.Log.LogExt("[action] [{0}] User {1} login.", Device.SerialNumber, credentials.Id);
			// The "Users" key holds a single credentials object, so a new login replaces the
			// previous one.
			Device.GetDeviceData()["Users"] = credentials;
		}

		private void Logout()
		{
			PluginContext.Log.LogExt("[action] [{0}] User logout.", Device.SerialNumber);
			Device.GetDeviceData().Remove("Users");
		}

		protected override string GetResourceFormName()
		{
			return "LoginForm";
		}

		#endregion
	}
}
