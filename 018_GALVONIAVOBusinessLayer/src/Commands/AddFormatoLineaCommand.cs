/*
 * Copies the format of the side order's item onto the ticket line behind the receiving order, then
 * writes the receiving order's combinations into that line. Execute needs both Order and Receiver
 * set beforehand, and it throws on any missing piece before writing anything. DoPrint writes
 * nothing.
 */
using System;
using System.IO;
using GALVONIA.POS.BusinessLayer.Commands;
using Lantavia.fo.Tablas;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.BusinessLayer;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    public class AddFormatoLineaCommand : IAddSubLineaCommand
    {
        public Bon bon { get; set; }
        public IOrder Receiver { get; set; }
        public POS.BusinessLayer.IOrder Order {get;set;}

        public void Execute(object parameter)
        {
            if (Order == null) throw new Exception("No se ha establecido Order en AddFormatoLineaCommand");
            if (Receiver == null) throw new Exception("No se ha establecido Receiver en AddFormatoLineaCommand");

            // Receiver is cast to the concrete Order because only that type exposes LineaTicket
            // and Combinaciones. Any other IOrder implementation makes this cast throw.
            Order orderLinea = (Order)Receiver;

            if (orderLinea.LineaTicket == null)
            {
                throw new Exception("No se encuenta la línea del ticket " + orderLinea.ID);
            }

            // The format comes from the item of Order, the side order, not from the receiving
            // order's own item.
            Item item =  (Item)Order.Item;
            if (item == null)
            {
                throw new Exception("No se ha podido recuperar el Item del pedido");
            }

            formatos formato = item.Formato;

            if (formato == null)
            {
                throw new Exception("No se encuenta el formato con ID " + item.ID + " (" + item.Name + ") en la línea del artículo " + orderLinea.LineaTicket.idArticulo);
            }
            
            int idformato = formato.ID.idFormato;

            // The format id is written before the combinations loop, so the line is tagged with
            // its format even when there are no combinations.
            orderLinea.LineaTicket.formato = idformato;

            // si hay combinaciones, las insertamos en la línea del ticket.
            if (orderLinea.Combinaciones != null)
                foreach (dynamic o in orderLinea.Combinaciones)
                {
                    // Each combination is read dynamically, so it must expose idArticuloGenerico
                    // and AumentoPrecio at runtime. Order.Orders sets AumentoPrecio on the objects
                    // it adds.
                    orderLinea.LineaTicket.InsertaCombinacion(o.idArticuloGenerico, o.AumentoPrecio);
                }
        }

        public void DoPrint(StreamWriter printOutStream)
        {
            
        }
    }
}
