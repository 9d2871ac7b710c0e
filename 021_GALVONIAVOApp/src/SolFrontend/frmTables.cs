/*
 * Shows the device's tables as a list and opens them into the orders screen. Rows are tagged with
 * the table's open bon or, if it has none, with the account itself, and RefillTableList either
 * builds these rows or updates them in place. A table is opened by tapping a row, or by typing its
 * number and pressing OK. Opening checks whether the table is occupied and may ask for pax, a
 * description or a tariff before AccountActions.OpenBon runs; the result is passed to frmOrders.
 * When frmOrders hides, a bon with no orders is closed and the list is refreshed. Transfer, lock
 * and logout also start from here and refresh the list when they finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.WelraNor.Tools.Lang;
using GALVONIA.WelraNor.Hermes.Forms.Legacy;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.BusinessLayer.Generic;
using Lantavia.fo.Tablas;
using GALVONIA.VO.BusinessLayer.Dialogs;
using GALVONIA.VO.DeveloperTools;
using NLog;
using Castle.ActiveRecord.Queries;
using Lantavia.fo;
using Castle.ActiveRecord;
using System.Threading;

namespace GALVONIA.VO.App.SolFrontend
{
    internal class frmTables : BusinessForm
    {
        private const int DDM_ENTRY_SUBTOTAL = 0;
        private const int DDM_ENTRY_MERGE = 1;
        private const int DDM_ENTRY_NEXTCOURSE = 2;
        private const int DDM_ENTRY_PROPERTIES = 3;

        private static Logger _logger = LogManager.GetLogger("GALVONIA.Demo.App.Forms.frmTables");

        private ManualListScroller _scrollHelper;

        /// <summary>
        /// Created in OnLoad around _lstTables, so it is null until the form has loaded. Every
        /// function button handler gets the rows marked through it.
        /// </summary>
        private SelectionHelper<IAccount> _selHelper;
        /// <summary>
        /// Created in the constructor, before OnLoad, so its TransferComplete subscription exists
        /// before any transfer can start.
        /// </summary>
        private BonTransferHelper _transferHelper;

        System.Threading.Timer timerRefillTableList;

        private Label _lblHeader;
        private Button _btLogout;
        /// <summary>
        /// Its Group is both the row collection and the lock object RefillTableList holds while
        /// reading and writing rows.
        /// </summary>
        private List _lstTables;
        private Panel _pnlKeys;
        private Keyboard Keyboard88;
        private Textbox _tbTable;
        private Label Label90;
        private Panel Panel91;
        private Button _btBill;
        private Button _btTransfer;
        private Button _btRefresh;
        private DropDownMenu _ddMenu;
        private Panel Panel105;
        private Button Button106;
        private ToggleButton ToggleButton107;
        private ToggleButton _btKeys;
        private Button _btOK;
        private Button _btBloqueo;
        private Label lblConexionON;
        private Label lblConexionOFF;

        /// <summary>
        /// Only non-null while actionAbrirMesa runs; the delegate creates, shows and destroys it.
        /// </summary>
        private dlgWait waitForm = null;

        /// <summary>
        /// Set by OpenBon(IBon) and read back in _ordersForm_Hidden to find the bon that was just
        /// being edited.
        /// </summary>
        private frmOrders _ordersForm = null;

        public frmTables(IHermesDevice device) : base(device)
        {
            // Subscribing here means a finished transfer always triggers a list refresh, so the
            // moved bon shows on its new table's row.
            this._transferHelper = new BonTransferHelper(Device, this);
            _transferHelper.TransferComplete += new EventHandler(_transferHelper_TransferComplete);
        }

        protected override void OnLoad()
        {
            _btTransfer.Enabled = false;

            // setup selection helper
            _selHelper = new SelectionHelper<IAccount>(_lstTables,
                new SelectionHelper<IAccount>.HandleDirectActionDelegate(ProcessDirectOpenAccount),
                new SelectionHelper<IAccount>.PreHandleClickEventDelegate(PreHandleListCellClick));

            // When a marked row is unmarked, GetUnMarkTemplName picks its template from the row's
            // tag, so it returns to the look makeTableItem gave it.
            _selHelper.UnMarkTemplateNameDelegate = new SelectionHelper<IAccount>.GetTemplateNameDelegate(GetUnMarkTemplName);
            
            LANTAVIASingleton.Instance.Log("Asignando event handler al botón de logout.");
            this._btLogout.Click += new EventHandler(_btLogout_Click);

            LANTAVIASingleton.Instance.Log("Asignando event handler al botón de bloqueo.");
            this._btBloqueo.Click += new EventHandler(_btBloqueo_Click);

            LANTAVIASingleton.Instance.Log("Init the menu.");
            // setup function button
             _btBill.Enabled = false;
            // Both handlers receive the currently marked rows as DoMarkedEventArgs;
            // refrescaPantalla ignores them and just refills.
            _selHelper.AddFunctionButton(_btTransfer, new EventHandler<SelectionHelper<IAccount>.DoMarkedEventArgs>(ProcessTransfer));
            _selHelper.AddFunctionButton(_btRefresh, new EventHandler<SelectionHelper<IAccount>.DoMarkedEventArgs>(refrescaPantalla));

            // Applies the stored keyboard preference before the first display, which sets the list
            // height and whether OK is enabled.
            SetKeyboardVisibilityProperties();

            _btKeys.Click += new EventHandler(_btKeys_Click);

            this._tbTable.SetFocus();
            
            _btOK.Click += new EventHandler(_btOK_Click);

            // DoPostback from the OK button raises PostbackComplete, and Tables_PostbackComplete
            // then reads the typed table number.
            PostbackComplete += new EventHandler(Tables_PostbackComplete);
        }
        

        private void cargaOpenBons(object o)
        {
            BusinessFacade.Instance.BonPersistor.RestoreOpenBonsByDevice(Device.SerialNumber);
        }

        protected override void OnShown()
        {
            // The list is refilled on every show, so rows reflect the open bons as they are at
            // that moment; focus goes to the number box for keyboard entry.
            RefillTableList();
            this._tbTable.SetFocus();
        }

        protected override void OnHidden()
        {
            base.OnHidden();
        }
           



        #region Transfer
        /// <summary>
        /// Does nothing while a transfer is already running. Exactly one row must be marked, and
        /// only a row tagged with a bon can be moved. Example: one marked row tagged
        /// Tag&lt;IAccount&gt; leaves bons empty, so the "only open tickets" message is shown
        /// instead of a transfer.
        /// </summary>
        private void ProcessTransfer(object sender, SelectionHelper<IAccount>.DoMarkedEventArgs e)
        {
            if (!_transferHelper.IsTransferInProgress)
            {
                if (e.Items.Count == 0)
                {
                    MessageBox.Show(Device, "Debe seleccionar mesas, por favor selecciona la mesa. (Toque en el area izquierda)");
                }
                else if (e.Items.Count > 1)
                {
                    MessageBox.Show(Device, "Ha seleccionado más de una mesa, debe seleccionar sólo una.");
                }
                else if (e.Items.Count == 1)
                {
                    LinkedList<IBon> bons = new LinkedList<IBon>();
                    foreach (ListItem item in e.Items)
                    {
                        if (item.Tag is Tag<IBon>)
                            bons.AddLast(((Tag<IBon>)item.Tag).Value);
                    }

                    if (bons.Count > 0)
                        _transferHelper.DoTransfer(bons);
                    else
                        MessageBox.Show(Device, "Sólo los tickets abiertos pueden ser cambiados");
                }
            }
        }

        /// <summary>
        /// Refreshing after a transfer updates both the source and target rows from the persisted
        /// open bons.
        /// </summary>
        private void _transferHelper_TransferComplete(object sender, EventArgs e)
        {
            RefillTableList();
        }

        private void ProcessOpenSubtable(object sender, SelectionHelper<IAccount>.DoMarkedEventArgs e)
        {
            if (e.Items.Count > 0)
            {
                ListItem firstItem = e.GetFirst();
                IAccount account = null;
                if (firstItem.Tag is Tag<IAccount>)
                    account = ((Tag<IAccount>)firstItem.Tag).Value;
                else if (firstItem.Tag is Tag<IBon>)
                    account = ((Tag<IBon>)firstItem.Tag).Value.Account;
                IBon subBon = null;

                if (account != null)
                {
                    GALVONIA.POS.BusinessLayer.IAccountActions actions = account.Actions;
                    GALVONIA.POS.BusinessLayer.Generic.ActionResult<GALVONIA.POS.BusinessLayer.IBon> bonResult = actions.OpenNewSubBon(LoggedInUser);
                    if (bonResult.State == GALVONIA.POS.BusinessLayer.ActionResult.ActionState.SUCCESSFUL)
                        subBon = bonResult.Data;
                }

                if (subBon == null)
                    MessageBox.Show(Device, "ERROR: The current table does not support subtables.");
                else
                    OpenBon(subBon);
            }
            else
                MessageBox.Show(Device, "Por favor seleccione la mesa primero. (Toque el area izquierda)");
        }

        private void ProcessSubtotal(object sender, SelectionHelper<IAccount>.DoMarkedEventArgs e)
        {
            MessageBox.Show(Device, "Subtotal is not implemented.");
        }

        private void ProcessMerge(object sender, SelectionHelper<IAccount>.DoMarkedEventArgs e)
        {
            MessageBox.Show(Device, "Merge is not implemented.");
        }

        private void ProcessNextCourse(object sender, SelectionHelper<IAccount>.DoMarkedEventArgs e)
        {
            foreach (ListItem item in e.Items)
            {
                if (item.Tag is Tag<IBon>)
                {
                    IBon bon = ((Tag<IBon>)item.Tag).Value;
                    Console.WriteLine("NEXT COURSE FOR " + bon.ToString());
                }
            }
        }

        private void ProcessProperties(object sender, SelectionHelper<IAccount>.DoMarkedEventArgs e)
        {
            MessageBox.Show(Device, "Properties is not implemented.");
        }
        #endregion

        #region TableListFunctions
        private void refrescaPantalla(object sender, SelectionHelper<IAccount>.DoMarkedEventArgs e)
        {
            RefillTableList();
        }

        /// <summary>
        /// Mirrors the tag-to-template rule in makeTableItem: a bon tag gives "Open", any other tag
        /// gives "Default".
        /// </summary>
        private static string GetUnMarkTemplName(ListItem listItem)
        {
            if (listItem.Tag is Tag<IBon>)
                return "Open";
            else
                return "Default";
        }

        /// <summary>
        /// Works in two phases. It first syncs the connection labels with the singleton's
        /// server-connection flag. Then, under the list lock, it loads this device's open bons and
        /// all accounts and either builds one row per account (empty list) or updates each existing
        /// row in place.
        /// </summary>
        private void RefillTableList()
        {
            try
            {
                // The labels are only swapped when the shown state differs from the flag, so an
                // unchanged connection causes no visibility writes.
                if (Lantavia.fo.LANTAVIASingleton.Instance.conexion_servidor)
                {
                    if (lblConexionOFF.Visible)
                    {
                        lblConexionON.Visible = true;
                        lblConexionOFF.Visible = false;
                    }
                }
                else
                {
                    if (!lblConexionOFF.Visible)
                    {
                        lblConexionON.Visible = false;
                        lblConexionOFF.Visible = true;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Holding the group lock keeps refills that use the same lock from interleaving while
            // rows are added or rewritten.
            lock (_lstTables.Group)
            {
                IEnumerable<IBon> openBons = BusinessFacade.Instance.BonPersistor.RestoreOpenBonsByDevice(Device.SerialNumber);
                IEnumerable<IAccount> accounts = BusinessFacade.Instance.MasterData.GetAccount();

                // Reuses the given row, or creates one from the list definition when null. Cell 1
                // takes the account name and cell 0 the image, each written only when it differs.
                // A bon gives a Tag<IBon> row with template "Open"; no bon gives a Tag<IAccount>
                // row with "Default". Example: account 12 with open bon 345 becomes an "Open" row
                // tagged with that bon, and the pair is logged.
                Func<IBon,IAccount, ListItem, ListItem> makeTableItem = (bon, account, listItem) =>
                {
                    if (listItem == null)
                        listItem = new ListItem(_lstTables.Group.Definition);
                    
                    RecordCell celdaNombreMesa = listItem.Cells[1];
                    RecordCell celdaImagen = listItem.Cells[0];
                    
                    if ((string)celdaNombreMesa.Value != account.Name)
                    {
                        celdaNombreMesa.Value = account.Name;
                    }

                    if (celdaImagen.Value != Device.Resources.Images[1])
                    {
                        celdaImagen.Value = Device.Resources.Images[1];
                    }

                    if (bon != null)
                    {
                        listItem.Tag = new Tag<IBon>(bon);

                        if (listItem.TemplateName != "Open")
                        {
                            listItem.TemplateName = "Open";
                        }

                        LANTAVIASingleton.Instance.Log("Mesa " + account.Number + ", Ticket: " + bon.ID);
                    }
                    else
                    {
                        listItem.Tag = new Tag<IAccount>(account);

                        if (listItem.TemplateName != "Default")
                        {
                            listItem.TemplateName = "Default";
                        }
                    }

                    return listItem;
                };

                // An empty group means a first fill. Rows follow the order GetAccount returns, and
                // each table shows its first open bon, if any.
                if (_lstTables.Group.Count == 0)
                {
                    // Rebuild list
                    foreach (IAccount account in accounts)
                    {
                        IBon bon = null;

                        if (account.OpenBons.Count > 0)
                            bon = account.OpenBons[0];

                        _lstTables.Group.Add(makeTableItem(bon, account, null));
                    }
                }
                else
                {
                    // update list using recorditems (is more efficient)
                    foreach (ListItem listItem in _lstTables.Group)
                    {
                        // The table id comes from the row's current tag. For a bon, the ticket's
                        // idMesa is used, or if the ticket is null (the else binds to the inner
                        // if), the bon's account number parsed with fallback 0. For an account,
                        // its number is parsed the same way.
                        int idMesa = 0;

                        if (listItem.Tag is Tag<IBon>)
                        {
                            Tag<IBon> tagBon = listItem.Tag as Tag<IBon>;
                            if (tagBon.Value != null)
                                if (((GALVONIA.VO.BusinessLayer.Objects.Bon)tagBon.Value).Ticket != null)
                                    idMesa = ((GALVONIA.VO.BusinessLayer.Objects.Bon)tagBon.Value).Ticket.idMesa;
                                else if (tagBon.Value.Account != null)
                                    idMesa = Lantavia.fo.AccesoDatos.ToInt(tagBon.Value.Account.Number, 0);
                        }
                        else if (listItem.Tag is Tag<IAccount>)
                        {
                            idMesa = Lantavia.fo.AccesoDatos.ToInt(((Tag<IAccount>)listItem.Tag).Value.Number, 0);
                        }
                        
                        // The open bon is matched by its ticket's table id. The account is matched
                        // by comparing Number with the id as text, so id 7 matches Number "7" but
                        // not "07".
                        IBon bon = openBons.Where(x => ((GALVONIA.VO.BusinessLayer.Objects.Bon)x).Ticket.idMesa == idMesa).FirstOrDefault();
                        IAccount account = accounts.Where(x => x.Number == idMesa.ToString()).FirstOrDefault();

                        // A row whose id matches no account ends the whole update, so the
                        // remaining rows keep their previous content until the next refill.
                        if (account == null) //Si la cuenta ni se ha encontrado...
                            return;

                        // No bon found, take first bon as default
                        if (bon == null)
                        {
                            if (account.OpenBons.Count > 0)
                                bon = account.OpenBons[0];
                        }

                        // The return value is not needed here because the existing row is modified
                        // in place.
                        makeTableItem(bon, account, listItem);
                    }
                }
            }
        }
        #endregion

        #region keyboard misc
        private void _btKeys_Click(object sender, System.EventArgs e)
        {
            // Stores the toggle state so SetKeyboardVisibilityProperties and later loads of the
            // form use the same choice.
            UOptions.TablesKeyboardShown = _btKeys.Checked;
            SetKeyboardVisibilityProperties();

            // refresh the list as the height of the list has changed and this could alter the
            // number of rows shown
            RefillTableList();
        }

        /// <summary>
        /// Sizes the list around the keyboard panel. Example with list top 40, panel top 300 and
        /// panel height 200: shown gives height 300-40-5 = 255, ending 5 px above the panel; hidden
        /// gives 300+200-40 = 460, filling the panel's space. OK is enabled only while the keyboard
        /// is shown, since typed numbers come from it.
        /// </summary>
        private void SetKeyboardVisibilityProperties()
        {
            if (UOptions.TablesKeyboardShown)
            {
                _btKeys.Checked = true;
                _pnlKeys.Visible = true;
                _lstTables.Height = _pnlKeys.Top - _lstTables.Top - 5;
                this._tbTable.SetFocus();
                this._btOK.Enabled = true;
            }
            else
            {
                _btKeys.Checked = false;
                _pnlKeys.Visible = false;
                _lstTables.Height = _pnlKeys.Top + _pnlKeys.Height - _lstTables.Top;
                this._btOK.Enabled = false;
            }
        }

        /// <summary>
        /// Only starts the postback; the typed number is handled in Tables_PostbackComplete.
        /// </summary>
        void _btOK_Click(object sender, System.EventArgs e)
        {
            DoPostback();
        }
        #endregion

        #region PreHandleListCellClick and ProcessDirectOpenAccount
        /// <summary>
        /// A tap in cell 0 (the image column) marks the row for the function buttons; a tap in any
        /// other cell opens the table directly through ProcessDirectOpenAccount.
        /// </summary>
        private SelectionHelper<IAccount>.EventHandleType PreHandleListCellClick(object sender, int cellIndex)
        {
            if (cellIndex == 0)
                return SelectionHelper<IAccount>.EventHandleType.MARK;
            else
                return SelectionHelper<IAccount>.EventHandleType.DIRECT;
        }

        /// <summary>
        /// The gesture type is not used; every direct action opens the row's table.
        /// </summary>
        private void ProcessDirectOpenAccount(object sender, ListItem item, GestureType type)
        {
            OpenBon(item);
        }

        #endregion

        #region Open Bon
        /// <summary>
        /// Ignored while frmOrders is visible, so a second table cannot be opened on top of the
        /// orders screen. The account comes from the row tag. For a bon whose own account is
        /// missing, it is looked up by the ticket's non-zero table id. A null result still goes to
        /// OpenBon(Account), which reports it.
        /// </summary>
        void OpenBon(ListItem listItem)
        {
            if (!BusinessForms["frmOrders"].Visible)
            {
                GALVONIA.VO.BusinessLayer.Objects.Account account = null;

                // Handle item directly and call open bon
                if (listItem.Tag is Tag<IBon>)
                {
                    Bon bon = ((Tag<IBon>)listItem.Tag).Value as Bon;
                    account = bon.Account as GALVONIA.VO.BusinessLayer.Objects.Account;
                    if (account == null && bon.Ticket != null)
                        if (bon.Ticket.idMesa != 0)
                            account = BusinessFacade.Instance.MasterData.GetAccount(bon.Ticket.idMesa) as Account;
                }
                else if (listItem.Tag is Tag<IAccount>)
                {
                    account = ((Tag<IAccount>)listItem.Tag).Value as GALVONIA.VO.BusinessLayer.Objects.Account;
                }

                OpenBon(account);
            }
        }

        /// <summary>
        /// Validates the account and its table object, then reads the table and room ids. pax,
        /// desc_ticket and grupo_tarifas are captured by actionAbrirMesa, so whatever the prompts
        /// store before it is invoked is what OpenBon receives; without prompts they stay 0, empty
        /// and 0.
        /// </summary>
        void OpenBon(GALVONIA.VO.BusinessLayer.Objects.Account account)
        {
            if (account == null)
            {
                MessageBox.Show(Device, "Objeto account vacio");
                return;
            }
            
            if (account.LantaviaObject == null)
            {
                MessageBox.Show(Device, "Objeto mesa vacio");
                return;
            }

            int mesa = account.LantaviaObject.ID.idMesa;
            int sala = account.LantaviaObject.idSala;
            int pax = 0;
            string desc_ticket = "";
            int grupo_tarifas = 0;

            // Shows a wait dialog, and Device.Transmit pushes it to the device before the open
            // call runs. On success the logged-in clerk becomes the table's current waiter and the
            // orders screen opens. On failure with a message, caption and message are joined and
            // cut to 200 characters; for example a 20-character caption plus a 250-character
            // message (271 in total) shows only the first 200.
            Action actionAbrirMesa = delegate()
                {
                    waitForm = new dlgWait(Device);
                    waitForm.setTitulo("ABRIENDO LA MESA", false);
                    waitForm.hideProgressBar();
                    waitForm.Show();
                    Device.Transmit();

                    GALVONIA.POS.BusinessLayer.Generic.ActionResult<GALVONIA.POS.BusinessLayer.IBon> bonResult = ((GALVONIA.VO.BusinessLayer.Actions.AccountActions)account.Actions).OpenBon(LoggedInUser, 0, Device.SerialNumber, pax, desc_ticket, grupo_tarifas);
                    if (bonResult.State == GALVONIA.POS.BusinessLayer.ActionResult.ActionState.SUCCESSFUL)
                    {
                        // Bon can be opened, we have to switch to the new screen after the thread is finished
                        account.CamareroActual = ((GALVONIA.VO.BusinessLayer.Objects.Clerk)LoggedInUser).LantaviaObject.idCamarero;
                        OpenBon(bonResult.Data);
                    }
                    else if (bonResult.ErrorMessage.Length > 0)
                    {
                        string tmp = bonResult.ErrorCaption + "\n" + bonResult.ErrorMessage;
                        tmp = tmp.Length > 200 ? tmp.Substring(0, 200) : tmp;
                        MessageBox.Show(Device, tmp);
                    }

                    // Reached after either outcome, so the wait dialog does not outlive the open
                    // attempt.
                    waitForm.Destroy();
                    waitForm = null;
                };

            bool mesaOcupada=false;

            try 
            {
                // If the occupancy check throws, the error is logged and shown (cut to 200
                // characters) and the table is not opened.
                mesaOcupada = Lantavia.fo.Tablas.cabticket.EstaMesaOcupada(mesa,sala,Device.SerialNumber);
            }
            catch (Exception e)
            {
                Lantavia.fo.LANTAVIASingleton.Instance._log("Error al comprobar si la mesa está ocupada: " + e.Message);
                string tmp = e.Message;
                tmp = tmp.Length > 200 ? tmp.Substring(0, 200) : tmp;
                MessageBox.Show(Device, tmp);
                return;
            }


            // An occupied table opens at once with no prompts. For a free table, NoPreguntaPaxs =
            // 1 skips the pax prompt, and because the description and tariff prompts are nested
            // inside the pax callback, it skips those too.
            if (!mesaOcupada)
            {
                if (Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("NoPreguntaPaxs", "SOFTWARE\\LANTAVIA\\FrontOffice"), 0) == 1)
                {
                    actionAbrirMesa();
                }
                else
                {
                    // A FAILED result (prompt cancelled) only returns focus to the number box.
                    // Otherwise pax is parsed with fallback 0 and checked against the table's
                    // maximum capacity, where 0 means no limit. Example: capacity 4 and pax 6 show
                    // the limit message and nothing opens; pax 4 continues.
                    PideTeclado("PAX mesa " + account.Name, "0", true, true, (x) =>
                    {
                        if (x.State == GALVONIA.POS.BusinessLayer.ActionResult.ActionState.FAILED)
                        {
                            _tbTable.SetFocus();
                        }
                        else
                        {
                            pax = Lantavia.fo.AccesoDatos.ToInt(x.Data, 0);
                            Lantavia.fo.Tablas.mesas msa = Lantavia.fo.Tablas.mesas.FindByID(sala, mesa);
                            if (msa.capacidad_max > 0 && msa.capacidad_max < pax) // si la capacidad es menor que el numero de paxes metidos mal
                            {
                                MessageBox.Show(Device, "El número máximo de comensales en esta mesa es de " + msa.capacidad_max + " personas");
                            }
                            else if (Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("PedirDescTicketsAbrirMesaGalvoniaSol", "SOFTWARE\\LANTAVIA\\FrontOffice"), 0) == 1)
                            {
                                PideTeclado("Descripción mesa " + mesa, "", false, false, (texto) =>
                                {
                                    if (texto.State == GALVONIA.POS.BusinessLayer.ActionResult.ActionState.FAILED)
                                    {
                                        _tbTable.SetFocus();
                                    }
                                    else
                                    {
                                        desc_ticket = texto.Data.ToString();
                                        actionAbrirMesa();
                                    }
                                });
                            }
                            else
                            {
                                // With GalvoniaSOLPedirTarifa = 1, every tariff group is offered,
                                // labelled by Descripcion. The chosen group's Grupo is stored
                                // before opening. If the list cannot be shown, the error appears
                                // (cut to 199 characters) and the table stays closed.
                                if (Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("GalvoniaSOLPedirTarifa", "SOFTWARE\\LANTAVIA\\FrontOffice"), 0) == 1)
                                {
                                    try
                                    {
                                        Logic.ListasHelper.PideListaSimple<Lantavia.fo.Tablas.GrupoTarifas>(dlgSelectTable.getInstancia(Device, false),
                                                      (GALVONIA.VO.BusinessLayer.Objects.Clerk)LoggedInUser,
                                                      "Tarifa",
                                                      "Seleccionar tarifa",
                                                      Lantavia.fo.Tablas.GrupoTarifas.FindAll(),
                                                       (grupo) =>
                                                       {
                                                           grupo_tarifas = grupo.Grupo;
                                                           actionAbrirMesa();
                                                       },
                                                       (grupo) => grupo.Descripcion
                                                       );
                                    }
                                    catch (Exception e)
                                    {
                                        string tmpT = "No se pueden mostrar las tarifas: " + e.Message;
                                        MessageBox.Show(Device, tmpT.Length > 199 ? tmpT.Substring(0, 199) : tmpT);
                                    }
                                }
                                else // todo está en orden :)
                                {
                                    actionAbrirMesa();
                                }

                            }

                        }
                    });
                }
            }
            else
                actionAbrirMesa();
        }

        /// <summary>
        /// Reuses the shared orders form and initialises it with the bon before showing it. The
        /// Hidden subscription made here is removed in the handler, so repeated opens do not stack
        /// handlers.
        /// </summary>
        void OpenBon(GALVONIA.POS.BusinessLayer.IBon bon)
        {
            _ordersForm = (frmOrders)BusinessForms["frmOrders"];

            // Setup new screen
            _ordersForm.Init(bon);

            // subscribe to Closef event to undo marking in our rows
            _ordersForm.Hidden += new EventHandler(_ordersForm_Hidden);

            // show up
            _ordersForm.Show();
        }

        void _ordersForm_Hidden(object sender, EventArgs e)
        {
            // Unsubscribing first means this handler runs once per open. A new EventHandler with
            // the same target and method compares equal, so removal works.
            _ordersForm.Hidden -= new EventHandler(_ordersForm_Hidden);

            // clean up bon
            if (_ordersForm.Bon.Orders.Count == 0)
            {
                // A bon left with no orders is closed, so looking at a table without ordering does
                // not leave it marked as open.
                _ordersForm.Bon.Actions.CloseBon(LoggedInUser);
            }

            // refill List
            RefillTableList();
            this._tbTable.SetFocus();
        }

        #endregion



        #region Post back from keyboard
        /// <summary>
        /// The typed text must parse as an integer and match an account via GetAccount; anything
        /// else shows a message containing the text. Example: "12" opens table 12, while "abc" or
        /// an unknown number reports that the table could not be opened. The box is cleared in
        /// every case.
        /// </summary>
        void Tables_PostbackComplete(object sender, System.EventArgs e)
        {
            bool fail = false;

            int ix;

            if (this._tbTable.Text != "" && int.TryParse(this._tbTable.Text, out ix))
            {
                Account account = BLayer.MasterData.GetAccount(ix) as Account;
                if (account != null)
                {
                    OpenBon(account);
                }
                else fail = true;
            }
            else fail = true;

            if (fail)
            {
                MessageBox.Show(Device, "La mesa " + this._tbTable.Text + " no se ha podido abrir");
            }
            this._tbTable.Text = "";
        }
        #endregion



        #region Menu Functions
        #region Events Called by Menu

        void _btLogout_Click(object sender, System.EventArgs e)
        {
            // LogoutAnswer only hides this form when the user answers with the yes button; any
            // other close reason leaves the form as it is.
            MessageBox.Show(Device, "¿Quieres cambiar de usuario?", MessageBoxButtons.TwoButtons, null,
                new MessageBoxClosedCallback(LogoutAnswer));
        }

        private void LogoutAnswer(MessageBoxCloseReason reason, object state)
        {
            if (reason == MessageBoxCloseReason.YesButton)
                this.Hide();
        }

        /// <summary>
        /// Subscribes to the lock form's Hidden event so the list refreshes once the lock screen is
        /// dismissed. Any exception while getting or showing it goes to CtrlError.
        /// </summary>
        private void _btBloqueo_Click(object sender, EventArgs e)
        {
            try
            {
                var frmBloq = frmBloqueo.getInstancia(Device);
                frmBloq.Show();
                frmBloq.Hidden += new EventHandler(frmBloq_Hidden);
            }
            catch (Exception ex)
            {
                CtrlError(ex, false);
            }
        }

        /// <summary>
        /// Drops the lock form instance through eliminaInstancia before refreshing, so the next
        /// lock press goes through getInstancia again.
        /// </summary>
        void frmBloq_Hidden(object sender, EventArgs e)
        {
            frmBloqueo.eliminaInstancia(Device);
            RefillTableList();
            this._tbTable.SetFocus();
        }


        #endregion
        #endregion

        #region BusinessForm Implementation
        /// <summary>
        /// The base BusinessForm uses this name to identify the form's resources.
        /// </summary>
        protected override string GetResourceFormName()
        {
            return "frmTables";
        }
        #endregion
    }
}
