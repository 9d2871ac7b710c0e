using System;
using System.IO;
using Lantavia.fo;
using Lantavia.fo.Tablas;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.BusinessLayer.Commands
{
	/// <summary>
	/// Comando para borrar un plato de un menú de una línea de ticket
	/// </summary>
	public class BorrarPlatoMenuCommand : IBorrarSubLineaCommand
	{
		public BorrarPlatoMenuCommand()
		{
		}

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

            var orderLinea = (Order)this.Receiver;
            var order = (Order)this.Order;
            var item = (Item)((Order)this.Order).Item;

            orderLinea.LineaTicket.ImpresoCocina = new Decimal?(0);
            orderLinea.LineaTicket.BorraPlatoMenu(
                item.Escandallo, 
                AccesoDatos.ToDecimal(order.Quantity, decimal.Zero));
		}
		
		public void DoPrint(StreamWriter printOutStream)
		{
		}
	}
}
