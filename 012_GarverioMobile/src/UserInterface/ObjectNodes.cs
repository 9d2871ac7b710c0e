using System.Windows.Forms;
using Garverio.Mobile.Metadata;

namespace Garverio.Mobile.UserInterface
{
    public class RootCategoryNode : TreeNode
    {
        private RootCategory _rootCategory;

        public RootCategoryNode(RootCategory rootCategory)
            : base(rootCategory.Name)
        {
            _rootCategory = rootCategory;
        }

        public RootCategory RootCategory
        {
            get { return _rootCategory; }
        }
    }

    public class SubCategoryNode : TreeNode
    {
        private SubCategory _subCategory;

        public SubCategoryNode(SubCategory subCategory)
            : base(subCategory.Name)
        {
            _subCategory = subCategory;
        }

        public SubCategory SubCategory
        {
            get { return _subCategory; }
        }
    }

    public class PlateNode : TreeNode
    {
        private Plate _plate;

        public PlateNode(Plate plate)
            : base(plate.Name)
        {
            _plate = plate;
        }

        public Plate Plate
        {
            get { return _plate; }
        }
    }

    public class ListViewTableItem : ListViewItem
    {
        private Table _table;

        public ListViewTableItem(Table table)
        {
            _table = table;
        }

        public Table Table
        {
            get { return _table; }
        }
    }

    public class ListViewReservationItem : ListViewItem
    {
        private Reservation _reservation;

        public ListViewReservationItem(Reservation reservation)
        {
            _reservation = reservation;
        }

        public Reservation Reservation
        {
            get { return _reservation; }
        }
    }

    public class ListViewMemorySlotItem : ListViewItem
    {
        private MemorySlot _memorySlot;

        public ListViewMemorySlotItem(MemorySlot memorySlot)
        {
            _memorySlot = memorySlot;
        }

        public MemorySlot MemorySlot
        {
            get { return _memorySlot; }
        }
    }
}
