/*
 * Event handlers for the orders form, covering the function, view and summary menus, bill
 * printing, course sequences, plate and variation search, bill references, the button grid and the
 * print toggle. Requests to the server either go straight out through AppCore.ComCore, or are
 * recorded in _userRequest and passed to DoOnUserRequest together with form state set just before
 * (_printType, _printDest, _billRef, _ethECRDest, _doStepSequence). Layout state in
 * _ordersFormUIMode and _gridButtonMode is toggled here, some of it is saved to AppCore.Settings,
 * and then RefreshUI or ControlFiller rebuilds the controls. Grid back-navigation relies on
 * _lastButtonsGridSelection, which every refill updates through SetLastButtonsGridSelection.
 */
namespace Garverio.Mobile.ClientApp {
  using System;
  using System.ComponentModel;
  using System.Data;
  using System.Drawing;
  using System.Threading;
  using System.Windows.Forms;

  using Garverio.Mobile.Communications;
  using Garverio.Mobile.Definitions;
  using Garverio.Mobile.Metadata;
  using Garverio.Mobile.UserInterface;
  using Garverio.Mobile.Utilities;

  public partial class OrdersForm:  BaseForm {

    private static class UIConst {
      public static int GRDORD_BLOCKS = 9;
      public static int GRDORD_AMOUNT_BLOCKS = 2;
      public static int GRDORD_DESCRIPTION_BLOCKS = 5;
      public static int GRDORD_SEQUENCE_BLOCKS = 2;
    }

    private enum MenuFunctionItem {
      BillTot,
      Stock
    }

    private enum MenuSummaryItem {
      Plates,
      Categories
    }

    /// <summary>
    /// Which button set btnGridFavourites_Click loads into pnlGridButtons: the category tree or the
    /// favourite pages.
    /// </summary>
    private enum GridButtonMode {Categories,Favourites}

    private void mnuFunctionsBillTot_Click(object sender, EventArgs e) {
      // The id sent in the BillRequest comes from the form's reference Table, despite the local's
      // name; the form's own _idPriceList goes alongside it with the current orders.
      int idPriceList = (_referenceObject as Table).Id;

      AppCore.ComCore.SendRequestObject(new BillRequest(idPriceList, _idPriceList, GetOrdersList()));

      // The request kind is recorded after the request has been queued for sending.
      _userRequest = CommunicationType.BILLREQUEST;
    }

    private void mnuFunctionsStock_Click(object sender, EventArgs e) {
      // -1 stays unless the selected tree node is a root category, so subcategory and plate nodes
      // also fall through to the prompt below.
      int catId = -1;
      if (tvPlates.SelectedNode is RootCategoryNode) {
        catId = (tvPlates.SelectedNode as RootCategoryNode).RootCategory.Id;
      }
      // Any id of 0 or less is treated as no selection.
      if (catId > 0) {
        AppCore.ComCore.SendRequestObject(new StockRequest(catId));

        _userRequest = CommunicationType.STOCKREQUEST;
      }
      else {
        MessageBox.Show("Selezionare una categoria");
      }
    }

    private bool CheckPrintRigths(PrintType printType) {
      // verifica che l'operatore abbia i permessi di stampa per il tipo scelto:
      if (AppCore.ProgramClientType == ProgramClientType.Garçon) {
        // This check only applies to the Garçon client; every other client type gets true for any
        // print type. For a waiter, each of the four printable types maps to one AllowedDocs flag,
        // and a denied type shows its own message.
        switch (printType) {
          case PrintType.pcReceipt:
            if (!(AppCore.LoggedOperator as Waiter).CheckDocs(AllowedDocs.adReceipt)) {
              MessageBox.Show("Stampa ricevuta non consentita.");
              return false;
            }
            break;
          case PrintType.pcProforma:
            if (!(AppCore.LoggedOperator as Waiter).CheckDocs(AllowedDocs.adInvoice)) {
              MessageBox.Show("Stampa proforma non consentita.");
              return false;
            }
            break;
          case PrintType.pcReceiptNoFiscal:
            if (!(AppCore.LoggedOperator as Waiter).CheckDocs(AllowedDocs.adReceiptNoFiscal)) {
              MessageBox.Show("Stampa scontrino non consentita.");
              return false;
            }
            break;
          case PrintType.pcPrintBill:
            if (!(AppCore.LoggedOperator as Waiter).CheckDocs(AllowedDocs.adPrintBill)) {
              MessageBox.Show("Stampa preconto non consentita.");
              return false;
            }
            break;
          default:
            // Any other print type is refused without a message.
            return false;
        }
      }

      return true;
    }

    private void mnuItmPrint_Click(object sender, EventArgs e) {
    }

    private void PrintBill(PrintType printType, int ecrHostDest, string billRef) {
      // disabilita bottoni per evitare sequences di comande:

      btnPrint.Enabled = false;

      // Destination values below 2 are stored as 0; for example 1 becomes 0 and 3 stays 3.
      _ethECRDest = 0;
      if (ecrHostDest >= 2) {
        _ethECRDest = ecrHostDest;
      }

      _billRef = billRef;

      // Reset first so that a failed rights check leaves ptUnknown instead of a stale type from an
      // earlier print.
      _printType = PrintType.ptUnknown;
      try {
        PrintType pType = printType;

        if (CheckPrintRigths(pType)) {
          _printType = pType;

          _userRequest = CommunicationType.CHARGEOFF;

          Waiter currWaiter = AppCore.LoggedOperator as Waiter;
          // A waiter with a fixed destination id gets the matching PrnDests entry; if no entry
          // matches, _printDest keeps whatever it held before. Non-Garçon clients get null from
          // the Waiter cast and go to the dialog branch.
          if (currWaiter != null && currWaiter.PrintDest > -1) {
            foreach (PrintDestination pd in AppCore.GMDataSet.PrnDests) {
              if (pd.Id == currWaiter.PrintDest) {
                _printDest = pd;
                break;
              }
            }
          }
          else {
            // With no configured destinations, or if the dialog is not confirmed, _printDest is
            // left unchanged.
            if (AppCore.GMDataSet.PrnDests.Count > 0) {
              SelectDestinationForm sf = new SelectDestinationForm();
              sf.ShowDialog();
              if (sf.UserAction == UserAction.UserOk) {
                _printDest = sf.SelectedDestination;
              }
            }
          }

          // Runs the charge-off with the print type, destination, ECR target and bill reference
          // stored above.
          DoOnUserRequest(_userRequest);
        }
      }
      finally {
        // Re-enabled on every path, including a refused rights check or an exception.
        btnPrint.Enabled = true;
      }
    }

    private void btnN_Click(object sender, EventArgs e) {
      // Mix plates have their own editor; every other row goes to the amount editor.
      if (IsCurrentMUPlate()) {
        EditSelectedMUPlate();
      }
      else {
        EditSelectedOrderAmount();
      }
    }

    private void grdOrders_Resize(object sender, EventArgs e) {
      ResizeOrdersColumns();
    }

    private void btnView_Click(object sender, EventArgs e) {
      mnuView.Show(btnView, btnView.Location);
    }

    private void btnPrint_Click(object sender, EventArgs e) {
      PrintForm pf = new PrintForm();
      OrdersList currOrders = GetOrdersList();
      pf.SetupForm(AppCore.LoggedOperator as Waiter, AppCore.GMDataSet.EcrHostDestList, GetBillRefs(currOrders));
      pf.ShowDialog();

      if (pf.UserAction == InputDialogUserAction.Confirm) {

        // Only the four bill document types are forwarded. PrintBill still checks the waiter's
        // rights for the chosen type.
        switch (pf.SelectedPrintType) {
          case PrintType.pcReceipt:
          case PrintType.pcProforma:
          case PrintType.pcReceiptNoFiscal:
          case PrintType.pcPrintBill:
            PrintBill(pf.SelectedPrintType, pf.SelectedEthECRDest, pf.SelectedBillRef);
            break;
          default:
            MessageBox.Show("Stampa non ammessa o non correttamente selezionata.");
            break;
        }
      }
    }

    private void btnCurSeq_Click(object sender, EventArgs e) {
      if (txtLastNumSel.Text != "") {
        bool bOk = true;
        // Text is parsed with 0 passed as the default.
        int val = Convertions.StringToIntDef(txtLastNumSel.Text, 0);
        // Accepted values run from 0 to 9. Once a step sequence is active, the value may not be
        // below it: with _stepSequence 3, "2" is rejected and "5" is accepted, which sets both
        // sequence buttons to "5" and _progSequence to 5.
        if (val < 0 || val > 9) {
          bOk = false;
        }
        if (bOk && (_stepSequence > 0 && val < _stepSequence)) {
          bOk = false;
        }

        if (bOk) {
          btnCurSeq.Text = txtLastNumSel.Text;
          btnCtrlsCurSeq.Text = txtLastNumSel.Text;

          _progSequence = val;
        }
        else {
          MessageBox.Show("Sequenza non ammessa (" + txtLastNumSel.Text + ")");
        }

        // The typed number is cleared whether or not it was accepted.
        txtLastNumSel.Text = "";

      }
    }

    private void btnAS_Click(object sender, EventArgs e) {
      if (MessageBox.Show("Chiudere il tavolo e avanzare alla sequenza successiva?", "Attenzione!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.Yes) {

        // The flag travels with the charge-off request so that the table is closed and advanced to
        // the next sequence in one step.
        _doStepSequence = true;

        _userRequest = CommunicationType.CHARGEOFF;
        DoOnUserRequest(_userRequest);
      }
    }

    private void btnSeq_Click(object sender, EventArgs e) {
      // The sequence is changed only when rows exist, the last typed number is 0 to 9, IdMovTav is
      // 0, the row is not a variation (its Amount has no + or -), and it is neither a mix plate
      // nor a mix component.
      if (_dtOrders.Rows.Count > 0 && GetLastSelNum() >= 0 && GetLastSelNum() <= 9 && GetCurrentRowValue("IdMovTav", 0) == 0 &&
        !GetCurrentRowValue("Amount", "").Contains("+") && !GetCurrentRowValue("Amount", "").Contains("-") &&
        GetCurrentRowValue("IdMainPMix", 0) <= 0 && !IsCurrentPlatePMix()) {     // impedisce variazione sequenza sui piatti mix e sui loro componenti

        SetCurrentRowValue("Sequence", GetLastSelNum().ToString());

        // se va modificato un PoolMenu potrebbe essere necessario modificare anche le righe di descrizione coi piatti personalizzati
        if (IsCurrentPlatePoolMenu()) {
          DataGridCell cur = grdOrders.CurrentCell;
          // Starting below the pool menu, the variation rows that directly follow it are skipped.
          // The following run of rows whose Description contains ">" then gets the same sequence.
          // Example: menu at row 4, a variation at row 5, custom rows 6 and 7, so rows 6 and 7 are
          // updated.
          int first = cur.RowNumber + 1;
          while (first < _dtOrders.Rows.Count && IsRowVariation(first)) first++;
          for (int i = first; i < _dtOrders.Rows.Count && GetRowValueAt(i, "Description").Contains(">"); i++) {
            SetRowValueAt(i, "Sequence", GetLastSelNum().ToString());
          }
        }

        // se va modificato un piatto con delle variazioni potrebbe essere necessario modificare anche le righe di variazioni
        if (HasCurrentRowVariations()) {
          // Variation rows are the consecutive rows after the plate whose Amount contains + or -;
          // the loop stops at the first row without either sign.
          for (int i = grdOrders.CurrentCell.RowNumber + 1; i < _dtOrders.Rows.Count && (GetRowValueAt(i, "Amount").Contains("+") || GetRowValueAt(i, "Amount").Contains("-")); i++) {
            SetRowValueAt(i, "Sequence", GetLastSelNum().ToString());
          }
        }

        txtLastNumSel.Text = "";
      }
    }

    private void btnDesc_Click(object sender, EventArgs e) {
      EditSelectedOrderDescription();
    }

    private void btnFunctions_Click(object sender, EventArgs e) {
      mnuFunctions.Show(btnFunctions, btnFunctions.Location);
    }

    private void btnSearch_Click(object sender, EventArgs e) {
      // Garçon searches plates in the default mode and other clients search by barcode, both
      // starting from the last selected category.
      PlatesSearchForm pf = new PlatesSearchForm(AppCore.ProgramClientType == ProgramClientType.Garçon ? PlatesSearchFormMode.Default : PlatesSearchFormMode.Barcodes, _lastSelectedCatId);
      pf.ShowDialog();

      if (pf.SelectedPlate != null) {
        // "esaurito"
        if (_soldsOut != null && FindPlate(_soldsOut, pf.SelectedPlate.Id) != null) {
          MessageBox.Show("Il piatto selezionato è esaurito.");
          return;
        }

        // Adds one unit of the plate, then moves the grid cursor to the last row of _dtOrders.
        AddPlate(pf.SelectedPlate.Id, 1, 0, 0);
        grdOrders.CurrentRowIndex = _dtOrders.Rows.Count - 1;
      }
    }

    private void btnSearchVar_Click(object sender, EventArgs e) {
      // Variation search exists only for the Garçon client.
      if (AppCore.ProgramClientType != ProgramClientType.Garçon) {
        return;
      }

      int plateId = GetCurrentRowValue("PlateId", 0);
      if (plateId > 0) {
        Plate p = AppCore.GMDataSet.GetPlateById(plateId);

        // The search lists variations for the plate on the current row, which must have a PlateId
        // above 0.
        PlatesSearchForm pf = new PlatesSearchForm(PlatesSearchFormMode.Variations, _lastSelectedCatId);
        pf.PlateRef = p;
        pf.ShowDialog();

        if (pf.SelectedPlate != null) {
          // "esaurito"
          if (_soldsOut != null && FindPlate(_soldsOut, pf.SelectedPlate.Id) != null) {
            MessageBox.Show("Il piatto selezionato è esaurito.");
            return;
          }

          // If the chosen plate is not among the listbox items, IndexOf returns -1 and the
          // selection is cleared before AddSelectedVariation runs.
          lbVariations.SelectedIndex = lbVariations.Items.IndexOf(pf.SelectedPlate);
          AddSelectedVariation();
        }
      }
    }

    private void txtLastNumSel_GotFocus(object sender, EventArgs e) {
      // Entering the field discards the previous number, so each typed sequence starts fresh.
      txtLastNumSel.Text = "";
    }

    private void btnMsg_Click(object sender, EventArgs e) {
      btnMsg.Enabled = false;

      try {
        if (!AppCore.CheckConnection()) {
          MessageBox.Show("Impossibile inviare messaggi in modalità offline.");
          return;
        }

        AppCore.ComCore.SendRequestObject(new RecipientsRequest(AppCore.GetComSender()));
      }
      finally {
        // The finally block also runs on the offline return, so the button stays disabled for half
        // a second on every tap, and the UI thread is blocked while it waits.
        Thread.Sleep(500);
        btnMsg.Enabled = true;
      }
    }

    private void btnPlatesCollapse_Click(object sender, EventArgs e) {
      // The button text holds the state: "<" means expanded. The new state is saved as 0 or 1
      // under TabOrdersExpandPlates.
      if (btnPlatesCollapse.Text == "<") {
        btnPlatesCollapse.Text = ">";
        tvPlates.CollapseAll();
        AppCore.Settings.SetValue("TabOrdersExpandPlates", 0);
      }
      else {
        btnPlatesCollapse.Text = "<";
        tvPlates.ExpandAll();
        AppCore.Settings.SetValue("TabOrdersExpandPlates", 1);
      }
    }

    private void btnSummary_Click(object sender, EventArgs e) {
      mnuSummary.Show(btnSummary, btnSummary.Location);
    }

    private void OrdersForm_Resize(object sender, EventArgs e) {
      RefreshUI();
    }

    private void ipnlConnLed_DoubleClick(object sender, EventArgs e) {
      AppCore.ShowConnectionStatus();
    }

    private void OrdersForm_Closing(object sender, CancelEventArgs e) {
      // MainTimer belongs to AppCore and outlives the form, so the handler must be detached here
      // or the closed form would keep receiving ticks.
      AppCore.MainTimer.Tick -= new EventHandler(this.tmrMain_Tick);
    }

    private void ipnlInfo_DoubleClick(object sender, EventArgs e) {
      // The manager dialog opens only when there are pending requests, and each dialog outcome
      // maps to one RequestManager call. Sending as a message is refused on this form.
      if (AppCore.RequestManager.Count > 0) {
        RequestsManagerForm f = new RequestsManagerForm();
        f.ShowDialog();
        switch (f.UserAction) {
          case RequestsFormManagerUserAction.ResendLocked:
            AppCore.RequestManager.UnlockAll();
            break;
          case RequestsFormManagerUserAction.DeleteLocked:
            AppCore.RequestManager.DeleteLocked();
            break;
          case RequestsFormManagerUserAction.DeleteAll:
            AppCore.RequestManager.DeleteAll();
            break;
          case RequestsFormManagerUserAction.DeleteSelected:
            AppCore.RequestManager.DeleteBySerial(f.GetSelectedSerial());
            break;
          case RequestsFormManagerUserAction.SendSelectedAsMessage:
            MessageBox.Show("Operazione possibile solo dalla mappa risorse.");
            break;
        }
      }
    }

    private void tvPlates_LostFocus(object sender, EventArgs e) {

    }

    private void txtLastSelectedPlate_GotFocus(object sender, EventArgs e) {
      ShowInputPanel(true);
    }

    private void txtLastSelectedPlate_LostFocus(object sender, EventArgs e) {
      ShowInputPanel(false);
    }

    private void pnlTxtPlateCode_Resize(object sender, EventArgs e) {
      // Integer division happens before multiplying. A 240-pixel panel gives a 180-pixel text box
      // and a 59-pixel button at 181; a 250-pixel panel gives 186 and 61.
      txtPlateCode.Width = pnlPlateCode.Width / 4 * 3;
      btnSendPlateCode.Left = txtPlateCode.Width + 1;
      btnSendPlateCode.Width = pnlPlateCode.Width / 4 - 1;
    }

    private void btnToggleVar_Click(object sender, EventArgs e) {
      // Flips the hide-variations flag within the normal and code-input layouts. Other modes, such
      // as the grid modes, stay as they are but are still refreshed and saved.
      switch (_ordersFormUIMode) {
        case OrdersFormUIMode.Normal:
          _ordersFormUIMode = OrdersFormUIMode.HideVar;
          break;
        case OrdersFormUIMode.HideVar:
          _ordersFormUIMode = OrdersFormUIMode.Normal;
          break;
        case OrdersFormUIMode.CodeInput:
          _ordersFormUIMode = OrdersFormUIMode.CodeInputHideVar;
          break;
        case OrdersFormUIMode.CodeInputHideVar:
          _ordersFormUIMode = OrdersFormUIMode.CodeInput;
          break;
      }
      RefreshUI();

      // The mode is saved as its integer value under TabFormUIMode.
      AppCore.Settings.SetValue("TabFormUIMode", Convert.ToInt32(_ordersFormUIMode));
    }

    private void tvPlates_AfterExpand(object sender, TreeViewEventArgs e) {
      // Keeps the collapse button label consistent when the user expands a node by hand.
      btnPlatesCollapse.Text = "<";
      tvPlates.SelectedNode = e.Node;
    }

    private void btnInfoBillRef_Click(object sender, EventArgs e) {
      string billRefFilter = cmbBillRef.Text;
      // The main bill's display text is converted to an empty filter before GetBillRefOrders is
      // called.
      if (billRefFilter == Constants.DEF_MAINBILLREF_DESC) {
        billRefFilter = "";
      }

      OrdersSummaryForm f = new OrdersSummaryForm(GetBillRefOrders(billRefFilter), false, false, false);
      f.SetInfo("Riepilogo comande per il conto '" + cmbBillRef.Text + "'");
      f.ShowDialog();
    }

    private void btnAddBillRef_Click(object sender, EventArgs e) {
      _inputDialog.InputMode = InputDialogMode.idmString;
      _inputDialog.Setup(AppCore.GetProgramDesc(), "Immettere una breve descrizione per il nuovo conto.", "");

      _inputDialog.ShowDialog();
      if (_inputDialog.UserAction == UserAction.UserOk) {
        string newBillRef = _inputDialog.Value;
        // Blank names and exact duplicates of an existing entry are ignored. A new name is added
        // and selected.
        if (newBillRef.Trim() != "" && cmbBillRef.Items.IndexOf(newBillRef) == -1) {
          cmbBillRef.Items.Add(newBillRef);
          cmbBillRef.SelectedIndex = cmbBillRef.Items.IndexOf(newBillRef);
        }
      }
    }

    private bool IsCurrentRowEditable() {
      // ritorna true se la riga corrente può essere modificata sennò false

      // nessuna riga presente
      if (_dtOrders.Rows.Count == 0) {
        // The checks run in order, and the first one that fails decides the result. Only the
        // mix-component case shows a message.
        return false;
      }

      // non si tratta nè di un piatto nè di un movimento
      if (GetCurrentRowValue("PlateId", 0) == 0 && GetCurrentRowValue("IdMovTav", 0) == 0) {
        return false;
      }

      // Rows with an IdMovTav above 0 can only be edited if the logged operator is allowed to: a
      // waiter needs CanEditAmount and a provisional-till seller needs AllowChargeOff.
      if (AppCore.ProgramClientType == ProgramClientType.Garçon && GetCurrentRowValue("IdMovTav", 0) > 0 && !(AppCore.LoggedOperator as Waiter).CanEditAmount) {
        return false;
      }

      if (AppCore.ProgramClientType == ProgramClientType.CassaProvvisoria && GetCurrentRowValue("IdMovTav", 0) > 0 && !(AppCore.LoggedOperator as Seller).AllowChargeOff) {
        return false;
      }

      // è una variazione a un menu pool
      if (GetCurrentRowValue("Description", "").Contains(">")) {
        // A row whose Description contains ">" stays editable only when it is a variation row with
        // IdMovTav 0.
        bool bVariation = IsCurrentRowVariation() && GetCurrentRowValue("IdMovTav", 0) == 0;
        if (!bVariation) {
          return false;
        }
      }

      // Rows in a sequence below the current step sequence are locked.
      if (_stepSequence > 0 && GetCurrentRowValue("Sequence", 0) < _stepSequence) {
        return false;
      }

      // E' un piatto mixato selezionato come componente singolo:
      if (GetCurrentRowValue("IdMainPMix", 0) > 0) {
        MessageBox.Show("Impossibile apportare modifiche a un componente di un piatto mix. Reinserire il piatto mix.");
        return false;
      }
      // E' un piatto mixato (al livello 0) inoltrato in cassa:
      if (IsCurrentPlatePMix() || (GetCurrentRowValue("IdMainPMix", 0) > 0)) {
        if (GetCurrentRowValue("IdMovTav", 0) > 0) {
          MessageBox.Show("Impossibile apportare modifiche a un piatto mix.");
          return false;
        }
      }
      return true;
    }

    private void btnGridFavourites_Click(object sender, EventArgs e) {
      if (_gridButtonMode == GridButtonMode.Categories) {
        _gridButtonMode = GridButtonMode.Favourites;
      }
      else {
        _gridButtonMode = GridButtonMode.Categories;
      }

      // Layout settings are read again on every toggle, so changes saved through GridSettingsForm
      // take effect here.
      int colsCount = AppCore.Settings.GetValue("GridColumnsCount", Constants.DEF_GRIDCOLUMNSCOUNT);
      int rowHeight = AppCore.Settings.GetValue("GridButtonsHeight", Constants.DEF_GRIDBUTTONSHEIGHT);
      float fontSize = AppCore.Settings.GetValue("TabPlatesFontSize", Constants.DEF_PLATESFONTSIZE);

      if (_gridButtonMode == GridButtonMode.Categories) {
        ControlFiller.FillButtonsPanel(AppCore.GMDataSet, pnlGridButtons, null, colsCount, rowHeight, fontSize, new EventHandler(this.onGridButtonClick));
      }
      else {
        ControlFiller.FillButtonsFavPanel(AppCore.GMDataSet, pnlGridButtons, null, colsCount, rowHeight, fontSize, new EventHandler(this.onGridButtonClick));
      }

      // Both fills show the top level, so there is nothing to go back to.
      SetLastButtonsGridSelection(null);
    }

    private void btnGridPriorCategory_Click(object sender, EventArgs e) {
      int colsCount = AppCore.Settings.GetValue("GridColumnsCount", Constants.DEF_GRIDCOLUMNSCOUNT);
      int rowHeight = AppCore.Settings.GetValue("GridButtonsHeight", Constants.DEF_GRIDBUTTONSHEIGHT);
      float fontSize = AppCore.Settings.GetValue("TabPlatesFontSize", Constants.DEF_PLATESFONTSIZE);

      // Back first closes the variations list if it is open, without changing the grid.
      if (lbVariations.Visible) {
        lbVariations.Visible = false;
        return;
      }

      // A null selection means the grid is already at the top level.
      if (_lastButtonsGridSelection == null) {
        return;
      }

      if (_lastButtonsGridSelection is RootCategory) {
        ControlFiller.FillButtonsPanel(AppCore.GMDataSet, pnlGridButtons, null, colsCount, rowHeight, fontSize, new EventHandler(this.onGridButtonClick));
        SetLastButtonsGridSelection(null);
        return;
      }

      if (_lastButtonsGridSelection is FavPage) {
        ControlFiller.FillButtonsFavPanel(AppCore.GMDataSet, pnlGridButtons, null, colsCount, rowHeight, fontSize, new EventHandler(this.onGridButtonClick));
        SetLastButtonsGridSelection(null);
        return;
      }

      // A subcategory goes back to its parent subcategory when SubCategoryId is above 0, otherwise
      // to its root category. If both ids are 0 or less, nothing changes.
      if (AppCore.ProgramClientType == ProgramClientType.Garçon && _lastButtonsGridSelection is SubCategory) {
        SubCategory subCat = _lastButtonsGridSelection as SubCategory;

        if (subCat.SubCategoryId > 0) {
          SubCategory prevSubCat = AppCore.GMDataSet.GetSubCategoryByCategoryId(subCat.SubCategoryId);
          ControlFiller.FillButtonsPanel(AppCore.GMDataSet, pnlGridButtons, prevSubCat, colsCount, rowHeight, fontSize, new EventHandler(this.onGridButtonClick));
          SetLastButtonsGridSelection(prevSubCat);

        }
        else if (subCat.RootCategoryId > 0) {
          RootCategory prevRootCat = AppCore.GMDataSet.GetRootCategoryById(subCat.RootCategoryId);
          ControlFiller.FillButtonsPanel(AppCore.GMDataSet, pnlGridButtons, prevRootCat, colsCount, rowHeight, fontSize, new EventHandler(this.onGridButtonClick));
          SetLastButtonsGridSelection(prevRootCat);
        }
      }
      else {
        // Any other selection, or any subcategory on a non-Garçon client, shows a message and
        // resets the grid to the top level.
        MessageBox.Show("Si è verificato un problema durante il caricamento della categoria precedente.");
        ControlFiller.FillButtonsPanel(AppCore.GMDataSet, pnlGridButtons, null, colsCount, rowHeight, fontSize, new EventHandler(this.onGridButtonClick));
        SetLastButtonsGridSelection(null);
      }
    }

    private void btnGridToggle_Click(object sender, EventArgs e) {
      // Every mode other than GridInput switches to GridInput; GridInput switches to
      // GridCodeInput.
      if (_ordersFormUIMode == OrdersFormUIMode.GridInput) {
        _ordersFormUIMode = OrdersFormUIMode.GridCodeInput;
      }
      else {
        _ordersFormUIMode = OrdersFormUIMode.GridInput;
      }

      RefreshUI(false);
    }

    private void btnGridOptions_Click(object sender, EventArgs e) {
      GridSettingsForm f = new GridSettingsForm();
      f.ShowDialog();
      if (f.UserAction == UserAction.UserOk) {
        RefreshUI(true);
      }
    }

    private void btnGridVar_Click(object sender, EventArgs e) {
      // The variations overlay is available only in the GridInput layout.
      if (_ordersFormUIMode != OrdersFormUIMode.GridInput) {
        return;
      }

      if (lbVariations.Visible) {
        lbVariations.Visible = false;
      }
      else {
        // The listbox is moved into the button panel and fills it, covering the buttons until it
        // is hidden again. The panel is scrolled back to its top.
        lbVariations.Parent = pnlGridButtons;
        lbVariations.Dock = DockStyle.Fill;
        lbVariations.BringToFront();
        lbVariations.Visible = true;
        lbVariations.Focus();
        pnlGridButtons.AutoScrollPosition = new Point(0, 0);
      }
    }

    private void btnNoPrint_Click(object sender, EventArgs e) {
      // Confirmation is asked only when turning printing off, with Cancel as the default button.
      // Turning it back on needs no confirmation.
      if (!_disableOrdersPrint) {
        if (MessageBox.Show("Disabilitare la stampa delle comande per la sessione corrente?", AppCore.GetProgramDesc(), MessageBoxButtons.OKCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.OK) {
          return;
        }
      }

      _disableOrdersPrint = !_disableOrdersPrint;

      // Lime marks that order printing is disabled for the session and silver marks that it is
      // enabled, on both buttons.
      if (_disableOrdersPrint) {
        btnNoPrint.BackColor = Color.Lime;
        btnCtrlsNoPrint.ForeColor = Color.Lime;
      }
      else {
        btnNoPrint.BackColor = Color.Silver;
        btnCtrlsNoPrint.ForeColor = Color.Silver;
      }
    }
  }
}
