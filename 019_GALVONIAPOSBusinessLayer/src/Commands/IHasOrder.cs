/*
 * Four command contracts inherit this settable order; the move command declares its own instead.
 */
namespace GALVONIA.POS.BusinessLayer.Commands
{
    public interface IHasOrder
    {
        IOrder Order {get;set;}
    }
}
