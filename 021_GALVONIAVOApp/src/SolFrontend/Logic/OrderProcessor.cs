/*
 * Turns a touched item into orders on the active bon by routing it to a menu, format, combination
 * or modifier selection flow, based on the item's properties. MakeOrder checks stock and picks the
 * flow. Each flow opens a dialog (keyboard, frmMenu, dlgSingleSideSelection or a multi-select
 * list) and finishes in a callback or Hidden handler. That handler passes new orders to the
 * owner's add delegate and changed ones to its refresh delegate. Those later callbacks read the
 * bon from the shared _bon field, so a new call made before a dialog closes makes the pending
 * callbacks act on the newer bon. Handlers are attached when a dialog is shown and detached when
 * it hides or is cancelled.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.POS.BusinessLayer.Sets;
using GALVONIA.POS.BusinessLayer.Stores.MSSQL;
using GALVONIA.VO.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.BusinessLayer.Sets.Inputs;
using GALVONIA.WelraNor.Hermes.Forms;
using System.Drawing;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Actions;
using GALVONIA.VO.BusinessLayer.Sets;
using NLog;
using Lantavia.fo.Tablas;
using Lantavia.fo;
using GALVONIA.VO.BusinessLayer.Inputs;

namespace GALVONIA.VO.App.SolFrontend.Logic
{
    class OrderProcessor
    {
        /// <summary>
        /// Called with an order that has just been created and must be added to the owner's order
        /// list.
        /// </summary>
        public delegate void AddOrderProcessor(IBonOrder order);
        /// <summary>
        /// Called with an existing order whose side orders or modifiers changed, so the owner can
        /// redraw it.
        /// </summary>
        public delegate void RefreshOrderProcessor(IBonOrder order);

        public IHermesDevice Device;
        public BusinessForm _OrderForm;
        private AddOrderProcessor _addOrderProcessor;
        private RefreshOrderProcessor _refreshOrderProcessor;
        /// <summary>
        /// Menu form taken from _OrderForm.BusinessForms and shared by PideMenuNuevo, ModificarMenu
        /// and formMenu_Hidden, which reads the user's choices back from it.
        /// </summary>
        private frmMenu formMenu;
        /// <summary>
        /// Keeps each popup's Hidden lambda so HandlePopUpInput can detach that exact delegate
        /// later; an anonymous lambda cannot be removed without holding a reference to it.
        /// </summary>
        private Dictionary<dlgSingleSideSelection, EventHandler> _selFormHiddenHandlers = new Dictionary<dlgSingleSideSelection, EventHandler>();


        /// <summary>
        /// Bon that the asynchronous callbacks add orders to and read the ticket's sale point from;
        /// set by MakeOrder, ModificarMenu and PideModificadores.
        /// </summary>
        private Bon _bon;

        /// <summary>
        /// All four arguments are required; a null one throws ArgumentNullException before any
        /// field is set.
        /// </summary>
        public OrderProcessor(IHermesDevice device, BusinessForm bOrderForm,
            AddOrderProcessor addOrderProcessor, RefreshOrderProcessor refreshOrderProcessor)
        {
            if (device == null) throw new ArgumentNullException("device");
            if (bOrderForm == null) throw new ArgumentNullException("bOrderForm");
            if (addOrderProcessor == null) throw new ArgumentNullException("addOrderProcessor");
            if (refreshOrderProcessor == null) throw new ArgumentNullException("refreshOrderProcessor");
            
            this.Device = device;
            this._OrderForm = bOrderForm;
            this._addOrderProcessor = addOrderProcessor;
            this._refreshOrderProcessor = refreshOrderProcessor;
        }


        /// <summary>
        /// Crea un pedido en el BonForm activo
        /// </summary>
        public void MakeOrder(Item item, Point touchLocation, Bon bon)
        {
            // Stored before routing because every flow finishes in a callback that reads _bon
            // rather than this parameter.
            this._bon = bon;
            try
            {
                // Checks that one unit of the item's Lantavia article may be sold; on refusal a
                // message is shown and nothing is created.
                if (!LimitarStock.getPermitirVenderArticulo(item.GetIdArticuloLANTAVIA(), 1))
                {
                    MessageBox.Show(Device, Helpers.LimitaTexto("No hay stock suficiente de este artículo.", 190));
                    return;
                }
                // Order of precedence: a menu wins over formats, formats over combinations, and
                // combinations (type "C") over plain modifiers. An item with none of these creates
                // no order here.
                if (item.Menu != null)
                {
                    PideMenuNuevo(item);
                }
                else
                {
                    if (item.FormatosItemGroup != null)
                    {
                        PideFormato(item, touchLocation);
                    }
                    else //Si no tiene formato comprobamos si tiene combinados
                    {
                        if (item.TipoCombinado == "C")
                        {
                            // Generic article with no format, so PideCombinacion decides whether
                            // to prompt; a Fail result aborts, otherwise the order gets a side
                            // order of the item itself plus the chosen combinations.
                            PideCombinacion(item.GetArticuloGenerico(), null, delegate(ActionResult<List<object>> combinaciones)
                            {
                                if (combinaciones.State == ActionResult.ActionState.Fail) return;

                                IBonOrder order = null;
                                var orderResult = item.Actions.CreateOrder(_OrderForm.LoggedInUser);
                                if (orderResult.State == ActionResult.ActionState.Ok) order = orderResult.Data;

                                var sideOrderResult = item.Actions.CreateSideOrder(_OrderForm.LoggedInUser);
                                if (order != null && sideOrderResult.State == ActionResult.ActionState.Ok)
                                    if (((OrderActions)order.Actions).AddOrderCombinado(sideOrderResult.Data, _bon, combinaciones.Data).State == ActionResult.ActionState.Fail)
                                        order = null;

                                if (order != null)
                                    _addOrderProcessor(order);

                                //Comprobamos si tiene modificadores.
                                if (item.ModificadoresItemGroup != null)
                                {
                                    // Passing the order makes the modifier callback attach
                                    // modifiers to it and refresh it instead of creating a second
                                    // order.
                                    PideModificadores(item, _bon, order);
                                }
                            });
                        }
                        else if (item.ModificadoresItemGroup != null) //Si no tiene combinados comprobamos si tiene modificadores
                        {
                            // No order exists yet; the default modifier callback creates one only
                            // if the user confirms the list.
                            PideModificadores(item, _bon);
                        }
                    }
                }
            }
            catch (Exception ex) { CtrlError(ex); }
        }


        /// <summary>
        /// Modificamos un pedido de menu que ya existe
        /// </summary>
        public bool ModificarMenu(Order order, Bon bon)
        {
            this._bon = bon;

            // Looks among the bon's pending commands for an AddLineaMenuCommand for this same
            // order; the item ID is compared first as a cheap filter before full order equality.
            AddLineaMenuCommand menuCommand = ((BonActions)bon.Actions).GetCommands().Where(c =>
            {
                if (!(c is AddLineaMenuCommand)) return false;
                AddLineaMenuCommand menuC = (AddLineaMenuCommand)c;
                if (!menuC.Order.Item.ID.Equals(order.Item.ID)) return false;
                if (!menuC.Order.Equals(order)) return false;

                return true;
            }).FirstOrDefault() as AddLineaMenuCommand;

            // Non-menu items return false without showing any form.
            if (((Item)order.Item).Menu == null) return false;

            formMenu = (frmMenu)_OrderForm.BusinessForms["frmMenu"];
            formMenu.OrderProcessor = this;

            // Without a pending command the form edits the order itself; with one it edits the
            // command, which formMenu_Hidden then updates in place.
            if (menuCommand == null)
                formMenu.Init(order, _bon);
            else
                formMenu.Init(_bon, menuCommand);

            formMenu.Show();

            // The handler removes itself when it runs, so each Show adds exactly one subscription.
            formMenu.Hidden += new EventHandler(formMenu_Hidden);

            return true;
        }

        private void PideMenuNuevo(Item item)
        {
            // Asks for the number of menus, defaulting to "1"; a cancelled keyboard opens nothing.
            _OrderForm.PideTeclado("Cantidad:", "1", true, true, cantidad =>
            {
                if (cantidad.State == ActionResult.ActionState.Ok)
                {
                    formMenu = (frmMenu)_OrderForm.BusinessForms["frmMenu"];

                    // Clearing Order marks this as a new menu, which formMenu_Hidden detects when
                    // both Order and Command are null.
                    formMenu.Order = null;
                    formMenu.OrderProcessor = this;
                    formMenu.nuevoMenu = true;
                    // The keyboard text is converted to a number and then to int, with 0 passed as
                    // the fallback argument.
                    formMenu.Init(_bon, item, cantidad.Data.ToNumber(true).ToInt(0), true);

                    formMenu.Show();

                    formMenu.Hidden += new EventHandler(formMenu_Hidden);
                }
            });
        }

        void formMenu_Hidden(object sender, EventArgs e)
        {
            // Building a new EventHandler for the same method and target removes the earlier
            // subscription, since delegates compare by method and target.
            formMenu.Hidden -= new EventHandler(formMenu_Hidden);
            if (!formMenu.Ok) return;

            frmOrders formOrders = (frmOrders)_OrderForm;

            Item itemMenu = formMenu.ItemMenu;
            IBonOrder orderTodo = null;

            IBonOrder orderAAnhadirComandas = null;

            bool orderNuevo = false;
            // No Order and no Command means the form was opened for a new menu; otherwise it
            // edited an existing order or a pending command.
            if(formMenu.Order == null && formMenu.Command == null)
            {
                orderNuevo = true;
            }
            else
            {
                orderTodo = (IBonOrder)formMenu.Order;
            }

            // A fresh order for the menu item is created in every case; its quantity is copied
            // from the form below.
            var result = itemMenu.Actions.CreateOrder(_OrderForm.LoggedInUser);
            if(result.State == ActionResult.ActionState.Ok)
                orderAAnhadirComandas = result.Data;

            if (orderAAnhadirComandas != null)
            {
                orderAAnhadirComandas.Parent = _bon;


                orderAAnhadirComandas.Quantity = formMenu.CantidadMenus;

                // New menu: the bon records the order with the selected dishes and their
                // modifiers, and the order list shows it.
                if (orderNuevo)
                {
                    ((BonActions)formOrders.Bon.Actions).AddOrderMenu(orderAAnhadirComandas, null, formMenu.ElementosSeleccionados, formMenu.ElementosSeleccionadosIniciales,
                        formMenu.ModificadoresPlatosMenu);

                    ((frmOrders)_OrderForm).AddOrderCreadoNuevo(orderAAnhadirComandas);
                }
                else
                {
                    // Editing a committed menu with changes replaces it: the old order is removed
                    // without a message, the new one is added with the old order as reference, and
                    // the old line leaves the list. An unchanged order needs no action.
                    if (formMenu.Command == null && formMenu.HayModificaciones())
                    {
                        ((BonActions)_bon.Actions).RemoveOrder(orderTodo.Clerk, orderTodo, false, true); //mostrarmensaje false

                        ((BonActions)formOrders.Bon.Actions).AddOrderMenu(orderAAnhadirComandas, orderTodo, formMenu.ElementosSeleccionados, formMenu.ElementosSeleccionadosIniciales,
                            formMenu.ModificadoresPlatosMenu);

                        ((frmOrders)_OrderForm).AddOrderCreadoNuevo(orderAAnhadirComandas);

                        ((frmOrders)_OrderForm).RemoveOrderItem(orderTodo);
                    }
                    else if (formMenu.Command != null)
                    {
                        // A pending command is edited in place, so only its dishes and modifiers
                        // change and the fresh order from above is not added.
                        formMenu.Command.Platos = formMenu.ElementosSeleccionados;
                        formMenu.Command.ModificadoresPlatosMenu = formMenu.ModificadoresPlatosMenu;
                    }
                }
            }

            // Clears the selections on the shared form so the next Init starts from empty lists.
            formMenu.Order = null;
            formMenu.TotalesTiposPlato = null;
            formMenu.ElementosSeleccionados = null;
            formMenu.ElementosSeleccionadosIniciales = null;
            formMenu.ModificadoresPlatosMenu = null;
            formMenu.Command = null;
        }


        /// <summary>
        /// Petición de modificadores de un artículo.
        /// </summary>
        /// <param name="item">Item para el que pedimos modificadores</param>
        /// <param name="bon">Bon en el que están los pedidos</param>
        /// <param name="bonOrder">Pedido padre del modificador. Null si se crea todo ahora mismo.</param>
        /// <param name="listaModificadores">Lista de modificadores. Si es null no se usa</param>
        /// <param name="modificadoresSeleccionadosAction">If null, default action</param>
        /// <param name="celdaSeleccionadaFunc">If null, no modification items selected</param>
        public void PideModificadores(Item item, Bon bon, IBonOrder bonOrder = null,
            List<IItem> listaModificadores = null, Action<ActionResult<List<IItem>>> modificadoresSeleccionadosAction = null,
            Func<IItem, bool> celdaSeleccionadaFunc = null)
        {
            // A null bon keeps the bon from the previous call.
            if (bon != null)
                _bon = bon;

            List<Item> modificadoresOriginales;
            if (bonOrder == null)
                modificadoresOriginales = new List<Item>();
            else
            {
                // Snapshot of the modifiers already on the order, taken now; the callback compares
                // the user's final selection against it.
                modificadoresOriginales = ((OrderActions)bonOrder.Actions).GetSideOrders(true).Data.Select(x => x.Item as Item).ToList();
            }


            if (modificadoresSeleccionadosAction == null)
            {
                // Default callback applies the difference by PLU. Example: original A and B,
                // selection B and C, so A is removed, C is added and B is left alone.
                modificadoresSeleccionadosAction = delegate(ActionResult<List<IItem>> o)
                {
                    bool orderNuevo = false;

                    if (o.State == ActionResult.ActionState.Fail) return;
                    if (bonOrder == null)
                    {
                        orderNuevo = true;

                        var orderResult = item.Actions.CreateOrder(_OrderForm.LoggedInUser);
                        // If the order cannot be created the selection is discarded silently.
                        if (orderResult.State == ActionResult.ActionState.Fail) return;
                        bonOrder = orderResult.Data;
                    }
                    bonOrder.Parent = _bon;

                    //BEGIN Quitamos modificadores anteriores
                    foreach (Item m in modificadoresOriginales)
                    {
                        // check if the _modificador items still exist in the container list
                        bool sold = o.Data.Where(x => x.PLU == m.PLU).Count() > 0;
                        if (!sold)
                            ((OrderActions)bonOrder.Actions).RemoveOrderModificador(m, _bon);
                    }
                    //END Quitamos modificadores anteriores

                    //BEGIN ANHADIMOS MODIFICADOR/ES
                    foreach (Item m in o.Data)
                    {
                        bool exists = modificadoresOriginales.Where(x => x.PLU == m.PLU).Count() > 0;
                        //Si no existe el modificador
                        if (!exists)
                        {
                            // Free-text modifiers wait for keyboard input, so they are added after
                            // this callback has already added or refreshed the order; the refresh
                            // inside the keyboard callback shows them.
                            if (m.SolicitarTexto)
                            {
                                string tituloTeclado = m.Name;
                                if (string.IsNullOrEmpty(tituloTeclado))
                                    tituloTeclado = "Modificador texto libre";

                                _OrderForm.PideTeclado(tituloTeclado, "", false, true, delegate(ActionResult<string> rTxt)
                                {
                                    if (rTxt.State == ActionResult.ActionState.Ok)
                                    {
                                        ((OrderActions)bonOrder.Actions).AddOrderModificador(m, _bon, rTxt.Data);

                                        _refreshOrderProcessor(bonOrder); //Refrescamos despues de cada modificador
                                    }
                                });
                            }
                            else
                            {
                                ((OrderActions)bonOrder.Actions).AddOrderModificador(m, _bon, "");
                            }
                        } 
                    }
                    //END ANHADIMOS MODIFICADOR/ES

                    if (orderNuevo)
                    {
                        // A new order goes to the add delegate once; an existing one is marked
                        // modified with the device serial number and then refreshed.
                        if (bonOrder != null)
                            _addOrderProcessor(bonOrder);
                    }
                    else
                    {
                        ((BonActions)_bon.Actions).ModifyOrder(bonOrder, Device.SerialNumber);

                        _refreshOrderProcessor(bonOrder);
                    }
                };
            }

            if (celdaSeleccionadaFunc == null)
            {
                // Default preselection marks a list cell when its PLU matches a side order
                // currently on bonOrder; with no order, nothing is preselected.
                celdaSeleccionadaFunc = delegate(IItem o)
                {
                    if (bonOrder == null) return false;
                    if (o == null) return false;
                    IList<ISideOrder> sideOrders = ((OrderActions)bonOrder.Actions).GetSideOrders(true).Data;
                    foreach (var sideOrder in sideOrders)
                    {
                        if (sideOrder.Item == null) continue;
                        if (sideOrder.Item.PLU.Equals(o.PLU)) return true;
                    }
                    return false;
                };
            }

            // The item's own modifier group is preferred, with the shared miscellaneous modifier
            // group as fallback; both are sorted by Name.
            if (listaModificadores == null)
            {
                if (item.ModificadoresItemGroup != null) 
                    listaModificadores = item.ModificadoresItemGroup.Items.OrderBy(x => x.Name).ToList();
                else 
                    listaModificadores = ((ItemGroup)ItemGroup.GrupoModificadoresVarios).Items.OrderBy(x => x.Name).ToList();
            }

            //Pedimos los modificadores la primera vez.
            try
            {
                // Cells are labelled by Name; the chosen items come back through
                // modificadoresSeleccionadosAction.
                ListasHelper.PideListaMultiSelect<IItem>(frmModificadores.getInstancia(Device),
                    _OrderForm.LoggedInUser, item.Name, "Seleccionar modificadores",
                    listaModificadores, modificadoresSeleccionadosAction, (o) => o.Name, celdaSeleccionadaFunc);
            }
            catch (Exception ex) { CtrlError(ex); }
        }

        private void PideFormato(Item item, Point touchLocation)
        {
            try
            {
                IItemGroup itemgroup = null;

                // The format group is preferred; the modifier group is only a fallback, and
                // MakeOrder calls this only when the item has formats.
                if (item.FormatosItemGroup != null)
                    itemgroup = item.FormatosItemGroup;
                else if (item.ModificadoresItemGroup != null)
                    itemgroup = item.ModificadoresItemGroup;

                // The popup opens at the touch point and lists the group's items.
                dlgSingleSideSelection selForm = new dlgSingleSideSelection(Device, touchLocation, itemgroup);
                // Cancel and hide both lead to HandlePopUpInput, which detaches both handlers, so
                // only the first event to fire handles and destroys the popup.
                selForm.PopupCancelled += new EventHandler(selForm_PopupCancelled);
                EventHandler hiddenHandler = (object sender, EventArgs e) =>
                {
                    try
                    {
                        HandlePopUpInput(selForm);
                    }
                    catch (Exception ex) { CtrlError(ex); }
                };
                _selFormHiddenHandlers[selForm] = hiddenHandler;
                selForm.Hidden += hiddenHandler;

                // Tag carries the touched item to HandlePopUpInput.
                selForm.Tag = item;
                selForm.Show();
            }
            catch (Exception ex) { CtrlError(ex); }
        }

        void selForm_PopupCancelled(object sender, EventArgs e)
        {
            try
            {
                dlgSingleSideSelection selForm = (dlgSingleSideSelection)sender;
                HandlePopUpInput(selForm);
            }
            catch (Exception ex) { CtrlError(ex); }
        }

        /// <summary>
        /// Creates the order from the popup's selection, then unsubscribes and destroys the popup.
        /// </summary>
        private void HandlePopUpInput(dlgSingleSideSelection selForm)
        {
            Item item = (Item)selForm.Tag;

            // No selection means no order, and cleanup still runs.
            if (selForm.SelectedItem != null) // puede ser null si el articulo es un item que modifica a otro
            {
                formatos f = (selForm.SelectedItem as Item).Formato;
                // Only a selected item that has a format starts an order; otherwise nothing is
                // ordered.
                if (f != null)
                {

                    // Same pattern as the combination branch of MakeOrder, but the side order is
                    // the chosen format and combinations are offered only if that format allows
                    // them.
                    PideCombinacion(item.GetArticuloGenerico(), f, delegate(ActionResult<List<object>> combinaciones)
                    {
                        if (combinaciones.State == ActionResult.ActionState.Fail) return;

                        IBonOrder order = null;
                        var orderResult = item.Actions.CreateOrder(_OrderForm.LoggedInUser);
                        if (orderResult.State == ActionResult.ActionState.Ok) order = orderResult.Data;

                        var sideOrderResult = selForm.SelectedItem.Actions.CreateSideOrder(_OrderForm.LoggedInUser);
                        if (order != null && sideOrderResult.State == ActionResult.ActionState.Ok)
                            if (((OrderActions)order.Actions).AddOrderFormato(sideOrderResult.Data, _bon, combinaciones.Data).State == ActionResult.ActionState.Fail)
                                order = null;

                        if (order != null)
                            _addOrderProcessor(order);
                    });
                }
            }
            // Detaches both handlers before Destroy so a late event cannot reach a destroyed form.
            selForm.PopupCancelled -= selForm_PopupCancelled;
            EventHandler hiddenHandler;
            if (_selFormHiddenHandlers.TryGetValue(selForm, out hiddenHandler))
            {
                selForm.Hidden -= hiddenHandler;
                _selFormHiddenHandlers.Remove(selForm);
            }
            selForm.Destroy();
        }

        public void PideCombinacion(articulo_generico articulo, formatos formato, Action<ActionResult<List<object>>> callbackItemsSeleccionados)
        {
        	if (articulo == null) throw new ArgumentNullException("articulo");

			// "N" never prompts. Without a format, "H" always prompts and other types prompt
			// unless Desglose is 0 or SolicitarCombinaciones is N or C in any case. With a format,
			// only PuedeCombinarse "S" prompts. Example: type "S", Desglose 2,
			// SolicitarCombinaciones "s" prompts; Desglose 0 does not.
			bool pedirCombinado = false;
			if (articulo.TipoCombinado != "N")
			{
				if (formato == null)
				{
                    if (articulo.TipoCombinado == "H")
					{
						pedirCombinado = true;
					}
					else
					{
						pedirCombinado = true;
						//Si el combinado es de tipo S Único no lo pedimos.
						if (articulo.Desglose == 0)
						{
							pedirCombinado = false;
						}
						   if (articulo.SolicitarCombinaciones.ToUpper() == "N" || articulo.SolicitarCombinaciones.ToUpper() == "C")
						   {
							   pedirCombinado = false;
						   }
					}
				}
				else
				{
					if (formato.PuedeCombinarse == "S")
						pedirCombinado = true;
				}
			}

			if (pedirCombinado)
			{
                // Combinations are loaded for the generic article and the sale point of _bon's
                // ticket, so _bon must already be set.
                List<object> combinaciones = articulo_generico.GetCombinaciones(articulo.idArticuloGenerico, _bon.Ticket.PuntoVenta, "");

				// Each option is labelled by its dynamic descripcion property. articulo.Minimo
				// (converted with fallback 0) and articulo.Desglose are passed as the last two
				// arguments.
				ListasHelper.PideListaMultiSelect<object>(dlgSelectTable.getInstancia(Device, true), _OrderForm.LoggedInUser, "Combinaciones",
					(articulo.Descripcion),
					combinaciones, x => callbackItemsSeleccionados(x), x => ((dynamic)x).descripcion, null, AccesoDatos.ToInt(articulo.Minimo, 0), articulo.Desglose);
			}
			else
			{
				// Without a prompt the callback runs at once with Ok and null data, so callers
				// still create the order, just with no combinations.
				callbackItemsSeleccionados(new ActionResult<List<object>>(null, ActionResult.ActionState.Ok));
			}
        }

        /// <summary>
        /// Climbs the parent chain while the parent is another order, then reports whether the
        /// topmost order has a parent. Example: side order to order to bon gives true; an order
        /// whose Parent is null gives false.
        /// </summary>
        public static bool IsOrderCommitted(IOrder order)
        {
            IOrder o = order;
            while (o.Parent is IOrder)
            {
                o = (IOrder)o.Parent;
            }
            if (o.Parent == null) return false;
            else return true;
        }

        /// <summary>
        /// Detaches itself, passes the form's order to the add delegate if there is one, and
        /// destroys the form.
        /// </summary>
        private void mods_Hidden(object sender, EventArgs e)
        {
            frmModifiers frmMods = (frmModifiers)sender;
            frmMods.Hidden -= new EventHandler(mods_Hidden);

            if (frmMods.Order != null)
            {
                _addOrderProcessor(frmMods.Order);
            }
            frmMods.Destroy();
        }

        /// <summary>
        /// Hands the exception to BusinessForm.CtrlError together with this processor's device.
        /// </summary>
        protected void CtrlError(Exception ex)
        {
            BusinessForm.CtrlError(Device, ex);
        }


    }
}
