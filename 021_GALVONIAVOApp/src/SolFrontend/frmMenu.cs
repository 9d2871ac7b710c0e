/*
 * A touch-screen point-of-sale dialog for picking the dishes of a set menu. Each dish type of the
 * menu becomes a tab, and the list underneath shows that type's items with a quantity cell and a
 * modifier icon. One of the three Init overloads must run before the form is shown: one starts a
 * new menu from an item, one reopens an existing order line by loading its side orders, and one
 * reopens an AddLineaMenuCommand. Each overload snapshots the starting selection. Taps add one
 * unit, subject to stock and to the per-type and overall maxima scaled by CantidadMenus. Long taps
 * and pinches remove one unit, and the icon opens the modifier or kitchen-order dialogs. Accept
 * checks the minimums, then the maximums, before setting Ok and hiding. The public getters then
 * diff ElementosSeleccionados against ElementosSeleccionadosIniciales.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Lantavia.fo.Tablas;
using Lantavia.fo;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.WelraNor;
using System.Linq;

using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Forms;
using System.Data;

using GALVONIA.VO.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.App.SolFrontend.Logic;


using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Commands;

using GALVONIA.VO.App.SolFrontend;

namespace GALVONIA.VO.App.SolFrontend
{
    internal class frmMenu : BusinessForm
    {
        /// <summary>
        /// Holds one ModificadoresPlato per dish, created lazily by GetModificadoresPlato.
        /// Init(Bon, AddLineaMenuCommand) replaces it with the command's own dictionary, so in that
        /// case edits reach the command directly.
        /// </summary>
        public Dictionary<Item, ModificadoresPlato> ModificadoresPlatosMenu;
        /// <summary>
        /// Shallow snapshot taken at the end of each Init. The keys and the ModificadoresPlato
        /// objects are the same references as in ModificadoresPlatosMenu, so later changes made
        /// inside those objects show in both.
        /// </summary>
        private Dictionary<Item, ModificadoresPlato> modificadoresPlatosMenuCopiaInicial = null;

        /// <summary>
        /// Tab index whose items are currently in the list. CargarLista rebuilds the list only when
        /// Tabs.SelectedIndex differs from it, so every Init sets it to -1 to force a rebuild.
        /// </summary>
        private int _SelectedIndexAnterior;

        /// <summary>
        /// Page last passed to CargarLista. Its Tag holds the dish type that ProcessTouchGesture
        /// works on.
        /// </summary>
        private TabPage tabActual;

        /// <summary>
        /// Count of tabs actually used by the menu's dish types. Pages past this count keep empty
        /// text and zero width.
        /// </summary>
        private int numTabs;

        public bool nuevoMenu = false; // @READ

        // @READ @SINCRO-HIJO
        public bool Ok = false;

        // @READ @SINCRO-HIJO
        public int CantidadMenus = 1;

        // @READ
        public ItemGroupMenu Menu;

        /// <summary>
        /// Artículo del menú
        /// </summary>
        /// <remarks>Se lee en @SINCRO-PADRE</remarks>
        public Item ItemMenu;

        /// <summary>
        /// Línea de venta asociada al artículo del menú
        /// </summary>
        /// <remarks>Se lee en @SINCRO-PADRE</remarks>
        public Order Order;

        /// <summary>
        /// Objeto que controla los solicitudes de selecciones de listas del sol
        /// </summary>
        /// <remarks>Se lee en @SINCRO-PADRE</remarks>
        public OrderProcessor OrderProcessor;

        /// <summary>
        /// Comanda actual
        /// </summary>
        /// <remarks>Se lee en @SINCRO-PADRE</remarks>
        private Bon _bon;

        /// <summary>
        /// Created in OnLoad with the list and two template-name delegates. Both delegates return
        /// the list item's current template.
        /// </summary>
        private SelectionHelper<Item> _selHelper;

        /// <summary>
        /// Set while a tap or long tap is being handled, so a second event arriving during that
        /// handling is ignored.
        /// </summary>
        private bool _procesandoGesto;

        #region elementos interfaz

        private TabWidget _tabs;
        private Label _lblHeader;
        private Panel _pnlActionBar;
        private Button _btCancel;
        private ToggleButton _btMedio1;
        private Button _btOK;
        private ToggleButton _btMedio2;
        private List _lista;

        #endregion

        public frmMenu(IHermesDevice device) : base(device) { }

        /// <summary>
        /// Only Init(Bon, AddLineaMenuCommand) sets this to a value; the other entry paths leave it
        /// null.
        /// </summary>
        public AddLineaMenuCommand Command { get; set; }

        /// <summary>
        /// Cached sum of quantities per dish type. CalcularCantidadPlatosSeleccionados rewrites it
        /// on every limit check, so reading it elsewhere only gives the totals as of the last
        /// check.
        /// </summary>
        public Dictionary<ItemGroupTipoPlatoMenu, decimal> TotalesTiposPlato { get; set; }

        /// <summary>
        /// Quantity chosen per dish type and item. Quantities can be fractional, because auto-sold
        /// items take their recipe quantity.
        /// </summary>
        public Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> ElementosSeleccionados { get; set; }
        /// <summary>
        /// Deep copy of ElementosSeleccionados taken at Init. GetElementosSeleccionadosNuevos and
        /// GetElementosQuitados diff against it.
        /// </summary>
        public Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> ElementosSeleccionadosIniciales { get; set; }

        #region For'nada
        /// <summary>
        /// Copies key/value pairs into a new dictionary. If ModificadoresPlatosMenu is null, it
        /// leaves the previous snapshot in place.
        /// </summary>
        private void copiaModificadoresPlatosMenuInicial()
        {
            if (ModificadoresPlatosMenu == null) return;
            modificadoresPlatosMenuCopiaInicial = new Dictionary<Item, ModificadoresPlato>();
            foreach (KeyValuePair<Item, ModificadoresPlato> kvp in ModificadoresPlatosMenu)
            {
                modificadoresPlatosMenuCopiaInicial.Add(kvp.Key, kvp.Value);
            }
        }
        /// <summary>
        /// Returns the modifier record for a dish, creating and storing it on first use. The
        /// ticket, terminal and line ids come from Order.LineaTicket when there is one, and are 0
        /// otherwise. The generic-item id comes from the dish's Escandallo and is 0 when there is
        /// none. A second call for the same dish does not create anything; it only overwrites
        /// CantidadPlato with the new quantity. ItemMenu must already be set, which the core Init
        /// does.
        /// </summary>
        public ModificadoresPlato GetModificadoresPlato(ItemGroupTipoPlatoMenu tipoPlato, Item plato, decimal cantidad)
        {
            if (ModificadoresPlatosMenu == null) ModificadoresPlatosMenu = new Dictionary<Item, ModificadoresPlato>();
            ModificadoresPlato res = null;
            if (!ModificadoresPlatosMenu.ContainsKey(plato))
            {
                int idTPV = 0;
                int idTicket = 0;
                int idLinea = 0;
                int idArticuloGenerico = 0;
                if (plato.Escandallo != null) idArticuloGenerico = plato.Escandallo.ID.idArticuloGenerico;
                if (Order != null) if (Order.LineaTicket != null)
                    {
                        idTPV = Order.LineaTicket.ID.idTPV;
                        idTicket = Order.LineaTicket.ID.idTicket;
                        idLinea = Order.LineaTicket.ID.idLinea;
                    }
                res = new ModificadoresPlato(idTicket, idTPV, idLinea, idArticuloGenerico, ItemMenu.GetIdArticuloLANTAVIA(), cantidad);
                ModificadoresPlatosMenu.Add(plato, res);
            }
            else
            {
                res = ModificadoresPlatosMenu[plato];
                res.CantidadPlato = cantidad;
            }
            return res;
        }

        #endregion For'nada

        #region Getters

        /// <summary>
        /// Read-only accessors for the controls. The private fields are filled from the form
        /// resources, and the rest of the class goes through these properties.
        /// </summary>
        public TabWidget Tabs
        {
            get { return _tabs; }
        }

        public Label LabelCabecera
        {
            get { return _lblHeader; }
        }

        public Button BotonCancelar
        {
            get { return _btCancel; }
        }

        public Button BotonAceptar
        {
            get { return _btOK; }
        }

        public ToggleButton BotonMedio1
        {
            get { return _btMedio1; }
        }

        public ToggleButton BotonMedio2
        {
            get { return _btMedio2; }
        }

        public List Lista
        {
            get { return _lista; }
        }

        #endregion Getters

        #region Propiedades

        /// <summary>
        /// Punto en el que el dedo se ha cargado por última vez sobre la pantalla accionando
        /// una de las opciones de selección
        /// </summary>
        private Point PointClicked { get; set; }

        #endregion Propiedades

        #region Eventos de la ventana

        /// @SINCRO-HIJO
        protected override void OnLoad()
        {
            // The helper is given delegates that echo the list item's own TemplateName, so marking
            // or unmarking leaves the "Default"/"Marked" template that SetCantidadItem and
            // CargarLista chose.
            _selHelper = new SelectionHelper<Item>(Lista, null);
            _selHelper.UnMarkTemplateNameDelegate = (a) => { return GetOrderUnMarkTemplName(a); };
            _selHelper.MarkTemplateNameDelegate = (a) => { return GetOrderMarkTemplName(a); };
        }

        /// <summary>
        /// Two-level copy, so that changing a quantity later does not change the snapshot. It
        /// requires ElementosSeleccionados to be non-null.
        /// </summary>
        private void copiaElementosSeleccionadosIniciales()
        {
            ElementosSeleccionadosIniciales = new Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>>();
            foreach (KeyValuePair<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> elem in ElementosSeleccionados)
            {
                Dictionary<Item, decimal> d = new Dictionary<Item, decimal>();
                foreach (KeyValuePair<Item, decimal> menus in elem.Value)
                {
                    d.Add(menus.Key, menus.Value);
                }
                ElementosSeleccionadosIniciales.Add(elem.Key, d);
            }
        }

        /// <summary>
        /// Reopens an already-sold menu line. The core Init runs with seleccionarPestana false, so
        /// no list is loaded until the end of this method. The side orders are then folded into
        /// ElementosSeleccionados: quantities are added to whatever is already stored for the same
        /// item. For example, two side orders of the same dessert with quantity 1 each give 2.
        /// </summary>
        public void Init(Order order, Bon bon)
        {
            nuevoMenu = false;
            Order = order;
            Command = null;
            Init(bon, (Item)order.Item, AccesoDatos.ToInt(order.Quantity), false);
            Menu = ((Item)order.Item).Menu;

            //Cargar los items desde el ordere y rellenar los ElementosSeleccionados
            ActionResult<System.Collections.Generic.IList<ISideOrder>> result = ((GALVONIA.VO.BusinessLayer.Actions.OrderActions)order.Actions).GetSideOrders(true);
            // Only on a successful result are the side orders loaded. On any other state, the
            // selection stays empty and the snapshot is taken from that.
            if (result.State == ActionResult.ActionState.Ok)
            {
                IList<ISideOrder> lItems = result.Data;
                foreach (ISideOrder iorder in lItems)
                {
                    Item elemento = (Item)iorder.Item;

                    // Items that belong to no dish type get a null type here. GetCantidadItem and
                    // SetCantidadItem both ignore a null type, so such side orders are silently
                    // skipped.
                    ItemGroupTipoPlatoMenu tp = GetTipoPlatoArticulo(elemento, Menu);
                    decimal cant = this.GetCantidadItem(tp, elemento);
                    cant = cant + AccesoDatos.ToDecimal(iorder.Quantity, (decimal)0);
                    // No list item is passed, so no maximum check or display update happens while
                    // loading existing data.
                    SetCantidadItem(tp, elemento, cant);
                }
            }
            copiaElementosSeleccionadosIniciales();

            //Modificadores
            foreach (KeyValuePair<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> kvp in ElementosSeleccionados)
            {
                // Creates a modifier record for every selected dish, so that HayModificaciones and
                // the modifier dialogs have an entry even for dishes never touched in this
                // session.
                foreach (KeyValuePair<Item, decimal> kvpTP in kvp.Value)
                {
                    ModificadoresPlato mp = this.GetModificadoresPlato(kvp.Key, kvpTP.Key, kvpTP.Value);
                }
            }
            copiaModificadoresPlatosMenuInicial();

            #region SelcIndexChanged
            // Setting -1 makes the CargarLista call below rebuild the list, whatever tab was
            // loaded before.
            _SelectedIndexAnterior = -1;

            Tabs.SelectedIndex = 0;

            CargarLista((TabPage)Tabs.Pages[0]);
            #endregion
        }

        /// <summary>
        /// Reopens a menu line still held in a pending AddLineaMenuCommand. Order comes from
        /// OrderOriginal, but the item and quantity come from cmd.Order. After the core Init resets
        /// the dictionaries, the command's Platos and ModificadoresPlatosMenu are assigned by
        /// reference, so the form edits the command's data in place.
        /// </summary>
        public void Init(Bon bon, AddLineaMenuCommand cmd)
        {
            nuevoMenu = false;
            Command = cmd;
            Order = (GALVONIA.VO.BusinessLayer.Objects.Order)cmd.OrderOriginal;
            Init(bon, (Item)cmd.Order.Item, AccesoDatos.ToInt(cmd.Order.Quantity), false);
            Menu = ((Item)cmd.Order.Item).Menu;
            ElementosSeleccionados = cmd.Platos;
            copiaElementosSeleccionadosIniciales();
            ModificadoresPlatosMenu = cmd.ModificadoresPlatosMenu;

            #region SelcIndexChanged
            _SelectedIndexAnterior = -1;

            Tabs.SelectedIndex = 0;

            CargarLista((TabPage)Tabs.Pages[0]);
            #endregion

            //Modificadores
            copiaModificadoresPlatosMenuInicial();
        }

        /// <summary>
        /// Core setup, shared by the other two overloads. OrderProcessor must be set before the
        /// call, or ArgumentNullException is thrown. The method resets all selection state and
        /// builds one tab per dish type of item.Menu. It then subscribes the event handlers, which
        /// frmMenu_Hidden removes again. Each call therefore needs a matching Hidden before Init is
        /// called again, or the handlers are attached twice.
        /// </summary>
        public void Init(Bon bon, Item item, int cantidadMenus = 1, bool seleccionarPestana = true)
        {
            nuevoMenu = true;
            if (OrderProcessor == null) throw new ArgumentNullException("OrderProcessor");
            _bon = bon;
            ItemMenu = item;
            Menu = item.Menu;
            CantidadMenus = cantidadMenus;
            Ok = false;
            Lista.Group.Clear();
            TotalesTiposPlato = new Dictionary<ItemGroupTipoPlatoMenu, decimal>();
            ElementosSeleccionados = new Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>>();
            ElementosSeleccionadosIniciales = new Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>>();
            ModificadoresPlatosMenu = new Dictionary<Item, ModificadoresPlato>();

            // The header shows the menu count, then the menu name, e.g. "2 Lunch".
            LabelCabecera.Text = CantidadMenus + " " + Menu.Name;

            int indexC = 0;
            numTabs = Tabs.Pages.Count;//tamaño a ocupar por pestañas

            //recoloco las pestañas
            for (int i = 0; i < numTabs; i++)
            {
                // All pages are blanked and collapsed first, so that pages left over from a menu
                // with more dish types end up invisible.
                Tabs.Pages[i].Text = "";
                Tabs.Pages[i].TabWidth = 0;
            }

            indexC = 0;
            foreach (ItemGroupTipoPlatoMenu tp in Menu.TiposPlato)
            {
                TabPage tp1;
                // Existing pages are reused in order. A new page is added only when the menu has
                // more dish types than the form has pages.
                if (indexC <= Tabs.Pages.Count - 1)
                {

                    tp1 = Tabs.Pages[indexC];
                    tp1.Text = tp.Name;

                }
                else
                {
                    tp1 = Tabs.Pages.Add(tp.Name);
                }

                tp1.TabWidth = 70;
                // CargarLista and ProcessTouchGesture read the dish type back from the page Tag.
                tp1.Tag = tp;

                // Seeds a zero total per type. ComprobarLimitesMinimos and ComprobarLimitesMaximos
                // iterate these keys, so every type gets checked even if nothing was chosen for
                // it.
                TotalesTiposPlato.Add(tp, decimal.Zero);
                indexC++;

                if (FuncionamientoGruposCocina == 1)
                {
                    foreach (Item itemTp in tp.Items)
                    {
                        // When kitchen-group mode is on, the kitchen group is cleared on every
                        // item of the menu. This changes the shared Item objects, not a copy.
                        itemTp.GrupoCocina = null;
                    }
                }
            }
            numTabs = indexC;



            for (int i = 0; i < numTabs; i++)
            {
                // The 400 units are shared evenly with integer division. For example, 3 tabs get
                // 133 each, and 1 tab gets all 400.
                Tabs.Pages[i].TabWidth = 400 / numTabs;
            }

            if (seleccionarPestana)
            {
                _SelectedIndexAnterior = -1;

                Tabs.SelectedIndex = 0;

                CargarLista((TabPage)Tabs.Pages[0]);
            }

            copiaModificadoresPlatosMenuInicial();

            // Hidden is the point where every handler subscribed below is detached again.
            Hidden += new EventHandler(frmMenu_Hidden);

            #region eventos
            Tabs.SelectedIndexChanged += new EventHandler(Tabs_SelectedIndexChanged);

            Lista.CellButtonClick += new EventHandler<ListCellButtonClickEventArgs>(Lista_CellButtonClick);
            Lista.CellRegionClick += new EventHandler<ListCellRegionClickEventArgs>(Lista_CellRegionClick);
            Lista.CellGesture += new EventHandler<ListCellGestureEventArgs>(Lista_CellGesture);
            Lista.CellRegionGesture += new EventHandler<ListCellRegionGestureEventArgs>(Lista_CellRegionGesture);
            BotonCancelar.Click += new EventHandler(BotonCancelar_Click);
            BotonAceptar.Click += new EventHandler(BotonAceptar_Click);
            #endregion
        }

        #region Métodos

        /// <summary>
        /// Calcula cual es el contenedor que tiene el artículo indicado
        /// </summary>
        /// <param name="itemBuscar"></param>
        /// <returns></returns>
        private ItemGroupTipoPlatoMenu GetTipoPlatoArticulo(Item itemBuscar, ItemGroupMenu menu)
        {
            // Returns the first dish type containing an item whose ID equals itemBuscar's or whose
            // PLU matches. It returns null when none matches, or after an exception has been
            // reported through CtrlError.
            try
            {
                foreach (ItemGroupTipoPlatoMenu tp in menu.TiposPlato)
                {
                    foreach (Item i in tp.Items)
                        if (i.ID.Equals(itemBuscar.ID) || i.PLU == itemBuscar.PLU) return tp;
                }
            }
            catch (Exception ex)
            {
                this.CtrlError(ex);
            }

            return null;
        }

        #endregion Métodos

        #endregion Eventos de la ventana

        #region Handlers de eventos

        private void frmMenu_Hidden(object sender, EventArgs e)
        {
            // Detaches exactly the handlers that the core Init attached, so the form can be
            // initialised and shown again without duplicate handlers.
            Hidden -= new EventHandler(frmMenu_Hidden);

            Lista.CellRegionGesture -= new EventHandler<ListCellRegionGestureEventArgs>(Lista_CellRegionGesture);
            Lista.CellGesture -= new EventHandler<ListCellGestureEventArgs>(Lista_CellGesture);
            Lista.CellButtonClick -= new EventHandler<ListCellButtonClickEventArgs>(Lista_CellButtonClick);
            Lista.CellRegionClick -= new EventHandler<ListCellRegionClickEventArgs>(Lista_CellRegionClick);

            Tabs.SelectedIndexChanged -= new EventHandler(Tabs_SelectedIndexChanged);

            BotonCancelar.Click -= new EventHandler(BotonCancelar_Click);
            BotonAceptar.Click -= new EventHandler(BotonAceptar_Click);
        }

        private void BotonAceptar_Click(object sender, EventArgs e)
        {
            try
            {
                // The minimums are checked first, then the maximums. Either one failing shows its
                // message and leaves the dialog open with Ok still false. If a check throws, the
                // error goes to CtrlError and the dialog is then accepted.
                if (!ComprobarLimitesMinimos()) return;

                //Llama al método de cálculo de total de platos
                if (!ComprobarLimitesMaximos()) return;

            }
            catch (Exception ex)
            {
                this.CtrlError(ex);
            }

            Ok = true;
            Hide();
        }

        private void BotonCancelar_Click(object sender, EventArgs e)
        {
            // Hiding also triggers frmMenu_Hidden. The selection dictionaries are left as they
            // are, so the owner decides, based on Ok, whether to use them.
            Ok = false;
            Hide();
        }

        private void Tabs_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Loads whichever page was chosen. CargarLista itself skips the rebuild if that
                // index is already loaded.
                CargarLista(Tabs.Pages[Tabs.SelectedIndex]);
            }
            catch (Exception ex)
            {
                this.CtrlError(ex);
            }
        }

        private void Lista_CellRegionGesture(object sender, ListCellRegionGestureEventArgs e)
        {
            try
            {
                // Gesture errors are reported with CtrlError's extra true flag. The click and
                // plain-gesture handlers below do not catch anything themselves.
                ProcessTouchGesture(sender, e.Item, e.Gesture.Type, e.Region);
            }
            catch (Exception ex)
            {
                CtrlError(ex, true);
            }
        }

        private void Lista_CellRegionClick(object sender, ListCellRegionClickEventArgs e)
        {
            // The tap position is saved so that the option popup for the modifier icon opens where
            // the finger was. Gestures do not update this position.
            PointClicked = e.Location;
            ProcessTouchGesture(sender, e.Item, GestureType.Tap, e.Region);
        }

        private void Lista_CellButtonClick(object sender, ListCellButtonClickEventArgs e)
        {
            PointClicked = e.Location;
            ProcessTouchGesture(sender, e.Item, GestureType.Tap, e.CellIndex);
        }

        private void Lista_CellGesture(object sender, ListCellGestureEventArgs e)
        {
            ProcessTouchGesture(sender, e.Item, e.Gesture.Type, e.CellIndex);
        }

        #endregion Handlers de eventos

        #region Mis métodos

        /// <summary>
        /// Looks the item up by PLU rather than by dictionary key, so a different Item instance
        /// with the same PLU still finds its quantity. It returns 0 for a null type, a type with no
        /// entry, or an item not present.
        /// </summary>
        private decimal GetCantidadItem(ItemGroupTipoPlatoMenu tipoPlato, Item item)
        {
            if (tipoPlato == null) return Decimal.Zero;
            if (!ElementosSeleccionados.ContainsKey(tipoPlato)) return Decimal.Zero;
            Dictionary<Item, decimal> dTipoPlato = ElementosSeleccionados[tipoPlato];
            if (dTipoPlato == null) return Decimal.Zero;
            decimal res = dTipoPlato
                .ToList()
                .Where(x => x.Key.PLU == item.PLU)
                .Select(x => x.Value)
                .FirstOrDefault();
            return res;
        }

        /// <summary>
        /// Stores the quantity by dictionary key. When lstItem is given, it also enforces the
        /// maximum and refreshes the row. For example, with a type maximum of 2 and CantidadMenus
        /// 1, raising 2 to 3 fails ComprobarLimitesMaximos(tipoPlato); the stored value is put back
        /// to 2 and the row is not updated. Lowering the quantity never triggers the check. A new
        /// item's previous value counts as 0, so a rejected first add leaves a 0 entry behind.
        /// </summary>
        private void SetCantidadItem(ItemGroupTipoPlatoMenu tipoPlato, Item item, decimal cantidad, ListItem lstItem=null)
        {
            if (tipoPlato == null) return;
            try
            {
                decimal cantidadAnterior = 0;
                Dictionary<Item, decimal> dTipoPlato;
                if (!ElementosSeleccionados.ContainsKey(tipoPlato))
                {
                    dTipoPlato = new Dictionary<Item, decimal>();
                    dTipoPlato.Add(item, cantidad);
                    ElementosSeleccionados.Add(tipoPlato, dTipoPlato);
                }
                else
                {
                    dTipoPlato = ElementosSeleccionados[tipoPlato];
                    if (!dTipoPlato.ContainsKey(item))
                    {
                        dTipoPlato.Add(item, cantidad);
                    }
                    else
                    {
                        cantidadAnterior = dTipoPlato[item];

                        dTipoPlato[item] = cantidad;

                    }
                }
                // Calls without a list item, from Init and data loading, skip both the limit check
                // and any display change.
                if (lstItem == null) return;
                if (cantidadAnterior < cantidad) if (!ComprobarLimitesMaximos(tipoPlato))
                    {
                        dTipoPlato[item] = cantidadAnterior;
                        return;
                    }

                if(cantidad==0)lstItem.TemplateName="Default";
                else lstItem.TemplateName = "Marked";

                // Keeps the modifier record's plate count in step with the selection, but only for
                // dishes that already have a record.
                if (ModificadoresPlatosMenu.ContainsKey(item)) ModificadoresPlatosMenu[item].CantidadPlato = cantidad;

                // A whole quantity is shown without decimals: 2.00m shows as "2", while 1.5m shows
                // as "1.5".
                if (cantidad % 1 == 0)
                {
                    lstItem.Cells[0].Value = AccesoDatos.ToInt(cantidad, 0).ToString();
                }
                else
                {
                    lstItem.Cells[0].Value = cantidad.ToString();
                }
            }
            catch (Exception ex)
            {
                CtrlError(ex);
            }
        }

        /// <summary>
        /// First refreshes TotalesTiposPlato and checks the overall total against Menu.MaximoPlatos
        /// × CantidadMenus. For example, a maximum of 3 with 2 menus allows 6. The over-limit
        /// message lists every type's total. It then checks a single type without the count, or,
        /// when tipoPlato is null, every type with the count. It stops at the first type that is
        /// over. An exception during the per-type check is reported and the result is true.
        /// </summary>
        private bool ComprobarLimitesMaximos(ItemGroupTipoPlatoMenu tipoPlato = null)
        {
            decimal totalPlatos = CalcularCantidadPlatosSeleccionados();
            if (totalPlatos > (Menu.MaximoPlatos * CantidadMenus))
            {
                string mensaje = Menu.Name + " \n\nDebe seleccionar como máximo " + Menu.MaximoPlatos +
                    " artículo/s por persona\n";
                foreach (KeyValuePair<ItemGroupTipoPlatoMenu, decimal> kvp in TotalesTiposPlato)
                    mensaje = mensaje + "\n " + kvp.Key.Name + ": " + kvp.Value.ToString();
                Msgbox.Show(base.Device, mensaje);
                return false;
            }
            else
            {
                Func<ItemGroupTipoPlatoMenu, bool, bool> fnComprobar_maximo_tipoplato =
                    delegate(ItemGroupTipoPlatoMenu tp, bool motrar_detalle)
                    {
                        decimal totalPlatosTP = TotalesTiposPlato[tp];
                        if (totalPlatosTP > (tp.MaximoPlatos * CantidadMenus))
                        {
                            String mensaje_detalle = tp.Name + " \n\nDebe seleccionar como máximo " + tp.MaximoPlatos + " articulo/s por persona";
                            if (motrar_detalle) mensaje_detalle += "\n\nSeleccionados: " + totalPlatosTP;
                            Msgbox.Show(base.Device, mensaje_detalle);
                            return false;
                        }
                        return true;
                    };

                try
                {
                    if (tipoPlato != null)
                    {
                        if (!fnComprobar_maximo_tipoplato(tipoPlato, false)) return false;
                    }
                    else
                    {
                        foreach (ItemGroupTipoPlatoMenu tp in TotalesTiposPlato.Keys)
                        {
                            if (!fnComprobar_maximo_tipoplato(tp, true)) return false;
                        }
                    }
                }
                catch (Exception e)
                {
                    this.CtrlError(e);
                }

                return true;
            }
        }

        /// <summary>
        /// Mirrors ComprobarLimitesMaximos for minimums. The overall total must reach
        /// Menu.MinimoPlatos × CantidadMenus, and then every type in TotalesTiposPlato must reach
        /// its own MinimoPlatos × CantidadMenus. The first shortfall shows a message and returns
        /// false.
        /// </summary>
        private bool ComprobarLimitesMinimos()
        {
            decimal totalPlatos = CalcularCantidadPlatosSeleccionados();
            if (totalPlatos < (Menu.MinimoPlatos * CantidadMenus))
            {
                string mensaje = Menu.Name + " \n\nDebe seleccionar como mínimo " + Menu.MinimoPlatos + " artículo/s por persona\n";
                foreach (KeyValuePair<ItemGroupTipoPlatoMenu, decimal> kvp in TotalesTiposPlato)
                    mensaje = mensaje + "\n " + kvp.Key.Name + ": " + kvp.Value.ToString();
                Msgbox.Show(base.Device, mensaje);
                return false;
            }
            else
            {
                foreach (KeyValuePair<ItemGroupTipoPlatoMenu, decimal> tpTotalPlatos in TotalesTiposPlato)
                {
                    ItemGroupTipoPlatoMenu tipo_plato = tpTotalPlatos.Key;
                    decimal totalPlatosTP = tpTotalPlatos.Value;
                    if (totalPlatosTP < (tipo_plato.MinimoPlatos*CantidadMenus))
                    {
                        string mensaje_detalle = tipo_plato.Name + " \n\nDebe seleccionar como mínimo " + tipo_plato.MinimoPlatos + " articulo/s por persona";
                        mensaje_detalle += "\n\nSeleccionados: " + totalPlatosTP;
                        Msgbox.Show(base.Device, mensaje_detalle);
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Sums each type's quantities, writes each sum into TotalesTiposPlato, and returns the
        /// grand total. Types only present in ElementosSeleccionados are added to TotalesTiposPlato
        /// by the indexer. A null selection gives 0.
        /// </summary>
        private decimal CalcularCantidadPlatosSeleccionados()
        {
            decimal res = 0;
            decimal totalTP = 0;
            if (ElementosSeleccionados == null) return decimal.Zero;
            try
            {
                foreach (KeyValuePair<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> elem in ElementosSeleccionados)
                {
                    totalTP = elem.Value.Sum(e => e.Value);
                    TotalesTiposPlato[elem.Key] = totalTP;
                    res += totalTP;
                }
            }
            catch (Exception ex)
            {
                CtrlError(ex);

            }
            return res;
        }

        /// <summary>
        /// Chooses which modifier group to edit for a dish ordered cantidad times. Only groups that
        /// have modifiers and a positive plate count are offered. When there are more groups than
        /// plates, the last ones are dropped: their modifiers are removed and their count is set to
        /// 0. For example, 3 groups with cantidad 2 keep the first 2. One group with a single plate
        /// opens its editor directly, and no groups edits group 0. Otherwise a picker lists the
        /// groups.
        /// </summary>
        private void PideModificadores(ItemGroupTipoPlatoMenu tipoPlato, Item plato, decimal cantidad)
        {
            ModificadoresPlato modificadoresPlato = GetModificadoresPlato(tipoPlato, plato, cantidad);
            Dictionary<int, List<Item>> dGrps = modificadoresPlato.GetModificadores();
            Action<int> actionPideModificadores = (grp) =>
            {
                PideModificadores(plato, modificadoresPlato, grp);
            };

            //Comprobar si hay algún grupo donde el usuario no aceptó servir sinó ningún grupo
            List<KeyValuePair<int, List<Item>>> grupos_a_mostrar = new List<KeyValuePair<int, List<Item>>>();
            foreach (KeyValuePair<int, List<Item>> grp in
                    dGrps.Where(x => x.Value.Count > 0))
                if (modificadoresPlato.CantidadesPlatoPorGrupo.ContainsKey(grp.Key))
                    if (modificadoresPlato.CantidadesPlatoPorGrupo[grp.Key] > Decimal.Zero)
                        grupos_a_mostrar.Add(grp);

            // Trimming stops at one group, even when cantidad is 0, so at least one group survives
            // if any existed.
            while ((decimal)grupos_a_mostrar.Count > cantidad
                && grupos_a_mostrar.Count > 1)
            {
                int idxUltimo = grupos_a_mostrar.Count - 1;
                int id = grupos_a_mostrar[idxUltimo].Key;
                grupos_a_mostrar.RemoveAt(idxUltimo);
                if (modificadoresPlato.ModificadoresGrabados.ContainsKey(id)) modificadoresPlato.ModificadoresGrabados.Remove(id);
                if (modificadoresPlato.ModificadoresNuevos.ContainsKey(id)) modificadoresPlato.ModificadoresNuevos.Remove(id);
                if (modificadoresPlato.CantidadesPlatoPorGrupo.ContainsKey(id)) modificadoresPlato.CantidadesPlatoPorGrupo[id] = Decimal.Zero;
            }

            if (grupos_a_mostrar.Count == 1 && (grupos_a_mostrar.FirstOrDefault().Value.Count == 0 || modificadoresPlato.CantidadPlato==1))
            {
                int id = grupos_a_mostrar.FirstOrDefault().Key;
                // Id 0 means the plain dish, so a fresh group id one above the highest in use is
                // chosen instead.
                if (id == 0) id = modificadoresPlato.getMaxIdGrupo() + 1;
                actionPideModificadores(id);
            }
            else if(grupos_a_mostrar.Count==0)
            {
                actionPideModificadores(0);
            }
            else
            {
                //Comprobar cuantas consumiciones siguen llevando un grupo de consumiciones
                decimal totalGrupos = grupos_a_mostrar.Sum(x=>modificadoresPlato.CantidadesPlatoPorGrupo[x.Key]);
                // If the groups cover fewer plates than were ordered, an extra row is offered for
                // the rest. For example, cantidad 3 with groups of 1 and 1 gives a row for 1. It
                // gets a new id when group 0 already has modifiers, and 0 otherwise.
                if (totalGrupos < cantidad)
                {
                    int idGrupoNuevo = 0;

                    List<Item> modifPrincipal = dGrps.Where(x => x.Key == 0).Select(x=>x.Value).FirstOrDefault();
                    if(modifPrincipal!=null)if(modifPrincipal.Count>0)idGrupoNuevo = modificadoresPlato.getMaxIdGrupo() + 1;

                    grupos_a_mostrar.Add(new KeyValuePair<int, List<Item>>(idGrupoNuevo, new List<Item>()));
                }
                //GRUPOS DE CONSUMICIONES. al crear esa dialog, debe abrir la ventana de modifs indicado si se regresa
                ListasHelper.PideListaSimple<KeyValuePair<int, List<Item>>>(dlgSelectTable.getInstancia(OrderProcessor.Device, false), OrderProcessor._OrderForm.LoggedInUser,
                    plato.Name, "Modificadores plato agrupados", grupos_a_mostrar, (grp) =>
                    {
                        actionPideModificadores(grp.Key);
                    }, (x) =>
                    {
                        string texto="";
                        modificadoresPlato.GetModificadoresGrupo(x.Key)
                            .ForEach(m =>
                            {
                                if(texto!="")texto+=", ";texto+=m.Name;
                            });
                        // A row's plate count is its stored group quantity. Only the extra row,
                        // which has no stored quantity, uses cantidad minus the plates already
                        // grouped.
                        int n = AccesoDatos.ToInt(
                            modificadoresPlato.CantidadesPlatoPorGrupo.ContainsKey(x.Key) ? modificadoresPlato.CantidadesPlatoPorGrupo[x.Key] : cantidad - totalGrupos
                            ,0);
                        if (texto == "") texto = n + " " + plato.Name;
                        else texto = n + " " + plato.Name + ": " + texto;
                        return texto;
                    }, null, true, true, null);
            }
        }

        /// <summary>
        /// Opens the modifier selection for one group of a dish, with that group's earlier
        /// modifiers preselected by PLU. The item is reloaded from master data by its LANTAVIA id.
        /// Cancelling reports false to modifSeleccionadosAction. Accepting stores the new modifier
        /// list for the group and reports true. Modifiers marked SolicitarTexto also prompt for
        /// free text, and that text is stored only if the keyboard returns Ok.
        /// </summary>
        private void PideModificadores(Item plato, ModificadoresPlato modificadoresPlato, int idGrupo, Action<bool> modifSeleccionadosAction = null)
        {
            List<Item> modificadoresSeleccionadosPreviamente = modificadoresPlato.GetModificadoresGrupo(idGrupo);

            int idArticulo = plato.GetIdArticuloLANTAVIA();
            Item item = (Item)SOLApp.Instance.Business.BusinessFacade.MasterData.GetItem(idArticulo.ToString());
            OrderProcessor.PideModificadores(item, _bon, (BonOrder)Order, null, (x) =>
                {
                    if (x.State == ActionResult.ActionState.Cancel)
                    {
                        if (modifSeleccionadosAction != null) modifSeleccionadosAction(false);
                    }
                    else
                    {
                        List<Item> modificadoresSeleccionados = x.Data.Select(r => r as Item).ToList();
                        // Group 0 is never stored directly. Accepting it creates a new group
                        // numbered one above the highest existing one, and the id is computed at
                        // accept time.
                        if (idGrupo == 0)
                        {
                            //orden sólo al plato principal
                            idGrupo = modificadoresPlato.getMaxIdGrupo() + 1;
                        }

                        foreach (Item m in modificadoresSeleccionados)
                        {
                            if (m.SolicitarTexto)
                            {
                                string titulo_txt = m.Name;
                                // Falls back to a generic title when the modifier has no name.
                                if (string.IsNullOrEmpty(titulo_txt)) titulo_txt = "Modificador texto libre";

                                string txt = modificadoresPlato.GetTextoModificador(idGrupo, m);
                                PideTeclado(titulo_txt, txt, false, true, (rTxt) =>
                                {
                                    if (rTxt.State == ActionResult.ActionState.Ok)
                                        modificadoresPlato.AddTextoModificador(idGrupo, m, rTxt.Data);
                                });
                            }
                        }

                        // The new group is split out before its modifier list is set, and both use
                        // the id that was possibly renumbered above.
                        modificadoresPlato.DesglosaGrupoNuevo(idGrupo);
                        modificadoresPlato.SetListaModificadores(modificadoresSeleccionados, idGrupo);
                        if (modifSeleccionadosAction != null) modifSeleccionadosAction(true);
                    }
                }, (x) =>
                {
                    return modificadoresSeleccionadosPreviamente.Any(m => m.PLU.Equals(x.PLU));
                });
        }

        /// <summary>
        /// Shows the kitchen groups from GruposCocina.GetGruposCocina(false). Picking one writes
        /// its codigo into the dish's GrupoCocina. The row selector returns 26 for the dish's
        /// current group and 20 for the others. Loading or display errors are shown as a message
        /// instead of being reported through CtrlError.
        /// </summary>
        private void CambiaGrupoCocina(ItemGroupTipoPlatoMenu tipoPlato, Item plato, decimal cantidad)
        {
            try
            {
                ListasHelper.PideListaSimple<GruposCocina>(dlgSelectTable.getInstancia(Device, false),
                    _bon.Clerk, "Orden en cocina", "Orden en cocina", GruposCocina.GetGruposCocina(false), (gc) =>
                    {
                        plato.GrupoCocina = gc.codigo;
                    },
                     (x) => x.Descripcion, (x)=>
                    {
                        if (x.codigo == plato.GrupoCocina) return 26;
                        return 20;
                    },
                   true,
                   true,
                    null);
            }
            catch (Exception ex)
            {
                MessageBox.Show(Device, "No se pueden mostrar los grupos de cocina: " + ex.Message);
            }
        }

        /// <summary>
        /// Routes every list interaction for the current tab. Cell or region 3, where CargarLista
        /// places the modifier icon, opens an options popup. Taps and double taps add one unit, and
        /// long taps and pinches remove one. The quantity is read once, before any branch.
        /// </summary>
        private void ProcessTouchGesture(object sender, ListItem lstItem, GestureType type, int region)
        {
            Item item = TagsHelpers.ToItemFromTag(lstItem.Tag);
            ItemGroupTipoPlatoMenu tipoPlato = (ItemGroupTipoPlatoMenu)tabActual.Tag;

            decimal cant = GetCantidadItem(tipoPlato, item);

            //Si la gesture es sobre la image de los modificadores
            if (region == 3)
            {
                // The options only make sense for a dish already chosen at least once, so an icon
                // touch on an unchosen dish does nothing.
                if (GetCantidadItem(tipoPlato, item) == Decimal.Zero) return;

                List<string> lstS = new List<string>();

                lstS.Add("Modificadores");
                if (FuncionamientoGruposCocina == 1)
                {
                    // "Orden" appears only in kitchen-group mode, matching CambiaGrupoCocina's
                    // purpose.
                    lstS.Add("Orden");
                }

                dlgSingleSideSelection.PideListaFlotante(base.Device, PointClicked, lstS, (ok, opcion) =>
                {
                    if (!ok) return;
                    switch (opcion.Name)
                    {
                        case "Modificadores":
                            PideModificadores(tipoPlato, item, cant);
                            break;
                        case "Orden":
                            CambiaGrupoCocina(tipoPlato, item, cant);
                            break;
                    }
                });

                return;
            }

            if (_procesandoGesto) return; // evitar pinchar más de una vez en la misma
            _procesandoGesto = true;
            switch (type)
            {
                // Tap has no body of its own, so it falls into the DoubleTap branch and both add
                // one unit.
                case GestureType.Tap:

                case GestureType.DoubleTap:
                    AnadirComponenteMenu(tipoPlato, item, cant, lstItem);
                    break;
                case GestureType.LongTap:
                case GestureType.Pinch:
                    // Decrementing first means that a quantity of 0 becomes -1 and is ignored.
                    // From 1 it goes to 0, and the row template returns to "Default".
                    // LimitarStock.borraArticulo is then called for one unit.
                    if (--cant >= decimal.Zero)
                    {
                        SetCantidadItem(tipoPlato, item, cant, lstItem);
                        LimitarStock.borraArticulo((long)item.GetIdArticuloLANTAVIA(), 1);
                    }
                    break;
                default:
                    break;
            }
            _procesandoGesto = false;
        }

        /// <summary>
        /// Adds one unit of a dish. The type maximum is checked against the totals before the
        /// increment, and SetCantidadItem checks again after it. It then asks LimitarStock for one
        /// unit. Dishes that need modifiers open the modifier dialog first, and the unit is only
        /// added if the user accepts. In every path where the unit does not end up stored,
        /// LimitarStock.borraArticulo is called for one unit.
        /// </summary>
        private void AnadirComponenteMenu(ItemGroupTipoPlatoMenu tipoPlato, Item item, decimal cant, ListItem lstItem, bool pideModificadoresIfNeeded = true)
        {
            if (!ComprobarLimitesMaximos(tipoPlato)) return;
            if (!LimitarStock.getPermitirVenderArticulo((long)item.GetIdArticuloLANTAVIA(), 1))
            {
                MessageBox.Show(base.Device, "No hay stock suficiente de este artículo.");
            }
            else
            {
                if (pideModificadoresIfNeeded && item.ModificadoresNeeded)
                {
                    ModificadoresPlato modif = GetModificadoresPlato(tipoPlato, item, cant + 1);

                    // Starts from the highest group id and moves one past it if that group already
                    // has modifiers, so the new plate gets its own group.
                    int idGrupoNuevo = modif.getMaxIdGrupo();
                    if (modif.GetModificadoresGrupo(idGrupoNuevo).Count > 0) idGrupoNuevo++;

                    Action<bool> fnSeleccion_hecha_modifs = (ok) =>
                    {
                        if (ok)
                        {
                            cant = cant + 1;
                            SetCantidadItem(tipoPlato, item, cant, lstItem);
                            // A differing quantity means SetCantidadItem rejected the increment on
                            // the maximum, so the stock unit is handed back.
                            if (GetCantidadItem(tipoPlato, item) != cant) LimitarStock.borraArticulo((long)item.GetIdArticuloLANTAVIA(), 1);
                            // Moves on to the next tab once this type is full.
                            cambiarPestañaSiHaLlegadoAlLimite(tipoPlato);
                        }
                        else
                        {
                            LimitarStock.borraArticulo((long)item.GetIdArticuloLANTAVIA(), 1);
                        }
                    };

                    PideModificadores(item, modif, idGrupoNuevo, fnSeleccion_hecha_modifs);
                }
                else
                {
                    // Called for its side effect: it creates the modifier record if needed, or
                    // updates its plate count to cant + 1.
                    ModificadoresPlato modif = GetModificadoresPlato(tipoPlato, item, cant + 1);
                    cant = cant + 1;
                    SetCantidadItem(tipoPlato, item, cant, lstItem);
                    if (GetCantidadItem(tipoPlato, item) != cant) LimitarStock.borraArticulo((long)item.GetIdArticuloLANTAVIA(), 1);
                    cambiarPestañaSiHaLlegadoAlLimite(tipoPlato);
                }
            }
        }

        /// <summary>
        /// Reads the "SeleccionPreviaTipoPlato" parameter once and caches it for the form's
        /// lifetime. A value of 2 gives 1, which enables the kitchen-order option and clears
        /// GrupoCocina on Init. Any other value gives 0.
        /// </summary>
        public int FuncionamientoGruposCocina
        {
            get
            {
                if (!_funcionamientoGruposCocina.HasValue)
                {
                    if (AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.GetValor("SeleccionPreviaTipoPlato", "SOFTWARE\\LANTAVIA\\FrontOffice")) == 2)
                    {
                        _funcionamientoGruposCocina = 1;
                    }
                    else
                    {
                        _funcionamientoGruposCocina = 0;
                    }
                }
                return _funcionamientoGruposCocina.Value;
            }
        }
        int? _funcionamientoGruposCocina = null;

        /// <summary>
        /// Advances to the next tab when the type total is exactly MaximoPlatos × CantidadMenus.
        /// For example, with 3 tabs, index 1 moves to 2, while index 2 stays. It relies on
        /// TotalesTiposPlato having been refreshed by the preceding limit check.
        /// </summary>
        private void cambiarPestañaSiHaLlegadoAlLimite(ItemGroupTipoPlatoMenu tipoPlato)
        {
            try
            {
                if (TotalesTiposPlato[tipoPlato] == (tipoPlato.MaximoPlatos * CantidadMenus))
                {
                    if (Tabs.SelectedIndex <= numTabs - 2)
                    {
                        Tabs.SelectedIndex = Tabs.SelectedIndex + 1;
                        CargarLista(Tabs.Pages[Tabs.SelectedIndex]);
                    }
                }
            }
            catch (Exception ex)
            {
                CtrlError(ex);

            }
        }

        #endregion Mis métodos

        #region Funciones magias

        /// <summary>
        /// Both template delegates hand back the row's current template, so the selection helper
        /// does not override the template that reflects the quantity.
        /// </summary>
        private string GetOrderUnMarkTemplName(ListItem listItem)
        {
            return listItem.TemplateName;
        }

        private string GetOrderMarkTemplName(ListItem listItem)
        {
            return listItem.TemplateName;
        }

        #endregion Funciones magias

        /// <summary>
        /// Fills the list with the items of the tab's dish type. Pages without a type, such as
        /// unused collapsed pages, change nothing and do not update _SelectedIndexAnterior. The
        /// rebuild only happens when the selected index differs from the one last loaded. The index
        /// is always recorded afterwards.
        /// </summary>
        public void CargarLista(TabPage tab)
        {
            string category = tab.Text;
            tabActual = tab;
            ItemGroupTipoPlatoMenu tipoPlato = (ItemGroupTipoPlatoMenu)tabActual.Tag;

            if (tipoPlato != null)
            {
                if (_SelectedIndexAnterior != Tabs.SelectedIndex)
                {
                    Lista.Group.Clear();
                    Lista.Group.Definition = base.Device.Resources.RecordDefinitions["ORDERS"];

                    try
                    {
                        foreach (Item i in tipoPlato.Items)
                        {
                            ListItem tmpListItem = new ListItem(Lista.Group.Definition);

                            tmpListItem.Tag = TagsHelpers.ToTagFromItem(i);

                            decimal cant = GetCantidadItem(tipoPlato, i);
                            if (nuevoMenu)
                            {
                                // For a new menu, a type marked VenderAutomaticamente pre-selects
                                // each unchosen item at its recipe quantity × CantidadMenus. For
                                // example, a recipe quantity of 1 with 2 menus gives 2. It goes
                                // through SetCantidadItem with the row, so the maximum still
                                // applies.
                                if (tipoPlato.VenderAutomaticamente && cant == decimal.Zero)
                                {
                                    cant = AccesoDatos.ToDecimal(i.Escandallo.Cantidad, decimal.Zero) * CantidadMenus;
                                    SetCantidadItem(tipoPlato, i, cant, tmpListItem);
                                }
                            }

                            if(cant == 0)tmpListItem.TemplateName = "Default";
                            else tmpListItem.TemplateName = "Marked";

                            if (cant % 1 == 0)
                            {
                                tmpListItem.Cells[0].Value = AccesoDatos.ToInt(cant, 0).ToString();
                            }
                            else
                            {
                                tmpListItem.Cells[0].Value = cant.ToString();
                            }

                            // Cell 0 holds the quantity, cell 1 the item ID, and cell 3 the image
                            // that ProcessTouchGesture treats as the modifier icon.
                            tmpListItem.Cells[1].Value = i.ID;
                            tmpListItem.Cells[3].Value = OrderProcessor.Device.Resources.Images[32];

                            Lista.Group.Add(tmpListItem);
                        }
                    }
                    catch (Exception ex)
                    {
                        CtrlError(ex);

                    }
                }
                _SelectedIndexAnterior = Tabs.SelectedIndex;
            }
        }

        /// <summary>
        /// Flattens the per-type selection into one dictionary, in Menu.TiposPlato order, including
        /// items with quantity 0. If an item appears under two types, only the first type's
        /// quantity is kept.
        /// </summary>
        public Dictionary<Item, decimal> GetElementosSeleccionados()
        {
            Dictionary<Item, decimal> res = new Dictionary<Item, decimal>();
            Action<ItemGroupTipoPlatoMenu> fnAction = (tp) =>
                {
                    if (tp == null) return;
                    if (ElementosSeleccionados == null) return;
                    if (!ElementosSeleccionados.ContainsKey(tp)) return;
                    foreach (KeyValuePair<Item, decimal> kvp in ElementosSeleccionados[tp])
                    {
                        if(!res.ContainsKey(kvp.Key))res.Add(kvp.Key,kvp.Value);
                    }
                };
            try
            {
                foreach (ItemGroupTipoPlatoMenu tp in Menu.TiposPlato) fnAction(tp);
            }
            catch (Exception ex)
            {
                CtrlError(ex);
            }
            return res;
        }

        /// <summary>
        /// Lists what was added since Init, per item. A quantity also present in the snapshot for
        /// the same type yields only the positive increase: 1 → 3 gives 2, and 3 → 3 gives nothing.
        /// An item not in the snapshot yields its full positive quantity.
        /// </summary>
        public Dictionary<Item, decimal> GetElementosSeleccionadosNuevos()
        {
            Dictionary<Item, decimal> res = new Dictionary<Item, decimal>();
            Action<ItemGroupTipoPlatoMenu> fnAction = (tp) =>
                {
                    if (tp == null) return;
                    if (ElementosSeleccionados == null) return;
                    if (!ElementosSeleccionados.ContainsKey(tp)) return;
                    foreach (KeyValuePair<Item, decimal> kvp in ElementosSeleccionados[tp])
                    {
                        bool exInicial=false;
                        if (kvp.Value > decimal.Zero)
                        {
                            if (ElementosSeleccionadosIniciales.ContainsKey(tp))
                                if (ElementosSeleccionadosIniciales[tp].ContainsKey(kvp.Key))
                                    exInicial = true;
                            if (exInicial)
                            {
                                decimal dif = kvp.Value - ElementosSeleccionadosIniciales[tp][kvp.Key];
                                if (dif > decimal.Zero)
                                    if (!res.ContainsKey(kvp.Key)) res.Add(kvp.Key, dif);
                            }
                            else if(!res.ContainsKey(kvp.Key))res.Add(kvp.Key, kvp.Value);
                        }
                    }
                };
            try
            {
                foreach (ItemGroupTipoPlatoMenu tp in Menu.TiposPlato) fnAction(tp);
            }
            catch (Exception ex)
            {
                CtrlError(ex);
            }
            return res;
        }

        /// <summary>
        /// Mirror of GetElementosSeleccionadosNuevos. For every positive starting quantity, it
        /// yields the drop, e.g. 2 → 0 gives 2. If the item no longer has any entry for that type,
        /// the whole starting quantity is yielded.
        /// </summary>
        public Dictionary<Item, decimal> GetElementosQuitados()
        {
            Dictionary<Item, decimal> res = new Dictionary<Item, decimal>();
            Action<ItemGroupTipoPlatoMenu> fnAction = (tp) =>
            {
                if (tp == null) return;
                if (ElementosSeleccionadosIniciales == null) return;
                if (!ElementosSeleccionadosIniciales.ContainsKey(tp)) return;
                foreach (KeyValuePair<Item, decimal> kvp in ElementosSeleccionadosIniciales[tp])
                {
                    bool exInicial = false;
                    if (kvp.Value > decimal.Zero)
                    {
                        if (ElementosSeleccionados.ContainsKey(tp))
                            if (ElementosSeleccionados[tp].ContainsKey(kvp.Key))
                                exInicial = true;
                        if (exInicial)
                        {
                            decimal dif = kvp.Value - ElementosSeleccionados[tp][kvp.Key];
                            if (dif > decimal.Zero)
                                if (!res.ContainsKey(kvp.Key)) res.Add(kvp.Key, dif);
                        }
                        else if (!res.ContainsKey(kvp.Key)) res.Add(kvp.Key, kvp.Value);
                    }
                }
            };
            try
            {
                foreach (ItemGroupTipoPlatoMenu tp in Menu.TiposPlato) fnAction(tp);
            }
            catch (Exception ex)
            {
                CtrlError(ex);
            }
            return res;
        }

        /// <summary>
        /// Determina si hay modificaciones en el menú actual desde que se abrió el dialogo
        /// </summary>
        /// <returns></returns>
        public bool HayModificaciones()
        {
            // Any removal, any addition, or any modifier record with pending changes counts as a
            // modification. Quantity changes are checked before the modifier records.
            Dictionary<Item, decimal> qutados = GetElementosQuitados();
            if (qutados.Count > 0) return true;
            Dictionary<Item, decimal> porquitar = GetElementosSeleccionadosNuevos();
            if (porquitar.Count > 0) return true;
            foreach (KeyValuePair<Item, ModificadoresPlato> kvp in ModificadoresPlatosMenu)
            {
                if (kvp.Value.TieneCambiosPendientes()) return true;
            }
            return false;
        }

        protected override string GetResourceFormName()
        {
            // Name under which the form's layout resources are looked up.
            return "frmMenu";
        }
    }
}
