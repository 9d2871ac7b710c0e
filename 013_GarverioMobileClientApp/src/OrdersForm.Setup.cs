/*
 * Prepares the orders-entry form and loads it for one table, reservation or memory slot. The
 * constructor builds the designer controls and then runs InitializeForm, which does the one-time
 * work: the menus, the on-screen keyboard, which buttons each client type can use, the battery and
 * network indicators with their event hooks, and the orders data table. Each public Setup*Form
 * method passes into SetupForm, which resets the per-session fields and then fills the captions,
 * the sub-bill combo, the sequence button, the plate tree or button grid and the cover-charge
 * prompt. Most methods read ProgramClientType and cast _referenceObject to match it: Table for
 * Waiter, Reservation for HomeCuisine and MemorySlot for RoomManager. The caller reads the outcome
 * of a session back through the read-only properties.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.UserInterface;
using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.ClientApp
{
	public partial class OrdersForm : BaseForm
	{
        // Evento utente
        public delegate void UserRequestEvent(CommunicationType userReq);

        /// <summary>
        /// Handlers are kept in _userRequestHandler and raised through DoOnUserRequest.
        /// MethodImplOptions.Synchronized on an instance accessor locks the form instance, so
        /// adding and removing handlers from different threads cannot lose a handler.
        /// </summary>
        public event UserRequestEvent OnUserRequest
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _userRequestHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _userRequestHandler -= value; }
        }

        /// <summary>
        /// InitializeComponent must run first, because InitializeForm sets properties on designer
        /// controls such as btnPrint and the menus, and those controls exist only after it runs.
        /// </summary>
        public OrdersForm()
		{
            InitializeComponent();
			
			// Codice non relativo ai controlli grafici
            InitializeForm();
		}

        /// <summary>
        /// SetupForm replaces this with a new PrintDestination(-1, "") each time, so a destination
        /// set before setup does not last into the new session.
        /// </summary>
        public PrintDestination PrintDest
        {
            get { return _printDest; }
            set { _printDest = value; }
        }

        /// <summary>
        /// Nothing in this file resets this value, so it keeps its value across SetupForm calls
        /// until a caller changes it.
        /// </summary>
        public int EthECRDest
        {
            get { return _ethECRDest; }
            set { _ethECRDest = value; }
        }

        /// <summary>
        /// Only InitializeForm sets this, to "". SetupForm does not reset it.
        /// </summary>
        public string BillRef
        {
            get { return _billRef; }
        }

        /// <summary>
        /// Both SetupForm and ResetForm clear this to "".
        /// </summary>
        public string CurrentEncodedSignBmp
        {
            get { return _currentEncodedSignBmp; }
        }

        /// <summary>
        /// A table session is the only path that passes the sold-out plates and both sequence
        /// counters. The other two Setup methods pass null and zero.
        /// </summary>
        public void SetupTableForm(BaseObject table, string sOperator, int idPriceList, OrdersList ordersList, PlatesList soldsOut, int stepSequence, int progSequence)
        {
            SetupForm(table, sOperator, idPriceList, ordersList, soldsOut, stepSequence, progSequence);
        }

        /// <summary>
        /// No orders list and no sold-out list are passed. The reservation is cast to Reservation
        /// for the caption, which is done only when the client type is HomeCuisine.
        /// </summary>
        public void SetupReservationForm(BaseObject reservation, string sOperator, int idPriceList)
        {
            SetupForm(reservation, sOperator, idPriceList, null, null, 0, 0);            
        }

        /// <summary>
        /// The caller's orders list is passed in, but there are no sold-out plates and both
        /// sequence counters are zero. The slot is cast to MemorySlot only when the client type is
        /// RoomManager.
        /// </summary>
        public void SetupMemorySlotForm(BaseObject memorySlot, string sOperator, int idPriceList, OrdersList ordersList)
        {
            SetupForm(memorySlot, sOperator, idPriceList, ordersList, null, 0, 0);
        }

        /// <summary>
        /// The null check makes raising the event with no subscribers do nothing instead of
        /// throwing.
        /// </summary>
        private void DoOnUserRequest(CommunicationType userReq)
        {
            if (_userRequestHandler != null)
                _userRequestHandler(userReq);
        }

        /// <summary>
        /// Runs once per form instance. The state it creates (the menus, the input dialog, the
        /// cover-charge dialog and the event subscriptions) is reused by every later SetupForm
        /// call.
        /// </summary>
        private void InitializeForm()
        {
            AppCore.PrepareForm(this);

            _lastSelectedCatId = 0;
            _gridButtonMode = GridButtonMode.Categories;
            _billRef = "";
            _forcePrintDeleted = false;
            _disableOrdersPrint = false;

            BuildMenu();

            // Input dialog
            _inputDialog = new InputDialog();
            InitInputPanel();

            // Allestimento dialogo coperti
            if (AppCore.ProgramClientType == ProgramClientType.Waiter)
                _coverChargeDialog = new CoverChargeDialog();

            // Logo applicazione e titolo
            this.Text = AppCore.GetProgramDesc();

            // Waiter enables printing only if the logged operator has print permission, so the
            // operator must be a Waiter. HomeCuisine and RoomManager hide the same set of buttons,
            // and RoomManager also hides btnMsg. Any other client type keeps the designer
            // defaults.
            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.Waiter:
                    btnPrint.Enabled = (AppCore.LoggedOperator as Waiter).CanPrintAndRecover;
                    btnNoPrint.Enabled = true;
                    break;
                case ProgramClientType.HomeCuisine:                    
                    btnPrint.Visible = false;
                    btnFunctions.Visible = false;
                    btnSummary.Visible = false;
                    btnDesc.Visible = false;
                    btnSeq.Visible = false;
                    btnCurSeq.Visible = false;
                    btnAS.Visible = false;
                    btnVarMinus.Visible = false;
                    btnVarPlus.Visible = false;
                    btnNoPrint.Enabled = false;
                    break;
                case ProgramClientType.RoomManager:
                    btnPrint.Visible = false;
                    btnFunctions.Visible = false;
                    btnSummary.Visible = false;
                    btnMsg.Visible = false;
                    btnDesc.Visible = false;
                    btnSeq.Visible = false;
                    btnCurSeq.Visible = false;
                    btnAS.Visible = false;
                    btnVarMinus.Visible = false;
                    btnVarPlus.Visible = false;
                    btnNoPrint.Enabled = false;
                    break;
            }

            _mouseTracker = new MouseTracker();

            _pnlMenuControlsGrid = new ControlsGrid();

            // Batteria
            SetBattLedStatus(AppCore.BatteryMonitor.Level, AppCore.BatteryMonitor.IsCharging);
            // The form subscribes to the application-wide battery monitor. The indicator is also
            // set once just before this line, so it is correct before the first change arrives.
            AppCore.BatteryMonitor.OnStatusChanged += new Garverio.Mobile.Device.BatteryMonitor.StatusChanged(BatteryStatusChanged);
       
            // Rete
            SetConnLedStatus();
            SetInfoLedStatus();
            SetNetworkLedStatus();
            // The shared application timer drives tmrMain_Tick. The three network and info
            // indicators are set right before this, so they have a value before the first tick.
            AppCore.MainTimer.Tick += new EventHandler(tmrMain_Tick);

            SetupOrdersDataTable();
        }

        /// <summary>
        /// Each container is cleared before items are added, so designer-time items are replaced
        /// and not duplicated. Items in one menu share a click handler, and the handler tells them
        /// apart by NumTag.
        /// </summary>
        private void BuildMenu()
        {
            _mnuPrintRF = new TaggedMenuItem();
            _mnuPrintPR = new TaggedMenuItem();
            _mnuPrintSC = new TaggedMenuItem();
            _mnuPrintPC = new TaggedMenuItem();
            _mnuItmStandard = new TaggedMenuItem();
            _mnuItmLeftHanded = new TaggedMenuItem();
            _mnuItmPlateCode = new TaggedMenuItem();
            _mnuItmNoOrdersList = new TaggedMenuItem();
            _mnuItmStandardNoVar = new TaggedMenuItem();
            _mnuItmLeftHandedNoVar = new TaggedMenuItem();
            _mnuItmButtonsGrid = new TaggedMenuItem();

            _mnuFunctionsBillTot = new TaggedMenuItem();
            _mnuFunctionsStock = new TaggedMenuItem();

            _mnuSummaryPlates = new TaggedMenuItem();
            _mnuSummaryCategories = new TaggedMenuItem();

            // Stampa
            mnuPrint.MenuItems.Clear();
            // The four print items all call mnuItmPrint_Click with NumTag 0 to 3, in the same
            // order as they appear in the menu.
            mnuPrint.MenuItems.Add(_mnuPrintRF);
            mnuPrint.MenuItems.Add(_mnuPrintPR);
            mnuPrint.MenuItems.Add(_mnuPrintSC);
            mnuPrint.MenuItems.Add(_mnuPrintPC);

            _mnuPrintRF.Text = "Ricevuta fiscale";
            _mnuPrintRF.Click += new EventHandler(mnuItmPrint_Click);
            _mnuPrintRF.NumTag = 0;

            _mnuPrintPR.Text = "Proforma";
            _mnuPrintPR.Click += new EventHandler(mnuItmPrint_Click);
            _mnuPrintPR.NumTag = 1;
 
            _mnuPrintSC.Text = "Scontrino";
            _mnuPrintSC.Click += new EventHandler(mnuItmPrint_Click);
            _mnuPrintSC.NumTag = 2;
 
            _mnuPrintPC.Text = "Preconto";
            _mnuPrintPC.Click += new EventHandler(mnuItmPrint_Click);
            _mnuPrintPC.NumTag = 3;

            // Visualizzazione
            mnuView.MenuItems.Clear();
            mnuView.MenuItems.Add(_mnuItmStandard);
            mnuView.MenuItems.Add(_mnuItmLeftHanded);
            mnuView.MenuItems.Add(_mnuItmPlateCode);
            mnuView.MenuItems.Add(_mnuItmNoOrdersList);
            mnuView.MenuItems.Add(_mnuItmStandardNoVar);
            mnuView.MenuItems.Add(_mnuItmLeftHandedNoVar);
            mnuView.MenuItems.Add(_mnuItmButtonsGrid);

            // The View tags do not follow the menu order: "Codice piatto" is 3 and "Senza lista
            // ordini" is 2. The view mode therefore comes from NumTag, not from the position of
            // the item in the menu.
            _mnuItmStandard.Text = "Standard";
            _mnuItmStandard.Click += new EventHandler(mnuItmView_Click);
            _mnuItmStandard.NumTag = 0;

            _mnuItmLeftHanded.Text = "Per mancini";
            _mnuItmLeftHanded.Click += new EventHandler(mnuItmView_Click);
            _mnuItmLeftHanded.NumTag = 1;
 
            _mnuItmPlateCode.Text = "Codice piatto";
            _mnuItmPlateCode.Click += new EventHandler(mnuItmView_Click);
            _mnuItmPlateCode.NumTag = 3;
 
            _mnuItmNoOrdersList.Text = "Senza lista ordini";
            _mnuItmNoOrdersList.Click += new EventHandler(mnuItmView_Click);
            _mnuItmNoOrdersList.NumTag = 2;

            _mnuItmStandardNoVar.Text = "Standard senza variazioni";
            _mnuItmStandardNoVar.Click += new EventHandler(mnuItmView_Click);
            _mnuItmStandardNoVar.NumTag = 4;

            _mnuItmLeftHandedNoVar.Text = "Per mancini senza variazioni";
            _mnuItmLeftHandedNoVar.Click += new EventHandler(mnuItmView_Click);
            _mnuItmLeftHandedNoVar.NumTag = 5;

            _mnuItmButtonsGrid.Text = "Pulsantiera";
            _mnuItmButtonsGrid.Click += new EventHandler(mnuItmView_Click);
            _mnuItmButtonsGrid.NumTag = 6;

            // Funzioni
            mnuFunctions.MenuItems.Clear();
            mnuFunctions.MenuItems.Add(_mnuFunctionsBillTot);
            mnuFunctions.MenuItems.Add(_mnuFunctionsStock);

            // Here each item has its own handler, so NumTag is set but these handlers do not need
            // it to tell the items apart.
            _mnuFunctionsBillTot.Text = "Totale conto";
            _mnuFunctionsBillTot.Click += new EventHandler(mnuFunctionsBillTot_Click);
            _mnuFunctionsBillTot.NumTag = 0;

            _mnuFunctionsStock.Text = "Giacenza categoria";
            _mnuFunctionsStock.Click += new EventHandler(mnuFunctionsStock_Click);
            _mnuFunctionsStock.NumTag = 1;


            // Riepilogo
            mnuSummary.MenuItems.Clear();
            mnuSummary.MenuItems.Add(_mnuSummaryPlates);
            mnuSummary.MenuItems.Add(_mnuSummaryCategories);

            _mnuSummaryPlates.Text = "Riepilogo nuove comande";
            _mnuSummaryPlates.Click += new EventHandler(mnuSummaryPlates_Click);
            _mnuSummaryPlates.NumTag = 0;

            _mnuSummaryCategories.Text = "Riepilogo nuove comande per categoria";
            _mnuSummaryCategories.Click += new EventHandler(mnuSummaryCategories_Click);
            _mnuSummaryCategories.NumTag = 1;

            
        }
        /// <summary>
        /// Needs _referenceObject to be a Table; any other type makes the "as" cast null, and
        /// reading Position throws. For example, table position 7 gives the title "Tav.7: riep.
        /// nuove comande per cat.".
        /// </summary>
        private void mnuSummaryCategories_Click(object sender, EventArgs e)
        {
            OrdersCategoriesSummaryForm ordersCatsSummary = new OrdersCategoriesSummaryForm(GetOrdersList());
            ordersCatsSummary.SetInfo(
                "Tav." + (_referenceObject as Table).Position + ": riep. nuove comande per cat."
            );
            ordersCatsSummary.ShowDialog();
        }

        private void mnuSummaryPlates_Click(object sender, EventArgs e)
        {
            // Same Table requirement as the category summary. It passes the current orders from
            // GetOrdersList to the summary dialog.
            OrdersSummaryForm ordersSummary = new OrdersSummaryForm(GetOrdersList(), true, true, true);
            ordersSummary.SetInfo("Tav." + (_referenceObject as Table).Position + ": riep. nuove comande");
            ordersSummary.ShowDialog();
        }

        /// <summary>
        /// Returns the distinct bill references, always starting with "", in the order they first
        /// appear. IndexOf makes the check linear for each order. For example, orders with refs
        /// "A", "", "A", "B" give ["", "A", "B"].
        /// </summary>
        private BillRefList GetBillRefs(OrdersList ordList)
        {
            BillRefList billRefs = new BillRefList();

            billRefs.Add("");
            for (int i = 0; i < ordList.Count; i++)
                if (billRefs.IndexOf(ordList[i].BillRef) == -1)
                    billRefs.Add(ordList[i].BillRef);

            return billRefs;
        }

        /// <summary>
        /// Resets every per-session field before loading data, because one form instance is reused
        /// for several references. AskCoverCharge comes after SetupData because it checks the row
        /// count of _dtOrders. PopulatePlatesControls comes after _ordersFormUIMode is read,
        /// because that mode decides between the tree and the button grid.
        /// </summary>
        private void SetupForm(BaseObject reference, string sOperator, int idPriceList, OrdersList ordersList, PlatesList soldsOut, int stepSequence, int progSequence)
        {
            _disableOrdersPrint = false;
            btnNoPrint.BackColor = Color.Silver;
            btnCtrlsNoPrint.ForeColor = Color.Silver;

            // Only true for Waiter clients whose data set has R_StampaSempreStorni set. If the
            // parameter is missing, the default is false.
            _forcePrintDeleted = AppCore.ProgramClientType == ProgramClientType.Waiter && (AppCore.GMDataSet).GetBoolParam("R_StampaSempreStorni", false);

            _lastSelectedCatId = 0;
            _lastButtonsGridSelection = null;
            btnGridCategory.Text = "-";

            _referenceObject = reference;
            _operator = sOperator;
            _idPriceList = idPriceList;

            _ordersList = ordersList;

            _currentEncodedSignBmp = "";

            // Sub-bills are used only by Waiter clients with R_AbilitaSottoConti set. The first
            // combo entry is the main bill description, then every non-blank reference follows.
            // The last entry is selected: refs ["", "A", "B"] give [main, "A", "B"] with "B"
            // selected, and with no refs only the main bill is shown, at index 0.
            if (AppCore.ProgramClientType == ProgramClientType.Waiter &&
                (AppCore.GMDataSet).GetBoolParam("R_AbilitaSottoConti", false))
            {
                BillRefList billRefs = GetBillRefs(ordersList);

                cmbBillRef.Items.Clear();
                cmbBillRef.Items.Add(Constants.DEF_MAINBILLREF_DESC);
                for (int i = 0; i < billRefs.Count; i++)
                    if (billRefs[i].Trim() != "")
                        cmbBillRef.Items.Add(billRefs[i]);

                cmbBillRef.SelectedIndex = cmbBillRef.Items.Count - 1;
            }

            _soldsOut = soldsOut;

            _stepSequence = stepSequence;
            _progSequence = progSequence;

            // Any SequenceMode setting above 0 selects Step. The button then shows _stepSequence;
            // otherwise it shows _progSequence.
            SequenceMode platesSeq = SequenceMode.Program;
            if (AppCore.Settings.GetValue("SequenceMode", 0) > 0)
                platesSeq = SequenceMode.Step;

            if (platesSeq == SequenceMode.Step)
                btnCurSeq.Text = _stepSequence.ToString();
            else
                btnCurSeq.Text = _progSequence.ToString();

            _doStepSequence = false;

            _lastFocusedPanel = OrdersFormPanels.None;

            txtLastNumSel.Text = "";

            _printType = PrintType.None;
            _userRequest = CommunicationType.None;

            // Clears the print and request results of the previous session, so the caller does not
            // read stale values.
            _printDest = new PrintDestination(-1, "");
  
            // Modalità de la vue della tabella ordini
            _ordersFormUIMode = (OrdersFormUIMode) AppCore.Settings.GetValue("TabFormUIMode", (int)OrdersFormUIMode.Normal);

            // The caption casts the reference to the type that matches the client. The price-list
            // names come from AppCore.CurrentPriceList, not from the idPriceList argument. Waiter
            // reads GMDataSet and RoomManager reads RMDataSet.
            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.Waiter:
                    pnlTop.Text = "Tav." + (_referenceObject as Table).Position + " - [L:" + 
                        AppCore.GMDataSet.GetPriceListById(AppCore.CurrentPriceList).Description + "]" + 
                        " - [AS:" + _stepSequence.ToString() + "]";
                    break;
                case ProgramClientType.HomeCuisine:
                    pnlTop.Text = "Cam." + 
                        (_referenceObject as Reservation).RoomId + ", " + 
                        (_referenceObject as Reservation).Customer; 
                    break;
                case ProgramClientType.RoomManager:
                    pnlTop.Text = AppCore.GetProgramDesc() + " - " + 
                        "Mem." + (_referenceObject as MemorySlot).Id + " - " + 
                        "[L:" + AppCore.RMDataSet.GetPriceListById(AppCore.CurrentPriceList).Description + "]";
                    break;
            }

            // Pannelli piatti
            if (AppCore.Settings.GetValue("TabOrdersExpandPlates", 0) == 0)
            {
                // ">" means the tree is collapsed and "<" means it is expanded, depending on the
                // TabOrdersExpandPlates setting (0 means collapsed).
                btnPlatesCollapse.Text = ">";
                tvPlates.CollapseAll();
            }
            else
            {
                btnPlatesCollapse.Text = "<";
                tvPlates.ExpandAll();
            }

            // Scrolls back to the first node after collapsing or expanding; this is skipped when
            // the tree is empty.
            if (tvPlates.Nodes.Count > 0)
                tvPlates.Nodes[0].EnsureVisible();

            // Variazioni
            ClearVariations();
 
            // Riempio la griglia ordini
            SetupData();

            // Riempio i pannelli piatti e bevande con le nuove carte piatti e vini
            PopulatePlatesControls();

            // Richiesta coperti per camerieri
            AskCoverCharge();

            // Focus sulla griglia ordini
            grdOrders.Focus();
        }

        /// <summary>
        /// Puts in a single placeholder Plate with id 0, so the variations list is never empty.
        /// </summary>
        private void ClearVariations()
        {
            lbVariations.Items.Clear();
            lbVariations.Items.Add(new Plate(0, "", "Nessuna variazione disponibile", false, 0, 0, "", 0, 0, 0));
        }

        /// <summary>
        /// Clears the same OrdersList object the caller passed to setup, so the caller sees it
        /// emptied too. It is skipped when the reservation path passed null.
        /// </summary>
        public void ResetForm()
        {
            _lastSelectedCatId = 0;
            _gridButtonMode = GridButtonMode.Categories;

            _currentEncodedSignBmp = "";

            ClearVariations();

            if (_ordersList != null)
                _ordersList.Clear();
        }

        /// <summary>
        /// The on-screen keyboard exists only on Windows CE. If creating it fails, the exception is
        /// swallowed and _inputPanel is not assigned. ShowInputPanel then does nothing, because it
        /// checks for null.
        /// </summary>
        private void InitInputPanel()
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE)
            {
                try
                {
                    _inputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
                }
                catch
                {
                }
            }
            else
            {
                _inputPanel = null;
            }
        }

        private void ShowInputPanel(bool bShow)
        {
            if (Environment.OSVersion.Platform == PlatformID.WinCE && _inputPanel != null)                     
                (_inputPanel as Microsoft.WindowsCE.Forms.InputPanel).Enabled = bShow;
        }

        /// <summary>
        /// Asks for covers only for a Waiter at a table that is still empty: no order rows, at
        /// least one cover charge configured, no '(' in the table info and the table not busy. If
        /// the user confirms, for example with 4 covers, it calls
        /// AddPlate(AppCore.CurrentCoverCharge, 4, 0, 0). _coverChargeDialog is created only for
        /// Waiter, which matches the first condition.
        /// </summary>
        private void AskCoverCharge()
        {
            if (AppCore.ProgramClientType == ProgramClientType.Waiter &&
                _dtOrders.Rows.Count == 0 &&
                AppCore.GMDataSet.CoverCharges.Count > 0 &&
                !(_referenceObject as Table).Info.Contains('(') &&
                  !(_referenceObject as Table).Busy)
            {
                _coverChargeDialog.Setup(
                    AppCore.GetProgramDesc(),
                    "Specificare il numero coperti.",
                    "");

                _coverChargeDialog.ShowDialog();

                if (_coverChargeDialog.UserAction == UserAction.OK)
                    AddPlate(AppCore.CurrentCoverCharge, _coverChargeDialog.Amount, 0, 0);
            }
        }

        /// <summary>
        /// SetupForm resets this to false, so it stays false unless this session changes it.
        /// </summary>
        public bool DoStepSequence
        {
            get { return _doStepSequence; }
        }

        public PrintType PrintType
        {
            get { return _printType; }
        }

        /// <summary>
        /// Holds the value passed to SetupTableForm; the reservation and memory-slot paths set it
        /// to 0.
        /// </summary>
        public int StepSequence
        {
            get { return _stepSequence; }
        }

        public int ProgSequence
        {
            get { return _progSequence; }
        }

        public BaseObject ReferenceObject
        {
            get { return _referenceObject; }
        }

        public int PriceList
        {
            get { return _idPriceList; }
        }

        /// <summary>
        /// SetupForm resets this to CommunicationType.None, so the caller can tell when no request
        /// was made in the session.
        /// </summary>
        public CommunicationType UserRequest
        {
            get { return _userRequest; }
        }

        /// <summary>
        /// Evento click su pulsanti pannello piatti/bevande
        /// </summary>
        private void onGridButtonClick(object sender, System.EventArgs e)
        {
            // Every grid button passes itself as the sender, and AddPlateFromUIElement works out
            // which plate to add from it.
            AddPlateFromUIElement(sender);
        }

        /// <summary>
        /// Aggiungo i pulsanti al grigliato piatti e bevande con le ultime carte caricate su strumento mobile.
        /// </summary>
        private void PopulatePlatesControls()
        {
            // The same three settings are used for every client type. They fall back to the
            // Constants defaults when not set.
            int gridColumnsCount = AppCore.Settings.GetValue("GridColumnsCount", Constants.DEF_GRIDCOLUMNSCOUNT);
            int gridButtonsHeight = AppCore.Settings.GetValue("GridButtonsHeight", Constants.DEF_GRIDBUTTONSHEIGHT);
            float platesFontSize = AppCore.Settings.GetValue("TabPlatesFontSize", Constants.DEF_PLATESFONTSIZE);

            // Each client type fills the controls from its own data set (GMDataSet, HMDataSet or
            // RMDataSet). Buttons mode first clears the last grid selection and then builds the
            // grid wired to onGridButtonClick. Any other mode fills tvPlates.
            switch (AppCore.ProgramClientType)
            {
                case ProgramClientType.Waiter:
                    if (_ordersFormUIMode == OrdersFormUIMode.Buttons)
                    {
                        SetLastButtonsGridSelection(null);
                        Garverio.Mobile.UserInterface.ControlFiller.FillButtonsPanel(AppCore.GMDataSet, pnlGridButtons, null, gridColumnsCount, gridButtonsHeight, platesFontSize, new EventHandler(onGridButtonClick));
                    }
                    else
                        Garverio.Mobile.UserInterface.ControlFiller.FillPlatesTreeView(AppCore.GMDataSet, tvPlates);
                    break;
                case ProgramClientType.HomeCuisine:
                    if (_ordersFormUIMode == OrdersFormUIMode.Buttons)
                    {
                        SetLastButtonsGridSelection(null);
                        Garverio.Mobile.UserInterface.ControlFiller.FillButtonsPanel(AppCore.HMDataSet, pnlGridButtons, null, gridColumnsCount, gridButtonsHeight, platesFontSize, new EventHandler(onGridButtonClick));
                    }
                    else
                        Garverio.Mobile.UserInterface.ControlFiller.FillPlatesTreeView(AppCore.HMDataSet, tvPlates);
                    break;
                case ProgramClientType.RoomManager:
                    if (_ordersFormUIMode == OrdersFormUIMode.Buttons)
                    {
                        SetLastButtonsGridSelection(null);
                        Garverio.Mobile.UserInterface.ControlFiller.FillButtonsPanel(AppCore.RMDataSet, pnlGridButtons, null, gridColumnsCount, gridButtonsHeight, platesFontSize, new EventHandler(onGridButtonClick));
                    }
                    else
                        Garverio.Mobile.UserInterface.ControlFiller.FillPlatesTreeView(AppCore.RMDataSet, tvPlates);
                    break;
            }
        }

        /// <summary>
        /// Aggiornamento UI.
        /// </summary>
        private void RefreshUI()
        {
            // Shortcut for the overload, always passing true.
            RefreshUI(true);
        }
    }
}
