using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    public class Gesture
    {
        public Gesture(GestureType type, Point hotPoint)
        {
            Type = type;
            HotPoint = hotPoint;
        }

        public GestureType Type { get; private set; }
        public Point HotPoint { get; private set; }
    }

    public class ListCellEventArgs : EventArgs
    {
        internal ListCellEventArgs(ListItem item, int cellIndex, Point location)
        {
            Item = item;
            CellIndex = cellIndex;
            Location = location;
        }

        public ListItem Item { get; private set; }
        public int CellIndex { get; private set; }
        public Point Location { get; private set; }

        public IRecord Record
        {
            get { return Item; }
        }
    }

    public class ListCellButtonClickEventArgs : ListCellEventArgs
    {
        internal ListCellButtonClickEventArgs(ListItem item, int cellIndex, Point location)
            : base(item, cellIndex, location)
        {
        }
    }

    public class ListCellGestureEventArgs : ListCellEventArgs
    {
        internal ListCellGestureEventArgs(ListItem item, int cellIndex, Gesture gesture)
            : base(item, cellIndex, gesture.HotPoint)
        {
            Gesture = gesture;
        }

        public Gesture Gesture { get; private set; }
    }

    public class ListCellRegionClickEventArgs : ListCellEventArgs
    {
        internal ListCellRegionClickEventArgs(ListItem item, int cellIndex, int region, Point location)
            : base(item, cellIndex, location)
        {
            Region = region;
        }

        public int Region { get; private set; }
    }

    public class ListCellRegionGestureEventArgs : ListCellGestureEventArgs
    {
        internal ListCellRegionGestureEventArgs(ListItem item, int cellIndex, int region, Gesture gesture)
            : base(item, cellIndex, gesture)
        {
            Region = region;
        }

        public int Region { get; private set; }
    }

    /// <summary>
    /// A line of a list: a record shown with one of its definition's templates, with an optional
    /// group of child lines.
    /// </summary>
    public class ListItem : IRecord
    {
        private readonly List<RecordCell> _cells = new List<RecordCell>();
        private ListGroup _childGroup;
        private bool _expanded;

        private string _templateName;

        public ListItem(RecordDefinition definition)
        {
            Definition = definition;
            foreach (CellDefinition cell in definition.Cells)
                _cells.Add(new RecordCell { Changed = OnChanged });
            TemplateName = "Default";
        }

        public RecordDefinition Definition { get; private set; }
        public object Tag { get; set; }

        public string TemplateName
        {
            get { return _templateName; }
            set
            {
                _templateName = value;
                OnChanged();
            }
        }

        /// <summary>
        /// A cell or the template changed: the list shows the line anew.
        /// </summary>
        private void OnChanged()
        {
            if (Group != null)
                Group.ItemChanged();
        }
        public ListGroup Group { get; internal set; }

        public IList<RecordCell> Cells
        {
            get { return _cells; }
        }

        public ListGroup ChildGroup
        {
            get
            {
                if (_childGroup == null)
                    _childGroup = new ListGroup(null) { Owner = this, Definition = Definition };
                return _childGroup;
            }
        }

        internal bool HasChildren
        {
            get { return _childGroup != null && _childGroup.Count > 0; }
        }

        public event EventHandler Expanded;
        public event EventHandler Collapsed;

        public void Expand(ExpandCollapseMode mode)
        {
            _expanded = true;
            if (mode == ExpandCollapseMode.HANDLE_CHILDREN && _childGroup != null)
                foreach (ListItem child in _childGroup)
                    child.Expand(mode);
            if (Expanded != null)
                Expanded(this, EventArgs.Empty);
        }

        public void Collapse()
        {
            _expanded = false;
            if (Collapsed != null)
                Collapsed(this, EventArgs.Empty);
        }

        public bool IsExpanded
        {
            get { return _expanded; }
        }

        public void EnsureVisible()
        {
            List list = Group == null ? null : Group.List;
            if (list != null)
                list.SendEnsureVisible(this);
        }

        /// <summary>
        /// Scrolls the list so that this line is the first one shown.
        /// </summary>
        public void FirstVisibleItem()
        {
            List list = Group == null ? null : Group.List;
            if (list != null)
                list.SendTopItem(this);
        }
    }

    /// <summary>
    /// A list of records on the terminal; its lines are the items of Group.
    /// </summary>
    [WidgetType(WidgetType.LIST)]
    public class List : Widget
    {
        private readonly ListGroup _group;
        private ScrollbarMode _scrollbarMode = ScrollbarMode.AUTO;

        public List(IWidgetContainer parent)
            : base(parent)
        {
            _group = new ListGroup(this);
        }

        internal List(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            _group = new ListGroup(this);
        }

        internal override Size InitialSize
        {
            get { return new Size(200, 200); }
        }

        public ListGroup Group
        {
            get { return _group; }
        }

        public ScrollbarMode ScrollbarMode
        {
            get { return _scrollbarMode; }
            set
            {
                _scrollbarMode = value;
                AddSetCommand(new byte[] { (byte)HermesFrontendCommand.ENABLE_SCROLLBAR, (byte)value });
            }
        }

        public Size ClientSize
        {
            get { return new Size(Width, Height); }
        }

        public event EventHandler<ListCellButtonClickEventArgs> CellButtonClick;
        public event EventHandler<ListCellGestureEventArgs> CellGesture;
        public event EventHandler<ListCellRegionClickEventArgs> CellRegionClick;
        public event EventHandler<ListCellRegionGestureEventArgs> CellRegionGesture;

        /// <summary>
        /// The lines changed: the terminal gets the list anew (definition, then one APPEND_RECORD a line).
        /// </summary>
        internal void GroupChanged()
        {
            _setCommands.Remove((byte)HermesFrontendCommand.SET_RECORD_DEFINITION);
            _addCommands.RemoveAll(c => c.RawData[0] == (byte)HermesFrontendCommand.APPEND_RECORD
                || c.RawData[0] == (byte)HermesFrontendCommand.CLEAR_RECORDS
                || c.RawData[0] == (byte)HermesFrontendCommand.CREATE_SUB_GROUP);
            if (_group.Definition != null)
            {
                List<byte> def = new List<byte>();
                def.Add((byte)HermesFrontendCommand.SET_RECORD_DEFINITION);
                CommandBlock.AddText(def, _group.Definition.Name);
                def.Add((byte)_group.ItemsPerRow);
                AddSetCommand(def);
            }
            AddAddCommand(new byte[] { (byte)HermesFrontendCommand.CLEAR_RECORDS });
            foreach (ListItem item in _group)
                AddAddCommand(CreateAppendRecordCommand(item));
            AddSubGroupCommands(_group, new List<ushort>());
        }

        /// <summary>
        /// The child lines follow: for each line with children, CREATE_SUB_GROUP with the path of that
        /// line (depth, then the line at each level, 2 bytes each), then one APPEND_RECORD a child line.
        /// </summary>
        private void AddSubGroupCommands(ListGroup group, List<ushort> path)
        {
            for (int i = 0; i < group.Count; i++)
            {
                if (!group[i].HasChildren)
                    continue;
                path.Add((ushort)i);
                List<byte> data = new List<byte>();
                data.Add((byte)HermesFrontendCommand.CREATE_SUB_GROUP);
                data.Add((byte)path.Count);
                foreach (ushort line in path)
                    CommandBlock.AddShort(line, data);
                AddAddCommand(data);
                foreach (ListItem child in group[i].ChildGroup)
                    AddAddCommand(CreateAppendRecordCommand(child));
                AddSubGroupCommands(group[i].ChildGroup, path);
                path.RemoveAt(path.Count - 1);
            }
        }

        /// <summary>
        /// The line of the list that holds the item (the item itself or the line it is a child of).
        /// </summary>
        private int RootLine(ListItem item)
        {
            while (item.Group != null && item.Group.Owner != null)
                item = item.Group.Owner;
            return _group.IndexOf(item);
        }

        internal static IList<byte> CreateAppendRecordCommand(ListItem item)
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.APPEND_RECORD);
            CommandBlock.AddText(data, item.TemplateName);
            data.Add((byte)item.Cells.Count);
            foreach (RecordCell cell in item.Cells)
            {
                Resources.Image image = cell.Value as Resources.Image;
                if (image != null)
                {
                    data.Add((byte)CellType.Image);
                    CommandBlock.AddShort((ushort)image.ID, data);
                }
                else
                {
                    data.Add((byte)CellType.Rawtext);
                    CommandBlock.AddText(data, cell.Value == null ? string.Empty : cell.Value.ToString());
                }
            }
            return data;
        }

        internal void SendEnsureVisible(ListItem item)
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.ENSURE_VISIBLE);
            CommandBlock.AddShort((ushort)RootLine(item), data);
            AddSetCommand(data);
        }

        internal void SendTopItem(ListItem item)
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.SET_TOP_RECORD);
            CommandBlock.AddShort((ushort)RootLine(item), data);
            AddSetCommand(data);
        }

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[] { HermesFrontendEvent.CELL_EVENT }; }
        }

        /// <summary>
        /// CELL_EVENT: kind (CellEventKind), line (2 bytes), cell, region, gesture type, x, y (2 bytes each);
        /// on a child line then the depth and the child line at each level (2 bytes each).
        /// </summary>
        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
            DataPackageView view = data.CommandData;
            CellEventKind kind = (CellEventKind)view[1];
            int line = view[2] | view[3] << 8;
            int cell = view[4];
            int region = view[5];
            GestureType gestureType = (GestureType)view[6];
            Point location = new Point((short)(view[7] | view[8] << 8), (short)(view[9] | view[10] << 8));
            if (line >= _group.Count)
                throw new ArgumentOutOfRangeException("line", "Cell event for line " + line + " of a list of " + _group.Count);
            ListItem item = _group[line];
            for (int level = 0; view.Count > 11 && level < view[11]; level++)
            {
                int child = view[12 + 2 * level] | view[13 + 2 * level] << 8;
                int children = item.HasChildren ? item.ChildGroup.Count : 0;
                if (child >= children)
                    throw new ArgumentOutOfRangeException("line", "Cell event for child line " + child + " of a line with " + children + " children");
                item = item.ChildGroup[child];
            }
            switch (kind)
            {
                case CellEventKind.ButtonClick:
                    if (CellButtonClick != null)
                        CellButtonClick(this, new ListCellButtonClickEventArgs(item, cell, location));
                    break;
                case CellEventKind.Gesture:
                    if (CellGesture != null)
                        CellGesture(this, new ListCellGestureEventArgs(item, cell, new Gesture(gestureType, location)));
                    break;
                case CellEventKind.RegionClick:
                    if (CellRegionClick != null)
                        CellRegionClick(this, new ListCellRegionClickEventArgs(item, cell, region, location));
                    break;
                case CellEventKind.RegionGesture:
                    if (CellRegionGesture != null)
                        CellRegionGesture(this, new ListCellRegionGestureEventArgs(item, cell, region, new Gesture(gestureType, location)));
                    break;
            }
        }

        internal enum CellEventKind : byte
        {
            ButtonClick = 0,
            Gesture = 1,
            RegionClick = 2,
            RegionGesture = 3
        }
    }
}

namespace GALVONIA.WelraNor.Hermes.Data
{
    using GALVONIA.WelraNor.Hermes.Forms;

    /// <summary>
    /// The lines of a list (or the children of a line).
    /// </summary>
    public class ListGroup : IEnumerable<ListItem>
    {
        private readonly List<ListItem> _items = new List<ListItem>();
        private RecordDefinition _definition;
        private int _itemsPerRow = 1;
        private List _list;

        internal ListGroup(List list)
        {
            List = list;
        }

        internal List List
        {
            get { return _list ?? (Owner != null && Owner.Group != null ? Owner.Group.List : null); }
            private set { _list = value; }
        }

        /// <summary>
        /// The line whose children these are (null for the lines of a list).
        /// </summary>
        internal ListItem Owner { get; set; }

        public RecordDefinition Definition
        {
            get { return _definition; }
            set { _definition = value; Changed(); }
        }

        public int ItemsPerRow
        {
            get { return _itemsPerRow; }
            set { _itemsPerRow = value; Changed(); }
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public ListItem this[int index]
        {
            get { return _items[index]; }
        }

        internal void ItemChanged()
        {
            Changed();
        }

        private void Changed()
        {
            List list = List;
            if (list != null && (list.Group == this || Owner != null))
                list.GroupChanged();
        }

        public void Add(ListItem item)
        {
            item.Group = this;
            _items.Add(item);
            Changed();
        }

        public void AddRange(IEnumerable<ListItem> items)
        {
            foreach (ListItem item in items)
            {
                item.Group = this;
                _items.Add(item);
            }
            Changed();
        }

        public void Insert(int index, ListItem item)
        {
            item.Group = this;
            _items.Insert(index, item);
            Changed();
        }

        public bool Remove(ListItem item)
        {
            bool removed = _items.Remove(item);
            if (removed)
            {
                item.Group = null;
                Changed();
            }
            return removed;
        }

        public void RemoveAt(int index)
        {
            Remove(_items[index]);
        }

        public void Clear()
        {
            _items.Clear();
            Changed();
        }

        public bool Contains(ListItem item)
        {
            return _items.Contains(item);
        }

        public int IndexOf(ListItem item)
        {
            return _items.IndexOf(item);
        }

        /// <summary>
        /// Adds a line for each record of the set, with the record's cells, template and tag.
        /// </summary>
        public void Append(RecordSet recordSet)
        {
            foreach (Record record in recordSet)
            {
                ListItem item = new ListItem(record.Definition);
                item.TemplateName = record.TemplateName ?? item.TemplateName;
                item.Tag = record.Tag;
                for (int i = 0; i < record.Cells.Count && i < item.Cells.Count; i++)
                    item.Cells[i].Value = record.Cells[i].Value;
                item.Group = this;
                _items.Add(item);
            }
            if (Definition == null)
                _definition = recordSet.Definition;
            Changed();
        }

        /// <summary>
        /// Height of a line on the terminal (40 points a line).
        /// </summary>
        public int GetExpectedListItemHeight(ListItem item)
        {
            return 40;
        }

        public IEnumerator<ListItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
