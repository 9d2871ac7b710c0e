/*
 * Creates the actions object for each domain type (bon, clerk, item, account, order) and exposes
 * the data builder, master data and command factory; CreateActions takes any target and returns an
 * untyped result.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.POS.BusinessLayer.Commands;

namespace GALVONIA.POS.BusinessLayer
{
  public interface IActionFactory
  {
    IDataBuilder DataBuilder
    {
      get;
      set;
    }

    IMasterData MasterData
    {
      get;
      set;
    }

    CommandFactory CmdFactory
    {
      get;
    }

    IBonActions CreateBonActions(IBon bon);

    IClerkActions CreateClerkActions(IClerk clerk);

    IItemActions CreateItemActions(IItem item);

    IAccountActions CreateAccountActions(IAccount pos);

    IOrderActions CreateOrderActions(IOrder order);

    object CreateActions(object target);
  }
}
