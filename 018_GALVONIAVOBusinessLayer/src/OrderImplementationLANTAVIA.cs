/*
 * Implements IOrder as a plain holder of an order's clerk, item, quantity, parent and child
 * orders, together with the master data it was built with. Equality and hashing use the string
 * form of ID. Against an Objects.Order, IDs 5 and "5" therefore compare equal and hash alike.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Collections;
using GALVONIA.POS.BusinessLayer;


namespace GALVONIA.VO.BusinessLayer
{
    /// <summary>
    /// Implementation of <see cref="IOrder"/>.
    /// </summary>
    public class OrderImplementationLANTAVIA : IOrder
    {
        protected IOrderActions _actions;
        IClerk _clerk;
        object _id;
        protected IMasterData _masterData;
        List<IOrder> _orders = new List<IOrder>();
        object _parent;
        /// <summary>
        /// New orders start with a quantity of 1.
        /// </summary>
        float _quantity = 1;
        IItem _wrappedItem;

        /// <summary>
        /// Constructor, aimed at being used by a DataBuilder.
        /// </summary>
        /// <param name="masterData">An IMasterData object that holds all your base data.</param>
        public OrderImplementationLANTAVIA(IMasterData masterData)
        {
            _masterData = masterData;
        }

        /// <summary>
        /// Without an argument, the master data is taken from the BusinessFacade singleton at
        /// construction.
        /// </summary>
        public OrderImplementationLANTAVIA()
        {
            _masterData = BusinessFacade.Instance.MasterData;
        }

        #region IOrder members

        /// <include file='..\CommonXmlCommentFragments.xml' path='CommonXmlCommentFragments/IOrder/Actions/*'/>
        [GALVONIA.Runtime.Serialization.Ignore]
        public IOrderActions Actions
        {
            get { return _actions; }
            set { _actions = value; }
        }

        /// <summary>
        /// Runs each command in list order and passes false to Execute.
        /// </summary>
        public void ProcessCommands(IList<POS.BusinessLayer.Commands.ICommand> cmds)
        {
            foreach (var cmd in cmds)
            {
                cmd.Execute(false);
            }
        }

        [GALVONIA.Runtime.Serialization.PrimKeyRef]
        public IClerk Clerk
        {
            get { return _clerk; }
            set { _clerk = value; }
        }

        [GALVONIA.Runtime.Serialization.PrimaryKey]
        public object ID
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// The <see cref="IItem"/> wrapped by this Order.
        /// </summary>
        [GALVONIA.Runtime.Serialization.PrimKeyRef]
        public IItem Item
        {
            get { return _wrappedItem; }
            set { _wrappedItem = value; }
        }
        
        /// <summary>
        /// Mutable list behind Orders; it is protected internal so subclasses and this assembly can
        /// fill or replace it, while Orders hands out only a read-only view.
        /// </summary>
        protected internal List<IOrder> OrdersList
        {
            get { return _orders; }
            set { _orders = value; }
        }
        /// <include file='..\CommonXmlCommentFragments.xml' path='CommonXmlCommentFragments/IOrder/Orders/*'/>
        public ReadOnlyCollection<IOrder> Orders
        {
            get { return new ReadOnlyCollection<IOrder>(OrdersList); }
        }
        /// <include file='..\CommonXmlCommentFragments.xml' path='CommonXmlCommentFragments/IOrder/Parent/*'/>
        [GALVONIA.Runtime.Serialization.PrimKeyRef]
        public object Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }
        /// <include file='..\CommonXmlCommentFragments.xml' path='CommonXmlCommentFragments/IOrder/Quantity/*'/>
        public float Quantity
        {
            get { return _quantity; }
            set { _quantity = value; }
        }

        #endregion
		
		#region Override methods
		
		/// <summary>
		/// The same reference is equal. Otherwise obj must be an Objects.Order whose ID string
		/// matches this ID's string, and a null ID on either side makes the two unequal.
		/// </summary>
		public override bool Equals (object obj)
		{
			if (!base.Equals (obj)) {
				Objects.Order o = obj as Objects.Order;
				if(o==null)
					return false;
				if (ID == null || o.ID == null) {
				return false;
				} else if (o.ID.ToString () != ID.ToString ()) {
				return false;
				}
			}
			return true;
			
		}
        /// <summary>
        /// Hashes the ID's string to stay consistent with Equals, and falls back to the reference
        /// hash when there is no ID.
        /// </summary>
        public override int GetHashCode()
        {
            int result = _id == null ? base.GetHashCode() : _id.ToString().GetHashCode();
            return result;
        }
		#endregion
    }
}
