/*
 * A command that attaches a sub order to a receiving order and prints it as a line prefixed with
 * two spaces.
 */
using System.IO;
using System.Text;

using GALVONIA.Runtime;
using GALVONIA.Runtime.Serialization;


namespace GALVONIA.POS.BusinessLayer.Commands
{
public interface IAddSubOrderCmd : ICommand, IHasOrder
{
  [PrimKeyRef]
  IOrder Receiver
  {
    get; set;
  }
}

public class AddSubOrderCommand : IAddSubOrderCmd
{
  private IOrder _receiver;
  private IOrder _subOrder;

  internal AddSubOrderCommand()
  {}

  public IOrder Order
  {
    get{ return _subOrder; }
    set{ _subOrder = value; }
  }

  public IOrder Receiver
  {
    get{ return _receiver; }
    set{ _receiver = value; }
  }

  public void Execute(object parameter)
  {
    // The cast below throws InvalidCastException if Receiver is not a DefaultOrderImpl, and by
    // then Order.Parent has already been changed.
    Order.Parent = Receiver;
    DefaultOrderImpl orderImpl = (DefaultOrderImpl)Receiver;

    lock (orderImpl.OrdersList)
    {
      orderImpl.OrdersList.Add(Order);
    }
  }

  public void DoPrint(StreamWriter printOutStream)
  {
    StringBuilder str1 = new StringBuilder(32);
    str1.Append("  ");
    // The custom "###" format rounds to a whole number and prints nothing for zero, so 2.0 gives "
    // 2x " and 0 gives "  x " before the item name.
    str1.Append(Order.Quantity.ToString("###"));
    str1.Append("x ");
    str1.Append(Order.Item.Name);

    printOutStream.WriteLine(str1.ToString());
  }
}

}
