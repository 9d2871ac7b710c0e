/*
 * Copies the combinations attached to an order onto that order's ticket line, one
 * InsertaCombinacion call for each combination with its generic article id and price increase.
 */
using System;
using System.IO;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.VO.BusinessLayer.Objects;
using Lantavia.fo;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Commands
{
    public class AddLineaCombinacionesCommand : IAddSubLineaCommand
    {
        public Bon bon { get; set; }

        public IOrder Receiver { get; set; }

        public IOrder Order { get; set; }

        public void Execute(object parameter)
        {
            // Both properties must be set before Execute runs, and a missing one raises a plain
            // Exception naming this command.
            if (Order == null) throw new Exception("No se ha establecido Order en AddLineaCombinacionesCommand");
            if (Receiver == null) throw new Exception("No se ha establecido Receiver en AddLineaCombinacionesCommand");

            // Receiver must be the concrete Order type, or the cast throws InvalidCastException.
            var orderLinea = (Order)Receiver;

            // A null Combinaciones collection leaves the ticket line untouched.
            if (orderLinea.Combinaciones != null)
                foreach (dynamic combinacion in orderLinea.Combinaciones)
                {
                    // The entries are dynamic, so idArticuloGenerico and AumentoPrecio are looked
                    // up at run time, and an entry lacking either throws a RuntimeBinderException.
                    orderLinea.LineaTicket.InsertaCombinacion(combinacion.idArticuloGenerico, combinacion.AumentoPrecio);
                }
        }

        public void DoPrint(StreamWriter printOutStream)
        {
        }
    }
}
