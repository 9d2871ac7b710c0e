/*
 * Holds an item-group type's ID and name and the groups assigned to it; Groups stays null until it
 * is set.
 */
using System.Collections.Generic;
using Castle.ActiveRecord;
using GALVONIA.POS.BusinessLayer;

namespace GALVONIA.VO.BusinessLayer.Objects
{
    public class ItemGroupType : IItemGroupType
    {
        int _id;
        string _name;
        IList<ItemGroup> _groups;

        public ItemGroupType()
        {
        }

        public int ID
        {
            get { return _id; }
            set { _id = value; }
        }

        [Property]
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public IList<ItemGroup> Groups
        {
            get { return _groups; }
            set { _groups = value; }
        }

        /// <summary>
        /// Joins ID and Name, so ID 3 with Name "A" gives "3 - A".
        /// </summary>
        public override string ToString()
        {
            return ID.ToString() + " - " + Name;
        }
    }
}
