/*
 * Collects the edits to one bon as a queue of pending command objects and hands them to a
 * processing delegate when they are committed. The add, modify and move methods each build a
 * command, point it at the bon and append it to a shared list under a lock. RemoveOrder first
 * withdraws matching commands that are still pending, and only queues a deletion when the order
 * already exists on the bon. CommitOrder passes the queue to the delegate and then clears it,
 * while CancelOrders discards it. Pricing and billing go to callbacks, and table moves and closing
 * act directly on the bon's ticket and account.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;
using ActionState = GALVONIA.POS.BusinessLayer.ActionResult.ActionState;

namespace GALVONIA.VO.BusinessLayer.Actions
{
    /// <summary>
    /// Nothing queued here reaches the bon until CommitOrder runs, so callers must commit after
    /// queuing changes.
    /// </summary>
    public class BonActions : IBonActions
    {
        public delegate void ProcessCommands(IList<ICommand> cmds);

        /// <summary>
        /// Held as the concrete Bon type because several methods need its Ticket and Account
        /// members.
        /// </summary>
        GALVONIA.VO.BusinessLayer.Objects.Bon _bon;
        CommandFactory _cmdFactory;
        ProcessCommands _cmdProcessor;
        ICallbackProvider _callbackProvider;
        /// <summary>
        /// Pending commands in the order they were queued; every method that changes it takes a
        /// lock on the list itself.
        /// </summary>
        List<ICommand> _currentCommands = new List<ICommand>(25);

        protected internal BonActions(IBon bon, CommandFactory cmdFactory, ProcessCommands cmdProcessor,
            ICallbackProvider callbackProvider)
        {
            // The cast throws InvalidCastException if the IBon passed in is not this layer's Bon.
            _bon = (GALVONIA.VO.BusinessLayer.Objects.Bon)bon;
            _cmdFactory = cmdFactory;
            _cmdProcessor = cmdProcessor;
            _callbackProvider = callbackProvider;
        }	
        /// <summary>
        /// Price calculation is delegated to the callback provider; both a missing callback and an
        /// exception thrown by it become an Error result with a price of zero.
        /// </summary>
        public virtual ActionResult<decimal> GetPrice()
        {
            try
            {
                if(_callbackProvider.ProcessBonPrice != null)
                    return _callbackProvider.ProcessBonPrice(_bon);
            }
            catch(Exception ex)
            {
                return new ActionResult<decimal>(decimal.Zero, ActionState.Error, "Exception in price processing callback", "Exception", ex);
            }
            return new ActionResult<decimal>(decimal.Zero, ActionState.Error, "No valid price processing callback assigned.");
        }

        /// <summary>
        /// Only queues the order, and the line is not created until CommitOrder.
        /// </summary>
        public virtual GALVONIA.POS.BusinessLayer.ActionResult AddOrder(IBonOrder order)
        {
            IAddOrderToBonCmd myAdd = _cmdFactory.CreateAddOrderToBonCmd();
            myAdd.Order = order;
            myAdd.Receiver = _bon;

            lock (_currentCommands)
            {
                _currentCommands.Add(myAdd);
            }
            return ActionResult.OK;
        }

        /// <summary>
        /// Queues a menu line along with the dish selection before and after editing and the
        /// per-dish modifiers, so the command can work out what changed.
        /// </summary>
        public GALVONIA.POS.BusinessLayer.ActionResult
            AddOrderMenu(IBonOrder order, IBonOrder orderOriginal,
                Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> platos,
                Dictionary<ItemGroupTipoPlatoMenu, Dictionary<Item, decimal>> platosIniciales,
                Dictionary<Item, ModificadoresPlato> modificadoresPlatoMenu)
        {
            AddLineaMenuCommand myAdd = new AddLineaMenuCommand();
            myAdd.Order = order;
            myAdd.Receiver = _bon;
            myAdd.Platos = platos;
            myAdd.OrderOriginal = orderOriginal;
            myAdd.PlatosIniciales = platosIniciales;
            myAdd.ModificadoresPlatosMenu = modificadoresPlatoMenu;
            lock (_currentCommands)
            {
                _currentCommands.Add(myAdd);
            }
            return POS.BusinessLayer.ActionResult.OK;
        }

        /// <summary>
        /// Keeps at most one pending modification per order, comparing orders with Equals; a repeat
        /// call, even with a different device serial number, leaves the first command unchanged and
        /// still returns OK.
        /// </summary>
        public virtual GALVONIA.POS.BusinessLayer.ActionResult ModifyOrder(IBonOrder order, int deviceSerialNumber)
        {
            ModificaLineaCommand myModify = new ModificaLineaCommand();
            myModify.Bon = _bon;
            myModify.Order = order;
            myModify.deviceSerialNumber = deviceSerialNumber;
            lock (_currentCommands)
            {
                // first check if the same command is present
                // if so, dont add it again
                int count = _currentCommands.Where(c => c is IModificaLineaCommand  
                    && ((c as IModificaLineaCommand).Order).Equals(order) ).Count();
                if(count == 0)
                    _currentCommands.Add(myModify);
            }
            ActionResult r = ActionResult.OK;
            return r;
        }
        /// <summary>
        /// Removal works in two stages: first it withdraws any pending add, modify or cancel
        /// commands for the order, then it looks for the order among the bon's committed orders and
        /// queues a deletion if the checks pass.
        /// </summary>
        public virtual GALVONIA.POS.BusinessLayer.ActionResult RemoveOrder(
            GALVONIA.POS.BusinessLayer.IClerk clerk, IBonOrder order, bool removeEqualOrdersOnly,
            bool allowCancellation)
        {
            lock (_currentCommands)
            {
                bool allowed = false;
                //is the command currently in the pipe?
                //if yes, remove it instead of adding a deleting command

                for (int i = 0; i < _currentCommands.Count; i++ )
                {
                    // The add, modify and cancel branches all call Order on this cast, so each of
                    // those command types is expected to implement IHasOrder.
                    IHasOrder hO = _currentCommands[i] as IHasOrder;
                    if (_currentCommands[i] is IAddOrderToBonCmd)
                    {
                        if (hO.Order.Equals(order))
                        {
                            _currentCommands.RemoveAt(i);
                            // Stepping back after RemoveAt keeps the next command, which has
                            // shifted into slot i, from being skipped.
                            i--;
                            // Only withdrawing a pending add sets this flag, because the line was
                            // never created; withdrawing a modify or cancel still lets the
                            // deletion below be queued.
                            allowed = true;
                        }
                    }
                    else if (_currentCommands[i] is IModificaLineaCommand)
                    {
                        if (hO.Order.Equals(order))
                        {
                            _currentCommands.RemoveAt(i);
                            i--;
                        }
                    }
                    else if (_currentCommands[i] is ICancelOrderFromBonCmd)
                    {
                        if (hO.Order.Equals(order))
                        {
                            _currentCommands.RemoveAt(i);
                            i--;
                        }
                    }
                }
                if (allowed) // Se ha eliminado la nueva línea del comando que contendra la cancelación que estaba
                    // pendiente de procesarse en el cmd queue. En este caso no es necesario almacenar la cancelación
                    // en la cmd queue ya que la línea no se habrá creado en el TpvErp.
                    return POS.BusinessLayer.ActionResult.OK;

                ReadOnlyCollection<IOrder> orders;
                orders = _bon.Orders;
                // Both locks are held here, the command list first and the orders second, so the
                // scan sees a stable orders list.
                lock (orders)
                {
                    for (int i = 0; i < orders.Count; i++)
                    {
                        // If no committed order matches, the method falls through and returns OK
                        // without queuing anything.
                        if (orders[i].Equals(order))
                        {
                            //realizar las comprobaciones a SQL de si se pueden borrar las líneas
                            bool permitido = allowCancellation;
                            string mensaje = "";
                            if (permitido)
                            {
                                // The deletion check runs only when the caller allows
                                // cancellation; when it refuses, mensaje carries the reason back
                                // in the error result.
                                permitido = ((BonOrder)order).LineaTicket.PermitirBorrarLinea(ref mensaje, ((Account)_bon.Account).CamareroActual);
                            }
                            if (permitido)
                            {
                                BorrarLineaTicketCommand myCancellationCmd = (BorrarLineaTicketCommand)_cmdFactory.CreateCancelOrderFromBonCmd();
                                // The deletion is queued only if the item can create an order for
                                // this clerk; otherwise an Error with no message is returned.
                                ActionResult<IBonOrder> result = order.Item.Actions.CreateOrder(clerk);
                                if (result.State == ActionState.OK)
                                {
                                    // The command is given the instance stored on the bon rather
                                    // than the caller's argument, which only needs to be Equal to
                                    // it.
                                    myCancellationCmd.Order = orders[i];
                                    myCancellationCmd.CancelledOrder = myCancellationCmd.Order;
                                    myCancellationCmd.Receiver = _bon;
                                    _currentCommands.Add(myCancellationCmd);
                                    return POS.BusinessLayer.ActionResult.OK;
                                }
                                return new GALVONIA.POS.BusinessLayer.ActionResult(ActionState.Error);
                            }
                            else
                            {
                                GALVONIA.POS.BusinessLayer.ActionResult r = new GALVONIA.POS.BusinessLayer.ActionResult(ActionState.Error);
                                r.ErrorMessage = mensaje;
                                return r;
                            }
                        }
                    }
                }
            }
            return POS.BusinessLayer.ActionResult.OK;
        }

        /// <summary>
        /// Moves every order to the target bon, commits those moves, flags the ticket for export on
        /// save and closes this bon.
        /// </summary>
        public GALVONIA.POS.BusinessLayer.ActionResult MoveTo(GALVONIA.POS.BusinessLayer.IClerk clerk, IBon target)
        {
            foreach (IBonOrder order in _bon.Orders)
            {
                _bon.Actions.MoveOrderTo(clerk, target, order);
            }
            _bon.Actions.CommitOrder();
            _bon.Ticket.exportarAlGrabar = true;
            _bon.Actions.CloseBon(clerk);
            return GALVONIA.POS.BusinessLayer.ActionResult.OK;
        }

        public GALVONIA.POS.BusinessLayer.ActionResult MoveTo(GALVONIA.POS.BusinessLayer.IClerk clerk, IAccount target)
        {
            string mensaje = "";
            // Changes the ticket's table to the account number, converted to an int with 0 as the
            // fallback; on failure the error carries the message from CambiarMesa.
            if (_bon.Ticket.CambiarMesa(Lantavia.fo.AccesoDatos.ToInt(target.Number, 0), out mensaje, 0))
            {
                // Compares references so the account is reassigned only when a different object
                // was passed.
                if ((object)_bon.Account != (object)target)
                    _bon.Account = target;
                return GALVONIA.POS.BusinessLayer.ActionResult.OK;
            }
            return new GALVONIA.POS.BusinessLayer.ActionResult(GALVONIA.POS.BusinessLayer.ActionResult.ActionState.Error, mensaje);

        }

        public GALVONIA.POS.BusinessLayer.Generic.ActionResult<IBon> JuntarMesas(GALVONIA.POS.BusinessLayer.IClerk clerk, ICollection<IBon> bons)
        {
            return new ActionResult<IBon>(null, ActionState.Error, "Función no implementada");
        }

        public GALVONIA.POS.BusinessLayer.ActionResult MoveOrderTo(GALVONIA.POS.BusinessLayer.IClerk clerk, IBon target, IBonOrder order)
        {
            // With no quantity given, the whole quantity of the order is moved.
            return MoveOrderTo(clerk, target, order, order.Quantity);
        }

        public virtual GALVONIA.POS.BusinessLayer.ActionResult MoveOrderTo(GALVONIA.POS.BusinessLayer.IClerk clerk, IBon target, IBonOrder order, float quantity)
        {
            // Compares references: moving to the same bon instance queues nothing and returns an
            // Error.
            if ((object)target != (object)_bon)
            {
                IMoveOrderFromToBonCmd myCmd = _cmdFactory.CreateMoverOrderFromToBonCmd();
                myCmd.Order = order;
                myCmd.Receiver = target;
                myCmd.Source = _bon;
                myCmd.Quantity = quantity;
                lock (_currentCommands)
                {
                    _currentCommands.Add(myCmd);
                }
                return POS.BusinessLayer.ActionResult.OK;
            }

            return new POS.BusinessLayer.ActionResult(POS.BusinessLayer.ActionResult.ActionState.Error,
                "Source and target bon can not be equal. Nothing have been done");
            
        }

        /// <summary>
        /// Replays commands in order: an add command appends its order, a cancel command removes
        /// the first equal order if present, and every other command is skipped. For example, [Add
        /// A, Add B, Cancel A] gives [B]. If currentOrders is passed in, that list is changed and
        /// returned.
        /// </summary>
        internal static IList<ORDER_TYPE> GetOrdersFromCommands<ORDER_TYPE, ADDORDER_CMD_TYPE, CANCELORDER_CMD_TYPE>(IList<ICommand> commands,
            IList<ORDER_TYPE> currentOrders = null)
            where ORDER_TYPE : IOrder
            where ADDORDER_CMD_TYPE : IHasOrder
            where CANCELORDER_CMD_TYPE : IHasOrder
        {
            if (currentOrders == null)
                currentOrders = new List<ORDER_TYPE>(commands.Count);

            foreach (ICommand cmd in commands)
            {
                if (cmd is ADDORDER_CMD_TYPE)
                {
                    IHasOrder item = (IHasOrder)cmd;
                    currentOrders.Add((ORDER_TYPE)item.Order);
                }
                else if (cmd is CANCELORDER_CMD_TYPE)
                {
                    IHasOrder item = (IHasOrder)cmd;
                    if (currentOrders.Contains((ORDER_TYPE)item.Order))
                        currentOrders.Remove((ORDER_TYPE)item.Order);
                }
            }
            return currentOrders;
        }

        /// <summary>
        /// Covers only orders added by pending commands, not orders already committed to the bon.
        /// </summary>
        public virtual ActionResult<IList<IBonOrder>> GetCurrentOrders()
        {
            ActionResult<IList<IBonOrder>> r 
                = new ActionResult<IList<IBonOrder>>(ActionState.OK);

            lock (_currentCommands)
            {
                r.Data = GetOrdersFromCommands<IBonOrder, IAddOrderToBonCmd, ICancelOrderFromBonCmd>(_currentCommands);
            }
            return r;
        }

        /// <summary>
        /// Returns the internal list itself rather than a copy, so any changes the caller makes
        /// alter the pending queue.
        /// </summary>
        public List<ICommand> GetCommands()
        {
            return _currentCommands;
        }

        public virtual GALVONIA.POS.BusinessLayer.ActionResult CommitOrder()
        {
            lock (_currentCommands)
            {
                // The delegate gets the live list, which is emptied as soon as it returns, so it
                // must use the commands before returning.
                _cmdProcessor(_currentCommands);
                _currentCommands.Clear();
            }
            return POS.BusinessLayer.ActionResult.OK;
        }

        public virtual GALVONIA.POS.BusinessLayer.ActionResult CancelOrders()
        {
            lock (_currentCommands)
            {
                _currentCommands.Clear();
            }
            return POS.BusinessLayer.ActionResult.OK;
        }

        /// <summary>
        /// The default result is an Error, which is replaced only when a ProcessBill callback is
        /// assigned.
        /// </summary>
        public GALVONIA.POS.BusinessLayer.ActionResult
            ProcessBill(GALVONIA.POS.BusinessLayer.IClerk clerk, IList<IBonPayment> payments)
        {
            ActionResult r = new ActionResult(ActionState.Error,
                "ProcessBill callback was not assigned but bon.Close have been called.");

            if(_callbackProvider.ProcessBill != null)
                r = _callbackProvider.ProcessBill(clerk, _bon, payments);
            return r;
        }

        public GALVONIA.POS.BusinessLayer.ActionResult
            ProcessBill(GALVONIA.POS.BusinessLayer.IClerk clerk,
                        IList<Order> orders,
                        Lantavia.fo.Tablas.formaspago forma_pago, int deviceSNR,  out bool ticketCerradoCompletamente)
        {
            // Only reports, through the out flag, whether the ticket's Cerrado value is 1; the
            // result is OK either way.
            ticketCerradoCompletamente=false;
            if (_bon.Ticket.Cerrado == 1)
                ticketCerradoCompletamente = true;

            return POS.BusinessLayer.ActionResult.OK;
        }

        /// <summary>
        /// Closes the bon and then removes it from its account's open bon list under a lock on that
        /// list; any exception becomes an Error result carrying the exception text.
        /// </summary>
        public GALVONIA.POS.BusinessLayer.ActionResult CloseBon(GALVONIA.POS.BusinessLayer.IClerk clerk)
        {
            ActionResult<IBon> r = new ActionResult<IBon>(ActionState.OK);
            try
            {
                _bon.Close();

                Account a = _bon.Account as Account;
                // The open list is left untouched when the bon's account is not this layer's
                // Account type.
                if (a != null)
                {
                    lock (a.OpenBonList)
                    {
                        a.OpenBonList.Remove(_bon);
                    }
                }
            }
            catch (Exception e)
            {
                r = new ActionResult<IBon>(ActionState.Error);
                r.State = ActionState.Error;
                r.ErrorData = e;
                r.ErrorCaption = "Exception occured";
                r.ErrorMessage = e.ToString();
            }
            return r;
        }
    }
}
