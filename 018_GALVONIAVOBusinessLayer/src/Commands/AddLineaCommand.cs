using System;
using System.IO;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;
using Lantavia.fo;
using Lantavia.fo.Tablas;
using Castle.ActiveRecord;


namespace GALVONIA.VO.BusinessLayer.Commands
{
	/// <summary>
	/// Comando para añadir una nueva orden (o varias ordenes iguales) en un bon.
    /// Va a crear la línea necesaria en la tabla LinTicket, así como el resto de datos necesarios
    /// que quedarán grabado y  listo para ser servidos por Cocina.
	/// </summary>
	public class AddLineaCommand : IAddOrderToBonCmd
	{
        public static AddLineaCommand GetCommand()
        {
            AddLineaCommand alc = new AddLineaCommand();
            return alc;
        }


        public IBon Receiver { get; set; }

		public IOrder Order { get; set; }
		
		public void Execute(object parameter)
		{
			if (Order == null)
				throw new Exception("No se ha establecido Order en AddLineaCommand");
			if (Receiver == null)
				throw new Exception("No se ha establecido Receiver en AddLineaCommand");

            var bon = (Bon)Receiver;
            var orderLinea = (Order)Order;
            var ticket = bon.Ticket;
            if (ticket == null)
                ticket = cabticket.Find(bon.ID.ToString());

            decimal? orderPrecio = orderLinea.Precio;
            
            // Añadir una nueva linea al Ticket
            linticket tLine = ticket.AddNuevaLineaTicket(AccesoDatos.ToInt(orderLinea.Item.PLU, 0), orderLinea.Quantity);

            if (orderLinea.TipoPlatoNuevo != null)
                tLine.Tipo_Plato = orderLinea.TipoPlatoNuevo;

            if ((orderLinea.GrupoCocinaNuevo != null) && (orderLinea.GrupoCocinaNuevo != 0))
                tLine.GrupoCocina = orderLinea.GrupoCocinaNuevo;
            else 
            {
                try 
	            {
                    tLine.GrupoCocina = TipoPlatos.Find(tLine.Tipo_Plato).GrupoCocina;
                }
                catch (Exception ex)
                {
                    LANTAVIASingleton.Instance.Log("Error al buscar el grupo de cocina del tipo de plato " + tLine.Tipo_Plato + ": " + ex.Message + "\n" + ex.StackTrace.ToString());
                    tLine.GrupoCocina = new int?(0);
                }

            }

            orderLinea.LineaTicket = tLine;

            orderLinea.Actions.CommitOrder();

            //Sobreescribimos el precio del tline con el precio calculado
            orderLinea.LineaTicket.CalcularPrecio(orderPrecio);
		}
		
		public void DoPrint(StreamWriter printOutStream)
		{
		}
	}
}
