/*
 * Command contract pairing an order with another order as receiver, marked PrimKeyRef.
 */
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.POS.BusinessLayer.Commands
{
    public interface IAddSubOrderCmd : ICommand, IHasOrder
    {
        [PrimKeyRef]
        IOrder Receiver { get; set; }
    }
}
