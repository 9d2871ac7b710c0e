/*
 * Command contract pairing an order with an order receiver marked PrimKeyRef.
 */
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.POS.BusinessLayer.Commands
{
    public interface ICancelSubOrder : ICommand, IHasOrder
    {
        [PrimKeyRef]
        IOrder Receiver { get; set; }
    }
}
