/*
 * Holds what adding a combination sub-line needs: the receiving order, the order with the product
 * description, a price increase and a quantity. Execute only checks that Order is set, and DoPrint
 * writes nothing.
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
	/// <summary>
    /// Comando para añadir una combinacion
    /// </summary>
    public class AddCombinacionCommand : IAddSubLineaCommand
    {
        public Bon bon { get; set; }

        public IOrder Receiver { get; set; }

        /// <summary>
        /// This Order contains the product description.
        /// </summary>
        public IOrder Order { get; set; }

        public decimal AumentoPrecio { get; set; }

        public int Cantidad { get; set; }


        public void Execute(object parameter)
        {
            // Receiver is not checked here, unlike Order.
            if (Order == null) throw new ArgumentNullException("Order");
        }

        public void DoPrint(StreamWriter printOutStream)
        {
        }
    }
}
