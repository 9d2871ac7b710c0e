/*
 * Collects pending changes to one order line as a list of command objects and hands them to a
 * processor delegate only when CommitOrder runs. The modifier and menu-dish add and remove methods
 * first look in that pending list for an opposite command on the same item ID. They cancel or
 * reduce it, so an add followed by a matching remove leaves nothing to process. Only what cannot
 * be netted becomes a new command or touches the persisted lines in _order.Orders. Reads such as
 * GetSideOrders merge the pending commands with the persisted lines, and changes to the pending
 * list are made while holding a lock on the list itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.ObjectValidation;
using GALVONIA.POS.BusinessLayer.DataAccess;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.VO.BusinessLayer.Commands;
using System.Collections;

namespace GALVONIA.VO.BusinessLayer.Actions
{
    public class OrderActions : IOrderActions
    {

        private Order _order;
        private CommandFactory _cmdFactory;
        /// <summary>
        /// Delegate that receives the whole pending list in CommitOrder; within this class it is
        /// the only call that carries out the queued commands.
        /// </summary>
        private BonActions.ProcessCommands _cmdProcessor;
        /// <summary>
        /// Supplies the price calculation used by GetPrice and may leave ProcessOrderPrice
        /// unassigned.
        /// </summary>
        private ICallbackProvider _callbackProvider;

        //Guardamos aquí los comandos que representan las últimas acciones llevadas contra la linea

        private List<ICommand> _currentCommands = new List<ICommand>(4);

        protected internal OrderActions(IOrder order, CommandFactory cmdFactory, BonActions.ProcessCommands cmdProcessor,
            ICallbackProvider callbackProvider)
        {
            // Converted with as, so _order is null when the given IOrder is not an Order.
            _order = order as Order;
            _cmdFactory = cmdFactory;
            _cmdProcessor = cmdProcessor;
            _callbackProvider = callbackProvider;
        }

        public ActionResult<decimal> GetPrice()
        {
            // Pricing is delegated entirely to the callback; without one the result is NotOK with
            // a price of zero instead of an exception.
            if (_callbackProvider.ProcessOrderPrice != null)
                return _callbackProvider.ProcessOrderPrice(_order);
            else
                return new ActionResult<decimal>(decimal.Zero, ActionResult.ActionState.NotOK, "Callback not assigned for IOrderActions.GetPrice");
        }

        public ActionResult AddOrderFormato(ISideOrder order, Bon bon, List<Object> combinaciones)
        {
            AddFormatoLineaCommand cmd;

            // A formato line is queued only when the side order's item, cast to Item, has a
            // Formato; otherwise NotOK is returned and nothing is queued or changed.
            if (((Item)order.Item).Formato != null)
                cmd = new AddFormatoLineaCommand();
            else
                return new ActionResult(ActionResult.ActionState.NotOK);


            cmd.bon = bon;
            cmd.Order = order;
            cmd.Receiver = _order;

            //Añadir combinaciones obligatorias
            if (combinaciones != null)
            {
                // Each call replaces _order.Combinaciones with a fresh list sized to the input, so
                // earlier combinations are dropped; a null argument leaves the current list
                // untouched.
                _order.Combinaciones = new List<Object>(combinaciones.Count);

                // Each entry is handled dynamically: it must expose an idArticuloGenerico
                // convertible to int, and its Item property is filled by looking that number up as
                // a string key in the master data, e.g. 57 becomes "57".
                foreach (dynamic id in combinaciones)
                {
                    id.Item = BusinessFacade.Instance.MasterData.GetItem(((int)id.idArticuloGenerico).ToString()) as Item;
                    _order.Combinaciones.Add(id);
                }
            }


            // The command is only queued here; nothing reaches the order until CommitOrder passes
            // the list to the processor.
            lock (_currentCommands)
            {
                _currentCommands.Add(cmd);
            }

            return ActionResult.OK;
        }

        public ActionResult AddOrderCombinado(ISideOrder order, Bon bon, List<Object> combinaciones)
        {
            AddLineaCombinacionesCommand cmd = new AddLineaCombinacionesCommand();

            cmd.bon = bon;
            cmd.Order = order;
            cmd.Receiver = _order;

            //Añadir combinaciones obligatorias
            if (combinaciones != null)
            {
                // Same combination loading as AddOrderFormato, but here the command is queued
                // whether or not the item has a Formato.
                _order.Combinaciones = new List<Object>(combinaciones.Count);

                foreach (dynamic o in combinaciones)
                {
                    o.Item = BusinessFacade.Instance.MasterData.GetItem(((int)o.idArticuloGenerico).ToString()) as Item;
                    _order.Combinaciones.Add(o);
                }

            }


            lock (_currentCommands)
            {
                _currentCommands.Add(cmd);
            }

            return ActionResult.OK;
        }

        public ActionResult<ISideOrder> AddOrderCombinacion(Item item, Bon bon, decimal aumentoPrecio)
        {
            ActionResult<ISideOrder> res = new ActionResult<ISideOrder>(ActionResult.ActionState.OK);
            // The result returned is whatever CreateSideOrder gives back. The new line always gets
            // quantity 1, and the price increase travels with the command, which, unlike the other
            // add commands here, is given no bon.
            res = item.Actions.CreateSideOrder(bon.Clerk);
            ISideOrder linea = res.Data;
            linea.Quantity = 1;

            AddCombinacionCommand cmd = new AddCombinacionCommand();
            cmd.Order = linea;
            cmd.Receiver = _order;
            cmd.AumentoPrecio = aumentoPrecio;

            lock (_currentCommands)
            {
                _currentCommands.Add(cmd);
            }

            return res;
        }
		
		public ActionResult<ISideOrder> ModificaModificadoresPlatoMenu(Bon bon, Item plato, ModificadoresPlato modificadoresPlato) 
		{
			ActionResult<ISideOrder> res = new ActionResult<ISideOrder>(ActionResult.ActionState.OK);
			if (res.State == ActionResult.ActionState.OK)
            {
                // The command receives this whole order as OrderMenu plus the dish and its
                // modifiers; the returned result carries no side order.
                ModificaModificadoresPlatoMenuCommand cmd = new ModificaModificadoresPlatoMenuCommand();
                cmd.bon = bon;
                cmd.OrderMenu = _order;
                cmd.Plato = plato;
				cmd.ModificadoresPlatoMenu = modificadoresPlato;

                lock (_currentCommands)
                {
                    _currentCommands.Add(cmd);
                }
            }
			
			return res;
		}

        public ActionResult<ISideOrder> AddOrderModificador(Item item, Bon bon, string textoSolicitado)
        {
            ActionResult<ISideOrder> res = new ActionResult<ISideOrder>(ActionResult.ActionState.OK);
            // Takes a snapshot of pending delete commands so matching ones can be removed from
            // _currentCommands while looping.
            var removeCmds = _currentCommands.Where(x => x is BorrarModificadorCommand).ToList();

            
            lock (_currentCommands)
            {
                foreach (var cmd in removeCmds)
                {
                    // A pending delete of the same item ID is cancelled instead of adding a new
                    // line: the deleted line is handed back and textoSolicitado is not applied to
                    // it.
                    if (((IHasOrder)cmd).Order.Item.ID.Equals(item.ID))
                    {
						_currentCommands.Remove(cmd);
                        res.Data = (ISideOrder)((IHasOrder)cmd).Order;
						return res;
                        
                    }
                }
            }

            // Otherwise a new line with quantity 1 and the requested free text is created for the
            // clerk on the bon.
            res = item.Actions.CreateSideOrder(bon.Clerk);

            SideOrder linea = (SideOrder)res.Data;
            linea.Quantity = 1;
            linea.TextoLibre = textoSolicitado;

            // The add command is queued only if the line was created successfully.
            if (res.State == ActionResult.ActionState.OK)
            {
                AddModificadorLineaCommand cmd = new AddModificadorLineaCommand();
                cmd.bon = bon;
                cmd.Order = linea;
                cmd.Receiver = _order;
                cmd.TextoSolicitado = textoSolicitado;

                lock (_currentCommands)
                {
                    _currentCommands.Add(cmd);
                }
            }

            return res;
        }

        public ActionResult RemoveOrderModificador(Item item, Bon bon)
        {
            // Mirror of AddOrderModificador: a not-yet-committed add for the same item ID is
            // simply dropped and needs no command of its own.
            var removeCmds = _currentCommands.Where(x => x is AddModificadorLineaCommand).ToList();

            lock (_currentCommands)
            {
                foreach (var cmd in removeCmds)
                {
                    if (((IHasOrder)cmd).Order.Item.ID.Equals(item.ID))
                    {
                        _currentCommands.Remove(cmd);
                        return ActionResult.OK;
                    }
                }
            }

            // With no pending add to cancel, the persisted side lines for this item are looked up.
            List<ISideOrder> lines = _order.Orders.Where(o => o is ISideOrder && o.Item.ID.Equals(item.ID)).Select(o => o as ISideOrder).ToList();

            // Only the first matching persisted line is handled, because the loop returns after
            // it; it is taken off the order at once while the delete command waits for
            // CommitOrder.
            foreach (ISideOrder soLine in lines)
            {
                _order.RemoveSideOrder(soLine);

                BorrarModificadorCommand cmd = new BorrarModificadorCommand();
                cmd.bon = bon;
                cmd.Order = soLine;
                cmd.Receiver = _order;

                lock (_currentCommands)
                {
                    _currentCommands.Add(cmd);
                }

                return ActionResult.OK;
            }

            // NotOK when the item has neither a pending add nor a persisted line.
            return new ActionResult(ActionResult.ActionState.NotOK);
        }

        public ActionResult<ISideOrder> AddOrderPlatoMenu(Item item, float cantidad, Bon bon)
        {
            ActionResult<ISideOrder> res = new ActionResult<ISideOrder>(ActionResult.ActionState.OK);
            float qty = cantidad;
            var removeCmds = _currentCommands.Where(x => x is BorrarPlatoMenuCommand).ToList();

            lock (_currentCommands)
            {
                foreach (var cmd in removeCmds)
                {
                    if (((IHasOrder)cmd).Order.Item.ID.Equals(item.ID))
                    {
                        // Data points at the deleted line whose removal was reduced or cancelled;
                        // it is replaced below if a new line is created.
                        res.Data = (ISideOrder)((IHasOrder)cmd).Order;

                        // Quantities are netted against pending deletes of the same dish. Adding 3
                        // while a delete of 2 is pending cancels that delete and leaves qty 1 for
                        // a new line. Adding 1 while a delete of 3 is pending shrinks that delete
                        // to 2 and leaves qty at -2, so no new line is made.
                        if (qty >= ((IHasOrder)cmd).Order.Quantity)
                        {
                            qty -= ((IHasOrder)cmd).Order.Quantity;
                            _currentCommands.Remove(cmd);
                        }
                        else if (qty > 0)
                        {
                            float cant = qty;
                            qty -= ((IHasOrder)cmd).Order.Quantity;
                            ((IHasOrder)cmd).Order.Quantity -= cant;
                        }
                    }
                }
            }

            // Only a positive remainder creates a new line, with exactly that quantity.
            if (qty > 0)
            {
                res = item.Actions.CreateSideOrder(bon.Clerk);
                ISideOrder linea = res.Data;
                linea.Quantity = qty;

                if (res.State == ActionResult.ActionState.OK)
                {
                    AddPlatoMenuCommand cmd = new AddPlatoMenuCommand();
                    cmd.bon = bon;
                    cmd.Order = linea;
                    cmd.Receiver = _order;

                    lock (_currentCommands)
                    {
                        _currentCommands.Add(cmd);
                    }
                }
            }

            return res;
        }

        public ActionResult RemoveOrderPlatoMenu(Item item, float cantidad, Bon bon)
        {
            float qty = cantidad;
            // Pending adds of the same dish are consumed first, with the same netting as
            // AddOrderPlatoMenu.
            var removeCmds = _currentCommands.Where(x => x is AddPlatoMenuCommand).ToList();

            lock (_currentCommands)
            {
                foreach (var cmd in removeCmds)
                {
                    if (((IHasOrder)cmd).Order.Item.ID.Equals(item.ID))
                    {
                        if (qty >= ((IHasOrder)cmd).Order.Quantity)
                        {
                            qty -= ((IHasOrder)cmd).Order.Quantity;
                            _currentCommands.Remove(cmd);
                        }
                        else if (qty > 0)
                        {
                            float cant = qty;
                            qty -= ((IHasOrder)cmd).Order.Quantity;
                            ((IHasOrder)cmd).Order.Quantity -= cant;
                        }
                    }
                }
            }

            // Whatever quantity the pending adds did not absorb is taken from the persisted lines
            // of the same item.
            if (qty > 0)
            {
                var linesSideOrdersPersistidos = _order.Orders.Where(o => o is ISideOrder && o.Item.ID.Equals(item.ID))
                    .Select(o => o as ISideOrder).ToList();

                foreach (ISideOrder soLine in linesSideOrdersPersistidos)
                {
                    // A persisted line fully covered by the remaining quantity is removed from the
                    // order now and a delete command is queued. A partly covered one just has its
                    // quantity lowered in place, with no command. With lines of 2 and 2, removing
                    // 3 removes the first and leaves the second at 1.
                    if (qty >= soLine.Quantity)
                    {
                        qty -= soLine.Quantity;
                        _order.RemoveSideOrder(soLine);

                        BorrarPlatoMenuCommand cmd = new BorrarPlatoMenuCommand();
                        cmd.bon = bon;
                        cmd.Order = soLine;
                        cmd.Receiver = _order;

                        lock (_currentCommands)
                        {
                            _currentCommands.Add(cmd);
                        }

                    }
                    else if (qty > 0)
                    {
                        float cant = qty;
                        qty -= soLine.Quantity;
                        soLine.Quantity -= cant;
                    }
                }
            }




            // Returns OK even when nothing matched the item.
            return ActionResult.OK;
        }


        /// <summary>
        /// Añade una sublínea (formato) a la línea con el comando de la factoría; se graba en el CommitOrder.
        /// </summary>
        public ActionResult AddOrder(ISideOrder order)
        {
            // The factory decides which concrete add command is used.
            IAddSubOrderCmd cmd = _cmdFactory.CreateAddSubOrderCmd();
            cmd.Order = order;
            cmd.Receiver = _order;
            // Only commands implementing IAddSubLineaCommand get a bon, taken from the order's
            // parent; as yields null when the parent is not a Bon.
            if (cmd is IAddSubLineaCommand)
                ((IAddSubLineaCommand)cmd).bon = _order.Parent as Bon;

            lock (_currentCommands)
            {
                _currentCommands.Add(cmd);
            }

            return ActionResult.OK;
        }

        /// <summary>
        /// Quita una sublínea añadida con AddOrder y aún no grabada.
        /// </summary>
        public ActionResult RemoveOrder(ISideOrder order)
        {
            lock (_currentCommands)
            {
                // Matches by the same side-order reference that was passed to AddOrder; only the
                // first such pending add is removed, and persisted lines are never touched.
                var cmd = _currentCommands.OfType<IAddSubOrderCmd>().FirstOrDefault(c => c.Order == order);
                if (cmd == null)
                    return new ActionResult(ActionResult.ActionState.NotOK);
                _currentCommands.Remove(cmd);
            }

            return ActionResult.OK;
        }

        /// <summary>
        /// Returns the live pending list, not a copy, so callers can see and change it outside the
        /// lock.
        /// </summary>
        public List<ICommand> Commands { get { return _currentCommands; } }

        public virtual ActionResult<IList<ISideOrder>> GetCurrentOrders()
        {
            ActionResult<IList<ISideOrder>> res = new ActionResult<IList<ISideOrder>>(ActionResult.ActionState.OK);

            lock (_currentCommands)
            {
                // Passes null for the persisted lines, so only the pending commands are supplied.
                res.Data = BonActions.GetOrdersFromCommands<ISideOrder, IAddSubOrderCmd, ICancelSubOrder>(_currentCommands, null);
            }

            return res;
        }


        public ActionResult<IList<ISideOrder>> GetSideOrders(bool incluirOrdersPersistidos = true)
        {
            ActionResult<IList<ISideOrder>> res = new ActionResult<IList<ISideOrder>>(ActionResult.ActionState.OK);

            List<ISideOrder> persistedOrders = new List<ISideOrder>();

            // When persisted lines are excluded, an empty list rather than null is passed on.
            if (incluirOrdersPersistidos)
            {
                persistedOrders = _order.Orders
                   .Where(o => o is ISideOrder)
                   .Select(o => o as ISideOrder)
                   .ToList();
            }

            lock (_currentCommands)
            {
                res.Data = BonActions
                    .GetOrdersFromCommands<ISideOrder, IAddSubOrderCmd, ICancelSubOrder>(_currentCommands, persistedOrders);
            }

            return res;
        }

        public ActionResult CommitOrder()
        {
            lock (_currentCommands)
            {
                // The processor runs under the lock and the list is cleared only after it returns;
                // if it throws, the commands stay pending.
                _cmdProcessor(_currentCommands);
                _currentCommands.Clear();
            }

            return ActionResult.OK;
        }
    }
}
