/*
 * Master data types for sale items, item groups, group types and locations. An item carries an ID,
 * name, PLU and decimal price. Its actions create a bon order or a side order for a clerk, each
 * wrapped in an ActionResult.
 */
using System.Collections.Generic;

namespace GALVONIA.POS.BusinessLayer
{
  public interface IItem
  {
    IItemActions Actions
    {
      get;
      set;
    }

    int ID
    {
      get;
      set;
    }

    string Name
    {
      get;
      set;
    }

    string PLU
    {
      get;
      set;
    }

    decimal Price
    {
      get;
      set;
    }
  }

  public interface IItemActions
  {
    Generic.ActionResult<IBonOrder> CreateOrder(IClerk clerk);

    Generic.ActionResult<ISideOrder> CreateSideOrder(IClerk clerk);
  }

  public interface IItemGroup
  {
    int ID
    {
      get;
      set;
    }

    IList<IItem> Items
    {
      get;
      set;
    }

    string Name
    {
      get;
      set;
    }

    IItemGroupType GroupType
    {
      get;
    }
  }

  public interface IItemGroupType
  {
    int ID
    {
      get;
    }

    string Name
    {
      get;
    }
  }

  public interface ILocation
  {
    int ID
    {
      get;
      set;
    }

    string Name
    {
      get;
      set;
    }
  }
}
