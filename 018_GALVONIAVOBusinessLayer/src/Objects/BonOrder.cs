/*
 * Specializes Order for bon lines and narrows Parent to IBon.
 */
using System;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo.Tablas;

namespace GALVONIA.VO.BusinessLayer.Objects
{   
    public class BonOrder : Order, IBonOrder
    {        
        internal BonOrder(GALVONIA.POS.BusinessLayer.IMasterData masterData)
            : base(masterData)
        {
        }
        [GALVONIA.Runtime.Serialization.PrimKeyRef]
        public new IBon Parent
        {
            get { return (IBon)base.Parent; }
            // Null is rejected with ArgumentException. The getter's direct cast throws if the base
            // Parent holds anything that is not an IBon.
            set { if (value != null) base.Parent = value; else throw new ArgumentException("You are only able to assign an IOrder as a parent to an ISideOrder"); }
        }
    }
}
