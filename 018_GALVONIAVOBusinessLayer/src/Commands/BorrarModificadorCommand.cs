/*
 * Removes a modifier from the ticket line of an existing order. Receiver is the order whose line
 * holds the modifier, and Order carries the item that names it. Execute checks that both are set,
 * reads the item's Modificador and passes it to the line's BorraModificador with true.
 */
using System;
using System.IO;
using Lantavia.fo;
using Lantavia.fo.Tablas;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.BusinessLayer.Commands
{
	public class BorrarModificadorCommand : IBorrarSubLineaCommand
	{
        public Bon bon { get; set; }

        /// <summary>
		/// This is the Order linea that contains the plato que queremos remover
		/// </summary>
		public IOrder Receiver { get; set; }

        /// <summary>
        /// This Order contains the product description.
        /// </summary>
        public IOrder Order { get; set; }
				
		public void Execute(object parameter)
		{
            if (Order == null)
            {
                throw new ArgumentNullException("Order");
            }

            if (Receiver == null)
            {
                throw new ArgumentNullException("Receiver");
            }

            var orderLinea = (Order)Receiver;
            var order = (Order)Order;
            // The item must be the concrete Item type, or the cast throws before any of the checks
            // below.
            var modificador = ((Item)Order.Item).Modificador;

            if (orderLinea == null)
            {
                LANTAVIASingleton.Instance.Log("BorrarModificadorCommand.Execute: orderLinea is null");
                return;
            }

            // If the order has no ticket line yet, the case is logged and nothing is removed,
            // rather than throwing.
            if (orderLinea.LineaTicket == null)
            {
                LANTAVIASingleton.Instance.Log("BorrarModificadorCommand.Execute: orderLinea.LineaTicket is null");
                return;
            }
            
            orderLinea.LineaTicket.BorraModificador(modificador, true);
		}
		
		public void DoPrint(StreamWriter printOutStream)
		{
		}
	}
}
