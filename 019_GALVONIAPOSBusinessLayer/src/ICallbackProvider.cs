/*
 * Hooks the application supplies for pre-processing, printing, billing and pricing. DefaultBonImpl
 * invokes PreProcessOrders and then PrintOrders with the same command array, the first before the
 * commands are persisted and the second after. It skips either hook if it is null.
 */
using System.Collections;
using System.Collections.Generic;
using GALVONIA.POS.BusinessLayer.BonPersistor;
using GALVONIA.POS.BusinessLayer.Commands;


namespace GALVONIA.POS.BusinessLayer
{
  public delegate void PreProcessOrdersDelegate(IBon bon, IList<ICommand> cmds);
  public delegate void PrintOrdersDelegate(IBon bon, IList<ICommand> cmds);
  public delegate ActionResult ProcessBillDelegate(IClerk clerk, IBon bon, IList<IBonPayment> payments);
  public delegate Generic.ActionResult<decimal> ProcessBonPriceDelegate(IBon bon);
  public delegate Generic.ActionResult<decimal> ProcessOrderPriceDelegate(IOrder order);

  public interface ICallbackProvider
  {
    ProcessBillDelegate ProcessBill
    {
      get;
      set;
    }

    PreProcessOrdersDelegate PreProcessOrders
    {
      get;
      set;
    }

    PrintOrdersDelegate PrintOrders
    {
      get;
      set;
    }

    ProcessBonPriceDelegate ProcessBonPrice
    {
      get;
      set;
    }

    ProcessOrderPriceDelegate ProcessOrderPrice
    {
      get;
      set;
    }
  };
}
