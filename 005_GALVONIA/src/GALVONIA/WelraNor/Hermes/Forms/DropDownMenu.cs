using System;
using System.Collections.Generic;
using System.Drawing;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Exceptions;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.Utils;
using Image = GALVONIA.WelraNor.Hermes.Resources.Image;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// Represents a dynamic DropDownMenu instance.
    /// </summary>
    [WidgetType(WidgetType.DROP_DOWN_MENU)]
    public class DropDownMenu : Widget
    {
        #region internal ------------------------------------------

        /// <summary>
        /// Returns the drop down menu's preferred width.
        /// </summary>
        internal const int DefaultWidth = 20;

        /// <summary>
        /// Returns the drop down menu's preferred height.
        /// </summary>
        internal const int DefaultHeight = 20;

        #endregion

        #region fields --------------------------------------------

        ObjectChangeMonitor<MenuItemCollection> menuItems;

        private int _recordSetToLoadFrom = -1;

        #endregion

        #region constructors --------------------------------------

        /// <summary>
        /// Creates a new DropDownMenu instance.
        /// </summary>
        /// <param name="parent">Connection to Hermes and Communication module.</param>
        public DropDownMenu(IWidgetContainer parent)
            : base(parent)
        {
            menuItems = new ObjectChangeMonitor<MenuItemCollection>(this.OnModifiedObject, new MenuItemCollection(this));
        }

        /// <summary>
        /// Only called from the framework internally.
        /// </summary>
        /// <param name="parent">The application in which the item is to be placed.</param>
        /// <param name="id"></param>
        /// <param name="name"></param>
        internal DropDownMenu(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            menuItems = new ObjectChangeMonitor<MenuItemCollection>(this.OnModifiedObject, new MenuItemCollection(this));
        }

        #endregion

        #region internals -----------------------------------------

        /// <summary>
        /// Control over the initial size of the item.
        /// </summary>
        internal override Size InitialSize
        {
            get { return new Size(DefaultWidth, DefaultHeight); }
        }
        #endregion

        #region properties ----------------------------------------

        public MenuItemCollection MenuItems { get { return this.menuItems.Value; } }

        internal int RecordSetToLoadFrom
        {
            get
            {
                return _recordSetToLoadFrom;
            }
            set
            {
                _recordSetToLoadFrom = value;
                if (_recordSetToLoadFrom < 0)
                {
                    this.ClearRecordSetCommand();
                }
                else
                {
                    this.AddSetCommand(CreateLoadFromRecordSetCommand(_recordSetToLoadFrom));
                }
            }
        }

        public void Load(RecordSet rs)
        {
            if (rs.Definition.Cells.Count != 2 || rs.Definition.Cells[0].Type != CellType.Image || (rs.Definition.Cells[1].Type != CellType._RawText && rs.Definition.Cells[1].Type != CellType.TextOrId))
                throw new InvalidOperationException("Recordset for DropDownMenu must have 1st cell <Image>, and 2nd cell <Rawtext> or <TextOrId>!");
            this.RecordSetToLoadFrom = rs.Id;
            this.MenuItems.Clear(false);
            foreach (Record record in rs)
            {
                MenuItem mi = this.MenuItems.Add(record);
                mi.Tag = record.Tag;
            }
        }

        #endregion

        #region publics -------------------------------------------

        #region events --------------------------------------------

        /// <summary>
        /// Lists event types which are handled by the parser.
        /// </summary>
        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[] { HermesFrontendEvent.CLICKED }; }
        }

        /// <summary>
        /// The actual event parser. Updates the widget's state if necessary.
        /// </summary>
        /// <param name="data">The event data to be parsed.</param>
        /// <param name="eventType"></param>
        internal override void ExecuteEvent(Commands.ICommandBlock data, HermesFrontendEvent eventType)
        {
            Commands.DataPackageView pkg = data.CommandData; ;
            switch (eventType)
            {
                case HermesFrontendEvent.CLICKED:
                    MenuItem item = MenuItems[pkg[1]];
                    item.FireClickEvent();
                    break;
                default:
                    return;
            }
        }
        #endregion

        #region commands ------------------------------------------

        /// <summary>
        /// Handles incoming configuration commands.
        /// </summary>
        /// <param name="data">The command data to be processed.</param>
        /// <param name="startPos">The position where the command starts.</param>
        /// <param name="endPos">The position where the command ends. i.e. begins next command</param>
        /// <param name="res">The resources object</param>
        /// <returns>returns True of the command has been parsed successfully, else false if the
        /// command is unkown, or hermes is currently out of sync with the host.</returns>
        internal override bool ParseCommand(IList<byte> data, int startPos, out int endPos, Resources.IResources res)
        {
            // let base handle this one
            Boolean done = base.ParseCommand(data, startPos, out endPos, res);
            if (!done)
            {
                endPos = startPos;
                try
                {
                    HermesFrontendCommand cmdType = (HermesFrontendCommand)data[endPos++];
                    switch (cmdType)
                    {
                        case HermesFrontendCommand.CLEAR_MENU:
                            done = true;
                            break;
                        case HermesFrontendCommand.SET_FOCUS:
                            string itemText = Commands.CommandBlock.GetText(data, endPos, out endPos);
                            this.MenuItems.Add(itemText);
                            done = true;
                            break;
                        case HermesFrontendCommand.SET_ICON:
                            byte iItemIndex1 = data[endPos++];
                            this.MenuItems[iItemIndex1].Icon = new Image(Commands.CommandBlock.GetUShort(data, ref endPos));
                            done = true;
                            break;
                        case HermesFrontendCommand.CLEAR_ICON:
                            byte iItemIndex2 = data[endPos++];
                            this.MenuItems[iItemIndex2].Icon = null;
                            done = true;
                            break;
                        case HermesFrontendCommand.SET_VALUE:
                            byte iItemIndex3 = data[endPos++];
                            byte itemEnabled = data[endPos++];
                            MenuItems[iItemIndex3].Enabled = (itemEnabled != 0);
                            done = true;
                            break;
                        case HermesFrontendCommand.LOAD_MENU_FROM_RECORDSET:
                            this.RecordSetToLoadFrom = CommandBlock.GetUShort(data, ref endPos);
                            done = true;
                            break;
                        default:
                            endPos--;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    throw new ParseWidgetException(this, "The command cannot be parsed --> DropDownMenu", ex);
                }
            }
            return done;
        }

        /// <summary>
        /// Helper method of determining whether the given command blob can modify the menu.
        /// </summary>
        /// <param name="cmdId"></param>
        /// <returns></returns>
        internal bool IsMenuItemCommand(HermesFrontendCommand cmdId)
        {
            switch (cmdId)
            {
                case HermesFrontendCommand.CLEAR_MENU:
                case HermesFrontendCommand.SET_FOCUS:
                case HermesFrontendCommand.SET_ICON:
                case HermesFrontendCommand.CLEAR_ICON:
                case HermesFrontendCommand.SET_VALUE:
                case HermesFrontendCommand.LOAD_MENU_FROM_RECORDSET:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Clears all the menu-commands.
        /// </summary>
        internal void ClearMenuItemCommands()
        {
            for (int iIndex = _addCommands.Count - 1; iIndex > -1; iIndex--)
            {
                HermesFrontendCommand cmdId = (HermesFrontendCommand)_addCommands[iIndex].RawData[0];
                if (IsMenuItemCommand(cmdId))
                {
                    // found this cmd --> remove it!!!
                    _addCommands.RemoveAt(iIndex);
                }
            }
        }

        /// <summary>
        /// Supresses the recordset command.
        /// </summary>
        internal void ClearRecordSetCommand()
        {
            try
            {
                _setCommands.Remove(0x51);
            }
            catch
            {
            }
        }

        /// <summary>
        /// items must be added to the drop down menu before it can appear on the display. 
        /// The items are displayed in the order they are added to the drop down menu.
        /// </summary>
        /// <param name="itemText">label of menu item</param>
        internal void AddMenuItem(String itemText)
        {
            AddAddCommand(CreateAddMenuItemCommand(itemText));
        }

        /// <summary>
        /// shows/hides the menu item
        /// </summary>
        /// <param name="itemIndex">Index of the menu item</param>
        /// <param name="enabled"></param>
        internal void EnableMenuItem(byte itemIndex, bool enabled)
        {
            AddAddCommand(CreateEnableMenuItemCommand(itemIndex, (byte)(enabled ? 1 : 0)));
        }

        /// <summary>
        /// Sets an icon in a Drop-Down menu item.
        /// </summary>
        /// <param name="itemIndex">Index of the menu item.</param>
        /// <param name="iconId">Id of the icon.</param>
        internal void SetIcon(byte itemIndex, ushort iconId)
        {
            AddAddCommand(CreateSetIconCommand(itemIndex, iconId));
        }

        /// <summary>
        /// clears an icon in a Drop-Down menu item.
        /// </summary>
        /// <param name="itemIndex">Index of the menu item.</param>
        internal void ClearIcon(byte itemIndex)
        {
            AddAddCommand(CreateClearIconCommand(itemIndex));
        }

        /// <summary>
        /// Exchanges the text in a menu item.
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="text"></param>
        internal void SetText(byte itemIndex, String text)
        {
            AddAddCommand(CreateSetTextCommand(itemIndex, text));
        }
        /// <summary>
        /// Exchanges the text in a menu item.
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="textId"></param>
        internal void SetTextById(byte itemIndex, ushort textId)
        {
            AddAddCommand(CreateSetTextByIdCommand(itemIndex, textId));
        }

        #endregion

        #endregion

        #region commands -------------------------------------------

        /// <summary>
        /// Creates the command for adding a new item to
        /// the drop down menu.
        /// </summary>
        /// <param name="itemText"></param>
        /// <returns></returns>
        internal static IList<byte> CreateAddMenuItemCommand(String itemText)
        {
            List<Byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.SET_FOCUS);
            CommandBlock.AddText(res, itemText);
            return res;
        }

        /// <summary>
        /// Creates the command for enabling/disabling a certain menu item.
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="enabled"></param>
        /// <returns></returns>
        internal static IList<byte> CreateEnableMenuItemCommand(byte itemIndex, byte enabled)
        {
            IList<Byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.SET_VALUE);
            res.Add(itemIndex);
            res.Add(enabled);
            return res;
        }

        /// <summary>
        /// Sets the icon for the given menu item.
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="iconId"></param>
        /// <returns></returns>
        internal static IList<byte> CreateSetIconCommand(byte itemIndex, ushort iconId)
        {
            IList<Byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.SET_ICON);
            res.Add(itemIndex);
            CommandBlock.AddShort(iconId, res);
            return res;
        }

        /// <summary>
        /// Clears the icon of the given menu item.
        /// </summary>
        internal static IList<byte> CreateClearIconCommand(byte itemIndex)
        {
            IList<Byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.CLEAR_ICON);
            res.Add(itemIndex);
            return res;
        }

        /// <summary>
        /// Creates the command to set a certain menu item's text.
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        internal static IList<byte> CreateSetTextCommand(byte itemIndex, String text)
        {
            List<Byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.SET_TEXT);
            res.Add(itemIndex);
            CommandBlock.AddText(res, text);
            return res;
        }
        /// <summary>
        /// Creates the command to set a certain menu item's text.
        /// </summary>
        /// <param name="itemIndex"></param>
        /// <param name="textId"></param>
        /// <returns></returns>
        internal static IList<byte> CreateSetTextByIdCommand(byte itemIndex, ushort textId)
        {
            IList<Byte> res = new List<byte>();
            res.Add((Byte)HermesFrontendCommand.SET_TEXT_BY_ID);
            res.Add(itemIndex);
            CommandBlock.AddShort(textId, res);
            return res;
        }

        /// <summary>
        /// Creates the command to clear all menu items.
        /// </summary>
        /// <returns></returns>
        internal static IList<byte> CreateClearCommand()
        {
            IList<byte> res = new List<byte>();
            res.Add((byte)HermesFrontendCommand.CLEAR_MENU);
            return res;
        }

        internal static IList<byte> CreateLoadFromRecordSetCommand(int recordSetId)
        {
            if (recordSetId > 0xFFFF || recordSetId < 0) throw new ArgumentOutOfRangeException("recordSetId", "min = 0; max = 0xFFFF");
            byte[] rawData = new byte[3];
            rawData[0] = 0x51;
            CommandBlock.SetShort((ushort)recordSetId, rawData, 1);
            return rawData;
        }

        #endregion

        #region misc --------------------------------------------

        EventActions _selectedActions = new EventActions(
            HermesFrontendCommand.RESET_CLICKED_EVENT,
            HermesFrontendCommand.ADD_CLICKED_EVENT_BLOCK);

        internal EventActions OnSelectedActions
        {
            get
            {
                return _selectedActions;
            }
        }
        #endregion
    }

    #region MenuItem and Collection

    /// <summary>
    /// Collection of the menu items of a DropDownMenu.
    /// </summary>
    public class MenuItemCollection
    {
        DropDownMenu parent;

        internal MenuItemCollection(DropDownMenu parent)
        {
            this.parent = parent;
        }

        List<MenuItem> menuItems = new List<MenuItem>();

        public MenuItem this[int index]
        {
            get
            {
                return this.menuItems[index];
            }
        }

        internal DropDownMenu Parent
        {
            get
            {
                return this.parent;
            }
        }

        public int Count
        {
            get
            {
                return this.menuItems.Count;
            }
        }

        public MenuItem Add(string caption)
        {
            MenuItem mi = new MenuItem(this.parent, this.menuItems.Count, caption, null);
            menuItems.Add(mi);
            return mi;
        }
        public MenuItem Add(string caption, Image icon)
        {
            MenuItem mi = new MenuItem(this.parent, this.menuItems.Count, caption, icon);
            menuItems.Add(mi);
            return mi;
        }

        internal MenuItem Add(Record r)
        {
            string itemText = "";
            MenuItem mi = null;

            if (r.Definition.Cells[1].Type == CellType._RawText || (r.Definition.Cells[1].Type == CellType.TextOrId && r.Cells[1].Value is String))
            {
                itemText = (string)r.Cells[1].Value;
                mi = new MenuItem(this.parent, this.menuItems.Count, itemText, (Image)r.Cells[0].Value, false);
            }
            else if (r.Definition.Cells[1].Type == CellType.TextOrId)
            {
                ushort itemTextId = (ushort)(int)r.Cells[1].Value;
                mi = new MenuItem(this.parent, this.menuItems.Count, itemTextId, (Image)r.Cells[0].Value);
            }
            menuItems.Add(mi);
            return mi;
        }
        internal void Clear(bool createTelegram)
        {
            menuItems.Clear();
            this.parent.ClearMenuItemCommands();
            if (createTelegram)
                parent.AddSetCommand(DropDownMenu.CreateClearCommand());
        }
        public void Clear()
        {
            Clear(true);
        }
    }

    public sealed class MenuItem
    {

        DropDownMenu parent;

        int index = -1; //HERMES-index

        string itemText = string.Empty;
        ushort? itemTextId = null;

        bool enabled = true;


        private Image _icon;
        private object _tag;

        public event EventHandler Click;

        internal void FireClickEvent()
        {
            if (this.Click != null)
                this.Click(this, EventArgs.Empty);
        }

        internal MenuItem(DropDownMenu menu, int index, string caption, Image icon)
        {
            if (index > Byte.MaxValue) throw new ArgumentOutOfRangeException("Index may not be greater than " + Byte.MaxValue.ToString());
            parent = menu;
            this.index = index;
            itemText = caption;
            itemTextId = null;
            menu.AddMenuItem(caption);
            if (icon != null)
                menu.SetIcon((byte)index, (UInt16)icon.ID);
            _icon = icon;
        }

        internal MenuItem(DropDownMenu menu, int index, String caption, Image icon, bool createTelegrams)
        {
            if (index > Byte.MaxValue) throw new ArgumentOutOfRangeException("Index may not be greater than " + Byte.MaxValue.ToString());
            parent = menu;
            this.index = index;
            this.itemText = caption;
            itemTextId = null;

            if (createTelegrams)
                menu.AddMenuItem(caption);
            this._icon = icon;
            if (icon != null & createTelegrams)
                menu.SetIcon((byte)index, (UInt16)icon.ID);
        }

        internal MenuItem(DropDownMenu menu, int index, ushort textId, Image icon)
        {
            if (index > Byte.MaxValue) throw new ArgumentOutOfRangeException("Index may not be greater than " + Byte.MaxValue.ToString());
            parent = menu;
            this.index = index;
            this.itemText = null;
            this.itemTextId = textId;
            this._icon = icon;
        }

        public object Tag
        {
            get
            {
                return this._tag;
            }
            set
            {
                this._tag = value;
            }
        }

        internal int Index
        {
            get
            {
                return index;
            }
        }

        public string Text
        {
            get
            {
                return itemText;
            }
            set
            {
                if (value != itemText)
                {
                    itemText = value;
                    itemTextId = null;
                    parent.SetText((byte)index, itemText);
                }
            }
        }

        public int? TextId
        {
            get
            {
                return itemTextId;
            }
            set
            {
                if (value != itemTextId)
                {
                    if (0 <= value && value <= 65535)
                    {
                        itemTextId = (ushort)value.Value;
                        itemText = null;
                        parent.SetTextById((byte)index, itemTextId.Value);
                    }
                    else
                        throw new ArgumentOutOfRangeException("TextId must be between 0 and 65535");
                }
            }
        }

        public Image Icon
        {
            get
            {
                return _icon;
            }
            internal set
            {
                if (value == null)
                {
                    if (_icon != null)
                    {
                        _icon = value;
                        parent.ClearIcon((Byte)index);
                    }
                    return;
                }
                if (!value.Equals(_icon))
                {
                    _icon = value;
                    parent.SetIcon((Byte)index, (UInt16)value.ID);
                }
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                if (enabled != value)
                {
                    enabled = value;
                    parent.EnableMenuItem((byte)index, value);
                }
            }
        }

        public override string ToString()
        {
            return this.Text;
        }

        public override bool Equals(object obj)
        {
            MenuItem comparer = obj as MenuItem;
            if (comparer == null)
                return false;
            return (this.GetHashCode() == comparer.GetHashCode());
        }
        public override int GetHashCode()
        {
            if (this.TextId.HasValue)
                return this.TextId.GetHashCode() ^ this.parent.ID.GetHashCode();
            return (this.Text.GetHashCode() ^ (this.parent.ID.GetHashCode()));
        }
    }
    #endregion
}
