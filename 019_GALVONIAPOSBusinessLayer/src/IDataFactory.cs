/*
 * Creates new bons, clerks, items, item groups, orders, side orders and accounts, and exposes the
 * callback provider, master data, bon persistor and action factory.
 */
using GALVONIA.POS.BusinessLayer.BonPersistor;


namespace GALVONIA.POS.BusinessLayer
{
  public interface IDataFactory
  {
    ICallbackProvider CallbackProvider
    {
      get;
      set;
    }

    IMasterData MasterData
    {
      get;
      set;
    }

    IBonPersistor BonPersistor
    {
      get;
      set;
    }

    IActionFactory ActionFactory
    {
      get;
      set;
    }

    IBon CreateBon();

    IClerk CreateClerk();

    IItem CreateItem();

    IItemGroup CreateItemGroup();

    IBonOrder CreateOrder();

    ISideOrder CreateSideOrder();

    IAccount CreateAccount();
  }
}
