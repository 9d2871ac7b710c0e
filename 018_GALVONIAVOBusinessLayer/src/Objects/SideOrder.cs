/*
 * A side order is an Order attached to a parent order. It carries the price increase and free text
 * that Order.Orders sets when it builds side orders. Parent hides the base property: it casts the
 * base value to IOrder on read and rejects null on write.
 */
using System;
using GALVONIA.Runtime.Annotations;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public class SideOrder : Order, POS.BusinessLayer.ISideOrder
    {
        /// <summary>
        /// Constructor pensado para el desarrollador
        /// </summary>
        /// <param name="masterData">Referencia al objeto master data</param>
        internal SideOrder(POS.BusinessLayer.IMasterData masterData)
            : base(masterData)
        {
        }

        public SideOrder()
        {
        }



        public decimal AumentoPrecio { get; set; }
        public string TextoLibre { get; set; }


        [PrimKeyRef]
        public POS.BusinessLayer.IOrder Parent
        {
            get
            {
                return (POS.BusinessLayer.IOrder)base.Parent;
            }
            set
            {
                // Any non-null IOrder is passed to the base property unchanged. Assigning null
                // throws ArgumentException.
                if (value != null) base.Parent = value;
                else throw new ArgumentException("You are only able to assign an IOrder as a parent to an ISideOrder");
            }
        }
    }
}
