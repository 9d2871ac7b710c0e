/*
 * Shows the order lines of one bon for payment and charges them. When a parameter allows split
 * payment, single units can be moved into a partial list. Init must run first: it stores the bon
 * and starts a background task. OnLoad wires the handlers and OnShown fills the lists.
 * _btNext_Click builds the lines and amount to charge and resets the shared payment fields.
 * showListaFormasPago and its gesture handler then collect payment methods until importePendiente
 * reaches zero. realizaCobro passes everything to Ticket.Cobrar and, depending on Cerrado, either
 * closes and hides the form or refills the lists with what is still unpaid.
 */
using System;
using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using GALVONIA.WelraNor.Devices;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.App.SolFrontend.Logic;
using GALVONIA.WelraNor.Hermes.PaymentProvider;
using GALVONIA.VO.Hardware;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Printing;
using System.Threading.Tasks;
using Labelmanager;
using LANTAVIA.Base;
using NLog;
using LANTAVIA.Utility;
using LANTAVIA.Persistence;
using LANTAVIA.SOL.BBDD;
using Lantavia.fo;
using Lantavia.fo.Tablas;
using GALVONIA.WelraNor.Sol;
using GALVONIA.WelraNor.Hermes.Bluetooth;

namespace GALVONIA.VO.App.SolFrontend
{
    /// <summary>
    /// Payment screen for one bon; the left list holds unpaid units and the right list holds units
    /// picked for a partial charge.
    /// </summary>
    class frmBill : BusinessForm
    {
        #region Fields
        /// <summary>
        /// Runs a transfer of the current bon; its TransferComplete event only refreshes the header
        /// here.
        /// </summary>
        private BonTransferHelper _transferHelper;
        /// <summary>
        /// Owns the items and paging of _lstOrders; RefillOrdersList disposes the old one before
        /// building a new one.
        /// </summary>
        private ManualListScroller _scrollHelper;
        private Label _lblHeader;
        private List _lstOrders;
        private Panel Panel100;
        private Button _btCancel;
        private ToggleButton _btSplit;
        private ToggleButton _btKeys;
        private Button _btNext;
        private Panel Panel115;
        private Button _btOrders;
        private Button _btTransfer;
        private ToggleButton _btVoid;
        private DropDownMenu _ddMenu;
        private Panel Panel120;
        private Panel Panel121;
        private Button Button122;
        private Button Button123;
        private Label _lblBill;
        private Label _lblPartialTotal;
        private List _lstPartialOrder;
        private Button _btPageUp;
        private Label Label143;
        private Label _lblTotalVal;
        private Button _btPageDown;

        /// <summary>
        /// Set by Init; OnLoad throws if it is still null.
        /// </summary>
        private BusinessLayer.Objects.Bon _bon = null;
        /// <summary>
        /// Used by the print callback passed to Ticket.Cobrar in realizaCobro.
        /// </summary>
        private PrinterSpooler _spooler = new PrinterSpooler();
        /// <summary>
        /// Read once in the constructor; it decides in OnLoad whether the partial list is wired or
        /// hidden.
        /// </summary>
        private bool permitir_cobrar_separado = false;
        /// <summary>
        /// Units charged per ticket line in the current payment. A line with two units in the
        /// partial list maps to 2, and a return line maps to a negative count.
        /// </summary>
        private Dictionary<linticket, decimal> lineasCobrarAgrupadas = new Dictionary<linticket, decimal>();
        /// <summary>
        /// Total to charge in the current payment; it is fixed when _btNext_Click finishes.
        /// </summary>
        private decimal importeCobro = 0;
        /// <summary>
        /// Amount still to cover; each chosen payment method reduces it.
        /// </summary>
        private decimal importePendiente = 0;
        /// <summary>
        /// Cash handed over, set only when a cash-type method gets more than the pending amount.
        /// </summary>
        private decimal entrega = 0;
        /// <summary>
        /// Change given back, the excess of entrega over the pending amount.
        /// </summary>
        private decimal cambio = 0;
        /// <summary>
        /// Payment methods chosen so far, each carrying its own importe; passed whole to
        /// Ticket.Cobrar.
        /// </summary>
        private List<formaspago> formas_pago_seleccionadas = new List<formaspago>();
        #endregion
        #region Events
        /// <summary>
        /// Raised by _btOrders_Click just before the form hides.
        /// </summary>
        public event EventHandler BackToOrdersRequested;
        #endregion
        #region Constructors
        public frmBill(IHermesDevice device)
            : base(device)
            {
            _transferHelper = new BonTransferHelper(Device, this);
            _transferHelper.TransferComplete += _transferHelper_TransferComplete;
            // Any stored value other than "0" enables the partial-payment list.
            permitir_cobrar_separado = LANTAVIASingleton.Instance.Parametros.GetValor("PermitirCobrarSeparadoEnGalvoniaSOL", "SOFTWARE\\LANTAVIA\\FrontOffice") != "0";
            }
        #endregion
        #region Public Methods
        /// <summary>
        /// Must be called before the form loads, because OnLoad and all handlers use _bon.
        /// </summary>
        public void Init(IBon bon)
            {
            if (bon == null)
                throw new ArgumentNullException("bon");

            // The 'as' cast leaves _bon null if bon is not this concrete type, and OnLoad then
            // throws.
            _bon = bon as BusinessLayer.Objects.Bon;

            // The task is started but not awaited, so Init returns at once while BloquearTicket
            // and ImprimirCocina run on another thread.
            new Task(() =>
                {
                _bon.Ticket.BloquearTicket(Device.SerialNumber, false);
                // Reads CamareroActual through the concrete Account type to pass it to
                // ImprimirCocina.
                int camareroActual = ((BusinessLayer.Objects.Account)_bon.Account).CamareroActual;
                _bon.Ticket.ImprimirCocina("volviendo_a_mapa_mesas", camareroActual, Device.SerialNumber);
                }).Start();
            }

        public IBon Bon
            {
            get { return _bon; }
            }
        #endregion
        #region Private Methods

        /// <summary>
        /// Also called after a transfer, so the header shows the name of the bon as it is then.
        /// </summary>
        private void SetHeader()
            {
            _lblHeader.Text = BuildBonName(_bon)+": Ticket";
            }

        /// <summary>
        /// Rebuilds the left list from the bon's unpaid units, resets the total label to the bon's
        /// price, and empties the partial list. It runs in OnShown and after a charge that leaves
        /// the ticket open.
        /// </summary>
        private void RefillOrdersList()
            {
            if (_scrollHelper != null)
                _scrollHelper.Dispose();

            // The total label is the running figure that the move handlers parse and adjust, so it
            // must be set before any item is moved.
            _lblTotalVal.Text = _bon.Actions.GetPrice().Data.ToString("N2");

            _scrollHelper = new ManualListScroller(BildListItemsForOrders(), _lstOrders,
                                                   _btPageUp, _btPageDown, null, null);

            // volvemos a vaciar la lista de su contenido para pago parcial
            _lstPartialOrder.Group.Clear();
            _lblPartialTotal.Text = "0,00";
            }

        /// <summary>
        /// Adds one list item per unpaid unit of each order. For example, Cantidad 3 with pagado 1
        /// gives 2 items, and Cantidad -2 with nothing paid gives 2 items marked "-1".
        /// </summary>
        private IEnumerable<ListItem> BildListItemsForOrders()
            {
            LinkedList<ListItem> items=new LinkedList<ListItem>();
            foreach (BusinessLayer.Objects.Order order in _bon.Orders)
                {
                // A null Cantidad or pagado counts as 0, so a line with no pagado value shows its
                // full quantity.
                decimal quantity=order.LineaTicket.Cantidad.GetValueOrDefault() - order.LineaTicket.pagado.GetValueOrDefault();
                // si quantity es 0 ya han sido enviados todos los elementos de este tipo al bon destino (por tanto no se debe añadir aquí)
                if (quantity != 0)
                    {
                    // The loop counts whole units of the absolute quantity, so 2.5 unpaid yields
                    // two items.
                    for (int i = 1; i <= Math.Abs(quantity); i++)
                        {
                        items.AddLast(BuildBillItem(Device, _lstOrders, order,quantity));
                        }
                    }
                }
            return items;
            }

        /// <summary>
        /// Builds a one-unit row from the order row. Cell 0 gets "1", or "-1" when the unpaid
        /// quantity is negative, and cell 2 gets the unit price. For example, a price of 9 over
        /// Quantity 3 shows 3.00 in N2 format. If GetPrice is not Ok, the row keeps the values set
        /// by BuildOrderToOrdersListItem.
        /// </summary>
        public static ListItem BuildBillItem(IHermesDevice device, List target, IOrder order, decimal cantidad_total)
            {
            var item = frmOrders.BuildOrderToOrdersListItem(device, target.Group, order, null, false, null);
            var result = order.Actions.GetPrice();
            if (result.State == ActionResult.ActionState.Ok)
                {
                if (cantidad_total < 0)
                    {
                    item.Cells[0].Value = "-1";
                    // The order's total price is divided by its whole Quantity to get the unit
                    // price, then negated for the negative row.
                    item.Cells[2].Value = ((result.Data / (decimal)order.Quantity) * -1).ToString("N2");
                    // añadimos la cantidad manualmente (siempre a 1), para los bonos traspasados, sino al hacer bon.Actions.GetPrice siempre
                    // va a tomar la cantidad del bon original traspasado
                    // no podemos modificar la cantidad en el order, ya que esto luego modificaría su valor en el bon original al quitarlo, #7013
                    }
                else
                    {
                    item.Cells[0].Value = "1";
                    item.Cells[2].Value = (result.Data / (decimal)order.Quantity).ToString("N2");
                    }
                }
            return item;
            }

        // pinchar en una order de la lista de la derecha devuelve order a la de la izquierda
        private void _lstPartialOrder_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
            {
            if (e.Item.Tag is Logic.Tag<IOrder>)
                {
                _lstPartialOrder.Group.Remove(e.Item);
                _scrollHelper.AddItem(e.Item);

                var tag = (Logic.Tag<IOrder>)(e.Item.Tag);
                var result = tag.Value.Actions.GetPrice();

                // The labels hold the running totals, so they are parsed back from their N2 text
                // before being adjusted.
                decimal vatotal = decimal.Parse(_lblTotalVal.Text);
                decimal vapartial = decimal.Parse(_lblPartialTotal.Text);
                decimal item_price;

                item_price = 0;
                // Both branches amount to dividing by the absolute quantity. For example, a price
                // of 12 with Quantity -3 gives 4, the same as with Quantity 3.
                if (tag.Value.Quantity < 0)
                    {
                    item_price = result.Data / (decimal)(tag.Value.Quantity) * -1;
                    }
                else
                    {
                    item_price = result.Data / (decimal)(tag.Value.Quantity);
                    }

                vatotal += item_price;
                vapartial -= item_price;
                _lblTotalVal.Text = vatotal.ToString("N2");
                _lblPartialTotal.Text = vapartial.ToString("N2");
                }
            }


        // pinchar en una order de la lista de la izquierda devuelve order a la lista de la derecha
        private void _lstOrders_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
            {
            if (e.Item.Tag is Logic.Tag<IOrder>)
                {
                var tag = (Logic.Tag<IOrder>)(e.Item.Tag);
                var order = tag.Value as IBonOrder;
                if (order != null)
                    {
                    // The item is taken from the scroller before being added to the partial group,
                    // so each row sits in only one list.
                    _scrollHelper.RemoveItem(e.Item);
                    _lstPartialOrder.Group.Add(e.Item);

                    //Move to other list
                    var innertag = (Logic.Tag<IOrder>)e.Item.Tag;
                    var result = innertag.Value.Actions.GetPrice();

                    decimal vatotal = decimal.Parse(_lblTotalVal.Text);
                    decimal vapartial = decimal.Parse(_lblPartialTotal.Text);
                    decimal item_price;

                    item_price = 0;
                    // The unit price is the price divided by the absolute quantity, as in the
                    // reverse handler.
                    if (innertag.Value.Quantity < 0)
                        {
                        item_price = result.Data / (decimal)innertag.Value.Quantity * -1;
                        }
                    else
                        {
                        item_price = result.Data / (decimal)innertag.Value.Quantity;
                        }

                    // For example, totals of 20.00 and 0.00 with a unit price of 4.50 become 15.50
                    // and 4.50.
                    vatotal -= item_price;
                    vapartial += item_price;
                    _lblTotalVal.Text = vatotal.ToString("N2");
                    _lblPartialTotal.Text = vapartial.ToString("N2");
                    }
                else  GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device,"Only normal orders can be splitted and no sides!");
                }
            }




        private void _btTransfer_Click(object sender, EventArgs e)
            {
            // Clicks while a transfer is running are ignored.
            if (!_transferHelper.IsTransferInProgress)
                _transferHelper.DoTransfer(new IBon[] { _bon });
            }

        private void _transferHelper_TransferComplete(object sender, EventArgs e)
            {
            SetHeader();
            }

        /// <summary>
        /// Starts a payment: checks the parameter, resets the payment fields, works out which units
        /// and what amount to charge, and opens the payment-method list.
        /// </summary>
        private void _btNext_Click(object sender, EventArgs e)
            {
            try
                {
                // A stored "0" blocks charging from this device and leaves all payment fields
                // untouched.
                if (LANTAVIASingleton.Instance.Parametros.GetValor("CobrarDesdeComandero", "SOFTWARE\\LANTAVIA\\FrontOffice") == "0")
                    {
                    Msgbox.Show(Device, "No es posible cobrar un ticket desde el comandero");
                    return;
                    }

                // Each attempt starts from empty payment state, so methods chosen in an earlier
                // cancelled run are not reused.
                lineasCobrarAgrupadas = new Dictionary<linticket, decimal>();
                importeCobro = 0;
                importePendiente = 0;
                formas_pago_seleccionadas = new List<formaspago>();
                entrega = 0;
                cambio = 0;
                var camarero = LoggedInUser;

                // Wraps the gesture handler for the dialog; the handler builds a new wrapper each
                // time it reopens the list.
                var cellGestureEventHandler = new EventHandler<ListCellGestureEventArgs>((lista, arguments) => { listaFormasPagoCellGestureEventHandler(lista, arguments); });

                //si hay una lista de pago parcial, se toman las lineas desde ella
                if (_lstPartialOrder.Group.Count > 0)
                    {
                    foreach (var item in _lstPartialOrder.Group)
                        {
                        BusinessLayer.Objects.Order order = ((Logic.Tag<POS.BusinessLayer.IOrder>)(item.Tag)).Value as BusinessLayer.Objects.Order;

                        // Return lines add -1 instead of 1, so their entry stays negative.
                        int multi_qty = 1;
                        if (order.Quantity.ToDecimal(0) < 0)
                            {
                            //sumamos -1 a las ya pagadas para que se quede en negativo esta linea.
                            multi_qty = -1;
                            }

                        // For example, two partial rows from one sale line leave that line mapped
                        // to 2.
                        if (lineasCobrarAgrupadas.ContainsKey(order.LineaTicket))
                            lineasCobrarAgrupadas[order.LineaTicket] += multi_qty;
                        else
                            lineasCobrarAgrupadas.Add(order.LineaTicket, multi_qty);

                        //si el qty de la lista es posiivo es una linea de venta, si es negativo es una linea de devolución
                        if (order.Quantity.ToDecimal(0) < 0)
                            {
                            // Adds the unit price; as in the list handlers, this is the total
                            // divided by the absolute quantity.
                            importeCobro += order.GetTotal() / order.Quantity.ToDecimal(0) * -1;
                            }
                        else
                            {
                            importeCobro += order.GetTotal() / order.Quantity.ToDecimal(0);
                            }
                        }
                    }
                else
                    {
                    //sin lista de pago parcial, se toman las lineas directamente desde el ticket
                    foreach (BusinessLayer.Objects.Order order in _bon.Orders)
                        {
                        lineasCobrarAgrupadas.Add(order.LineaTicket, ((GALVONIA.VO.BusinessLayer.OrderImplementationLANTAVIA)(order)).Quantity.ToDecimal(0));
                        }
                    // The amount is taken from the total label, which RefillOrdersList set from
                    // the bon's price.
                    importeCobro = _lblTotalVal.Text.ToDecimal(0);
                    }

                // Nothing is covered yet, so the pending amount starts equal to the charge.
                importePendiente = importeCobro;
                showListaFormasPago(importeCobro, cellGestureEventHandler);
                }
            catch (Exception ex)
                {
                // The message is cut to 190 characters for the device screen, then logged and
                // written to the console.
                GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device, ex.Message.LimitaTexto(190));
                LANTAVIASingleton.Instance.Log("ERROR frmBill._btNext_Click:\n" + ex.Message);
                System.Console.WriteLine("ERROR at frmBill._btNext_Click:\n" + ex.Message);
                }
            }

        /// <summary>
        /// Opens a list of payment methods from formaspago.GetFormasPago, labelled by Descripcion,
        /// with the pending amount in the title. The chosen row is handled by the gesture handler
        /// passed in.
        /// </summary>
        private void showListaFormasPago(decimal importeCobro, System.EventHandler<GALVONIA.WelraNor.Hermes.Forms.ListCellGestureEventArgs> cellGestureEventHandler)
            {
            var camarero = LoggedInUser;
            ListasHelper.PideListaSimple(dlgSelectTableGestures.getInstancia(Device, true), camarero, "Importe pendiente de cobro: " + importeCobro.ToString("f2"), "Seleccionar una forma de cobro",
                                         formaspago.GetFormasPago(null, "EBT"), null, x => x.Descripcion, null, true, true, null, cellGestureEventHandler);
            }

        /// <summary>
        /// A long tap asks how much to pay with the chosen method; a plain tap pays the whole
        /// pending amount with it. Both paths destroy the list dialog first.
        /// </summary>
        private void listaFormasPagoCellGestureEventHandler(object lista, ListCellGestureEventArgs arguments)
            {
            try
                {
                if (lista != null)
                    {
                    // Each row's Tag carries its formaspago, which receives the amount assigned to
                    // it.
                    var formasPago = (formaspago)arguments.Record.Tag;
                    if (arguments.Gesture.Type == GestureType.LongTap)
                        {
                        dlgSelectTableGestures.getInstancia(Device, false).Destroy();
                        PideTeclado("Importe pendiente: " + importePendiente.ToString(), importePendiente.ToString(), true, true, result =>
                            {
                            if (result.State == ActionResult.ActionState.Cancel) return;
                            decimal importeSeleccionado = result.Data.ToDecimal(0);
                            // An amount above the pending one is accepted only for Tipo "E", where
                            // the excess becomes change. For example, 20 entered against 18.40
                            // pending records entrega 20 and cambio 1.60 and applies 18.40. Any
                            // other type is refused and the list reopens with the same pending
                            // amount.
                            if (importeSeleccionado > importePendiente)
                                {
                                if (formasPago.Tipo == "E")
                                    {
                                    entrega = importeSeleccionado;
                                    cambio = importeSeleccionado - importePendiente;
                                    importeSeleccionado = importePendiente;
                                    GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device, ("Pagado: " + entrega + "\nCambio:" + cambio).LimitaTexto(190));
                                    }
                                else
                                    {
                                    GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device, "No puedes cobrar un importe superior al pendiente.".LimitaTexto(190));
                                    var cellGestureEventHandler = new EventHandler<ListCellGestureEventArgs>((event_lista, event_arguments) => { listaFormasPagoCellGestureEventHandler(event_lista, event_arguments); });
                                    showListaFormasPago(importePendiente, cellGestureEventHandler);
                                    return;
                                    }
                                }
                            // The method is recorded only after the amount is checked, so a
                            // refused entry adds nothing.
                            formasPago.importe = importeSeleccionado;
                            importePendiente -= importeSeleccionado;
                            formas_pago_seleccionadas.Add(formasPago);

                            // Once the pending amount reaches zero the charge runs. Otherwise the
                            // user sees what was paid and chooses another method; for example, 10
                            // by card against 30 leaves 20 and reopens the list.
                            if (importePendiente <= 0)
                                {
                                realizaCobro();
                                }
                            else
                                {
                                GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device, ("Pagado: " + importeSeleccionado + "\nPendiente:" + importePendiente).LimitaTexto(190));
                                var cellGestureEventHandler = new EventHandler<ListCellGestureEventArgs>((event_lista, event_arguments) => { listaFormasPagoCellGestureEventHandler(event_lista, event_arguments); });
                                showListaFormasPago(importePendiente, cellGestureEventHandler);
                                }
                            });
                        }
                    else if (arguments.Gesture.Type == GestureType.Tap)
                        {
                        dlgSelectTableGestures.getInstancia(Device, false).Destroy();
                        // A tap assigns the whole remaining amount to this method, so the charge
                        // always follows.
                        formasPago.importe = importePendiente;
                        formas_pago_seleccionadas.Add(formasPago);
                        realizaCobro();
                        }
                    }
                }
            catch (Exception ex)
                {
                GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device, ex.Message.LimitaTexto(190));
                LANTAVIASingleton.Instance.Log("ERROR frmBill.listaFormasPagoCellGestureEventHandler:\n" + ex.Message);
                System.Console.WriteLine("ERROR at frmBill.listaFormasPagoCellGestureEventHandler:\n" + ex.Message);
                }
            }

        /// <summary>
        /// Charges the ticket with the collected lines, methods, change and cash, then updates the
        /// form depending on whether the ticket ended closed.
        /// </summary>
        private void realizaCobro()
            {
            dlgWait wait = new dlgWait(Device);
            wait.setTitulo("COBRANDO TICKET", false);
            wait.hideProgressBar();
            wait.Show();
            // Transmit sends the wait dialog to the device before the blocking charge starts.
            Device.Transmit();

            try
                {
                var camarero = LoggedInUser;
                
                IBTService printerService = null;
                ISol device = (ISol)Device;

                camareros c = ((VO.BusinessLayer.Objects.Clerk)(camarero)).LantaviaObject;

                // Cobrar returns the ticket, which replaces the bon's current one. The first
                // callback returns true only when Bluetooth order-pad printers are enabled, this
                // device's clerk is set to "S", and a Bluetooth belt printer service exists; in
                // that case it also stores that service. The second callback prints the text
                // through that stored service, so it depends on the first having found a printer.
                _bon.Ticket = _bon.Ticket.Cobrar(c, formas_pago_seleccionadas, Device.SerialNumber, lineasCobrarAgrupadas, cambio, entrega, cabticket.enumMetodosPago.Junto, 0, false, () =>
                {
                    if (device == null)
                    {
                        return false;
                    }
                    else if (!camareros.hayComanderosConImpresoraBluetooth())
                    {
                        return false;
                    }

                    var cam = camareros.GetCamareroGalvonia(device.SerialNumber);
                    if (cam == null)
                    {
                        return false;
                    }
                    else if (cam.comandero_impresora_bluetooth != "S")
                    {
                        return false;
                    }

                    if (device.Bluetooth == null)
                    {
                        return false;
                    }

                    var bluetoothServices = device.Bluetooth.BTServices;
                    // The first service that is a printing service and an IBeltPrinter is chosen.
                    foreach (var item in bluetoothServices)
                    {
                        if (item.BTServiceType == BTServiceType.Printing && item is IBeltPrinter)
                        {
                            printerService = item;
                            return true;
                         }
                    }

                    return false;
                }, (string text)=> 
                    {
                    var pd = new PrinterSpooler.PrintData(device, (IBeltPrinter)printerService, _bon.Clerk, _bon, null, text);
                    _spooler.DoPrintout(pd);
                    return true;
                    }
                    );
                
                // A Cerrado value of 1 after Cobrar means nothing is left to pay.
                bool cerrado = false;
                if (_bon.Ticket.Cerrado == 1)
                    cerrado = true;

                if (cerrado)
                    {
                    ((BonActions)_bon.Actions).CloseBon(camarero);
                    // In the closed case the bon is closed and DesBloquearTicket is called before
                    // the open-bon registry is updated.
                    _bon.Ticket.DesBloquearTicket(Device.SerialNumber, true);

                    //eliminamos este ticket de pendientes o lo añadimos según estado
                    if (_bon.Ticket.Cerrado == 1)
                        GALVONIA.VO.BusinessLayer.BusinessFacade.Instance.BonPersistor.VoidOpenBon(_bon.Ticket);
                    else
                        GALVONIA.VO.BusinessLayer.BusinessFacade.Instance.BonPersistor.AddOpenBon(_bon.Ticket);

                    Hide();
                    }
                else
                    {
                    // The ticket stays open, so it is locked again and the lists are rebuilt to
                    // show only the units that remain unpaid.
                    _bon.Ticket.BloquearTicket(Device.SerialNumber, false);
                    RefillOrdersList();
                    }
                // The wait dialog is destroyed on both the success path and the error path.
                wait.Destroy();
                }
            catch (Exception ex)
                {
                wait.Destroy();
                GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device, ex.Message.LimitaTexto(190));
                LANTAVIASingleton.Instance.Log("ERROR frmBill.realizaCobro:\n" + ex.Message);
                System.Console.WriteLine("ERROR at frmBill.realizaCobro:\n" + ex.Message);
                }
            }

        private void _btOrders_Click(object sender, EventArgs e)
            {
            // Listeners are told before the form hides.
            if (BackToOrdersRequested != null)
                BackToOrdersRequested(this, EventArgs.Empty);

            Hide();
            }

        /// <summary>
        /// Leaves without charging: calls BloquearTicket with false, then removes the ticket from
        /// the open-bon registry or adds it, depending on Cerrado, and hides.
        /// </summary>
        private void _btCancel_Click(object sender, EventArgs e)
            {
            try
                {
                _bon.Ticket.BloquearTicket(Device.SerialNumber, false);
                        
                //eliminamos de tickets pendientes o lo añadimos según estado
                if (_bon.Ticket.Cerrado == 1)
                    GALVONIA.VO.BusinessLayer.BusinessFacade.Instance.BonPersistor.VoidOpenBon(_bon.Ticket);
                else
                    GALVONIA.VO.BusinessLayer.BusinessFacade.Instance.BonPersistor.AddOpenBon(_bon.Ticket);

                Hide();
                }
            catch (Exception ex)
                {
                GALVONIA.WelraNor.Hermes.Forms.MessageBox.Show(Device, ex.Message.LimitaTexto(190));
                LANTAVIASingleton.Instance.Log("ERROR frmBill.realizaCobro:\n" + ex.Message);
                System.Console.WriteLine("ERROR at frmBill.realizaCobro:\n" + ex.Message);
                }

            }
        #endregion
        #region Protected Methods
        /// <summary>
        /// Requires Init to have set the bon. When split payment is off, the partial list and its
        /// panel are hidden, the left list is made taller, and the page buttons move down into the
        /// freed space.
        /// </summary>
        protected override void OnLoad()
            {
            if (_bon == null)
                throw new ArgumentNullException("BON", "Call .Init method first!");

            _btOrders.Click += _btOrders_Click;
            _btTransfer.Click += _btTransfer_Click;

            if (permitir_cobrar_separado)
                {
                _lstOrders.CellButtonClick += _lstOrders_CellButtonClick;
                _lstPartialOrder.CellButtonClick += _lstPartialOrder_CellButtonClick;
                }
            else
                {
                _lstOrders.Height = 341;
                _lstPartialOrder.Visible = false;
                Panel121.Visible = false;
                _btPageUp.Top = 375;
                _btPageDown.Top = 400;
                }

            _btCancel.Click += _btCancel_Click;
            _btNext.Click += _btNext_Click;
            }

        protected override void OnShown()
            {
            // The header and lists are rebuilt on every show, so changes made while the form was
            // hidden appear.
            SetHeader();
            RefillOrdersList();
            }

        protected override string GetResourceFormName()
            {
            // Names the form resource that the base form loads its layout from.
            return "frmBill";
            }
        #endregion

        }
    }
