/*
 * Represents a bon backed by an open cabticket. Assigning Ticket sets the bon's ID and its clerk.
 * Reading Orders rebuilds the order lines from the ticket's linticket rows. GetBon loads the open
 * ticket of a mesa, and GetTotal adds up the orders and applies the ticket's percentage discount.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.POS.BusinessLayer.Commands;
using Lantavia.fo.Tablas;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo;
using GALVONIA.VO.BusinessLayer.Actions;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public class Bon : BonImplementationLANTAVIA, IBon
    {
        IMasterData _masterData;

        cabticket _ticket=null;

        /// <summary>
        /// With a ticket, two bons are equal when their tickets' IDs are equal; without one, base
        /// equality applies.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (Ticket == null)
                return base.Equals(obj);
            Bon other = obj as Bon;
            if (other == null || other.Ticket == null)
                return false;
            return Ticket.ID.Equals(other.Ticket.ID);
        }
        public cabticket Ticket
        {
            get { return _ticket; }
            // Needs a non-null ticket and the master data passed to the constructor; the clerk is
            // looked up by idCamarero.
            set { _ticket = value;
                      this.ID = _ticket.ID.ToString();
                      this.Clerk = _masterData.GetClerk(_ticket.idCamarero);
            }
        }
        
                
        internal Bon(IBonPersistor bonPersistor, IMasterData masterData, ICallbackProvider callbackProvider, GALVONIA.POS.BusinessLayer.Commands.CommandFactory cmdFactory)
            :base(bonPersistor,callbackProvider, cmdFactory)
        {
            _masterData = masterData;
            IActionFactory factory = ActionFactory.GetFactory();

            Actions = factory.CreateBonActions(this);
        }
       


        /// <summary>
        /// Devuelve un bon que contiene los artículos del ticket abierto de la mesa
        /// </summary>
        /// <param name="idMesa">Mesa de la que recuperar la información del ticket</param>
        /// <returns>Un objeto <see cref="Bon">Bon</see> cargado con la información del ticket abierto de la mesa. Si no hay ninguno devuelve null.</returns>
        public static Bon GetBon(int idMesa)
        {
            // Only the first open ticket is used, and having none gives null. The bon comes from
            // the DataBuilder and is cast to Bon.
            System.Collections.Generic.IList<cabticket> l = cabticket.GetTicketAbiertos(idMesa, true,0);
            if (l.Count == 0)
                return null;
            Bon bon = (Bon)BusinessFacade.Instance.DataBuilder.CreateDataObject(typeof(IBon));
            bon.Ticket = l[0];
            return bon;
        }

        /// <summary>
        /// Reads Orders, which reloads the lines from the ticket, so Ticket must be set. Dto is a
        /// percentage: orders totalling 50 with Dto 10 give 50 × 0.9 = 45.
        /// </summary>
        public decimal GetTotal()
        {
            decimal result = 0;
            foreach (Order order in Orders)
            {
                result += order.GetTotal();
            }
            if (_ticket.Dto != 0)
                result *= (1m - (AccesoDatos.ToDecimal(_ticket.Dto, 0m) / 100));
            return result;
        }
        
        public ReadOnlyCollection<IOrder> Orders
        {
            get
            {
                // Every read rebuilds the orders from the ticket's current lines.
                ReadOnlyCollection<IOrder> orders = new ReadOnlyCollection<IOrder>(OrdersList);
                OrdersList.Clear();
                
                IList<linticket> l = Ticket.GetLineasTicket(true);
                 
                foreach (linticket lt in l)
                {
                    BonOrder bonOrder = (BonOrder)BusinessFacade.Instance.DataBuilder.CreateDataObject(typeof(IBonOrder));
                    bonOrder.ID = lt.ID.ToString();
                    bonOrder.Clerk = this.Clerk;
                    bonOrder.Item = _masterData.GetItem(lt.idArticulo.ToString());
                    if(!string.IsNullOrEmpty(lt.Descripcion))
                        bonOrder.Item.Name = lt.Descripcion;
                    // The quantity is what is still unpaid: Cantidad 3 with pagado 1 gives 2.
                    bonOrder.Quantity = (float)(AccesoDatos.ToDecimal(lt.Cantidad, 0m) - AccesoDatos.ToDecimal(lt.pagado, 0m));
                    ((BonOrder)bonOrder).LineaTicket = lt;
                    OrdersList.Add(bonOrder);
                }
                return orders;
            }
        }

        #region Override methods

        /// <summary>
        /// Without a ticket it shows the account name and bon ID. With one, it shows idTPV and
        /// idTicket padded to 3 and 8 digits, so 7 and 1234 give "007-00001234".
        /// </summary>
        public override string ToString()
        {
            if (_ticket == null)
                return "Ticket " + Account.Name+"-"+this.ID ;
            else
                return _ticket.ID.idTPV.ToString("000") + "-" + _ticket.ID.idTicket.ToString("00000000");
        }
        #endregion
    }
}
