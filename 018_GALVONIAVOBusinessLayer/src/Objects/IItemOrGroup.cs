/*
 * Shared shape with a settable integer ID and Name, so callers can treat either kind through one
 * type.
 */
namespace GALVONIA.VO.BusinessLayer.Objects
{
    public interface IItemOrGroup
    {
        int ID { get; set; }
        string Name { get; set; }
    }
}
