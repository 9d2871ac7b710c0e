/*
 * Runs the order-taking screen for one open table ticket on a handheld device. Init must receive
 * the bon before the form loads, OnLoad wires buttons and menu entries according to front-office
 * parameters, and OnShown builds the order list from the bon's orders. Touches on the three item
 * lists create new orders through AddOrder or hand items that need choices to OrderProcessor.
 * Gestures on order rows change quantities, delete lines or open a context menu, each gated by
 * checks on printed tickets, kitchen state and waiter authorization. The exit paths (OK, print,
 * bill, kitchen message) commit the bon through its Actions, re-register the ticket as open or
 * voided, hide the form and start kitchen printing on a background task.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using GALVONIA.WelraNor.Devices;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer.Controllers;
using GALVONIA.WelraNor;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.VO.App.SolFrontend;
using GALVONIA.Demo.BusinessLayer;
using System.Collections;
using GALVONIA.VO.BusinessLayer;
using Lantavia.fo.Tablas;
using System.Threading.Tasks;
using System.Linq;
using GALVONIA.VO.App.SolFrontend.Play;
using Castle.ActiveRecord;
using System.Text.RegularExpressions;
using Objects = GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.App.SolFrontend
{
    internal class frmOrders : Logic.BusinessForm
    {

        /// <summary>
        /// Indices into _ddMenu.MenuItems that OnLoad uses to bind the kitchen message, table
        /// change and tariff change entries to their handlers.
        /// </summary>
        const int DDM_ENTRY_MENSAJE_COCINA = 0;
        const int DDM_ENTRY_CAMBIAR_MESA = 1;
        const int DDM_ENTRY_CAMBIAR_TARIFA = 2;
        const int DDM_ENTRY_NEXTCOURSE = 2;
        const int DDM_ENTRY_PARTIAL_SEND = 3;
        /// <summary>
        /// Kitchen group picked with _btGrupoCocina. AddOrder(IBonOrder) stamps it on every new
        /// order while kitchen-group mode is on, and salirPantalla and bill_Hidden put it back to 0
        /// when the table is left.
        /// </summary>
        private int GrupoCocina = 0;
        /// <summary>
        /// Marker stored in a list's Tag to say the list currently shows its root record set.
        /// _tabItems_TabSelected refills any list whose Tag differs, so drilling into a group is
        /// undone on the next tab change.
        /// </summary>
        const string ROOT_LIST = "ROOT_LIST";
        /// <summary>
        /// Template for rows whose order is already committed to the ticket. Both template
        /// delegates return it for committed orders, so selecting or unselecting such a row never
        /// changes its look.
        /// </summary>
        const string TEMPLATE_NAME_COMMITTED = "Committed";
        /// <summary>
        /// Set only by Init. OnLoad throws if it is still null, and almost every handler casts it
        /// to Bon or Objects.Bon to reach the underlying ticket, account and actions.
        /// </summary>
        IBon _bon = null;
        /// <summary>
        /// Background spooler used by _btPrint_Click to send the ticket text to a belt printer over
        /// Bluetooth.
        /// </summary>
        private PrinterSpooler _spooler = new PrinterSpooler();


        /// <summary>
        /// _selHelper is created in OnLoad and _scrollHelper in RefillOrdersList; the transfer
        /// helper, string table and order processor are built in the constructor, so they exist
        /// before Init runs.
        /// </summary>
        SelectionHelper<IOrder> _selHelper;
        BonTransferHelper _transferHelper;
        ManualListScroller _scrollHelper;
        OrderProcessor _orderProcessor;
        StringTableBuilder _stringTableHelper;
        /// <summary>
        /// Caches for the TipoPlatoSegundoExplicito and FuncionamientoGruposCocina properties; null
        /// means the parameter has not been read yet, and after the first read the value is kept
        /// for the form's lifetime.
        /// </summary>
        private int? _tipoPlatoSegundoExplicito = null;
        private int? _funcionamientoGruposCocina = null;
        /// <summary>
        /// Non-null only while the bill form is open. _btBill_Click opens a bill form only when
        /// this is null, and bill_Hidden unhooks and clears it.
        /// </summary>
        private frmBill _frmBill = null;

        Label _lblHeader;
        List _lstOrders;
        Panel _pnlItems;
        TabWidget _tabItems;
        List _menuCard;
        List _dailyMenu;
        List _itemGroups;
        Panel Panel97;
        Button _btBack;
        Label _lblItemHeader;
        Button _btNext;
        Button _btColumns;
        Button _btPageUp;
        Button _btPageDown;
        Panel Panel96;
        Button _btBill;
        ToggleButton _btVoid;
        DropDownMenu _ddMenu;
        Button _btPrint;
        ToggleButton _btCambiaTipoPlato;
        Button _btGrupoCocina;
        Panel _pnlActionBar;
        Button _btCancel;
        ToggleButton _btItems;
        ToggleButton _btKeys;
        Button _btOK;
        Panel _panMarchadosServidos;
        Button _btPendienteMarchar;
        Button _btPendienteServir;
        Button _btMarchados;
        Button _btServidos;


        /// <summary>
        /// Builds the helpers that do not depend on the bon. Transfer completion refreshes the
        /// header, and OrderProcessor receives AddOrder and RefreshOrder as callbacks so orders it
        /// builds with options are added and redrawn on this form.
        /// </summary>
        public frmOrders(IHermesDevice device)
            : base(device)
        {
            _transferHelper = new BonTransferHelper(Device, this);
            _transferHelper.TransferComplete += new EventHandler(_transferHelper_TransferComplete);
            _stringTableHelper = (StringTableBuilder)Device.Tag[STRTABLE_HELPER];
            _orderProcessor = new OrderProcessor(Device, this, AddOrder, RefreshOrder);
        }

        /// <summary>
        /// Must run before the form loads. It stores the bon and logs the device serial, the ticket
        /// ID and the table; the ID is padded to three and eight digits, so TPV 1 and ticket 42 log
        /// as 001-00000042.
        /// </summary>
        public void Init(IBon bon)
        {
            if (bon == null) throw new ArgumentNullException("bon");
            _bon = bon;
            string texto = "frmOrders. Snr " + Device.SerialNumber + " - ticket abierto: " + ((Bon)_bon).Ticket.ID.idTPV.ToString("000") + "-" + ((Bon)_bon).Ticket.ID.idTicket.ToString("00000000") + " - mesa " + ((Bon)_bon).Ticket.idMesa;
            Lantavia.fo.LANTAVIASingleton.Instance.Log(texto);
        }


        public IBon Bon
        {
            get
            {
                return _bon;
            }
        }

        #region TemplateName - ListItemposition

        /// <summary>
        /// Template chosen when the selection helper unmarks a row: Committed for committed orders,
        /// Default for orders still pending.
        /// </summary>
        static string GetOrderUnMarkTemplName(ListItem listItem)
        {
            IOrder order = ((Tag<IOrder>)listItem.Tag).Value;

            if (OrderProcessor.IsOrderCommitted(order))
                return TEMPLATE_NAME_COMMITTED;
            else
                return "Default";
        }

        #endregion


        /// <summary>
        /// Template chosen when the selection helper marks a row: committed orders keep Committed,
        /// pending ones switch to Marked.
        /// </summary>
        static string GetOrderMarkTemplName(ListItem listItem)
        {
            IOrder order = ((Tag<IOrder>)listItem.Tag).Value;

            if (OrderProcessor.IsOrderCommitted(order))
                return TEMPLATE_NAME_COMMITTED;
            else
                return "Marked";
        }

        #region Overrides

        /// <summary>
        /// Wires the form once its controls exist. The order matters: _selHelper has to exist
        /// before the function buttons and menu entries are registered with it, and the order-list
        /// layout is set before the item tabs are filled.
        /// </summary>
        protected override void OnLoad()
        {
            if (_bon == null) throw new ArgumentNullException("BON", "Call .Init method first!");

            // Plain touches on order rows go to ProcessDirectOrdersTouch; the two delegates decide
            // the template a row gets when it is marked or unmarked.
            _selHelper = new SelectionHelper<IOrder>(_lstOrders, ProcessDirectOrdersTouch);
            _selHelper.UnMarkTemplateNameDelegate = GetOrderUnMarkTemplName;
            _selHelper.MarkTemplateNameDelegate = GetOrderMarkTemplName;

            #region Function Buttons

            _btBill.Click += new EventHandler(_btBill_Click);
            _selHelper.AddFunctionToggleButton(_btVoid, ProcessVoids);
            _selHelper.AddFunctionToggleButton(_btCambiaTipoPlato, ProcessCambiaTipoPlato);
            // The course toggle is usable only when TipoPlatoMostrarEnComandero is nonzero; that
            // same value is the course AddOrder assigns to new orders while the toggle is checked.
            _btCambiaTipoPlato.Enabled = (TipoPlatoSegundoExplicito != 0);

            // Kitchen-group mode (SeleccionPreviaTipoPlato equal to 2) hides the course toggle and
            // shows the kitchen-group button in its place.
            if (FuncionamientoGruposCocina != 0)
            {
                _btCambiaTipoPlato.Visible = false;
                _btGrupoCocina.Visible = true;
                _btGrupoCocina.Click += new EventHandler(_btGrupoCocina_Click);
            }
            _selHelper.AddFunctionDropDownMenuItem(_ddMenu.MenuItems[DDM_ENTRY_MENSAJE_COCINA], ProcessMensajeCocina);

            // The table change entry is disabled but still registered, so ProcessCambiaMesa stays
            // attached to it.
            _ddMenu.MenuItems[DDM_ENTRY_CAMBIAR_MESA].Enabled = false;
            _selHelper.AddFunctionDropDownMenuItem(_ddMenu.MenuItems[DDM_ENTRY_CAMBIAR_MESA], ProcessCambiaMesa);

            // The tariff parameter is read as an integer with default 0; any nonzero value enables
            // the tariff entry and binds it to ProcessCambiaTarifa.
            int permitirModificarTarifa = Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("GalvoniaSOLPedirTarifa", "SOFTWARE\\LANTAVIA\\FrontOffice"), 0);
            bool tarifaEnComandero = (permitirModificarTarifa != 0);
            if (tarifaEnComandero)
            {
                _ddMenu.MenuItems[DDM_ENTRY_CAMBIAR_TARIFA].Enabled = true;
                _selHelper.AddFunctionDropDownMenuItem(_ddMenu.MenuItems[DDM_ENTRY_CAMBIAR_TARIFA], ProcessCambiaTarifa);
            }

            // In fired/served mode the bill button and the four tracking buttons are shown, and
            // the order list is moved down to top 80 with height 128 to make room for the panel.
            if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.SistemaMarchadosServidos == "1")
            {
                _btBill.Visible = true;
                _panMarchadosServidos.Visible = true;
                _lstOrders.Top = 80;
                _lstOrders.Height = 128;
                _btPendienteMarchar.Click += new EventHandler(_btPendienteMarchar_Click);
                _btPendienteServir.Click += new EventHandler(_btPendienteServir_Click);
                _btMarchados.Click += new EventHandler(_btMarchados_Click);
                _btServidos.Click += new EventHandler(_btServidos_Click);
            }
            #endregion

            // Sizes the order list and page buttons from the saved option before the item tabs are
            // filled.
            SetOrdersListProperties();
            _btColumns.Click += new EventHandler(_btColumns_Click);

            InitTabs();

            // The cancel button is hidden, but its click handler is attached so the discard dialog
            // still works if it is made visible.
            _btCancel.Visible = false;
            _btCancel.Click += new EventHandler(_btCancel_Click);
            _btItems.Click += new EventHandler(_btItems_Click);
            _btKeys.Click += new EventHandler(_btKeys_Click);
            _btOK.Click += new EventHandler(_btOK_Click);
            // Printing is offered only when ComanderoMostrarImprimirTickets is exactly "1"; any
            // other value hides the print button.
            if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("ComanderoMostrarImprimirTickets", "SOFTWARE\\LANTAVIA\\FrontOffice").Equals("1"))
                _btPrint.Click += new EventHandler(_btPrint_Click);
            else
                _btPrint.Visible = false;
        }

        /// <summary>
        /// Runs on every show, so returning from the bill form or a table transfer shows the
        /// current table name and the bon's current orders.
        /// </summary>
        protected override void OnShown()
        {
            SetHeader();
            RefillOrdersList();
        }

        #endregion

        #region Init/Show/populate Methoden

        /// <summary>
        /// Rebuilds the order list from scratch: the previous scroller is disposed first, then a
        /// new one pages all committed-order rows with the page up and page down buttons. Errors go
        /// to CtrlError.
        /// </summary>
        private void RefillOrdersList()
        {
            try
            {
                if (_scrollHelper != null) _scrollHelper.Dispose();
                _scrollHelper = new ManualListScroller(BildListItemsForCommitedOrders(), _lstOrders, _btPageUp, _btPageDown, null, null);
            }
            catch (Exception ex)
            {
                CtrlError(ex, true);
            }
        }

        /// <summary>
        /// The header shows the name built from the bon, which changes after a table transfer.
        /// </summary>
        private void SetHeader()
        {
            _lblHeader.Text = BuildBonName(_bon);
        }

        #endregion

        #region OnTouch methods

        /// <summary>
        /// Handles gestures on an order row. Rows whose order is not an IBonOrder are ignored. Each
        /// branch runs its permission checks first and stops at the first refusal, then updates the
        /// order's Quantity, the row's cell 0, the stock reservation, and finally either the menu
        /// (when ModificarMenu returns true) or the saved line through ModifyOrder.
        /// </summary>
        private void ProcessDirectOrdersTouch(Object sender, ListItem item, GestureType type)
        {
            Order pedido = (Order)((Tag<IOrder>)item.Tag).Value;
            if (pedido is IBonOrder)
            {
                Objects.Item articulo = (Objects.Item)pedido.Item;
                switch (type)
                {
                    case GestureType.DoubleClick:

                        if (_selHelper.CeldaClicada == 3) // si no han clicado en la celda del botón de la lista, ni abro lista contextual
                        MuestraListaContextual(item, pedido);

                        break;

                    case GestureType.Clicked: // Aumenta la cantidad de la línea del artículo en comanda

                        if (!permitirCambiarCantidadALinea(pedido))
                            break;

                        if (!permitirAumentarCantidadLinea(pedido))
                            break;

                        // Stock is checked for exactly one more unit before anything changes.
                        if (!Lantavia.fo.LimitarStock.getPermitirVenderArticulo(articulo.GetIdArticuloLANTAVIA(), 1))
                        {
                            MessageBox.Show(Device, Helpers.LimitaTexto("No hay stock suficiente de este artículo.", 190));
                            break;
                        }

                        // A pending line is incremented in place. A committed line is left as it
                        // is and a new one-unit order is added instead, unless ModificarMenu
                        // returns true; a committed line of 2 therefore stays 2 and a separate
                        // line of 1 appears.
                        if (!OrderProcessor.IsOrderCommitted(pedido))
                        {
                            pedido.Quantity += 1;
                            item.Cells[0].Value = pedido.Quantity.ToString();
                            if (!_orderProcessor.ModificarMenu(pedido, (Bon)_bon))
                                ModifyOrder((IBonOrder)pedido, Device.SerialNumber);
                        }
                        else
                        {
                            if (!_orderProcessor.ModificarMenu(pedido, (Bon)_bon))
                                AddOrder((Objects.Item)pedido.Item, 1);

                        }
                        break;

                    case GestureType.ScreenKeyboardReturn: // Cambia la cantidad de la línea del artículo en comanda
                        if (!permitirCambiarCantidadALinea(pedido))
                            break;

                        // The quantity is requested on the keypad and all checks run in the
                        // callback, since the new value is only known there; a cancelled keypad
                        // changes nothing.
                        PideTeclado("Cantidad", pedido.Quantity.ToString(), true, true, x =>
                        {
                            if (x.State != ActionResult.ActionState.Ok)
                                return;


                            // A saved line compares the entered value with the quantity already
                            // printed to kitchen: entering less needs both the delete and the
                            // reduce permission, entering more needs the increase permission. With
                            // ImpresoCocina 3, entering 2 goes through the reduce checks and
                            // entering 3 goes through neither.
                            if (pedido.LineaTicket != null)
                            {
                                if (Lantavia.fo.AccesoDatos.ToFloat(x.Data,0) < Lantavia.fo.AccesoDatos.ToFloat(pedido.LineaTicket.ImpresoCocina,0))
                                {
                                    if (!permitirModificarLinea(pedido))
                                        return;
                                    if (!permitirReducirCantidadLinea(pedido))
                                        return;
                                }
                                else if (Lantavia.fo.AccesoDatos.ToFloat(x.Data, 0) > Lantavia.fo.AccesoDatos.ToFloat(pedido.LineaTicket.ImpresoCocina, 0))
                                {
                                    if (!permitirAumentarCantidadLinea(pedido))
                                    {
                                        return;
                                    }

                                }
                            }
                            

                            // Stock moves by the difference: raising 2 to 5 asks stock for 3 more
                            // units, while lowering 5 to 2 releases 3 units through borraArticulo
                            // (entering the same value releases 0).
                            if (Lantavia.fo.AccesoDatos.ToFloat(x.Data, 0) > pedido.Quantity)
                            { 
                                if (!Lantavia.fo.LimitarStock.getPermitirVenderArticulo(articulo.GetIdArticuloLANTAVIA(), Lantavia.fo.AccesoDatos.ToFloat(x.Data, 0) - pedido.Quantity))
                                {
                                    MessageBox.Show(Device, Helpers.LimitaTexto("No hay stock suficiente de este artículo.", 190));
                                    return;
                                }
                            }
                            else // Qda
                            {
                                Lantavia.fo.LimitarStock.borraArticulo(articulo.GetIdArticuloLANTAVIA(), (pedido.Quantity - Lantavia.fo.AccesoDatos.ToFloat(x.Data, 0)));
                            }
                            pedido.Quantity = Lantavia.fo.AccesoDatos.ToFloat(x.Data, 0);
                            


                            item.Cells[0].Value = pedido.Quantity.ToString();
                            if (!_orderProcessor.ModificarMenu(pedido, (Bon)_bon))
                            {
                                ModifyOrder((IBonOrder)pedido, Device.SerialNumber);
                            }
                        });
                        break;

                    // The reduce permission is checked before the line's own delete rule, and the
                    // line is voided only after the user confirms the dialog.
                    case GestureType.ScreenKeyboardDelete: // Borrar línea en comanda

                        if (!permitirReducirCantidadLinea(pedido))
                            break;

                        if (!permitirModificarLinea(pedido))
                            return;

                        MsbBoxHelper.Show("¿Borrar linea?", MessageBoxButtons.OkCancel, r =>
                        {
                            if (r == MessageBoxCloseReason.Ok)
                                VoidOrder(item);
                        });
                        break;
                        
                    case GestureType.Gesture01: // Al dejar pulsado el botón de '-' de la lista, disminuye la cantidad de esa línea de la comanda

                        if (!permitirCambiarCantidadALinea(pedido))
                            break;

                        if (!permitirReducirCantidadLinea(pedido))
                            break;
                        

                        // Only pending lines are decremented here. Above 1, one unit is released
                        // from stock and the line updated; at 1 the whole line is voided, and
                        // VoidOrder releases its stock. Committed lines are left unchanged.
                        if (!OrderProcessor.IsOrderCommitted(pedido))
                        {
                            if (pedido.Quantity > 1)
                            {
                                Lantavia.fo.LimitarStock.borraArticulo(articulo.GetIdArticuloLANTAVIA(), 1);
                                pedido.Quantity += -1; 
                                item.Cells[0].Value = pedido.Quantity.ToString();
                                if (!_orderProcessor.ModificarMenu(pedido, (Bon)_bon))
                                    ModifyOrder((IBonOrder)pedido, Device.SerialNumber);
                            }
                            else
                                VoidOrder(item);
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// When PermModifTicketImpreso is "0", every quantity change is refused once the customer
        /// ticket has been printed (TickImpreso set and nonzero), and the reason is shown.
        /// </summary>
        private bool permitirCambiarCantidadALinea(Order order)
        {

            if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("PermModifTicketImpreso", "SOFTWARE\\LANTAVIA\\FrontOffice") == "0")
            {
                // Lineas impresas
                Bon bon = (Bon)_bon;
                if (bon.Ticket.TickImpreso != null && bon.Ticket.TickImpreso != 0)
                {
                    string msgbox = "No puedes modificar el ticket desde el comandero, porque ya se ha impreso el ticket del cliente.";
                    MessageBox.Show(Device, msgbox);
                    return false;

                }
            }
            return true;
        }

        /// <summary>
        /// Applies two rules in turn, first for a printed customer ticket and then for a line
        /// already printed in kitchen. For each rule a parameter value of "1" forbids outright;
        /// otherwise a nonzero authorization parameter forbids when it exceeds the current waiter's
        /// authorization, so a required 5 against a waiter's 3 refuses. When both rules refuse, the
        /// kitchen message is the one shown. Lines without a ticket line pass.
        /// </summary>
        private bool permitirReducirCantidadLinea(Order order)
        {
            // Lineas impresas
            bool permitirModificarLinea = true;
            string mensajeNoPermitirModificarLinea = "";

            try
            {
                if (order.LineaTicket == null)
                    return true;

                Bon bon = (Bon)_bon;
                int camareroActual = ((Account)_bon.Account).CamareroActual;

                if (bon.Ticket.TickImpreso != null && bon.Ticket.TickImpreso != 0) 
                {
                    if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("NoBorrarLineasImpresas", "SOFTWARE\\LANTAVIA\\FrontOffice") == "1")
                    {
                        permitirModificarLinea = false;
                        mensajeNoPermitirModificarLinea = "No puedes reducir la cantidad de este artículo porque ya se ha impreso en cocina.";
                    }
                    else if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("AutorizacionBorrarLineasImpresas", "SOFTWARE\\LANTAVIA\\FrontOffice") != "0")
                    {
                        // The current waiter's authorization is looked up by CamareroActual on
                        // every check; both sides go through ToInt with default 0 before the
                        // comparison.
                        if (Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("AutorizacionBorrarLineasImpresas", "SOFTWARE\\LANTAVIA\\FrontOffice"),0) > Lantavia.fo.AccesoDatos.ToInt(ActiveRecordBase<Lantavia.fo.Tablas.camareros>.Find(camareroActual).Autorizacion,0))
                        {
                            permitirModificarLinea = false;
                            mensajeNoPermitirModificarLinea = "No puedes reducir la cantidad de este artículo porque ya se ha impreso en cocina y no tienes un nivel de autorización suficiente.";
                        }
                    }
                }
                if (order.LineaTicket.ImpresoCocina != 0)
                {

                    if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("NoBorrarLineasImpresasCocina", "SOFTWARE\\LANTAVIA\\FrontOffice") == "1")
                    {
                        permitirModificarLinea = false;
                        mensajeNoPermitirModificarLinea = "No puedes reducir la cantidad de este artículo porque ya se ha impreso en cocina.";
                    }
                    else if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("AutorizacionBorrarLineasImpresasCocina", "SOFTWARE\\LANTAVIA\\FrontOffice") != "0")
                    {
                        if (Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("AutorizacionBorrarLineasImpresasCocina", "SOFTWARE\\LANTAVIA\\FrontOffice"), 0) > Lantavia.fo.AccesoDatos.ToInt(ActiveRecordBase<Lantavia.fo.Tablas.camareros>.Find(camareroActual).Autorizacion, 0))
                        {
                            permitirModificarLinea = false;
                            mensajeNoPermitirModificarLinea = "No puedes reducir la cantidad de este artículo porque ya se ha impreso en cocina y no tienes un nivel de autorización suficiente.";
                        }
                    }

                }
                if (!permitirModificarLinea)
                {
                    MessageBox.Show(Device, mensajeNoPermitirModificarLinea);
                    return false;
                }

                return true;

            }
            catch (Exception e)
            {
                // An exception is reported through CtrlError and the flag is returned as it stood,
                // which is true unless a rule had already refused.
                CtrlError(e, true);
            }

            return permitirModificarLinea;
        }
        /// <summary>
        /// Delegates to the ticket line's PermitirBorrarLinea with the current waiter, which fills
        /// the reason by ref. The reason is shown only on refusal and when it is not empty; lines
        /// without a ticket line pass.
        /// </summary>
        private bool permitirModificarLinea(Order order)
        {
            bool permitirModificarLinea = true;


            try
            {
                string mensajeNoPermitirModificarLinea = "";
                if (order.LineaTicket == null)
                    return true;
                permitirModificarLinea = order.LineaTicket.PermitirBorrarLinea(ref mensajeNoPermitirModificarLinea, ((Account)_bon.Account).CamareroActual);


                if (!permitirModificarLinea && mensajeNoPermitirModificarLinea != "")
                {
                    Msgbox.Show(Device, mensajeNoPermitirModificarLinea);
                }
            }
            catch (Exception e)
            {
                CtrlError(e, true);
            }

            return permitirModificarLinea;
        }
        /// <summary>
        /// An increase is refused only when kitchen screens exist and the line has already been
        /// printed to kitchen; every other case passes, including lines without a ticket line.
        /// </summary>
        private bool permitirAumentarCantidadLinea(Order order)
        {
            bool permitirModificarLinea = true;


            try
            {

                if (order.LineaTicket == null)
                    return true;

                if (Lantavia.fo.Tablas.Impresoras.HayPantallasCocina)
                {
                    if (order.LineaTicket.ImpresoCocina != 0)
                    {
                        Msgbox.Show(Device, "No se puede aumentar la cantidad de un artículo que ya ha sido impreso por cocina");
                        return false;
                    }
                }
                return permitirModificarLinea;
            }
            catch (Exception e)
            {
                CtrlError(e, true);
            }

            return permitirModificarLinea;
        }
        #endregion

        #region Modificación Menús

        /// <summary>
        /// Builds the floating menu at the touch point. Items with a menu get "Modificar menú" and
        /// others "Modificadores"; SeleccionPreviaTipoPlato 2 or 3 offers "Orden" (kitchen group)
        /// instead of "Tipo de plato", and "Borrar" is always last. Dispatch is by the chosen
        /// entry's Name, so these strings and the switch cases must match.
        /// </summary>
        void MuestraListaContextual(ListItem item,Order order)
        {

            List<string> listaItems = new List<string>();
            if (((Objects.Item)order.Item).Menu != null)
            {
                listaItems.Add("Modificar menú");
            }
            else
            {
                listaItems.Add("Modificadores");
            }

            if (Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("SeleccionPreviaTipoPlato", "SOFTWARE\\LANTAVIA\\FrontOffice"), 0) == 2 ||
                Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("SeleccionPreviaTipoPlato", "SOFTWARE\\LANTAVIA\\FrontOffice"),0) == 3)
            {
                listaItems.Add("Orden");
            }
            else
            {
            listaItems.Add("Tipo de plato");
            }
            listaItems.Add("Borrar");

            dlgSingleSideSelection.PideListaFlotante(Device, _selHelper.PointClicked, listaItems, (o, i) =>
                {
                    if (o)
                    {
                        switch (i.Name)
                        {
                            // Every edit entry checks the line's delete rule first; "Borrar" asks
                            // for confirmation instead and relies on VoidOrder to report a refused
                            // removal.
                            case "Modificar menú":
                                if (!permitirModificarLinea(order))
                                    return;
                                _orderProcessor.ModificarMenu(order, (Bon)_bon);
                                break;
                            case "Modificadores":
                                if (!permitirModificarLinea(order))
                                    return;
                                _orderProcessor.PideModificadores((Objects.Item)order.Item, (Bon)_bon, (IBonOrder)order, null, null, null);
                                break;
                            case "Tipo de plato":
                                if (!permitirModificarLinea(order))
                                    return;
                                AsignaTipoPlato(order);
                                break;
                            case "Orden":
                                if (!permitirModificarLinea(order))
                                    return;
                                AsignaGrupoCocina(order);
                                break;
                            case "Borrar":
                                MsbBoxHelper.Show("¿Borrar linea?", MessageBoxButtons.OkCancel, r =>
                                {
                                    if (r == MessageBoxCloseReason.Ok)
                                        VoidOrder(item);
                                });
                                break;

                        }
                    }
                });





        }



        #endregion

        #region Function button Methoden



        private void ProcessCambiaTipoPlato(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
        }


        /// <summary>
        /// Voids every marked row, then unchecks the void toggle.
        /// </summary>
        private void ProcessVoids(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
            foreach (ListItem item in e.Items)
                VoidOrder(item);
            _btVoid.Checked = false;
        }


        /// <summary>
        /// Removes the order through the bon's actions with the logged-in user. Only on success is
        /// its whole quantity released from stock and its row removed; otherwise the action's error
        /// text, passed through Helpers.LimitaTexto with 190, is shown.
        /// </summary>
        private void VoidOrder(ListItem listItem)
        {
            Tag<IOrder> tag = (Tag<IOrder>)listItem.Tag;
            if (tag.Value is IBonOrder == false) return;

            IBonOrder order = (IBonOrder)tag.Value;

            ActionResult res = _bon.Actions.RemoveOrder(LoggedInUser, order, true, true);
            if (res.State == ActionResult.ActionState.Ok)
            {
                Objects.Item item = (Objects.Item)order.Item;
                Lantavia.fo.LimitarStock.borraArticulo(item.GetIdArticuloLANTAVIA(), order.Quantity);

                _scrollHelper.RemoveItem(listItem);
            }
            else
                MessageBox.Show(Device, Helpers.LimitaTexto(res.ErrorMessage, 190));
        }


        void ProcessMerge(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
            MessageBox.Show(Device, "Merge is not implemented.");
        }


        void ProcessNextCourse(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
            Console.WriteLine("NEXT COURSE FOR " + _bon.ToString());
        }


        /// <summary>
        /// Commits the bon with the device serial and export off; on success the list is rebuilt so
        /// every row gets the Committed template, otherwise the error is shown and written to the
        /// console.
        /// </summary>
        void ProcessPartialSend(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
            Objects.Bon bon = (Objects.Bon)_bon;
            bon.deviceSerialNumber = Device.SerialNumber;
            bon.Ticket.exportarAlGrabar = false;

            ActionResult res = _bon.Actions.CommitOrder();
            if (res.State == ActionResult.ActionState.Ok)
            {
                RefillOrdersList();
            }
            else
            {
                String msg = res.ErrorCaption + '\n' + res.ErrorMessage;
                MessageBox.Show(Device, Helpers.LimitaTexto(msg, 190));
                Console.WriteLine("ERROR at committing orders:\n" + msg);
            }
        }


        #endregion

        #region Order list Handlers

        /// <summary>
        /// Switches all three item lists together between one and two items per row, using
        /// _menuCard as the reference: 2 becomes 1, any other value becomes 2.
        /// </summary>
        void _btColumns_Click(Object sender, EventArgs e)
        {
            Log("_btColumns_Click");

            int perRow = (_menuCard.Group.ItemsPerRow == 2 ? 1 : 2);
            _menuCard.Group.ItemsPerRow = perRow;
            _dailyMenu.Group.ItemsPerRow = perRow;
            _itemGroups.Group.ItemsPerRow = perRow;
        }


        /// <summary>
        /// Sizes the order list from the saved option: with the items panel shown it ends 5 px
        /// above the panel, otherwise 5 px above the action bar. With list top 20 and panel top 200
        /// the height is 175. The page buttons are then stacked on the list's bottom edge, down
        /// below up.
        /// </summary>
        void SetOrdersListProperties()
        {
            if (UOptions.OrderItemsListShown)
            {
                _pnlItems.Visible = true;
                _btItems.Checked = true;
                _lstOrders.Height = _pnlItems.Top - _lstOrders.Top - 5;
            }
            else
            {
                _pnlItems.Visible = false;
                _btItems.Checked = false;
                _lstOrders.Height = _pnlActionBar.Top - _lstOrders.Top - 5;
            }
            _btPageDown.Top = _lstOrders.Top + _lstOrders.Height - _btPageDown.Height;
            _btPageUp.Top = _btPageDown.Top - _btPageUp.Height;

            if (_scrollHelper != null) _scrollHelper.Refresh();
        }


        /// <summary>
        /// Builds one row per order in the bon, all with the Committed template and each with its
        /// saved ticket line. An order that fails to build is reported and skipped, so the
        /// remaining rows still appear.
        /// </summary>
        IEnumerable<ListItem> BildListItemsForCommitedOrders()
        {
            LinkedList<ListItem> items = new LinkedList<ListItem>();
            ReadOnlyCollection<IOrder> orders = ((Bon)_bon).Orders;
            foreach (IOrder order in orders)
            {
                try
                {
                    items.AddLast(BuildOrderToOrdersListItem(Device, _lstOrders.Group, order, TEMPLATE_NAME_COMMITTED, true,((Order)order).LineaTicket));
                }
                catch (Exception ex)
                {
                    CtrlError(ex, true);
                }
            }
            return items;
        }


        /// <summary>
        /// Shared row builder for top-level orders and, through BuildSubOrderToOrdersListItem, for
        /// their children. Cell 0 holds the quantity, cell 1 the text or item ID, cell 2 the course
        /// or kitchen-group abbreviation for orders, and cell 3 the list-button image for IBonOrder
        /// rows when pintarBotonLista is true.
        /// </summary>
        public static ListItem BuildOrderToOrdersListItem(IHermesDevice device, ListGroup target, IOrder order, string templ, bool pintarBotonLista = true,  Lantavia.fo.Tablas.linticket lineaTicket = null)
        {
            ListItem item = new ListItem(target.Definition);
            item.Cells[0].Value = order.Quantity.ToString();

            // Items with ID 0 show their name. Otherwise side orders use their free text; without
            // free text, cell 1 holds the item ID when the string table knows that ID, or the item
            // name when it does not.
            if (order.Item.ID == 0)
                item.Cells[1].Value = order.Item.Name;
            else
            {
                StringTableBuilder strTableHelper = (StringTableBuilder)device.Tag[STRTABLE_HELPER];
                string text = "";
                if (order is SideOrder) //si es un complemento
                    text = ((SideOrder)order).TextoLibre;
                else if (order is Order)
                {
                   
                    item.Cells[2].Value = ((Order)order).getAbreviaturaGrupoCocinaOTipoPlato();
                    

                }
                if (string.IsNullOrEmpty(text) && strTableHelper.ExistId((ushort)order.Item.ID))
                    item.Cells[1].Value = order.Item.ID;
                else
                {
                    if (string.IsNullOrEmpty(text)) text = order.Item.Name; //usa el texto libre o el nombre del item
                    item.Cells[1].Value = text;

                }
            }
            if (pintarBotonLista && order is IBonOrder) item.Cells[3].Value = device.Resources.Images[32];
            item.ChildGroup.Definition = device.Resources.RecordDefinitions["ORDERS_SUB"];
            // Children come from Combinaciones when it has entries: each becomes a one-unit
            // SideOrder carrying its price increase. An entry without an item is looked up in
            // master data by its generic article ID and the result is stored back on the entry.
            // Without combinations, children come from the order's own Orders plus the side orders
            // GetCurrentOrders returns when it succeeds.
            bool items_en_combinaciones = false;
            if (((Order)order).Combinaciones != null)
                if (((Order)order).Combinaciones.Count > 0)
                    items_en_combinaciones = true;


            if (items_en_combinaciones)
            {
                List<SideOrder> lista = new List<SideOrder>();
                foreach (dynamic comb in ((Order)order).Combinaciones)
                {

                    SideOrder side = new SideOrder();
                    side.Item = comb.Item as Objects.Item;
                    if (side.Item == null)
                    {
                        comb.Item = ((DefaultMasterDataImpl)SOLApp.Instance.Business.BusinessFacade.MasterData).GetItem(((int)comb.idArticuloGenerico).ToString()) as Objects.Item;
                        side.Item = comb.Item as Objects.Item;
                    }
                    side.Quantity = 1;
                    side.AumentoPrecio = comb.AumentoPrecio;

                    lista.Add(side);
                }
                BuildSubOrderToOrdersListItem(device, item.ChildGroup, lista, templ, lineaTicket);

            }
            else
            {
                BuildSubOrderToOrdersListItem(device, item.ChildGroup, order.Orders, templ,lineaTicket);

                ActionResult<IList<ISideOrder>> action = order.Actions.GetCurrentOrders();
                if (action.State == ActionResult.ActionState.Ok) BuildSubOrderToOrdersListItem(device, item.ChildGroup, action.Data, templ,lineaTicket);
            }

            // The Tag carries the order so every handler can cast it back; a null template leaves
            // TemplateName as the new item set it.
            item.Tag = new Tag<IOrder>(order);
            if (templ != null) item.TemplateName = templ;
            return item;
        }

        /// <summary>
        /// Adds one child row per order into target, without the list button and with the parent's
        /// ticket line; a child that fails to build is reported through the singleton's CtrlError
        /// and skipped.
        /// </summary>
        public static void BuildSubOrderToOrdersListItem(IHermesDevice device, ListGroup target, System.Collections.IEnumerable orders, string templ, Lantavia.fo.Tablas.linticket lineaTicket  = null)
        {
            foreach (IOrder order in orders)
            {
                try
                {
                    ListItem sublist = BuildOrderToOrdersListItem(device, target, order, templ,false,lineaTicket);
                    target.Add(sublist);
                }
                catch (Exception ex)
                {
                    Lantavia.fo.LANTAVIASingleton.Instance.CtrlError(ex);
                }
            }
        }


        #endregion

        #region Items lists handling

        /// <summary>
        /// Attaches the same button and region handlers to all three item lists and fills each
        /// one's root. Tabs are then titled by position: tab 0 shows favourites (shortened to
        /// "Fav." when the text starts with "Favoritos"), tab 1 macrogroups when any exist and
        /// second favourites otherwise, and tab 2 groups.
        /// </summary>
        void InitTabs()
        {
            _tabItems.SelectedIndexChanged += new EventHandler(_tabItems_TabSelected);

            _itemGroups.CellButtonClick += new EventHandler<ListCellButtonClickEventArgs>(_items_CellEvent);
            _itemGroups.CellRegionClick += new EventHandler<ListCellRegionClickEventArgs>(_items_CellRegionClick);
            FillItemGroupsRootList();

            _dailyMenu.CellButtonClick += new EventHandler<ListCellButtonClickEventArgs>(_items_CellEvent);
            _dailyMenu.CellRegionClick += new EventHandler<ListCellRegionClickEventArgs>(_items_CellRegionClick);
            FillDailyMenuRootList();

            _menuCard.CellButtonClick += new EventHandler<ListCellButtonClickEventArgs>(_items_CellEvent);
            _menuCard.CellRegionClick += new EventHandler<ListCellRegionClickEventArgs>(_items_CellRegionClick);
            FillMenuCardRootList();

            int x = 0;
            foreach (TabPage page in _tabItems.Pages)
            {
                if (x == 0)
                {
                    if (literal_favoritos.StartsWith("Favoritos"))
                        page.Text = "Fav.";
                    else
                        page.Text = literal_favoritos;
                }
                if (x == 1)
                {
                    if (Lantavia.fo.Tablas.fo_macrogrupos.hayMacrogrupos())
                    {
                        page.Text = "Macrog.";
                    }
                    else
                    {
                        if (literal_favoritos2.StartsWith("Favoritos"))
                            page.Text = "Fav.";
                        else
                            page.Text = literal_favoritos2;
                    }
                }
                if (x == 2) page.Text = literal_grupos;
                x++;
            }
            _tabItems.SelectedIndex = 0;
        }

        /// <summary>
        /// Region 0 of an item cell adds one unit directly; any other region goes to
        /// OrderProcessor.MakeOrder at the touch location so options can be chosen.
        /// </summary>
        private void _items_CellRegionClick(object sender, ListCellRegionClickEventArgs e)
        {
            Objects.Item item = (Objects.Item)e.Item.Tag;
            if (e.Region == 0) AddOrder(item, 1);
            else _orderProcessor.MakeOrder(item, e.Location, (Bon)_bon);
        }

        /// <summary>
        /// Rows tagged with a RecordSet are groups: drilling in loads that set into both the group
        /// list and the daily list. Items needing choices (formats, required modifiers, a menu or
        /// TipoCombinado "C") go to MakeOrder; every other item adds one unit.
        /// </summary>
        void _items_CellEvent(Object sender, ListCellButtonClickEventArgs e)
        {
            if (e.Item.Tag is RecordSet)
            {
                FillItemGroupsWithItems((RecordSet)e.Item.Tag, e.Item);
                FillDailyGroupsWithGroups((RecordSet)e.Item.Tag);
            }
            else
            {
                Objects.Item item = (Objects.Item)e.Item.Tag;

                if (item.FormatosItemGroup != null || ((item.ModificadoresItemGroup != null) && item.ModificadoresNeeded) || item.Menu != null || item.TipoCombinado == "C")
                {
                        _orderProcessor.MakeOrder(item, e.Location, (Bon)_bon);
                }
                else
                    AddOrder(item, 1);
            }
        }


        /// <summary>
        /// Entry point for new orders from the item lists. It refuses when PermModifTicketImpreso
        /// is "0" and the customer ticket is printed, or when stock cannot cover the quantity, then
        /// creates the order for the logged-in user. Items with SolicitaPrecio ask for a price
        /// first, and the order is added only if the keypad is confirmed.
        /// </summary>
        void AddOrder(Objects.Item item, int quantity)
        {
            // Lineas impresas, al menos de momento no permitimos añadir más lineas desde aquí
            if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("PermModifTicketImpreso", "SOFTWARE\\LANTAVIA\\FrontOffice") == "0")
            {
                Bon bon = (Bon)_bon;
                if (bon.Ticket.TickImpreso != null && bon.Ticket.TickImpreso != 0)
                {
                    string msgbox = "No puedes añadir más artículos desde el comandero, porque ya se ha impreso el ticket del cliente.";
                    MessageBox.Show(Device, msgbox);
                    return;

                }
            }


            if (!Lantavia.fo.LimitarStock.getPermitirVenderArticulo(item.GetIdArticuloLANTAVIA(), quantity))
            {
                MessageBox.Show(Device, Helpers.LimitaTexto("No hay stock suficiente de este artículo.", 190));
                return;
            }

            ActionResult<IBonOrder> res = item.Actions.CreateOrder(LoggedInUser);
            if (res.State == ActionResult.ActionState.Ok)
            {
                BonOrder order = res.Data as BonOrder;
                order.Quantity = quantity;
                if (item.SolicitaPrecio)
                {
                    PideTeclado("Precio", "0", true, true, x =>
                    {
                        if (x.State != ActionResult.ActionState.Ok)
                            return;
                        order.Precio = Lantavia.fo.AccesoDatos.ToNumber(x.Data,false);
                        AddOrder(order);
                    });
                }
                else
                {
                    AddOrder(order);
                }
            }
            else
                MessageBox.Show(Device, Helpers.LimitaTexto(res.ErrorCaption + '\n' + res.ErrorMessage, 190));
        }

        /// <summary>
        /// Stamps the explicit course when the toggle is checked and the parameter is nonzero, and
        /// the chosen kitchen group in kitchen-group mode, before adding the order to the bon and
        /// appending its row with no template.
        /// </summary>
        private void AddOrder(IBonOrder order)
        {

            if (_btCambiaTipoPlato.Checked && TipoPlatoSegundoExplicito != 0)
                ((Order)order).TipoPlatoNuevo = TipoPlatoSegundoExplicito;

            if (FuncionamientoGruposCocina != 0)
            {
                ((Order)order).GrupoCocinaNuevo = GrupoCocina;
            }

            _bon.Actions.AddOrder(order);
            _scrollHelper.AddItem(BuildOrderToOrdersListItem(Device, _lstOrders.Group, order, null));
        }


        /// <summary>
        /// Shows an order created elsewhere; does nothing until RefillOrdersList has created the
        /// scroller.
        /// </summary>
        public void AddOrderCreadoNuevo(IBonOrder order)
        {
            if (_scrollHelper != null)
            {
                _scrollHelper.AddItem(BuildOrderToOrdersListItem(Device, _lstOrders.Group, order, null));
            }
        }

        /// <summary>
        /// Finds the first row whose order Equals the given one and removes it; nothing happens
        /// when no row matches.
        /// </summary>
        public void RemoveOrderItem(IBonOrder order)
        {
            ListItem item = null;
            foreach (ListItem i in _lstOrders.Group)
            {
                Order or = (Order)((Tag<IOrder>)i.Tag).Value;
                if (or.Equals(order))
                {
                    item = i;
                    break;
                }
            }
            if (item != null)
            {
                _scrollHelper.RemoveItem(item);
            }
        }

        /// <summary>
        /// Replaces the matching row by removing it and adding a freshly built one, so its cells
        /// show the order's new quantity, course or kitchen group; an order with no row is not
        /// added.
        /// </summary>
        private void RefreshOrder(IBonOrder order)
        {
            ListItem item = null;
            foreach (ListItem i in _lstOrders.Group)
            {
                Order or = (Order)((Tag<IOrder>)i.Tag).Value;
                if (or.Equals(order))
                {
                    item = i;
                    break;
                }
            }
            if (item != null)
            {
                _scrollHelper.RemoveItem(item);
                _scrollHelper.AddItem(BuildOrderToOrdersListItem(Device, _lstOrders.Group, order, null));
            }

        }
        /// <summary>
        /// The cast to BonActions is needed to reach ModifyOrder, which saves the changed line
        /// together with the device serial.
        /// </summary>
        private void ModifyOrder(IBonOrder order, int deviceSerialNumber)
        {
            ((BonActions)_bon.Actions).ModifyOrder(order, deviceSerialNumber);
        }


        /// <summary>
        /// On every tab change, each list that was drilled away from its root is reset to its root,
        /// then the header shows the selected tab's literal. _itemGroups' Tag can hold a macrogroup
        /// name or null, so a non-string Tag also triggers a refill.
        /// </summary>
        void _tabItems_TabSelected(object sender, EventArgs e)
        {
            if ((string)_menuCard.Tag != ROOT_LIST)
            {
                FillMenuCardRootList();
            }
            if ((string)_dailyMenu.Tag != ROOT_LIST)
            {
                FillDailyMenuRootList();
            }

            if (_itemGroups.Tag is string)
            {
                if ((string)_itemGroups.Tag != ROOT_LIST)
                {
                    FillItemGroupsRootList();
                }
            }
            else
            {
                FillItemGroupsRootList();
            }


            switch (_tabItems.SelectedIndex)
            {
                case 0:
                    _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_favoritos);
                    break;

                case 1:
                    if (Lantavia.fo.Tablas.fo_macrogrupos.hayMacrogrupos())
                    {
                        _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_macrogrupos);
                    }
                    else
                    {
                        _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_favoritos2);
                    }
                    break;

                case 2:
                    _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_grupos);
                    break;
            }
        }

        /// <summary>
        /// Returns without changes when the favourites set is missing; otherwise marks the list as
        /// root, replaces its contents, sets the header and logs the record count.
        /// </summary>
        void FillMenuCardRootList()
        {
            if (!RecordSets.ContainsKey(literal_favoritos)) return;
            _menuCard.Tag = ROOT_LIST;
            _menuCard.Group.Clear();
            RecordSet root = RecordSets[literal_favoritos];
            _menuCard.Group.Append(root);
            _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_favoritos);

            Lantavia.fo.LANTAVIASingleton.Instance.Log("FillMenuCardRootList: literal_favoritos " + root.Count);
        }

        /// <summary>
        /// Tab 1's root is the macrogroup set when macrogroups exist and the second favourites set
        /// otherwise; when that set is missing the method returns before touching Tag or contents.
        /// </summary>
        void FillDailyMenuRootList()
        {
            RecordSet root = null;
            if (Lantavia.fo.Tablas.fo_macrogrupos.hayMacrogrupos())
            {
                _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_macrogrupos);
                if (!RecordSets.ContainsKey(RSET_ITEM_MACROGROUPS)) return;
                root = RecordSets[RSET_ITEM_MACROGROUPS];
            }
            else
            {
                if (!RecordSets.ContainsKey(literal_favoritos2)) return;
                root = RecordSets[literal_favoritos2];
                _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_favoritos2);
            }
            _dailyMenu.Tag = ROOT_LIST;
            _dailyMenu.Group.Clear();
            _dailyMenu.Group.Append(root);
        }

        /// <summary>
        /// Rellena la lista de grupos de artículo si no hay macrogrupos.
        /// O bien rellena los grupos del macrogrupo seleccionado en la lista máster.
        /// </summary>
        void FillItemGroupsRootList()
        {
            string tag = ROOT_LIST;

            RecordSet root = null;

            // With macrogroups, the default root is the group set of the first macrogroup. When
            // _itemGroups remembers a macrogroup name, the macrogroup whose cell 0 matches
            // supplies the groups and the name stays in Tag and header, so returning to tab 2
            // after drilling into macrogroup X shows X's groups instead of the first one's.
            if (Lantavia.fo.Tablas.fo_macrogrupos.hayMacrogrupos())
            {
                if (!RecordSets.ContainsKey(RSET_ITEM_MACROGROUPS)) return;
                Record i = RecordSets[RSET_ITEM_MACROGROUPS].First();
                root = (RecordSet)i.Tag;
                _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_grupos);

                // en el caso de que en _itemGroups y en RecordSets[RSET_ITEM_MACROGROUPS]
                // tengamos dentro de _itemGroups el macrogrupo que seleccionamos
                if (_itemGroups.Tag != null)
                {
                    if ((string)_itemGroups.Tag != ROOT_LIST)
                    {
                        foreach (Record d in RecordSets[RSET_ITEM_MACROGROUPS])
                        {
                            if (d.Cells[0].Value == (string)_itemGroups.Tag)
                            {
                                root = (RecordSet)d.Tag;
                                _lblItemHeader.Text = (string)_itemGroups.Tag;
                                tag = (string)_itemGroups.Tag;
                            }
                        }
                    }
                }

            }
            // Without macrogroups, or when no root was found, the plain item-group set is used.
            if (root == null)
            {
                root = RecordSets[RSET_ITEM_GROUPS];
                _lblItemHeader.TextId = _stringTableHelper.GetTextId(literal_grupos);
            }

            _itemGroups.Tag = tag;
            _itemGroups.Group.Clear();
            _itemGroups.Group.Append(root);

        }


        /// <summary>
        /// Shows a group's contents in the group list. When the touched row is a macrogroup (cell 1
        /// "MACRO") its name in cell 0 is kept in Tag and used as tab 2's title, so
        /// FillItemGroupsRootList can return to it; without macrogroups Tag is cleared to null.
        /// </summary>
        void FillItemGroupsWithItems(RecordSet set, ListItem item)
        {
            Lantavia.fo.LANTAVIASingleton.Instance.Log("FillItemGroupsWithItems: " + set.Count);
            _itemGroups.Group.Clear();
            _itemGroups.Group.Append(set);
            _lblItemHeader.TextId = _stringTableHelper.GetTextId(set.Name);

            if (Lantavia.fo.Tablas.fo_macrogrupos.hayMacrogrupos())
            {
                if ((string)item.Cells[1].Value == "MACRO")
                {
                    _itemGroups.Tag = item.Cells[0].Value;
                    _tabItems.Pages[2].Text = (string)item.Cells[0].Value;
                }
            }
            else
            {
                _itemGroups.Tag = null;
            }
        }


        /// <summary>
        /// Loads the same set into the daily list and clears its Tag, so the next tab change
        /// restores that list's root.
        /// </summary>
        void FillDailyGroupsWithGroups(RecordSet set)
        {
            _dailyMenu.Tag = null;
            _dailyMenu.Group.Clear();
            _dailyMenu.Group.Append(set);
            _stringTableHelper.GetTextId(literal_macrogrupos);
        }

        #endregion

        #region Transfer Barrel

        /// <summary>
        /// A transfer can move the bon to another table, so the header is rebuilt.
        /// </summary>
        void _transferHelper_TransferComplete(object sender, EventArgs e)
        {
            SetHeader();
        }

        #endregion

        #region Toolbar-Lose-Focus buttons

        void _btKeys_Click(Object sender, EventArgs e)
        {
            MessageBox.Show(Device, "Keyboard is not yet supported!");
        }


        /// <summary>
        /// The toggle's new state is saved to UOptions before relaying out, so the choice persists
        /// beyond this form.
        /// </summary>
        void _btItems_Click(Object sender, EventArgs e)
        {
            Log("_btItems_Click");
            UOptions.OrderItemsListShown = _btItems.Checked;
            SetOrdersListProperties();
        }


        /// <summary>
        /// Reset's result decides the flow: when it returns false, the user is asked before
        /// leaving. Confirming cancels the uncommitted orders, unlocks the ticket for this device,
        /// voids the ticket if it is closed or adds it back to the open list, and hides the form.
        /// </summary>
        void _btCancel_Click(Object sender, EventArgs e)
        {
            if (Visible)
            {
                if (!_selHelper.Reset())
                {
                    MsbBoxHelper.Show("¿Seguro que quieres salir de la mesa sin guardar las modificaciones?", MessageBoxButtons.YesNo, r =>
                    {
                        if (r == MessageBoxCloseReason.Yes)
                        {
                            Log("Botón cancelar pulsado");

                            // Al salir de pantalla debemos volver a marcar la mesa como abierta y en la lista de mesas abiertas
                            Objects.Bon bon = (Objects.Bon)_bon;
                            bon.Actions.CancelOrders();

                            bon.Ticket.DesBloquearTicket(Device.SerialNumber, false);


                            //Marcar Mesa como abierta y meterla en lista de mesas abiertas
                            if (bon.Ticket.Cerrado == 1)
                                BusinessFacade.Instance.BonPersistor.VoidOpenBon(bon.Ticket);
                            else
                            {
                                BusinessFacade.Instance.BonPersistor.AddOpenBon(bon.Ticket);
                            }
                            Hide();
                        }
                    });
                }
            }
        }

        #endregion

        #region Voy a implementar las opciones que antes nos dieron problemas

        /// <summary>
        /// Read once from TipoPlatoMostrarEnComandero with default 0 and then cached; 0 disables
        /// the course toggle and any other value is the course given to new orders.
        /// </summary>
        public int TipoPlatoSegundoExplicito
        {
            get
            {
                if (_tipoPlatoSegundoExplicito == null)
                {
                    _tipoPlatoSegundoExplicito = Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("TipoPlatoMostrarEnComandero", "SOFTWARE\\LANTAVIA\\FrontOffice"),0);
                }
                return (int)_tipoPlatoSegundoExplicito;
            }
        }

        /// <summary>
        /// 1 only when SeleccionPreviaTipoPlato is 2, otherwise 0; cached after the first read.
        /// Value 3 still makes MuestraListaContextual offer "Orden", but does not turn this mode
        /// on.
        /// </summary>
        public int FuncionamientoGruposCocina
        {
            get
            {
                if (_funcionamientoGruposCocina == null)
                {
                    if (Lantavia.fo.AccesoDatos.ToInt(Lantavia.fo.LANTAVIASingleton.Instance.Parametros.GetValor("SeleccionPreviaTipoPlato", "SOFTWARE\\LANTAVIA\\FrontOffice"),0) == 2)
                    {
                        _funcionamientoGruposCocina = 1;
                    }
                    else
                    {
                        _funcionamientoGruposCocina = 0;
                    }
                }
                return (int)_funcionamientoGruposCocina;
            }
        }


        /// <summary>
        /// Stores the new course as a pending change, saves the line through ModifyOrder and
        /// redraws its row.
        /// </summary>
        private void CambiaTipoPlato(Order order, int idTipoPlatoNuevo)
        {
            order.TipoPlatoNuevo = idTipoPlatoNuevo;
            ((BonActions)_bon.Actions).ModifyOrder((IBonOrder)order, Device.SerialNumber);
            RefreshOrder((IBonOrder)order);
        }

        /// <summary>
        /// Same as CambiaTipoPlato, for the kitchen group.
        /// </summary>
        private void CambiaGrupoCocina(Order order, int idGrupoCocinaNuevo)
        {
            order.GrupoCocinaNuevo = idGrupoCocinaNuevo;
            ((BonActions)_bon.Actions).ModifyOrder((IBonOrder)order, Device.SerialNumber);
            RefreshOrder((IBonOrder)order);
        }


        /// <summary>
        /// The current course, used to distinguish its row in the list, comes from the pending
        /// change, else the saved ticket line, else the generic article found by PLU, else 0.
        /// Picking an entry applies it through CambiaTipoPlato.
        /// </summary>
        private void AsignaTipoPlato(Order order)
        {
            int tipoPlatoActual = 0;
            if (order.TipoPlatoNuevo != null)
            {
                tipoPlatoActual = (int)order.TipoPlatoNuevo;
            }
            else if (order.LineaTicket != null)
            {
                tipoPlatoActual = order.LineaTicket.Tipo_Plato.GetValueOrDefault();
            }
            else
            {
                articulo_generico a = articulo_generico.Find(Lantavia.fo.AccesoDatos.ToInt(((Objects.Item)order.Item).PLU, 0));
                if (a != null) tipoPlatoActual = a.Tipo_Plato.GetValueOrDefault();
            }

            ListasHelper.PideListaSimple<TipoPlatos>(dlgSelectTable.getInstancia(Device), _bon.Clerk, "Tipo de plato", order.Item.Name, TipoPlatos.GetTiposPlatos(), (
                                     x => CambiaTipoPlato(order, x.idTipoPlato)), x => x.Descripcion,
                                   y => (y.idTipoPlato == tipoPlatoActual ? 26 : 20));

        }


        /// <summary>
        /// Same as AsignaTipoPlato, but the last fallback goes from the generic article to its
        /// course and then to that course's kitchen group.
        /// </summary>
        private void AsignaGrupoCocina(Order order)
        {
            int grupoCocinaActual = 0;
            if (order.GrupoCocinaNuevo != null)
            {
                grupoCocinaActual = (int)order.GrupoCocinaNuevo;
            }
            else if (order.LineaTicket != null)
            {
                grupoCocinaActual = order.LineaTicket.GrupoCocina.GetValueOrDefault();
            }
            else
            {
                articulo_generico a = articulo_generico.Find(Lantavia.fo.AccesoDatos.ToInt(((Objects.Item)order.Item).PLU, 0));
                if (a != null)
                {
                    grupoCocinaActual = Lantavia.fo.AccesoDatos.ToInt(TipoPlatos.Find(Lantavia.fo.AccesoDatos.ToInt(a.Tipo_Plato, 0)).GrupoCocina, 0);
                }
            }

            ListasHelper.PideListaSimple<GruposCocina>(dlgSelectTable.getInstancia(Device), _bon.Clerk, "Grupo de cocina", order.Item.Name, GruposCocina.GetGruposCocina(), (
                                     x => CambiaGrupoCocina(order, x.codigo)), x => x.Descripcion,
                                   y => (y.codigo == grupoCocinaActual ? 26 : 20));

        }


        /// <summary>
        /// Commits the bon first (without export) so the ticket is saved; the message list is read
        /// regardless, but is shown only when the commit succeeds. Message ID 0 asks for free text
        /// on the keypad, any other sends its stored text, and after sending the screen is left
        /// through salirPantalla.
        /// </summary>
        void ProcessMensajeCocina(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
            cabticket ticket = ((Bon)_bon).Ticket;
            if (ticket == null) return;

            Objects.Bon bon = (Objects.Bon)_bon;
            bon.deviceSerialNumber = Device.SerialNumber;
            bon.Ticket.exportarAlGrabar = false;

            ActionResult res = _bon.Actions.CommitOrder();
            IList<MensajesCocina> mensajesCocina = MensajesCocina.GetMensajesCocina(ticket);

            if (res.State == ActionResult.ActionState.Ok)
            {
                int idCamarero = ((Account)_bon.Account).CamareroActual;
                ListasHelper.PideListaSimple<MensajesCocina>(dlgSelectTable.getInstancia(Device), _bon.Clerk, "Mensaje a cocina", "Seleccionar mensaje a enviar", mensajesCocina, (
                             x =>
                             {
                                 int msgID = x.idMensaje;
                                 string mensaje = x.Texto;
                                 if (msgID == 0)
                                 {
                                     PideTeclado("Mensaje a cocina", "", false, true, t =>
                                     {
                                         if (t.State != ActionResult.ActionState.Ok)
                                             return;
                                         ticket.ImprimirMensajeACocina(0, t.Data, idCamarero, Device.SerialNumber);
                                         salirPantalla();
                                     });
                                 }
                                 else
                                 {
                                     ticket.ImprimirMensajeACocina(msgID, mensaje, idCamarero, Device.SerialNumber);
                                     salirPantalla();
                                 }

                             }
                         ),
                         x => x.Texto);
            }
            else
            {
                String msg = res.ErrorCaption + '\n' + res.ErrorMessage;
                MessageBox.Show(Device, Helpers.LimitaTexto(msg, 190));
                Console.WriteLine("ERROR guardando el ticket:\n" + msg);
            }
        }

        /// <summary>
        /// Starts a transfer of this bon unless one is already running; the completion handler
        /// wired in the constructor refreshes the header.
        /// </summary>
        void ProcessCambiaMesa(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
            if (!_transferHelper.IsTransferInProgress)
                _transferHelper.DoTransfer(new IBon[] { _bon });
        }


        /// <summary>
        /// Lists all tariff groups with the ticket's current group distinguished; choosing one
        /// changes the ticket's tariff and recalculates its prices at once, with no commit here.
        /// </summary>
        void ProcessCambiaTarifa(Object sender, SelectionHelper<IOrder>.DoMarkedEventArgs e)
        {
            cabticket ticket = ((Bon)_bon).Ticket;
            if (ticket == null) return;

            int id_tarifa = ticket.GrupoTarifas;

            ListasHelper.PideListaSimple<GrupoTarifas>(dlgSelectTable.getInstancia(Device), (Clerk)LoggedInUser, "Tarifa", "Seleccionar tarifa", GrupoTarifas.FindAll(), (
                                     grupo =>
                                     {
                                         ticket.cambiaGrupoTarifasYRecalculaPrecios(grupo.Grupo);
                                     }
                                 ),
                                 grupo => grupo.Descripcion,
                                 grupo => (grupo.Grupo == id_tarifa ? 26 : 20)
                                 );
        }


        /// <summary>
        /// Commits with the ticket kept open even if empty and with export off. Unless
        /// PermitirTicketsA0 allows it, a ticket with no non-deleted lines is refused. Printing
        /// runs on a background task and the screen is left right after starting it, so the catch
        /// below covers only the commit checks and the task start, not the printing itself.
        /// </summary>
        void _btPrint_Click(Object sender, EventArgs e)
        {

            Objects.Bon bon = (Objects.Bon)_bon;
            bon.deviceSerialNumber = Device.SerialNumber;
            bon.Ticket.cerrarTicketSiNoTieneLineas = false;
            bon.Ticket.exportarAlGrabar = false;

            ActionResult res = _bon.Actions.CommitOrder();
            if (res.State == ActionResult.ActionState.Ok)
            {
                try
                {
                    if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.getValorInt("PermitirTicketsA0", "SOFTWARE\\LANTAVIA\\FrontOffice") == 0)
                    {
                        // no imprimir tickets a0
                        string sqlNumLineas;
                        // Counts the ticket's lines with borrado=0 by TPV and ticket ID; a count
                        // of 0 throws, and the catch shows the message.
                        sqlNumLineas = "select count(*) as num_lineas from linticket where idTPV=" + bon.Ticket.ID.idTPV + " and idTicket=" + bon.Ticket.ID.idTicket + " and borrado=0";
                        if (Lantavia.fo.AccesoDatos.QueryScalar<int>(sqlNumLineas, 0, "") == 0)
                        {
                            throw new Exception("Este ticket no tiene líneas, no puedes imprimirlo.");
                        }
                    }
                    // spool ticket
                    Task task = new Task(() =>
                    {
                        // Bluetooth output is used only when some waiter is set up with a
                        // Bluetooth printer, this device's waiter has
                        // comandero_impresora_bluetooth "S", and the device exposes a PORT_BASE
                        // service that is an IBeltPrinter; the last such service in the list wins.
                        bool usarImpresoraBluetooth = false;
                        IBTService btBeltPrinter = null;

                        cabticket ticket = bon.Ticket;
                        ISol bt = (ISol)Device;

                        // printer output
                        if (camareros.hayComanderosConImpresoraBluetooth())
                        {
                            if (bt != null)
                            {
                                camareros camarero = camareros.GetCamareroGalvonia(bt.SerialNumber);
                                if (camarero != null && camarero.comandero_impresora_bluetooth == "S" && bt.Bluetooth != null)
                                {
                                    IList<IBTService> services = bt.Bluetooth.BTServices;
                                    foreach (var p in services)
                                        if (p.BTServiceType == BTServiceType.PORT_BASE && p is IBeltPrinter)
                                        {
                                            btBeltPrinter = p;
                                            usarImpresoraBluetooth = true;
                                        }
                                }
                            }
                        }

                        int idCamarero = ((Account)_bon.Account).CamareroActual;
                        // ImprimirTicketTotal runs in both cases; its "Texto" entry is spooled to
                        // the belt printer only in Bluetooth mode.
                        Hashtable htmlData = (Hashtable)ticket.ImprimirTicketTotal(Device.SerialNumber, usarImpresoraBluetooth, idCamarero);



                        if (usarImpresoraBluetooth)
                        {
                            string msgBox = (string)htmlData["Texto"];
                            PrinterSpooler.PrintData printData = new PrinterSpooler.PrintData(bt, (IBeltPrinter)btBeltPrinter, _bon.Clerk, _bon, null, msgBox);
                            _spooler.DoPrintout(printData);
                        }
                    });
                    task.Start();

                    salirPantalla();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Device, Helpers.LimitaTexto(ex.Message, 190));
                    Lantavia.fo.LANTAVIASingleton.Instance.Log("*****************************************\nfrmOrders._btPrint_Click: " + ex.Message + "\n*****************************************");
                }

            }
            else
            {
                String msg = res.ErrorCaption + '\n' + res.ErrorMessage;
                MessageBox.Show(Device, Helpers.LimitaTexto(msg, 190));
                Lantavia.fo.LANTAVIASingleton.Instance.Log("*****************************************\nfrmOrders._btPrint_Click: " + msg + "\n*****************************************");
            }

        }

        #endregion

        /// <summary>
        /// Opens the bill form only if none is open. It commits like the print path and refuses an
        /// empty ticket unless PermitirTicketsA0 allows it, then inits frmBill with this bon and
        /// listens for its Hidden event. A failed commit is rethrown, so a single catch shows and
        /// logs every error with its stack trace.
        /// </summary>
        void _btBill_Click(Object sender, EventArgs e)
        {
            Log("_btBill_Click");

            if (_frmBill == null)
            {
                try
                {
                    Objects.Bon bon = (Objects.Bon)_bon;
                    bon.deviceSerialNumber = Device.SerialNumber;
                    bon.Ticket.cerrarTicketSiNoTieneLineas = false;
                    bon.Ticket.exportarAlGrabar = false;


                    ActionResult res = _bon.Actions.CommitOrder();
                    if (res.State == ActionResult.ActionState.Ok)
                    {
                        if (Lantavia.fo.LANTAVIASingleton.Instance.Parametros.getValorInt("PermitirTicketsA0", "SOFTWARE\\LANTAVIA\\FrontOffice") == 0)
                        {
                            // no imprimir tickets a0
                            string sqlNumLineas;
                            sqlNumLineas = "select count(*) as num_lineas from linticket where idTPV="+ bon.Ticket.ID.idTPV +" and idTicket="+ bon.Ticket.ID.idTicket +" and borrado=0";
                            if (Lantavia.fo.AccesoDatos.QueryScalar<int>(sqlNumLineas, 0, "") == 0)
                            {
                                throw new Exception("Este ticket no tiene líneas, no puedes cobrarlo.");
                            }
                        }
                        _frmBill = (frmBill)BusinessForms["frmBill"];
                        _frmBill.Init(_bon);
                        _frmBill.Hidden += bill_Hidden;
                        _frmBill.Show();
                    }
                    else
                    {
                        String msg = res.ErrorCaption + '\n' + res.ErrorMessage;
                        throw new Exception(msg);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Device, Helpers.LimitaTexto(ex.Message, 190));
                    Lantavia.fo.LANTAVIASingleton.Instance.Log("*****************************************\r\nfrmOrders._btBill_Click: " + ex.Message
                        + "\r\n*****************************************\r\n" + ex.StackTrace + "\r\n*****************************************");
                }
                    
            }

        }


        /// <summary>
        /// Picks the kitchen group applied to orders added afterwards; the group currently chosen
        /// is distinguished in the list.
        /// </summary>
        void _btGrupoCocina_Click(Object sender, EventArgs e)
        {
            Log("_btGrupoCocina_Click");
            try
            {
                ListasHelper.PideListaSimple<GruposCocina>(dlgSelectTable.getInstancia(Device), _bon.Clerk, "Orden en cocina", "Orden en cocina", GruposCocina.GetGruposCocina(true), (
                             x =>
                             {
                                 GrupoCocina = x.codigo;
                             }
                         ),
                         x => x.Descripcion,
                         x => (x.codigo == GrupoCocina ? 26 : 20));
            }
            catch(Exception ex)
            {
                MessageBox.Show(Device, "No se pueden mostrar los grupos de cocina: " + ex.Message);
            }
        }

        /// <summary>
        /// Unhooks and forgets the bill form. If the bon is no longer open the kitchen group is
        /// reset and this form hides; otherwise the list is rebuilt to show changes made while
        /// billing.
        /// </summary>
        void bill_Hidden(object sender, EventArgs e)
        {
            _frmBill.Hidden -= bill_Hidden;
            _frmBill = null;

            if (!_bon.IsOpen)
            {
                GrupoCocina = 0; //dejo puesto el original al salir de cobrar

                Hide();
            }
            else
            {
                RefillOrdersList();
            }
        }

        /// <summary>
        /// The wait dialog is shown and transmitted before the blocking commit so it appears on the
        /// device. The commit sets cerrarTicketSiNoTieneLineas, so an empty ticket may close;
        /// success leaves through salirPantalla, and the dialog is destroyed after either outcome.
        /// </summary>
        private void _btOK_Click(Object sender, EventArgs e)
        {
            if (Visible)
            {
                dlgWait w = new dlgWait(Device);
                w.setTitulo("ENVIANDO MESA AL SERVIDOR", false);
                w.hideProgressBar();
                w.Show();
                Device.Transmit();


                try
                {
                    Objects.Bon bon = (Objects.Bon)_bon;
                    bon.deviceSerialNumber = Device.SerialNumber;
                    bon.Ticket.cerrarTicketSiNoTieneLineas = true;
                    bon.Ticket.exportarAlGrabar = false;

                    ActionResult res = _bon.Actions.CommitOrder();
                    if (res.State == ActionResult.ActionState.Ok)
                    {
                        salirPantalla();
                    }
                    else
                    {
                        String msg = res.ErrorCaption + '\n' + res.ErrorMessage;
                        throw new Exception(msg);
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(Device, Helpers.LimitaTexto(ex.Message, 190));
                    Lantavia.fo.LANTAVIASingleton.Instance.Log("*****************************************\r\nfrmOrders._btOK_Click: " + ex.Message 
                        + "\r\n*****************************************\r\n" + ex.StackTrace + "\r\n*****************************************");
                }
                w.Destroy();

            }
        }

        /// <summary>
        /// Saves the ticket, prints pending lines to kitchen, then loads the items still to fire
        /// and offers them in a multi-select list; the wait dialog steps through 25, 50 and 75
        /// percent as each stage starts.
        /// </summary>
        private void _btPendienteMarchar_Click(Object sender, EventArgs e)
        {
            dlgWait dialogoEspera = new dlgWait(Device);
            dialogoEspera.Show();
            Device.Transmit();

            try
            {
                cabticket ticket = ((Bon)_bon).Ticket;
                if (ticket == null) return;

                dialogoEspera.setDescription("Enviando el ticket al servidor", false);
                dialogoEspera.setProcessBarValue(25);

                Objects.Bon bon = (Objects.Bon)_bon;
                bon.deviceSerialNumber = Device.SerialNumber;
                ActionResult res = _bon.Actions.CommitOrder();

                dialogoEspera.setDescription("Grabando artículos en el servidor", false);
                dialogoEspera.setProcessBarValue(50);

                ticket.ImprimirCocina("imprimir",LoggedInUser.ID,Device.SerialNumber);

                dialogoEspera.setDescription("Buscando los artículos a marchar...", false);
                dialogoEspera.setProcessBarValue(75);

                IList<ArticulosMarchar> articulos = ArticulosMarchar.GetArticulosMarchar(ticket);


                GALVONIA.VO.App.SolFrontend.Logic.IFormLista dlgLista = dlgSelectTableGestures.getInstancia(Device);

                // Runs when the multi-select is confirmed. A selected row with idArticulo 0 is a
                // course header and expands to every real item of that course in the loaded list;
                // item rows are taken as they are. Selecting the header of course 2 fires every
                // item with idTipoPlato 2.
                Action<ActionResult<List<ArticulosMarchar>>> articulosSeleccionadosAction = o =>
                {

                    if (o.State != ActionResult.ActionState.Ok)
                        return;

                    List<ArticulosMarchar> artmarchar = new List<ArticulosMarchar>();

                    foreach (ArticulosMarchar artSeleccionado in o.Data)
                    {
                        if (artSeleccionado.idArticulo.Equals(0)) // grupo de cocina
                        {
                            foreach (ArticulosMarchar art in articulos)
                            {
                                if (art.idTipoPlato == artSeleccionado.idTipoPlato)
                                {
                                    if (art.idArticulo != 0)
                                    {
                                        artmarchar.Add(art);
                                    }
                                }
                            }
                        }
                        else // artículo
                        {
                            artmarchar.Add(artSeleccionado);
                        }
                    }

                    ArticulosMarchar.MarcharArticulosACocina(ticket, LoggedInUser.ID, artmarchar);

                };

                // Return on a row fires it at once and removes it, or its whole course block, from
                // the open list; double click is passed to ListasHelper.clickHandler.
                EventHandler<ListCellGestureEventArgs> clickHandler = (lista, arguments) =>
                {
                    if (lista != null)
                    {
                        if (arguments.Gesture.Type == GestureType.ScreenKeyboardReturn)
                        {
                            List<ArticulosMarchar> artmarchar = new List<ArticulosMarchar>();

                            ArticulosMarchar articulo_seleccionado = (ArticulosMarchar)arguments.Record.Tag;

                            anadirArticuloAArticulosMarchar(articulo_seleccionado, arguments.Item, ((List)lista).Group, artmarchar);

                            ArticulosMarchar.MarcharArticulosACocina(ticket, LoggedInUser.ID, artmarchar);
                        }
                        else if (arguments.Gesture.Type == GestureType.DoubleClick)
                        {
                            ListasHelper.clickHandler(dlgLista, sender, arguments.Item, 0);
                        }
                    }
                };
                // The wait dialog is removed before the list opens, since the list is shown
                // through a callback-based helper.
                dialogoEspera.Destroy();
                Device.Transmit();

                ListasHelper.PideListaMultiSelect<ArticulosMarchar>(dlgLista,
                    _bon.Clerk,
                   "Artículos a marchar",
                   "",
                   articulos,
                   x => articulosSeleccionadosAction(x),
                   x => x.Descripcion,

                    cellGestureEventHandler: clickHandler
                   );
            }
            catch (Exception ex)
            {
                if(dialogoEspera.Visible) dialogoEspera.Destroy();
                Lantavia.fo.LANTAVIASingleton.Instance.Log(ex.Message + "\n" + ex.StackTrace.ToString());
                string errtxt = "No se pueden marchar artículos: " + ex.Message;
                errtxt = errtxt.Length > 200 ? errtxt.Substring(0, 200) : errtxt; 
                MessageBox.Show(Device, errtxt);
            }

        }

        /// <summary>
        /// For a header row, walks the group and removes every row of that course, header included,
        /// while collecting only the real items; i-- keeps the index on the element that shifted
        /// into place after RemoveAt. For an item row, adds it and removes just that row.
        /// </summary>
        private void anadirArticuloAArticulosMarchar(ArticulosMarchar articulo_seleccionado, ListItem item_seleccionado, ListGroup group, List<ArticulosMarchar> articulos_marchar)
        {
            if (articulo_seleccionado.idArticulo.Equals(0)) // grupo de cocina
            {
                for (int i = 0; i < group.Count(); i++)
                {
                    ListItem item = group.ElementAt(i);
                    ArticulosMarchar artgrupococina = (ArticulosMarchar)item.Tag;

                    if (artgrupococina.idTipoPlato == articulo_seleccionado.idTipoPlato)
                    {
                        if (artgrupococina.idArticulo != 0)
                        {
                            articulos_marchar.Add(artgrupococina);
                        }
                        group.RemoveAt(i);
                        i--;
                    }
                }
            }
            else // artículo
            {
                articulos_marchar.Add(articulo_seleccionado);
                group.Remove(item_seleccionado);
            }
        }

        /// <summary>
        /// Same flow as firing, but over the items still to serve, without the commit and kitchen
        /// print; ServirArticulosCocina records the chosen items as served.
        /// </summary>
        private void _btPendienteServir_Click(Object sender, EventArgs e)
        {


            try
            {
                cabticket ticket = ((Bon)_bon).Ticket;
                if (ticket == null) return;

                GALVONIA.VO.App.SolFrontend.Logic.IFormLista dlgLista = dlgSelectTableGestures.getInstancia(Device);
                IList<ArticulosMarchar> articulos = ArticulosMarchar.GetArticulosServir(ticket);

                Action<ActionResult<List<ArticulosMarchar>>> articulosSeleccionadosAction = o =>
                {
                    if (o.State != ActionResult.ActionState.Ok)
                        return;

                    List<ArticulosMarchar> artservir = new List<ArticulosMarchar>();

                    foreach (ArticulosMarchar artSeleccionado in o.Data)
                    {
                        if (artSeleccionado.idArticulo.Equals(0)) // grupo de cocina
                        {
                            foreach (ArticulosMarchar art in articulos)
                            {
                                if (art.idTipoPlato == artSeleccionado.idTipoPlato)
                                {
                                    if (art.idArticulo != 0)
                                    {
                                        artservir.Add(art);
                                    }
                                }
                            }
                        }
                        else // artículo
                        {
                            artservir.Add(artSeleccionado);
                        }
                    }

                    ArticulosMarchar.ServirArticulosCocina(ticket, LoggedInUser.ID, artservir);

                };
                EventHandler<ListCellGestureEventArgs> clickHandler = (lista, arguments) =>
                {
                    if (lista != null)
                    {
                        if (arguments.Gesture.Type == GestureType.ScreenKeyboardReturn)
                        {
                            List<ArticulosMarchar> artservir = new List<ArticulosMarchar>();

                            ArticulosMarchar articulo_seleccionado = (ArticulosMarchar)arguments.Record.Tag;

                            anadirArticuloAArticulosMarchar(articulo_seleccionado, arguments.Item, ((List)lista).Group, artservir);

                            ArticulosMarchar.ServirArticulosCocina(ticket, LoggedInUser.ID, artservir);
                        }
                        else if (arguments.Gesture.Type == GestureType.DoubleClick)
                        {
                            ListasHelper.clickHandler(dlgLista, sender, arguments.Item, 0);
                        }
                    }
                };

                ListasHelper.PideListaMultiSelect<ArticulosMarchar>(dlgLista,
                    _bon.Clerk,
                   "Artículos a servir",
                   "",
                   articulos,
                   x => articulosSeleccionadosAction(x),
                   x => x.Descripcion,

                cellGestureEventHandler: clickHandler
                   );


            }
            catch (Exception ex)
            {
                Lantavia.fo.LANTAVIASingleton.Instance.Log(ex.Message + "\n" + ex.StackTrace.ToString());
                string errtxt = "No se pueden servir artículos: " + ex.Message;
                errtxt = errtxt.Length > 200 ? errtxt.Substring(0, 200) : errtxt; 
                MessageBox.Show(Device, errtxt);
            }

        }

        /// <summary>
        /// Read-only list of fired items; tapping a real item shows its fire time and the waiter
        /// who fired it, while header rows (idArticulo 0) do nothing.
        /// </summary>
        private void _btMarchados_Click(Object sender, EventArgs e)
        {
            try
            {
                cabticket ticket = ((Bon)_bon).Ticket;
                if (ticket == null) return;

                IList<ArticulosMarchar> articulos = ArticulosMarchar.GetArticulosMarchados(ticket);
                ListasHelper.PideListaSimple<ArticulosMarchar>(dlgSelectTable.getInstancia(Device), _bon.Clerk, "Artículos marchados", "", articulos, (
                         x =>
                         {
                             if(x.idArticulo != 0)
                                MessageBox.Show(Device, x.Descripcion + "\nHora Marchado: " + Lantavia.fo.AccesoDatos.ToStringHourSQLFormat(x.HoraMarcado,false)
                                    +"\nCamarero Marchado: "+ x.NombreCamarero);
                         }
                     ),
                x => x.Descripcion, 
                null,false, false);
            }
            catch (Exception ex)
            {
                Lantavia.fo.LANTAVIASingleton.Instance.Log(ex.Message + "\n" + ex.StackTrace.ToString());
                string errtxt = "No se pueden consultar los artículos marchados: " + ex.Message;
                errtxt = errtxt.Length > 200 ? errtxt.Substring(0, 200) : errtxt; 
                MessageBox.Show(Device, errtxt);
            }
        }

        /// <summary>
        /// Read-only list of served items; tapping a real item shows its serving time and waiter,
        /// while header rows do nothing.
        /// </summary>
        private void _btServidos_Click(Object sender, EventArgs e)
        {
            try
            {
                cabticket ticket = ((Bon)_bon).Ticket;
                if (ticket == null) return;

                IList<ArticulosMarchar> articulos = ArticulosMarchar.GetArticulosServidos(ticket);
                ListasHelper.PideListaSimple<ArticulosMarchar>(dlgSelectTable.getInstancia(Device), _bon.Clerk, "Artículos servidos", "", articulos, (
                         x =>
                         {
                             if (x.idArticulo != 0)
                                 MessageBox.Show(Device, x.Descripcion + "\nHora Servido: " + Lantavia.fo.AccesoDatos.ToStringHourSQLFormat(x.HoraServido,false)
                                     + "\nCamarero Servido: " + x.NombreCamarero);
                         }
                     ),
                x => x.Descripcion,
                null, false, false);
            }
            catch (Exception ex)
            {
                Lantavia.fo.LANTAVIASingleton.Instance.Log(ex.Message + "\n" + ex.StackTrace.ToString());
                string errtxt = "No se pueden consultar los artículos servidos: " + ex.Message;
                errtxt = errtxt.Length > 200 ? errtxt.Substring(0,200) : errtxt;
                MessageBox.Show(Device, errtxt);
            }
        }

        /// <summary>
        /// Common exit path: voids the ticket if it is closed or adds it back to the open list,
        /// hides the form, resets the course toggle and kitchen group, then starts kitchen printing
        /// in the background.
        /// </summary>
        void salirPantalla()
        {

            // Al salir de pantalla debemos volver a marcar la mesa como abierta y en la lista de mesas abiertas
            Objects.Bon bon = (Objects.Bon)_bon;
            if (bon.Ticket.Cerrado == 1)
                BusinessFacade.Instance.BonPersistor.VoidOpenBon(bon.Ticket);
            else
            {
                BusinessFacade.Instance.BonPersistor.AddOpenBon(bon.Ticket);
            }
            Hide();

            _btCambiaTipoPlato.Checked = false;
            GrupoCocina = 0; //dejo puesto el original al salir de la mesa
            imprimirCocina();

        }

        /// <summary>
        /// The background task locks the ticket for this device, prints pending kitchen lines with
        /// reason "volviendo_a_mapa_mesas" and unlocks it; failures are only logged, because the
        /// form is already hidden.
        /// </summary>
        private void imprimirCocina()
        {
            Task task = new Task(() =>
            {
                try
                {
                    int idCamarero = ((Account)_bon.Account).CamareroActual;
                    cabticket ticket = ((Bon)_bon).Ticket;
                    ticket.BloquearTicket(Device.SerialNumber, true);

                    ticket.ImprimirCocina("volviendo_a_mapa_mesas", idCamarero,Device.SerialNumber);

                    ticket.DesBloquearTicket(Device.SerialNumber, false);
                }
                catch (Exception e)
                {
                    Lantavia.fo.LANTAVIASingleton.Instance.Log("*****************************************\r\nError al imprimir el ticket de cocina: "  + e.Message + "\r\n*****************************************\r\n" + e.StackTrace + "\r\n*****************************************");
                }
            });
            task.Start();
        }

        /// <summary>
        /// Prefixes each log line with the table and the padded ticket ID, the same format Init
        /// uses, when a bon and ticket exist.
        /// </summary>
        public override void Log(string texto)
        {
            if (_bon != null)
            {
                cabticket ticket = ((Bon)_bon).Ticket;
                if (ticket != null)
                {
                    texto = "Mesa: " + ticket.idMesa + ". " + ticket.ID.idTPV.ToString("000") + "-" + ticket.ID.idTicket.ToString("00000000") + ". " + texto;

                }
            }
            base.Log(texto);
        }

        /// <summary>
        /// Returns the resource name of this form.
        /// </summary>
        protected override string GetResourceFormName()
        {
            return "frmOrders";
        }
    }
}
