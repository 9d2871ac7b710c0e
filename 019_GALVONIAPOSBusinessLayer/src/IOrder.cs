/*
 * An order references an item and a clerk, has a float quantity, a parent and read-only sub
 * orders. Its actions price it and add, remove, list and commit side orders.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GALVONIA.Runtime.Serialization;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer.Commands;


namespace GALVONIA.POS.BusinessLayer
{
  public interface IOrder
  {
    [PrimaryKey]
    object ID
    {
      get;
      set;
    }

    [PrimKeyRef]
    IItem Item
    {
      get;
      set;
    }

    [Ignore] 
    IOrderActions Actions
    {
      get;
      set;
    }

    [PrimKeyRef]
    IClerk Clerk
    {
      get;
      set;
    }

    ReadOnlyCollection<IOrder> Orders
    {
      get;
    }

    float Quantity
    {
      get;
      set;
    }

    /// <summary>
    /// Parent is typed as object because it holds either a bon or another order; DefaultOrderImpl
    /// walks this chain upward to find the bon.
    /// </summary>
    [Ignore] 
    object Parent
    {
      get; 
      set;
    }
  }

  public interface IOrderActions
  {
    ActionResult<decimal> GetPrice();

    ActionResult AddOrder(ISideOrder order);

    ActionResult RemoveOrder(ISideOrder order);

    ActionResult<IList<ISideOrder>> GetCurrentOrders();

    ActionResult CommitOrder();
  }

  public interface ISideOrder : IOrder
  {
    [Ignore]
    IOrder Parent
    {
      get; 
      set;
    }
  }
}
