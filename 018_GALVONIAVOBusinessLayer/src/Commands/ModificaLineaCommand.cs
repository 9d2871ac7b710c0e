using System;
using System.Linq;
using System.IO;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.VO.BusinessLayer.Objects;
using GALVONIA.POS.Kernel;
using Lantavia.fo.Tablas;
using Castle.ActiveRecord;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    internal class ModificaLineaCommand : IModificaLineaCommand
    {
        public static ModificaLineaCommand GetCommand()
        {
            return new ModificaLineaCommand();
        }
        #region ICommand Members
        public IBon Bon { get; set; }
        public IOrder Order { get; set; }

        public int deviceSerialNumber { get; set; }

        public void DoPrint(System.IO.StreamWriter printOutStream)
        {
        }

        public void Execute(object parameter)
        {
            if (this.Order == null)
                throw new Exception("No se ha establecido Order en ModificaLineaCommand");
            if (this.Bon == null)
                throw new Exception("No se ha establecido Bon en ModificaLineaCommand");

            if (this.Order.ID == null) return;
            Order order = (Order)Order;
            Bon bon = (Bon)Bon;
            Lantavia.fo.Tablas.cabticket ticket = bon.Ticket;
            Lantavia.fo.Tablas.linticket linticket = ticket.LineasTicket.Where(x => x.ID.idLinea.Equals(order.LineaTicket.ID.idLinea)).FirstOrDefault();
            if (linticket == null)
                throw new Exception("No se ha encontrado la línea de ticket en ModificaLineaCommand");

            decimal? anterior = linticket.Cantidad - (decimal)order.Quantity;
            linticket.Cantidad = (decimal)order.Quantity;
            if (order.TipoPlatoNuevo != null)
            {
                linticket.Tipo_Plato = order.TipoPlatoNuevo;
            }
            if (linticket.GrupoCocina == null) 
            {
                if (order.GrupoCocinaNuevo != null && order.GrupoCocinaNuevo != 0)
                      linticket.GrupoCocina = order.GrupoCocinaNuevo;
                else
                {
                    
                    Lantavia.fo.Tablas.TipoPlatos tp = ActiveRecordBase<Lantavia.fo.Tablas.TipoPlatos>.Find(linticket.Tipo_Plato);
                    
                    linticket.GrupoCocina = tp.GrupoCocina;
                    

                }
            }
            //Copiamos la línea de ticket
            order.LineaTicket = linticket;

            //en linticket vamos controlando si se ha impreso en cocina (cuando se imprime la comanda de cocina, si ya se habia impreso previamente, se marca para que no se imprima otra vez)
            //por otro lado en la cabecera (cabticket), sobre linticket en el campo deviceSerialNumber, se marca si se ha impreso la línea, si la cabecera de la línea ya se ha impreso, entonces las que se hayan modificado deben imprimirse
            // por eso se guarda en el bon el dispositivo desde donde se ha modificado este order
            bon.deviceSerialNumber = deviceSerialNumber;


            //Marcamos la línea como actualizada, si no, si sale es réplica de ticket  resurrecta Fase1_Datos-> Internal_Datos.Delete sobre la línea
            // y ya no podrá sacarse en Fase 2
            order.Actions.CommitOrder();
            order.LineaTicket.CalcularPrecio(null);
        }

        #endregion
    }
}
