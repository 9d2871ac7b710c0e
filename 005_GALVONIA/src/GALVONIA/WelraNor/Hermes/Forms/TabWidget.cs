/*
 * Models a tab control whose pages, selected index, orientation and tab-area height are mirrored
 * to a Hermes device as byte-coded commands. Property setters and the TabPageCollection queue
 * commands on the widget: page creation, selection and per-tab changes go into the ordered add
 * list, while orientation and tab-area size go into the set list. GetCommandsInternal compacts the
 * add list before it is sent and puts page creations first, and GetCommands appends each page's
 * own commands after the widget's. ParseCommand runs the reverse path, turning received command
 * bytes back into property calls, and ExecuteEvent applies selection events reported by the
 * device.
 */
using System;
using NLog;
using System.Collections.Generic;
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Serialization;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.Utils;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// This class implements a TabWidget. Tab widgets can contain several TabPages.
    /// Each tab page contains a button with an optional image and an optional text label bar. 
    /// The style and size of a TabWidget are global for all containing TabPages.
    /// </summary>
    [WidgetType(WidgetType.TABWIDGET)]
    public class TabWidget : Widget, IWidgetContainer
    {

        #region Default Size Values
        /// <summary>
        /// Internal member to specify the height of the tab area. This value is fix and can never be changed!
        /// </summary>
        internal const byte DefaultTabAreaSize = 20;
        #endregion

        #region Members
        /// <summary>
        /// Holds the widget's page collection; like the two monitors below, it is wrapped in an
        /// ObjectChangeMonitor that reports changes through OnModifiedObject.
        /// </summary>
        private ObjectChangeMonitor<TabPageCollection> _pages;
        /// <summary>
        /// Stored as a byte, so the selected index runs from 0 to 254, with 255 as the value the
        /// SelectedIndex setter accepts for "no selection".
        /// </summary>
        private ObjectChangeMonitor<byte> _selectedIndex;
        private ObjectChangeMonitor<TabOrientation> _orientation;
        /// <summary>
        /// Action list for tab selection; GetCommandsInternal appends its commands after the add
        /// and set commands.
        /// </summary>
        private EventActions _selectedActions;

        /// <summary>
        /// Shared by every TabWidget and used only by ParseCommand, for debug traces and fatal
        /// parse errors.
        /// </summary>
        private static Logger _logger = LogManager.GetLogger("GALVONIA.WelraNor.Hermes.Forms.TabWidget");
        #endregion

        #region Constants
        /// <summary>
        /// Internal member to specify the default width of the form. 
        /// </summary>
        internal const int DefaultWidth = 100;

        /// <summary>
        /// Internal member to specify the default height of the form. 
        /// </summary>
        internal const int DefaultHeight = 100;
        #endregion

        #region Properties
        /// <summary>
        /// Internal property to get the initial size of a TabWidget. This is already calculated
        /// based upon the device it is implemented for, in this case the Hermes 300/310.
        /// </summary>
        internal override System.Drawing.Size InitialSize
        {
            get
            {
                // Returns a fixed 100 by 100 size from the constants above, whatever the content
                // or orientation.
                return new System.Drawing.Size(TabWidget.DefaultWidth, TabWidget.DefaultHeight);
            }
        }
        #endregion
        internal override void SetFromResources()
        {
            // The base widget is set up first, then each page in collection order.
            base.SetFromResources();
       
            foreach (TabPage page in Pages)
            {
                page.SetFromResources();
            }
        }


        #region Class Constructors
        /// <summary>
        /// Parent-only TabWidget constructor.
        /// </summary>
        /// <param name="parent">Parent of this tabwidget.</param>
        public TabWidget(IWidgetContainer parent)
            : base(parent)
        {
            // Both constructors build the same initial state: an empty page collection, index 0,
            // horizontal orientation and the selection action list.
            this._selectedActions = new EventActions(
                    HermesFrontendCommand.RESET_CLICKED_EVENT,
                    HermesFrontendCommand.ADD_CLICKED_EVENT_BLOCK);

            // The collection gets this widget as parent, so its Add and Remove calls can queue and
            // prune commands here.
            this._pages = new ObjectChangeMonitor<TabPageCollection>(
                new ObjectChangeMonitor<TabPageCollection>.ModifiedDelegate(this.OnModifiedObject),
                new TabPageCollection(this));

            this._selectedIndex = new ObjectChangeMonitor<byte>(
                new ObjectChangeMonitor<byte>.ModifiedDelegate(this.OnModifiedObject),
                (byte)0);

            this._orientation = new ObjectChangeMonitor<TabOrientation>(
                new ObjectChangeMonitor<TabOrientation>.ModifiedDelegate(this.OnModifiedObject),
                TabOrientation.HORIZONTAL);
        }

        /// <summary>
        /// Constructor of a tabwidget with a given parent, a given id and a given name.
        /// This step creates a widget, that already exists on the device.
        /// </summary>
        internal TabWidget(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            // Same setup as the parent-only constructor; only the base construction with id and
            // name differs.
            this._selectedActions = new EventActions(
                    HermesFrontendCommand.RESET_CLICKED_EVENT,
                    HermesFrontendCommand.ADD_CLICKED_EVENT_BLOCK);

            this._pages = new ObjectChangeMonitor<TabPageCollection>(
                new ObjectChangeMonitor<TabPageCollection>.ModifiedDelegate(this.OnModifiedObject),
                new TabPageCollection(this));

            this._selectedIndex = new ObjectChangeMonitor<byte>(
                new ObjectChangeMonitor<byte>.ModifiedDelegate(this.OnModifiedObject),
                (byte)0);

            this._orientation = new ObjectChangeMonitor<TabOrientation>(
                new ObjectChangeMonitor<TabOrientation>.ModifiedDelegate(this.OnModifiedObject),
                TabOrientation.HORIZONTAL);
        }
        #endregion

        #region new Properties

        /// <summary>
        /// Property of the page collection of this tab widget.
        /// </summary>
        public TabPageCollection Pages
        {
            get
            {
                // Returns the live collection, so callers add and remove pages through it, which
                // queues commands on this widget.
                return this._pages.Value;
            }
        }


        /// <summary>
        /// Property to get or set the selected index. 
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                return this._selectedIndex.Value;
            }
            set
            {
                // The value is stored only when it names an existing page or is 255; any other
                // value leaves the stored index as it was.
                if (value < this._pages.Value.Count || value == 255)
                {
                    this._selectedIndex.Value = (byte)value;
                }

                // 255 queues nothing and drops every pending select command, so an earlier
                // selection queued in this batch is not sent.
                if (value == 255)
                {
                    this.RemoveSelectTabPageCommand();
                }
                else if (value < this._pages.Value.Count)
                {
                    // A valid index queues a select command; for 3 pages, values 0 to 2 take this
                    // branch.
                    this.SelectTabPage((byte)value);
                }
                else
                {
                    // Reached for an index at or above the page count other than 255; with 3
                    // pages, 3 or 254 throw here with nothing stored or queued.
                    throw new ArgumentOutOfRangeException(
                        "The value " + value.ToString() + " is not an existing " +
                        "/ selectable index in the tab pages. (allowed from 0 to " + 
                        _pages.Value.Count.ToString() + ")");
                }
            }
        }

        public TabOrientation Orientation
        {
            get
            {
                return this._orientation.Value;
            }
            set
            {
                // The value is stored and a set-orientation command is queued on every assignment,
                // even if the orientation is unchanged.
                this._orientation.Value = value;
                this.SetOrientation(value);
            }
        }

        /// <summary>
        /// Starts at the fixed 20-unit tab area and is used by ClientAreaSize to work out the
        /// usable page area.
        /// </summary>
        private byte tabHeight = TabWidget.DefaultTabAreaSize;
        public byte TabHeight
        {
            get
            {
                return this.tabHeight;
            }
            set
            {
                // Assigning the current height again queues nothing; only a real change queues a
                // set command.
                if (this.tabHeight != value)
                {
                    // The command is queued before the field changes, and both use the same value.
                    this.SetTabAreaSize(value);
                    this.tabHeight = value;
                }
            }
        }

        public override void Destroy()
        {
            // Counts down from the last page, so the loop stays valid even if destroying a page
            // takes it out of Pages.
            for (int i = this.Pages.Count - 1; i > -1; i--)
            {
                this.Pages[i].Destroy();
            }

            // The widget itself is destroyed only after all its pages.
            base.Destroy();
        }

        #endregion

        #region IWidgetContainer Member

        void IWidgetContainer.AddChild(Widget widget)
        {
            // Children are not added to the tab widget directly; ParseCommand creates them inside
            // a TabPage instead.
            throw new NotSupportedException();
        }

        void IWidgetContainer.RemoveChild(Widget widget)
        {
            // Removing children through the tab widget is refused for the same reason as adding
            // them.
            throw new NotSupportedException();
        }

        #endregion

        #region event handling
        /// <summary>
        /// Event to handle, when a specific tab page of this tab
        /// widget is selected.
        /// </summary>
        public event EventHandler SelectedIndexChanged;

        /// <summary>
        /// Array of events the tab widget is listening on.
        /// </summary>
        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get
            {
                // TAB_SELECTED is the only device event routed to this widget, and ExecuteEvent
                // handles that one case.
                return new HermesFrontendEvent[]
                    {
                        HermesFrontendEvent.TAB_SELECTED
                    };
            }
        }

        /// <summary>
        /// Internal class for TabSelectedCommand.
        /// </summary>
        internal class TabSelectedCommand : ICommand, ISerialization
        {
            /// <summary>
            /// Single opcode byte that makes up the whole raw data of this command.
            /// </summary>
            private const byte _selectedCmd = 0x30;

            /// <summary>
            /// One-byte payload, so RawDataLength is always 1.
            /// </summary>
            private byte[] _rawData = { _selectedCmd };

            public bool Sensitive
            {
                get
                {
                    // Always reports false; the setter below ignores assignments.
                    return false;
                }
                set
                {
                    // not implemented for tabSelectedCommand
                }
            }

            public byte[] RawData
            {
                get
                {
                    return this._rawData;
                }
                set
                {
                    // The payload is fixed, so replacing it throws.
                    throw new NotSupportedException();
                }
            }

            public int RawDataLength
            {
                get
                {
                    return this._rawData.Length;
                }
            }

            public bool InitFromXmlNode(System.Xml.XmlElement node)
            {
                // XML serialization is not supported for this command; both XML methods throw.
                throw new Exception("The method or operation is not implemented.");
            }

            public System.Xml.XmlElement ToXmlNode(bool bEncodeBinToBase64)
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        /// <summary>
        /// Internal event callback methode for events received from the device.
        /// </summary>
        /// <param name="data">Data argument of the event.</param>
        /// <param name="eventType">Type of the event.</param>
        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
            DataPackageView cmdData = data.CommandData;

            switch (eventType)
            {
                case HermesFrontendEvent.TAB_SELECTED:
                    // The device sends the new index in the byte after the event code; ForceValue
                    // stores it without going through the SelectedIndex setter, so no select
                    // command is queued back to the device.
                    this._selectedIndex.ForceValue(cmdData[1]);

                    if (this.SelectedIndexChanged != null)
                    {
                        // Raised after the index is stored, so handlers reading SelectedIndex see
                        // the device's selection.
                        this.SelectedIndexChanged(this, EventArgs.Empty);
                    }
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Internal methode to parse a given command of a command block into a widget.
        /// This command is normally a widget specific command.
        /// </summary>
        /// <param name="data">Raw command data of the command block.</param>
        /// <param name="startPos">Start position of the command in data.</param>
        /// <param name="endPos">End position of the command in data.</param>
        /// <param name="res">Resource interface from which resources can be parsed.</param>
        /// <returns>True, if parse was succesfull, False otherwise.</returns>
        internal override bool ParseCommand(IList<byte> data, int startPos, out int endPos, IResources res)
        {
            // Commands the base widget knows are handled there; tab commands are parsed below only
            // when the base reports failure.
            bool bSucc = base.ParseCommand(data, startPos, out endPos, res);

            if (!bSucc)
            {
                byte tabIndex = 0;

                // Parsing restarts at the command's first byte, whatever the base call left in
                // endPos.
                endPos = startPos;

                try
                {
                    _logger.Debug("ParseCommand - Parsing command " + data[endPos].ToString("X2"));

                    // Reads the opcode and moves endPos to the first operand; each case then
                    // advances endPos past exactly its own operands.
                    HermesFrontendCommand command = (HermesFrontendCommand)data[endPos++];

                    switch (command)
                    {
                        case HermesFrontendCommand.TABWIDGET_ADD_TABPAGE:
                            // Operand is a text only; adding the page through the collection
                            // queues its create command again.
                            string pageText = CommandBlock.GetText(data, endPos, out endPos);
                            this.Pages.Add(pageText);

                            bSucc = true;
                            break;

                        case HermesFrontendCommand.TABWIDGET_CREATE_WIDGET_IN_TABPAGE:
                            // Layout: page index byte, ushort widget id, widget type byte, then
                            // the child name; an index with no page throws and is wrapped below.
                            TabPage page = Pages[data[endPos++]];
                            int id = CommandBlock.GetUShort(data, ref endPos);
                            WidgetType type = (WidgetType)data[endPos++];
                            string childName = CommandBlock.GetText(data, endPos, out endPos);
                            // The child is created with the page as its container, which is why
                            // the widget's own AddChild is not supported.
                            Widget child = CompositeWidget.CreateChild(page, id, type, childName);

                            bSucc = true;
                            break;

                        case HermesFrontendCommand.TABWIDGET_SELECT_TABPAGE:
                            // Goes through the setter, so the one-byte index is range-checked and
                            // a select command is queued.
                            this.SelectedIndex = data[endPos++];

                            bSucc = true;
                            break;

                        case HermesFrontendCommand.TABWIDGET_SET_ORIENTATION:
                            Orientation = (TabOrientation)data[endPos++];

                            bSucc = true;
                            break;

                        case HermesFrontendCommand.TABWIDGET_SET_TABSIZE:
                            tabIndex = data[endPos++];
                            // Layout: page index byte followed by a signed 16-bit tab width.
                            Pages[tabIndex].TabWidth = CommandBlock.GetShort(data, ref endPos);

                            bSucc = true;
                            break;

                        case HermesFrontendCommand.TABWIDGET_SET_TABTEXT:
                            tabIndex = data[endPos++];
                            Pages[tabIndex].Text = CommandBlock.GetText(data, endPos, out endPos);

                            bSucc = true;
                            break;

                        case HermesFrontendCommand.TABWIDGET_SET_TABICON:
                            tabIndex = data[endPos++];
                            // Layout: page index byte followed by a ushort image id, wrapped in a
                            // new Image.
                            Pages[tabIndex].Icon = new Image(CommandBlock.GetUShort(data, ref endPos));


                            bSucc = true;
                            break;

                        case HermesFrontendCommand.TABWIDGET_CLEAR_TABICON:
                            tabIndex = data[endPos++];
                            Pages[tabIndex].Icon = null;

                            bSucc = true;
                            break;

                        default:
                            // Unknown opcodes move endPos back onto the opcode, so the command is
                            // left unconsumed and false is returned.
                            endPos = endPos - 1;
                            break;
                    }

                }
                catch (Exception ex)
                {
                    // Any failure, such as an index out of range or data ending early, is logged
                    // and rethrown as a ParseWidgetException carrying this widget.
                    _logger.Fatal("ParseCommand - The command cannot be parsed --> ex=" + ex.ToString());
                    throw new ParseWidgetException(this, "The command cannot be parsed --> TabWidget", ex);
                }
            }

            return bSucc;
        }

        #region internal ICommand implementation methods

        internal override ICommand GetCommands(bool clear)
        {
            // Collects the widget's commands first, then each page's in page order; null results
            // are skipped and an empty list is still returned.
            ICommandList cmds = ProtocolFactory.CreateCommandList();
            ICommand cmd = base.GetCommands(clear);
            if (cmd != null)
            {
                cmds.Add(cmd);
            }

            for (int i = 0; i < Pages.Count; i++)
            {
                cmd = Pages[i].GetCommands(clear);
                if (cmd != null)
                {
                    cmds.Add(cmd);
                }
            }
            return cmds;

        }

        internal override ICommand GetLastCommands(bool clear)
        {
            // Same order as GetCommands: the widget's last commands, then each page's.
            ICommandList cmds = ProtocolFactory.CreateCommandList();

            ICommand cmd = base.GetLastCommands(clear);
            if (cmd != null)
            {
                cmds.Add(cmd);
            }

            for (int i = 0; i < Pages.Count; i++)
            {
                cmd = Pages[i].GetLastCommands(clear);
                if (cmd != null)
                {
                    cmds.Add(cmd);
                }
            }
            return cmds;
        }

        internal override ICommandList GetCommandsInternal(bool clear)
        {
            ICommandList cmds = ProtocolFactory.CreateCommandList();
            // The add list is compacted before sending by walking it from newest to oldest, so the
            // first command seen of a kind is the latest one.
            if (this._addCommands.Count > 0)
            {
                List<ICommand> cmdsList = new List<ICommand>();
                List<ICommand> createPageCmdsList = new List<ICommand>();
                bool isPageSelectSet = false;

                for (int i = _addCommands.Count - 1; i > -1; i--)
                {
                    bool isDoublette = false;
                    HermesFrontendCommand cmdCode = (HermesFrontendCommand)this._addCommands[i].RawData[0];
                    // Second raw byte, taken as the page index for the remove and select checks
                    // below.
                    byte cmdCodeIndex = this._addCommands[i].RawData[1];
                    switch (cmdCode)
                    {
                        case HermesFrontendCommand.TABWIDGET_REMOVE_TABPAGE:
                            // A remove command is dropped when a later remove for the same page
                            // index is already kept; for removes of pages 2, 1, 2 only the last
                            // two are sent.
                            foreach (ICommand c in cmdsList)
                            {
                                if (c.RawData[0] == (byte)cmdCode &&
                                    c.RawData[1] == cmdCodeIndex)
                                {
                                    isDoublette = true;
                                    break;
                                }
                            }
                            break;
                        case HermesFrontendCommand.TABWIDGET_SET_TABSIZE:
                        case HermesFrontendCommand.TABWIDGET_SET_TABTEXT:
                            // Tab size and tab text commands are never copied into either output
                            // list.
                            isDoublette = true;

                            break;
                        case HermesFrontendCommand.TABWIDGET_SELECT_TABPAGE:
                            // Only the newest select command is kept; every older one is skipped.
                            isDoublette = isPageSelectSet;
                            isPageSelectSet = true;
                            break;
                        case HermesFrontendCommand.TABWIDGET_ADD_TABPAGE:
                            isDoublette = true;
                            // Page creations go to their own list, inserted at the front so they
                            // keep their call order.
                            createPageCmdsList.Insert(0, this._addCommands[i]);
                            break;

                    }
                    if (!isDoublette)
                    {
                        // Inserting at the front turns the backward walk back into call order.
                        cmdsList.Insert(0, this._addCommands[i]);
                    }
                }

                // All page creations are sent before the other add commands, so pages exist before
                // commands that address them by index.
                cmds.Add(createPageCmdsList);
                //add add commands in the same order as they have been called
                cmds.Add(cmdsList);

                if (clear)
                {
                    this._addCommands.Clear();
                }
            }

            if (this._setCommands.Count > 0)
            {
                // Set commands follow the add commands; the clear flag empties each list only
                // after it has been copied.
                cmds.Add(this._setCommands.Values);

                if (clear)
                {
                    this._setCommands.Clear();
                }
            }

            // Selection actions go last; a null result adds nothing.
            ICommandList actCommands = this._selectedActions.GetCommands(clear);

            if (actCommands != null)
            {
                cmds.Add(actCommands);
            }

            return cmds;
        }

        internal bool RemoveAllTabPageCommands(byte indexRemovedTabPage)
        {
            bool result = false;
            // Starts from the page count before the removal; counting add-page commands backward
            // from it matches each one to a page index.
            int pagesCount = Pages.Count;
            //start with last command added and iterate to begining,
            //otherwise NLogicWidget index will be missmatched!
            for (int i = _addCommands.Count - 1; i > -1; i--)
            {
                HermesFrontendCommand cmdCode = (HermesFrontendCommand)this._addCommands[i].RawData[0];
                if (cmdCode == HermesFrontendCommand.TABWIDGET_ADD_TABPAGE)
                {
                    // Example: 3 pages all still queued for creation, removing index 1: the newest
                    // add gives 2, the next gives 1, and that command is dropped.
                    pagesCount--;
                    if (pagesCount == indexRemovedTabPage)
                    {
                        _addCommands.RemoveAt(i);
                        result = true;
                    }
                }
                else if (cmdCode == HermesFrontendCommand.TABWIDGET_REMOVE_TABPAGE)
                {
                    byte cmdPageIndex = this._addCommands[i].RawData[1];
                    if (cmdPageIndex == indexRemovedTabPage)
                    {
                        // Pending remove commands for the same index are dropped too.
                        _addCommands.RemoveAt(i);
                    }
                }

            }
            // True only when a pending create command for the page was found and dropped.
            return result;
        }

        private void RemoveSelectTabPageCommand()
        {
            for (int i = _addCommands.Count - 1; i > -1; i--)
            {
                HermesFrontendCommand cmdCode = (HermesFrontendCommand)this._addCommands[i].RawData[0];
                if (cmdCode == HermesFrontendCommand.TABWIDGET_SELECT_TABPAGE)
                {
                    // Drops every pending select command, not only the newest one.
                    _addCommands.RemoveAt(i);
                }
            }
        }

        internal void ChangeIndexOfTabPage(byte oldIndex, byte newIndex)
        {
            int pagesCount = Pages.Count;
            //start with last command added and iterate to begining,
            //otherwise NLogicWidget index will be missmatched!
            for (int i = _addCommands.Count - 1; i > -1; i--)
            {
                HermesFrontendCommand cmdCode = (HermesFrontendCommand)this._addCommands[i].RawData[0];
                // Only pending remove commands are rewritten; other commands keep their old index
                // byte.
                if (cmdCode == HermesFrontendCommand.TABWIDGET_REMOVE_TABPAGE && this._addCommands[i].RawData[1] == oldIndex)
                {
                    byte[] da = _addCommands[i].RawData;
                    da[1] = newIndex;
                    // The changed bytes are written back through the RawData setter.
                    _addCommands[i].RawData = da;
                }

            }
        }
        internal void ResortTabPages()
        {
            //remove ordercommands first
            for (int i = _addCommands.Count - 1; i > -1; i--)
            {
                // Drops every pending create command so they can be rebuilt in the current page
                // order.
                if (_addCommands[i].RawData[0] == (byte)HermesFrontendCommand.TABWIDGET_ADD_TABPAGE)
                {
                    _addCommands.RemoveAt(i);
                }
            }
            //resort
            for (int i = Pages.Count - 1; i > -1; i--)
            {
                // Counting down and inserting at the front leaves the create commands in order
                // page 0, 1, 2 at the head of the add list.
                _addCommands.Insert(0, ProtocolFactory.CreateCommand(CreateAddTabPageCommand(Pages[i].Text)));
            }
        }
        #endregion

        #region methods for commands

        internal void SetOrientation(TabOrientation orientation)
        {
            // Orientation goes to the set list, so it is sent after the add commands.
            this.AddSetCommand(TabWidget.CreateSetOrientationCommand(orientation));
        }


        private void SelectTabPage(byte tabIndex)
        {
            // Selection goes to the add list, where GetCommandsInternal keeps only the newest one.
            this.AddAddCommand(TabWidget.CreateSelectTabPageCommand(tabIndex));
        }

        internal void SetTabText(byte tabIndex, string tabText)
        {
            this.AddAddCommand(TabWidget.CreateSetTabTextCommand(tabIndex, tabText));
            // The command is queued before the page changes; an index with no page throws after
            // the command is already queued.
            this.Pages[tabIndex].Text = tabText;
        }

        internal void SetTabIcon(byte tabIndex, Image idIcon)
        {
            this.AddAddCommand(TabWidget.CreateSetTabIconCommand(tabIndex, idIcon));
            // Icon ID is written into the command, so idIcon must not be null; ClearTabIcon is the
            // way to remove an icon.
            this.Pages[tabIndex].Icon = idIcon;
        }

        internal void ClearTabIcon(byte tabIndex)
        {
            this.AddAddCommand(TabWidget.CreateClearTabIconCommand(tabIndex));
            this.Pages[tabIndex].Icon = null;
        }

        internal void SetTabWidth(byte tabIndex, short tabWidth)
        {
            this.AddAddCommand(TabWidget.CreateSetTabWidthCommand(tabIndex, tabWidth));
            // Updates the page's stored width after queuing the width command.
            this.Pages[tabIndex].TabWidth = tabWidth;
        }

        internal void SetTabAreaSize(byte tabAreaSize)
        {
            // Like orientation, the tab area size goes to the set list.
            this.AddSetCommand(TabWidget.CreateSetTabAreaSizeCommand(tabAreaSize));
        }

        internal static IList<byte> CreateSetOrientationCommand(TabOrientation orientation)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_SET_ORIENTATION);
            // Layout: opcode, then the orientation as one byte.
            cmdRaw.Add((byte)orientation);

            return cmdRaw;
        }

        internal static IList<byte> CreateAddTabPageCommand(string tabText)
        {
            List<byte> cmdRaw = new List<byte>();
            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_ADD_TABPAGE);
            // Layout: opcode, then the page text as written by CommandBlock.AddText; ParseCommand
            // reads it back with GetText.
            CommandBlock.AddText(cmdRaw, tabText);
            return cmdRaw;
        }

        internal static IList<byte> CreateRemoveTabPageCommand(byte tabIndex)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_REMOVE_TABPAGE);
            // Layout: opcode, then the page index byte that RemoveAllTabPageCommands and
            // ChangeIndexOfTabPage match on.
            cmdRaw.Add(tabIndex);

            return cmdRaw;
        }

        internal static IList<byte> CreateSelectTabPageCommand(byte tabIndex)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_SELECT_TABPAGE);
            cmdRaw.Add(tabIndex);

            return cmdRaw;
        }

        internal static IList<byte> CreateSetTabTextCommand(byte tabIndex, string tabText)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_SET_TABTEXT);
            cmdRaw.Add(tabIndex);
            CommandBlock.AddText(cmdRaw, tabText);

            return cmdRaw;
        }

        internal static IList<byte> CreateSetTabWidthCommand(byte tabIndex, short tabWidth)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_SET_TABSIZE);
            cmdRaw.Add(tabIndex);
            // Layout: opcode, page index byte, then the width as a 16-bit value, read back by
            // GetShort in ParseCommand.
            CommandBlock.AddInt16(tabWidth, cmdRaw);

            return cmdRaw;
        }

        internal static IList<byte> CreateSetTabAreaSizeCommand(byte tabAreaSize)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_SET_TABAREASIZE);
            cmdRaw.Add(tabAreaSize);

            return cmdRaw;
        }

        internal static IList<byte> CreateSetTabIconCommand(byte tabIndex, Image idIcon)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_SET_TABICON);
            cmdRaw.Add(tabIndex);

            // Layout: opcode, page index byte, then the icon id cast to ushort.
            CommandBlock.AddShort((ushort)idIcon.ID, cmdRaw);

            return cmdRaw;
        }

        internal static IList<byte> CreateClearTabIconCommand(byte tabIndex)
        {
            List<byte> cmdRaw = new List<byte>();

            cmdRaw.Add((byte)HermesFrontendCommand.TABWIDGET_CLEAR_TABICON);
            cmdRaw.Add(tabIndex);

            return cmdRaw;
        }
        #endregion

        /// <summary>
        /// Property to get the size of the client area of this tab widget:
        /// The size of the tab widget minus the tab area size.
        /// </summary>
        internal System.Drawing.Size ClientAreaSize
        {
            get
            {
                // The tab strip takes height when horizontal and width otherwise; a 100 by 100
                // widget with a 20-unit strip leaves 100 by 80 horizontally and 80 by 100
                // vertically.
                if (_orientation.Value == TabOrientation.HORIZONTAL)
                {
                    return new System.Drawing.Size(this.Width, this.Height - this.TabHeight);
                }
                else
                {
                    return new System.Drawing.Size(this.Width - this.TabHeight, this.Height);
                }
            }
        }

        /// <summary>
        /// Gets the actions
        /// </summary>
        internal EventActions OnSelectedActions
        {
            get
            {
                return this._selectedActions;
            }
        }

        /// <summary>
        /// Adds a create command for a specific TabPage.
        /// </summary>
        /// <param name="tabText">Text of the specific TabPage.</param>
        internal void AddCreateTabPageCommand(string tabText)
        {
            // Used by both TabPageCollection.Add overloads, so every added page queues a create
            // command.
            this.AddAddCommand(TabWidget.CreateAddTabPageCommand(tabText));
        }

    }

    /// <summary>
    /// This collection contains all TabPages of a specific TabWidet.
    /// </summary>
    public class TabPageCollection : System.Collections.Generic.IEnumerable<TabPage>
    {
        /// <summary>
        /// Defines the maximum number of pages related to a a specific TabWidget. 
        /// </summary>
        internal const int MaxNumberOfPages = 100;
        
        /// <summary>
        /// Owning widget; Add, Remove and Sort keep its pending commands in step with this list.
        /// </summary>
        private TabWidget _parent;
        private List<TabPage> _pages = new List<TabPage>();

        internal TabPageCollection(TabWidget parent)
        {
            this._parent = parent;
        }

        /// <summary>
        /// Gets a requested TabPage : Index
        /// </summary>
        /// <param name="index">Index of the requested TabPage.</param>
        /// <returns>Requested TabPage.</returns>
        public TabPage this[int index]
        {
            get
            {
                return this._pages[index];
            }
        }

        internal TabWidget Parent
        {
            get
            {
                return this._parent;
            }
        }

        /// <summary>
        /// Property to get the number of TabPages within this collection.
        /// </summary>
        public int Count
        {
            get
            {
                return this._pages.Count;
            }
        }

        /// <summary>
        /// Internal method to add an already existing page (just for cloning/copying) to this collection.
        /// </summary>
        /// <param name="tabIndex">Index of the TabPage.</param>
        /// <param name="tabText">Text of the TabPage.</param>
        /// <param name="tabIcon">Icon of the TabPage.</param>
        /// <param name="tabWidth">Width of the tab of the TabPage.</param>
        /// <returns>The added TabPage.</returns>
        internal TabPage Add(int tabIndex, string tabText, Image tabIcon, int tabWidth)
        {
            // The limit is checked before anything is created, so the 101st page throws and leaves
            // the collection and command list unchanged.
            if (this._pages.Count >= TabPageCollection.MaxNumberOfPages)
            {
                throw new ArgumentException("A TabWidget cannot have more than " + 
                    TabPageCollection.MaxNumberOfPages.ToString() + " TabPages!");
            }

            // The caller's index is taken as given, so the new page's Index need not match its
            // list position.
            TabPage newTabPage = new TabPage(this.Parent, tabIndex, tabText, tabIcon, tabWidth);

            this._pages.Add(newTabPage);
            Parent.AddCreateTabPageCommand(tabText);
            return newTabPage;
        }

        /// <summary>
        /// Creates a new TabPage for this TabWidget
        /// </summary>
        /// <param name="tabText">Text of the new TabPage</param>
        /// <returns>The created TabPage</returns>
        public TabPage Add(string tabText)
        {
            if (this._pages.Count >= TabPageCollection.MaxNumberOfPages)
            {
                throw new ArgumentException("A TabWidget cannot have more than " + 
                    TabPageCollection.MaxNumberOfPages.ToString() + " TabPages!");
            }

            // The new page's index is the current count, so pages added this way are numbered 0,
            // 1, 2 in order.
            TabPage newTabPage = new TabPage(this.Parent, this._pages.Count, tabText);

            this._pages.Add(newTabPage);
            this.Parent.AddCreateTabPageCommand(newTabPage.Text);
            return newTabPage;
        }

        public TabPage Add(string tabText, int tabWidth)
        {
            TabPage newTabPage = Add(tabText);
            // Width is set after the page is added and its create command queued; this overload
            // has its own limit check through Add(tabText).
            newTabPage.TabWidth = tabWidth;
            
            return newTabPage;
        }

        internal void Remove(TabPage page)
        {
            // Pending commands are pruned using the page's index before it leaves the list, while
            // that index still matches the counting in RemoveAllTabPageCommands.
            this.Parent.RemoveAllTabPageCommands((byte)page.Index);

            this._pages.Remove(page);

            for (int i = 0; i < this.Count; i++)
            {
                // Renumbers the remaining pages to their list positions; removing index 1 of 0, 1,
                // 2 turns the former page 2 into page 1.
                this._pages[i].Index = i;
            }
        }

        internal void Sort()
        {
            // Orders pages by their Index, then rebuilds the widget's pending create commands in
            // that order.
            this._pages.Sort(new PageComparer());
            this._parent.ResortTabPages();
        }
        #region Comparer

        private class PageComparer : IComparer<TabPage>
        {
            public int Compare(TabPage tp1, TabPage tp2)
            {
                // Compares only the Index values, so pages are ordered by their stored index and
                // not by text or insertion order.
                return tp1.Index.CompareTo(tp2.Index);
            }
        }
        #endregion

        #region IEnumerator<TabPage> Member

        public IEnumerator<TabPage> GetEnumerator()
        {
            // Enumerates the live list, so pages must not be added or removed while iterating.
            return this._pages.GetEnumerator();
        }
        #endregion

        #region IEnumerable Member

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this._pages.GetEnumerator();
        }
        #endregion
    }
}
