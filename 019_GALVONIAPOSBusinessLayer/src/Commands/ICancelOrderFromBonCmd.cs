/*
 * Command contract pairing an order with a bon receiver marked PrimKeyRef.
 */
using GALVONIA.Runtime.Serialization;

namespace GALVONIA.POS.BusinessLayer.Commands
{
    public interface ICancelOrderFromBonCmd : ICommand, IHasOrder
    {
        [PrimKeyRef]
        IBon Receiver {get;set;}
    }
}
