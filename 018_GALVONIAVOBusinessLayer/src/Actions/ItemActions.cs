/*
 * Creates new order objects for one item through the data builder, filling in the item and clerk,
 * and always returns them with an OK state.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using ActionState = GALVONIA.POS.BusinessLayer.ActionResult.ActionState;

namespace GALVONIA.VO.BusinessLayer.Actions
{
    internal class ItemActions : IItemActions
    {
        IItem _item;
        IDataBuilder _dataBuilder;

        protected internal ItemActions(IDataBuilder dataBuilder, IItem item)
        {
            _dataBuilder = dataBuilder;
            _item = item;
        }

        public ActionResult<IBonOrder> CreateOrder(IClerk clerk)
        {
            // The data builder decides the concrete class behind the interface; the cast assumes
            // it returns an IBonOrder.
            IBonOrder newOrder = (IBonOrder)_dataBuilder.CreateDataObject(typeof(IBonOrder));
            newOrder.Item = _item;
            newOrder.Clerk = clerk;
            return new ActionResult<IBonOrder>(newOrder, ActionState.OK);
        }

        public ActionResult<ISideOrder> CreateSideOrder(IClerk clerk)
        {
            // Works the same way as CreateOrder but builds an ISideOrder.
            ISideOrder newOrder = (ISideOrder)_dataBuilder.CreateDataObject(typeof(ISideOrder));
            newOrder.Item = _item;
            newOrder.Clerk = clerk;
            return new ActionResult<ISideOrder>(newOrder, ActionState.OK);
        }
    }
}
