/*
 * Cancels all or part of an order already on a bon. Execute compares the cancelled order's
 * quantity with the negated quantity of this command's Order. A full match moves the original from
 * the bon's orders list to its cancel list; otherwise Order itself is inserted directly after the
 * original. Either way the bon is marked modified.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;


using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime;
using GALVONIA.Runtime.Serialization;


namespace GALVONIA.POS.BusinessLayer.Commands
{
public interface ICancelOrderFromBonCmd : ICommand, IHasOrder
{
  IBon Receiver
  {
    get; set;
  }

  IOrder CancelledOrder
  {
    get; set;
  }
}

public class CancelOrderFromBonCommand : ICancelOrderFromBonCmd
{
  private IOrder _order;
  private IBon _receiver;
  private IOrder _partCancellationOf = null;

  internal CancelOrderFromBonCommand()
  {}

  public IOrder Order
  {
    get{ return _order; }
    set{ _order = value; }
  }

  [PrimKeyRef]
  public IBon Receiver
  {
    get{ return _receiver; }
    // Only DefaultBonImpl receivers are accepted, because Execute needs its internal OrdersList
    // and CancelList.
    set
    {
      if (value is DefaultBonImpl)
        _receiver = value;
      else
        throw new Exception("The bon used must be derived from DefaultBonImpl!");
    }
  }


  public IOrder CancelledOrder
  {
    get
    {
      return _partCancellationOf;
    }
    set
    {
      _partCancellationOf = value;
    }
  }

  public void Execute(object parameter)
  {
    DefaultBonImpl bon = (DefaultBonImpl)this.Receiver;

    // The floats are compared exactly: cancelling 2 with an Order of -2 removes the original,
    // while an Order of -1 against 3 takes the insert path.
    if (this.CancelledOrder.Quantity == this.Order.Quantity * -1.0f)
    {
      lock(bon.OrdersList)
      {
        bon.OrdersList.Remove(this.CancelledOrder);
      }
      lock(bon.CancelList)
      {
        bon.CancelList.Add(this.CancelledOrder);
      }
    }
    else
    {
      this.Order.Parent = bon;
      lock(bon.OrdersList)
      {
        for (int m = 0; m < bon.OrdersList.Count; m++)
        {
          if (bon.OrdersList[m] == this.CancelledOrder)
          {
            if (m < bon.OrdersList.Count - 1)
              bon.OrdersList.Insert(m + 1, this.Order);
            else
              bon.OrdersList.Add(this.Order);
          }
        }
      }
    }
    bon.IsModified = true;
  }

  public void DoPrint(StreamWriter printOutStream)
  {
    StringBuilder str1 = new StringBuilder(32);
    // The "##" format keeps the sign, so a quantity of -2 prints as "-2x " followed by the name.
    str1.Append(this.Order.Quantity.ToString("##"));
    str1.Append("x ");
    str1.Append(this.Order.Item.Name);

    printOutStream.WriteLine(str1.ToString());
  }
}

}
