/*
 * Marks as deleted every line of the receiving bon's ticket whose ID matches the order's ID, and
 * sets the order's quantity to 0. DoPrint then writes a single "quantity x name" line. The
 * constructor is internal, so callers outside the assembly obtain instances through GetCommand.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using Lantavia.fo.Tablas;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    public class BorrarLineaTicketCommand : ICancelOrderFromBonCmd
    {
        public static BorrarLineaTicketCommand GetCommand()
        {
            return new BorrarLineaTicketCommand();
        }

        internal BorrarLineaTicketCommand()
        {
        }

        public IOrder CancelledOrder { get; set; }

        public IOrder Order {get;set;}

        public POS.BusinessLayer.IBon Receiver {get;set;}

        public void Execute(object parameter)
        {
            if (Order == null) throw new Exception("No se ha establecido Order en BorrarLineaTicketCommand");
            if (Receiver == null) throw new Exception("No se ha establecido Receiver en BorrarLineaTicketCommand");
            Bon bon = (Bon)Receiver;
            Order order = (Order)Order;
             if (bon.Ticket == null)
                 throw new Exception("No se ha establecido Receiver.Ticket en BorrarLineaTicketCommand");
            // An order whose ID is null has nothing to match against, so the call returns without
            // touching the ticket.
            if (order.ID == null) return;
            cabticket ticket = bon.Ticket;
            // IDs are compared as strings, matching how Order.LineaTicket fills ID from the line
            // ID's ToString. Every matching line is flagged, and the lines stay in the collection
            // with Borrado set to 1.
            foreach (var lt in ticket.LineasTicket)
                if (lt.ID.ToString() == order.ID.ToString())
                { lt.Borrado = 1; order.Quantity = 0; }

        }

        public void DoPrint(StreamWriter printOutStream)
        {
            StringBuilder Textp = new StringBuilder(32);
            // The "##" format prints a whole number, so a quantity of 3 gives "3". A zero
            // quantity, as left by Execute, prints as an empty string, giving "x name".
            Textp.Append(Order.Quantity.ToString("##"));
            Textp.Append("x ");
            Textp.Append(Order.Item.Name);
            printOutStream.WriteLine(Textp.ToString());
           
        }
    }
}
