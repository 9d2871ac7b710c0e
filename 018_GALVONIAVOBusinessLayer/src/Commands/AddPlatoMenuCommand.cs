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
	/// Comando para añadir un plato de un menú, cuyo precio esta incluido en el precio del menú
	/// </summary>
	public class AddPlatoMenuCommand : IAddSubLineaCommand
	{
		public AddPlatoMenuCommand()
        {
		}

        public Bon bon { get; set; }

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

            orderLinea.LineaTicket.AddSubLinTicket(
                item.Escandallo.ID.idArticuloGenerico, //int productoID
				AccesoDatos.ToDecimal(order.Quantity, decimal.Zero), //decimal cantidad
				item.Escandallo.Tipo_Plato ?? 0, //int tipoPlato
				item.Escandallo.AumentoPrecio ?? decimal.Zero, //decimal precio
				false, //bool lineaMenuServida
				decimal.Zero, //decimal cantidadServida
				null //int? copiaNo
            );
        }
		
		public void DoPrint(StreamWriter printOutStream)
		{
		}
	}
}
