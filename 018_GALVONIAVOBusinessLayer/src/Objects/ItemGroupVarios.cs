/*
 * An ItemGroup subclass that adds no members of its own.
 */
using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;
using GALVONIA.Runtime.Serialization;
using Lantavia.fo;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public class ItemGroupVarios : ItemGroup
    {
       
    }
}
