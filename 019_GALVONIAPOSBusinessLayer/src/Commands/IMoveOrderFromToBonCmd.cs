/*
 * Command contract with source and receiver bons, both marked PrimKeyRef, plus an order and a
 * float quantity, without inheriting IHasOrder.
 */
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.POS.BusinessLayer.Commands
{
    public interface IMoveOrderFromToBonCmd : ICommand
    {
        [PrimKeyRef]
        IBon Source { get; set; }

        [PrimKeyRef]
        IBon Receiver { get; set; }

        IOrder Order { get; set; }

        float Quantity { get; set; }
    }
}
