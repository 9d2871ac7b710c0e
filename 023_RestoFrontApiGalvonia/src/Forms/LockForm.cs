/*
 * Shown when a change runs into an entity that is in use, with what was being changed and the lock
 * message. It lets the user retry or drop the change. Show stores the change as a function
 * returning the resulting order, and Retry runs it again and publishes its result in
 * OrderAfterChanges.
 */
namespace Resto.Front.Api.Galvonia.Forms
{
	using System;

	using GALVONIA.WelraNor.Hermes;
	using GALVONIA.WelraNor.Hermes.Forms;

	using Resto.Front.Api.Exceptions;
	using Resto.Front.Api.Galvonia.Helpers;
	using Resto.Front.Api.Galvonia.Resources;

	internal class LockForm : BaseForm
	{
		private Func<Data.Orders.IOrder> functionToRepeate;
		private bool retry;

		private Panel pnlActionBar;
		private Button btnLoseChanges;
		private Button btnRetry;
		private Label lblLockInfo;
		private Label lblProducts;
		private Label lblAction;

		public LockForm(IHermesDevice device)
			: base(device)
		{}

		protected override void OnLoad()
		{
			base.OnLoad();

			// Dropping the change hides the form without running the stored function again.
			btnLoseChanges.Click += (s, e) => Hide();
			btnRetry.Click += BtnRetryOnClick;
		}

		private void BtnRetryOnClick(object sender, EventArgs eventArgs)
		{
			// The form hides unless the lock is hit again (retry true) while no order comes back;
			// only that case keeps it open for another try.
			OrderAfterChanges = ExecuteChangesWithApiSafe(ExecuteWithRetry);
			if (!retry)
			{
				Hide();
			}

			if (OrderAfterChanges != null)
			{
				Hide();
			}
		}

		private Data.Orders.IOrder ExecuteWithRetry()
		{
			retry = false;
			try
			{
				return functionToRepeate();
			}
			catch (EntityAlreadyInUseException)
			{
				// Only EntityAlreadyInUseException marks a retry; any other exception propagates
				// into ExecuteChangesWithApiSafe.
				retry = true;
			}

			return null;
		}

		public void Show(string message, string lockMessage, Func<Data.Orders.IOrder> func)
		{
			functionToRepeate = func;
			lblProducts.Text = message;
			// The lock message is shortened with TrimStringSize to a size of 113 before display.
			lblLockInfo.Text = lockMessage.TrimStringSize(113);

			Show();
		}

		public Data.Orders.IOrder OrderAfterChanges { get; private set; }

		public override void Localize()
		{
			lblAction.Text = GalvoniaResources.LockFormLblAction;
			btnRetry.Text = GalvoniaResources.LockFormBtnRetry;
			btnLoseChanges.Text = GalvoniaResources.LockFormBtnLoseChanges;
		}

		protected override string GetResourceFormName()
		{
			return "LockForm";
		}
	}

}
