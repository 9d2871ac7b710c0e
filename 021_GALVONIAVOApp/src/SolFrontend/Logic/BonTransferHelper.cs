/*
 * Lets a user move an open bon to another account by picking a table from a dialog. DoTransfer
 * sets the in-progress flag and builds a title. MostraListaMesas then fills the dialog with every
 * account and wires its events, and the dialog's Destroying handler hands the chosen account to
 * TransferBons. Every exit path clears _inProgress: cancel, no pick, too many bons, or a finished
 * transfer. Only a finished transfer raises TransferComplete.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using Lantavia.fo;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.UI;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Helpers;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.BusinessLayer.Generic;


namespace GALVONIA.VO.App.SolFrontend.Logic
{
	class BonTransferHelper
	{
		private BusinessForm _businessForm;
		private IHermesDevice _device;
		private struct TransferData
		{
			public ICollection<IBon> Bons;
			public IAccount Target;
		}
		
		public event EventHandler TransferComplete;
		
		/// <summary>
		/// Set when DoTransfer starts and cleared on every exit path; callers read it through
		/// IsTransferInProgress.
		/// </summary>
		private bool _inProgress=false;
		
		public BonTransferHelper(IHermesDevice device, BusinessForm bInfo)
		{
			_businessForm = bInfo;
			_device = device;
		}
		
		public bool IsTransferInProgress
		{
			get{ return _inProgress; }
		}
		
		public void DoTransfer(ICollection<IBon> sourceBons)
		{
			_inProgress = true;
			
			string titulo = "Mover varias mesas";
			// With exactly one bon the title names that bon's account number; any other count
			// keeps the generic plural title.
			if(sourceBons.Count == 1)
			{
				IEnumerator<IBon> e = sourceBons.GetEnumerator();
				if(e.MoveNext())
					titulo = "Mover mesa " + e.Current.Account.Number;
			}

			MostraListaMesas(titulo, AccesoDatos.Traduce("a mesa:"), sourceBons);
		}

		private void MostraListaMesas(string titulo, string Descripcion, ICollection<IBon> sourceBons)
		{
			// The cell click sets this and the Destroying handler reads it, so a null value there
			// means the dialog closed without a table being picked.
			IAccount selectedAccount=null;

			dlgSelectTable dlgLista = dlgSelectTable.getInstancia (_device, false);
            dlgLista.Init(_businessForm.LoggedInUser, titulo, Descripcion);
			
			// The bons travel on the dialog's Tag and are read back from the sender inside the
			// Destroying handler.
			dlgLista.Tag = sourceBons;

			dlgLista.Lista.Group.ItemsPerRow = 2;

			dlgLista.BotonCancelar.Enabled = true;
			dlgLista.BotonAceptar.Enabled = false;

			dlgLista.Lista.CellButtonClick += delegate(object sender, ListCellButtonClickEventArgs e)
			{
				selectedAccount = (IAccount)(e.Item.Tag);
				// Destroying the dialog is what starts the transfer, because the Destroying
				// handler does the work once selectedAccount is set.
				dlgLista.Destroy();
			};
			
			dlgLista.BotonCancelar.Click += delegate(object sender, EventArgs e)
			{
				_inProgress = false;
				dlgLista.Destroy();
			};

			dlgLista.Destroying += delegate(object sender, EventArgs e)
			{
				if(selectedAccount == null)
				{
					_inProgress=false;
					return;
				}
				
				dlgSelectTable dlg = (dlgSelectTable)sender;
				TransferData data;
				data.Bons = (ICollection<IBon>)dlg.Tag;
				data.Target = selectedAccount;

				// Only a single bon can be moved here; with two or more the flag is cleared and a
				// message is shown instead of transferring.
				if( data.Bons.Count > 1)
				{
					_inProgress = false;
					MessageBox.Show(_device, "No es posible mover más de una mesa a la vez");
					return;
				}
				
				TransferBons(data, false);
			};
			
			dlgLista.Show();
			
			IEnumerable<IAccount> todas = ((DefaultMasterDataImpl)BusinessFacade.Instance.MasterData).GetAccount();
			foreach(IAccount a in todas)
			{
				ListItem item = new ListItem(dlgLista.Lista.Group.Definition);
                item.Cells[0].Value = _device.Resources.Images[(int)DefaultImageIndex.TableOccupied];
				// Every account is listed. One with open bons gets the translated "Ocup." in
				// parentheses after its number, while one without shows only the number.
				if (a.OpenBons.Count == 0)
					item.Cells[1].Value = a.Number;
				else
					item.Cells[1].Value = a.Number + " (" + AccesoDatos.Traduce("Ocup.") + ")";
				item.Tag = a;

				dlgLista.Lista.Group.Add(item);
			}
		}		

		private void dlgSelTable_ShouldWeMerge(MessageBoxCloseReason reason, object state)
		{
            if (reason == MessageBoxCloseReason.CustomReasonStart)
                TransferBons((TransferData)state, true);
            else
                TransferBons((TransferData)state, false);
		}

        private void TransferBons(TransferData data, bool merge)
        {
            if (!merge)
            {
                // Each bon is moved on its own; a failed move shows its error message but the loop
                // goes on with the remaining bons.
                foreach (Bon bon in data.Bons)
                {
                    ActionResult result = bon.Actions.MoveTo(_businessForm.LoggedInUser, data.Target);
                    if (result.State == ActionResult.ActionState.Error)
                    {
                        MessageBox.Show(_device, result.ErrorMessage);
                    }
                }
            }
            else
            {
                ActionResult<IBon> result = ((BonActions)(object)data.Target.Actions).JuntarMesas(_businessForm.LoggedInUser, data.Bons);
                if (result.State == ActionResult.ActionState.Error)
                {
                    MessageBox.Show(_device, result.ErrorMessage);
                }
            }
            // The flag is cleared and TransferComplete raised even when a move or merge reported
            // an error.
            _inProgress = false;
				
            if (TransferComplete != null)
                TransferComplete(this, EventArgs.Empty);
        }
	}
}
