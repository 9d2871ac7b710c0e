/*
 * Contracts for a bon, its actions, bon-level orders and payments. A bon carries its open state,
 * ID, clerk, account, sub ID, read-only orders and a modified flag.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.POS.BusinessLayer
{
  public interface IBon
  {
    bool IsOpen { get;}

    void Open();

    void Close();

    [PrimaryKey]
    object ID
    {
      get;
      set;
    }

    IBonActions Actions
    {
      get;
      set;
    }

    IClerk Clerk
    {
      get;
      set;
    }

    IAccount Account
    {
      get;
      set;
    }

    int SubID
    {
      get;
      set;
    }

    ReadOnlyCollection<IOrder> Orders
    {
      get;
    }

    bool IsModified
    {
      get;
      set;
    }
  }

  public interface IBonActions
  {
    ActionResult AddOrder(IBonOrder order);

    ActionResult<decimal> GetPrice();

    ActionResult RemoveOrder(IClerk clerk, IBonOrder order, bool removeEqualOrdersOnly, bool allowCancellation);

    ActionResult MoveTo(IClerk clerk, IBon target);

    ActionResult MoveTo(IClerk clerk, IAccount target);

    ActionResult MoveOrderTo(IClerk clerk, IBon target, IBonOrder order);

    ActionResult MoveOrderTo(IClerk clerk, IBon target, IBonOrder order, float quantity);

    /// <summary>
    /// DefaultBonImpl treats a non-empty Data list here as orders not yet committed, and commits
    /// them through CommitOrder when the bon is closed.
    /// </summary>
    ActionResult<IList<IBonOrder>> GetCurrentOrders();

    ActionResult CommitOrder();

    ActionResult CancelOrders();

    ActionResult ProcessBill(IClerk clerk, IList<IBonPayment> payments);

    ActionResult CloseBon(IClerk clerk);
  }

  public interface IBonOrder : IOrder
  {
    /// <summary>
    /// Redeclares Parent as IBon, hiding the object-typed IOrder.Parent, so an implementation must
    /// supply both members.
    /// </summary>
    [Ignore]
    IBon Parent
    {
      get; 
      set;
    }
  }

  public interface IBonPayment
  {
    IMoney Money
    {
      get; set;
    }
  }
}
