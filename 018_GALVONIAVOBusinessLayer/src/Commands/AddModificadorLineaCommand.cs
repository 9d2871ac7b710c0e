/*
 * Attaches the modifier of the side order's item to the ticket line of the receiving order, along
 * with TextoSolicitado as the requested text. A missing Order or Receiver throws
 * ArgumentNullException. A receiving order without a ticket line is only logged, and the command
 * returns without changing anything. DoPrint writes nothing.
 */
using System;
using System.IO;
using GALVONIA.POS.BusinessLayer.Commands;
using Lantavia.fo;
using Lantavia.fo.Tablas;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.BusinessLayer;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    public class AddModificadorLineaCommand : IAddSubLineaCommand
    {
        public Bon bon { get; set; }

        public IOrder Receiver{get;set;}

        public POS.BusinessLayer.IOrder Order {get;set;}

        public string TextoSolicitado { get; set; }

        public void Execute(object parameter)
        {
            if (Order == null) throw new ArgumentNullException("Order");
            if (Receiver == null) throw new ArgumentNullException("Receiver");

            Order orderLinea = (Order)Receiver;
            Order sideOrder = (Order)Order;
            // The modifier is read from the side order's item before the logged checks below run.
            Modificador m = ((Item)Order.Item).Modificador;

            if (orderLinea == null)
            {
                LANTAVIASingleton.Instance.Log("AddModificadorLineaCommand.Execute: orderLinea is null");
                return;
            }

            if (orderLinea.LineaTicket == null)
            {
                LANTAVIASingleton.Instance.Log("AddModificadorLineaCommand.Execute: orderLinea.LineaTicket is null");
                return;
            }
           
            // Only the modifier and TextoSolicitado carry values here. Every numeric argument is 0
            // and the fifth argument is null.
            orderLinea.LineaTicket.InsertaModificador(m, 0, 0, 0, null, 0, 0, TextoSolicitado, 0);
        }


        public void DoPrint(StreamWriter printOutStream)
        {
            
        }
    }
}
