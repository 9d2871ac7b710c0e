/*
 * Default order holding its item, clerk, ID, quantity (1 unless set), parent and a list of sub
 * orders. Equality is by value, and GetHashCode uses only ID and Quantity, so orders that are
 * equal also hash alike. ProcessCommands forwards commands to the bon at the top of the parent
 * chain.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GALVONIA.Runtime;
using GALVONIA.Runtime.Serialization;
using GALVONIA.POS.BusinessLayer.Commands;
using GALVONIA.POS.BusinessLayer.Generic;


namespace GALVONIA.POS.BusinessLayer
{
public class DefaultOrderImpl : IOrder
{
  protected IMasterData _masterData;

  public DefaultOrderImpl(IMasterData masterData)
  {
    _masterData = masterData;
  }

  /// <summary>
  /// Two orders match when ID and Quantity are equal and clerks share an ID, which is skipped if
  /// either clerk is null. Sub order lists must match element by element, recursively, which is
  /// skipped if either list is null. Both prices must be readable and equal. A GetPrice that
  /// throws, including through a null Actions, counts as no price and makes the orders unequal
  /// unless they are the same reference.
  /// </summary>
  public override bool Equals(object obj)
  {
    if (base.Equals(obj))
      return true;

    IOrder other = obj as IOrder;
    if (other != null)
    {
      if (object.Equals(other.ID, this.ID) &&
          other.Quantity == this.Quantity)
      {
        if (other.Clerk != null && this.Clerk != null)
          if (other.Clerk.ID != this.Clerk.ID)
            return false;

        ReadOnlyCollection<IOrder> otherOrders = other.Orders;
        ReadOnlyCollection<IOrder> thisOrders  = this.Orders;
        if (otherOrders != null && thisOrders != null)
        {
          if (otherOrders.Count != thisOrders.Count)                   
            return false;

          for (int i = 0; i < thisOrders.Count; i++)
            if (!object.Equals(otherOrders[i], thisOrders[i]))
              return false;
        }

        ActionResult<decimal> priceOfOther = null;
        ActionResult<decimal> priceOfDerived = null;
        try
        {
          priceOfOther = other.Actions.GetPrice();
        }
        catch(Exception ex)
        {}

        try
        {
          priceOfDerived = this.Actions.GetPrice();
        }
        catch(Exception ex)
        {}

        if (priceOfOther != null && priceOfDerived != null)
        {
          if (priceOfOther.Data != priceOfDerived.Data)
            return false;
        }
        else if (priceOfOther == null || priceOfDerived == null)
          return false;

        return true;
      }
    }

    return false;
  }

  public override int GetHashCode()
  {
    return (this._id != null ? this._id.GetHashCode() : 0) ^ this._quantity.GetHashCode();
  }

  [Ignore]
  public IOrderActions Actions
  {
    get { return _actions; }
    set { _actions = value; }
  }

  [PrimKeyRef]
  public IClerk Clerk
  {
    get { return _clerk; }
    set { _clerk = value; }
  }

  [PrimaryKey]
  public object ID
  {
    get { return _id; }
    set { _id = value; }
  }

  [PrimKeyRef]
  public IItem Item
  {
    get { return _wrappedItem; }
    set { _wrappedItem = value; }
  }

  [PrimKeyRef]
  public object Parent
  {
    get { return _parent; }
    set { _parent = value; }
  }

  public void ProcessCommands(IList<ICommand> cmds)
  {
    IOrder actualRootOrder = this;
    // Walks up while the parent is another order. For example, a side order whose parent is an
    // order whose parent is a bon stops at that order. That order's Parent must then be a
    // DefaultBonImpl, or the cast fails.
    while (actualRootOrder.Parent is IOrder)
      actualRootOrder =(IOrder)actualRootOrder.Parent;

    ((DefaultBonImpl)(actualRootOrder).Parent).ProcessCommands(cmds);
  }

  protected internal List<IOrder> OrdersList
  {
    get { return _orders; }
    set { _orders = value; }
  }

  [Ignore]
  public ReadOnlyCollection<IOrder> Orders
  {
    // Each call returns a fresh read-only wrapper over the live list, so orders added later show
    // through it.
    get
    {
      return new ReadOnlyCollection<IOrder>(this.OrdersList);
    }
  }

  public float Quantity
  {
    get { return _quantity; }
    set { _quantity = value; }
  }

  protected IOrderActions _actions;

  private IClerk _clerk;

  private object _id;

  private IItem _wrappedItem;

  private object _parent;

  private List<IOrder> _orders = new List<IOrder>();

  private float _quantity = 1f;
}

}
