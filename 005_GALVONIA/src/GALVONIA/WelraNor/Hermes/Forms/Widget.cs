using System;
using System.Collections.Generic;
using System.Drawing;
using GALVONIA.Utils;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Resources;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// Base of every widget: id, place, visibility and the commands that bring the terminal's copy
    /// of the widget up to date. Set commands replace each other by command code, add commands
    /// are sent in the order they were made.
    /// </summary>
    public abstract class Widget : IWidget
    {
        internal IWidgetContainer _parent;
        internal readonly Dictionary<byte, ICommand> _setCommands = new Dictionary<byte, ICommand>();
        internal readonly List<ICommand> _addCommands = new List<ICommand>();
        private readonly ObjectChangeMonitor<bool> _visible;
        private readonly ObjectChangeMonitor<bool> _enabled;
        private Rectangle _bounds;
        private bool _created;

        protected Widget(IWidgetContainer parent)
        {
            _parent = parent;
            IIDProvider ids = IDProvider;
            ID = ids != null ? ids.AllocateID() : 0;
            Name = string.Empty;
            _bounds = new Rectangle(Point.Empty, InitialSize);
            _visible = new ObjectChangeMonitor<bool>(OnModifiedObject, GetInitialVisibility());
            _enabled = new ObjectChangeMonitor<bool>(OnModifiedObject, true);
            if (parent != null && !(parent is Frontend))
                parent.AddChild(this);
        }

        /// <summary>
        /// A widget that already exists on the terminal (from the form's layout).
        /// </summary>
        internal Widget(IWidgetContainer parent, int id, string name)
        {
            _parent = parent;
            ID = id;
            Name = name;
            _created = true;
            _bounds = new Rectangle(Point.Empty, InitialSize);
            _visible = new ObjectChangeMonitor<bool>(OnModifiedObject, GetInitialVisibility());
            _enabled = new ObjectChangeMonitor<bool>(OnModifiedObject, true);
        }

        public int ID { get; internal set; }
        public string Name { get; internal set; }
        public object Tag { get; set; }

        public IWidgetContainer Parent
        {
            get { return _parent; }
        }

        internal IIDProvider IDProvider
        {
            get
            {
                IWidget w = _parent;
                while (w != null && !(w is Frontend))
                    w = w.Parent;
                return w == null ? null : ((Frontend)w).IDProvider;
            }
        }

        internal virtual Size InitialSize
        {
            get { return new Size(0, 0); }
        }

        internal virtual bool GetInitialVisibility()
        {
            return true;
        }

        internal virtual void OnModifiedObject(object sender)
        {
        }

        public bool Visible
        {
            get { return _visible.Value; }
            set
            {
                _visible.Value = value;
                AddSetCommand(new byte[] { (byte)HermesFrontendCommand.SHOW, (byte)(value ? 1 : 0) });
            }
        }

        /// <summary>
        /// The terminal changed the visibility itself: nothing to send.
        /// </summary>
        internal void ForceVisible(bool visible)
        {
            _visible.ForceValue(visible);
        }

        public bool Enabled
        {
            get { return _enabled.Value; }
            set
            {
                _enabled.Value = value;
                AddSetCommand(new byte[] { (byte)HermesFrontendCommand.ENABLE, (byte)(value ? 1 : 0) });
            }
        }

        public int Left
        {
            get { return _bounds.Left; }
            set { _bounds.X = value; SetLocation(); }
        }

        public int Top
        {
            get { return _bounds.Top; }
            set { _bounds.Y = value; SetLocation(); }
        }

        public int Width
        {
            get { return _bounds.Width; }
            set { _bounds.Width = value; SetSize(); }
        }

        public int Height
        {
            get { return _bounds.Height; }
            set { _bounds.Height = value; SetSize(); }
        }

        public string Style
        {
            set
            {
                List<byte> data = new List<byte>();
                data.Add((byte)HermesFrontendCommand.SET_STYLE);
                CommandBlock.AddText(data, value);
                AddSetCommand(data);
            }
        }

        public void BringToFront()
        {
            AddAddCommand(new byte[] { (byte)HermesFrontendCommand.BRING_TO_FRONT });
        }

        private void SetLocation()
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.SET_LOCATION);
            CommandBlock.AddInt16(_bounds.X, data);
            CommandBlock.AddInt16(_bounds.Y, data);
            AddSetCommand(data);
        }

        private void SetSize()
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.SET_SIZE);
            CommandBlock.AddInt16(_bounds.Width, data);
            CommandBlock.AddInt16(_bounds.Height, data);
            AddSetCommand(data);
        }

        internal virtual ICommand AddSetCommand(IList<byte> data)
        {
            if (_parent == null)
                throw new Exception("The widgets parent have been destroyed so any further action can't be done.");
            ICommand result = ProtocolFactory.CreateCommand(data);
            _setCommands[data[0]] = result;
            return result;
        }

        internal ICommand AddAddCommand(IList<byte> data)
        {
            if (_parent == null)
                throw new Exception("The widgets parent have been destroyed so any further action can't be done.");
            ICommand result = ProtocolFactory.CreateCommand(data);
            _addCommands.Add(result);
            return result;
        }

        /// <summary>
        /// The CREATE_WIDGET command: type, id, name, place, size and the id of the parent.
        /// </summary>
        internal virtual IList<byte> CreateCreateCommand()
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.CREATE_WIDGET);
            WidgetTypeAttribute attr = WidgetTypeAttribute.GetAttribute(GetType());
            data.Add((byte)(attr == null ? WidgetType.PANEL : attr.WidgetType));
            CommandBlock.AddShort((ushort)ID, data);
            CommandBlock.AddText(data, Name);
            CommandBlock.AddInt16(_bounds.X, data);
            CommandBlock.AddInt16(_bounds.Y, data);
            CommandBlock.AddInt16(_bounds.Width, data);
            CommandBlock.AddInt16(_bounds.Height, data);
            CommandBlock.AddShort((ushort)(_parent is Widget ? ((Widget)_parent).ID : 0), data);
            return data;
        }

        /// <summary>
        /// The widget's own commands since the last call.
        /// </summary>
        internal virtual ICommandList GetCommandsInternal(bool clear)
        {
            ICommandList cmds = ProtocolFactory.CreateCommandList();
            cmds.Add(_addCommands);
            cmds.Add(_setCommands.Values);
            if (clear)
            {
                _addCommands.Clear();
                _setCommands.Clear();
            }
            return cmds;
        }

        internal virtual ICommand GetCommands(bool clear)
        {
            ICommandList cmds = GetCommandsInternal(clear);
            return cmds.Count == 0 ? null : cmds;
        }

        internal virtual ICommand GetLastCommands(bool clear)
        {
            return null;
        }

        /// <summary>
        /// The command blocks of this widget, its creation first if the terminal does not know it
        /// yet; a block holds at most MaxBlockData bytes of commands.
        /// </summary>
        internal IEnumerable<CommandBlock> GetCommandBlocks(bool clear)
        {
            List<ICommand> commands = new List<ICommand>();
            if (!_created)
            {
                commands.Add(ProtocolFactory.CreateCommand(CreateCreateCommand()));
                if (clear)
                    _created = true;
            }
            commands.AddRange(Utils.Implementation.CommandListImpl.Flatten(GetCommands(clear)));
            List<CommandBlock> blocks = new List<CommandBlock>();
            CommandBlock block = null;
            int size = 0;
            foreach (ICommand c in commands)
            {
                if (block == null || size + c.RawDataLength > MaxBlockData)
                {
                    block = new CommandBlock(HermesService.FRONTEND, ID);
                    blocks.Add(block);
                    size = 0;
                }
                block.Commands.Add(c);
                size += c.RawDataLength;
            }
            return blocks;
        }

        internal const int MaxBlockData = 236;

        internal virtual void SetFromResources()
        {
        }

        internal virtual bool ParseCommand(IList<byte> data, int startPos, out int endPos, IResources res)
        {
            endPos = startPos;
            switch ((HermesFrontendCommand)data[startPos])
            {
                case HermesFrontendCommand.SHOW:
                    _visible.ForceValue(data[startPos + 1] != 0);
                    endPos = startPos + 2;
                    return true;
                case HermesFrontendCommand.ENABLE:
                    _enabled.ForceValue(data[startPos + 1] != 0);
                    endPos = startPos + 2;
                    return true;
                case HermesFrontendCommand.SET_LOCATION:
                    endPos = startPos + 1;
                    _bounds.X = CommandBlock.GetShort(data, ref endPos);
                    _bounds.Y = CommandBlock.GetShort(data, ref endPos);
                    return true;
                case HermesFrontendCommand.SET_SIZE:
                    endPos = startPos + 1;
                    _bounds.Width = CommandBlock.GetShort(data, ref endPos);
                    _bounds.Height = CommandBlock.GetShort(data, ref endPos);
                    return true;
            }
            return false;
        }

        internal abstract IEnumerable<HermesFrontendEvent> AcceptingEvents { get; }

        internal abstract void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType);

        public virtual void Destroy()
        {
            if (_parent != null)
            {
                IIDProvider ids = IDProvider;
                if (ids != null)
                    ids.MarkID(ID);
                if (!(_parent is Frontend))
                    _parent.RemoveChild(this);
                _parent = null;
            }
        }
    }

    /// <summary>
    /// A widget that shows a text, given as string or as id of the string table.
    /// </summary>
    public abstract class TextWidgetBase : Widget
    {
        private readonly ObjectChangeMonitor<string> _text;
        private readonly ObjectChangeMonitor<int?> _textId;
        private HorizontalAlignment _alignment;
        private AutowrapMode _autowrap = AutowrapMode.WORD;

        protected TextWidgetBase(IWidgetContainer parent)
            : base(parent)
        {
            _text = new ObjectChangeMonitor<string>(OnModifiedObject, string.Empty);
            _textId = new ObjectChangeMonitor<int?>(OnModifiedObject, null);
            _alignment = GetInitialTextAlign();
        }

        internal TextWidgetBase(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
            _text = new ObjectChangeMonitor<string>(OnModifiedObject, string.Empty);
            _textId = new ObjectChangeMonitor<int?>(OnModifiedObject, null);
            _alignment = GetInitialTextAlign();
        }

        internal virtual HorizontalAlignment GetInitialTextAlign()
        {
            return HorizontalAlignment.LEFT;
        }

        public virtual string Text
        {
            get { return _text.Value; }
            set
            {
                _textId.Value = null;
                _text.Value = value ?? string.Empty;
                AddSetCommand(CreateSetTextCommand(_text.Value));
            }
        }

        public virtual int? TextId
        {
            get { return _textId.Value; }
            set
            {
                _textId.Value = value;
                if (value.HasValue)
                    AddSetCommand(CreateSetTextByIdCommand((ushort)value.Value));
            }
        }

        public virtual AutowrapMode AutowrapMode
        {
            get { return _autowrap; }
            set
            {
                _autowrap = value;
                AddSetCommand(new byte[] { (byte)HermesFrontendCommand.SET_AUTOWRAP, (byte)value });
            }
        }

        public HorizontalAlignment TextAlignment
        {
            get { return _alignment; }
            set
            {
                _alignment = value;
                AddSetCommand(new byte[] { (byte)HermesFrontendCommand.SET_ALIGNMENT, (byte)value });
            }
        }

        internal override bool ParseCommand(IList<byte> data, int startPos, out int endPos, IResources res)
        {
            if (base.ParseCommand(data, startPos, out endPos, res))
                return true;
            switch ((HermesFrontendCommand)data[startPos])
            {
                case HermesFrontendCommand.SET_TEXT:
                    _text.ForceValue(CommandBlock.GetText(data, startPos + 1, out endPos));
                    return true;
                case HermesFrontendCommand.SET_TEXT_BY_ID:
                    endPos = startPos + 1;
                    _textId.ForceValue(CommandBlock.GetUShort(data, ref endPos));
                    return true;
            }
            endPos = startPos;
            return false;
        }

        internal static IList<byte> CreateSetTextCommand(string text)
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.SET_TEXT);
            CommandBlock.AddText(data, text);
            return data;
        }

        internal static IList<byte> CreateSetTextByIdCommand(ushort idText)
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.SET_TEXT_BY_ID);
            CommandBlock.AddShort(idText, data);
            return data;
        }
    }

    /// <summary>
    /// A widget that holds other widgets.
    /// </summary>
    public abstract class CompositeWidget : Widget, IWidgetContainer
    {
        private readonly List<Widget> _children = new List<Widget>();

        protected CompositeWidget(IWidgetContainer parent)
            : base(parent)
        {
        }

        internal CompositeWidget(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
        }

        public IList<Widget> ChildWidgets
        {
            get { return _children.AsReadOnly(); }
        }

        public void AddChild(Widget widget)
        {
            if (!_children.Contains(widget))
                _children.Add(widget);
        }

        public void RemoveChild(Widget widget)
        {
            _children.Remove(widget);
        }

        /// <summary>
        /// Creates the widget object for a widget the terminal already has (from a layout).
        /// </summary>
        internal static Widget CreateChild(IWidgetContainer parent, int id, WidgetType type, string name)
        {
            foreach (Type t in typeof(Widget).Assembly.GetTypes())
            {
                WidgetTypeAttribute attr = WidgetTypeAttribute.GetAttribute(t);
                if (attr != null && attr.WidgetType == type)
                {
                    Widget w = (Widget)Activator.CreateInstance(t,
                        System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public,
                        null, new object[] { parent, id, name }, null);
                    parent.AddChild(w);
                    return w;
                }
            }
            throw new ArgumentException("Unknown widget type " + type);
        }

        public override void Destroy()
        {
            foreach (Widget child in _children.ToArray())
                child.Destroy();
            base.Destroy();
        }
    }

    /// <summary>
    /// Commands that a widget event runs on the terminal itself (a reset and a list of command blocks).
    /// </summary>
    internal class EventActions
    {
        private readonly HermesFrontendCommand _resetCommand;
        private readonly HermesFrontendCommand _addCommand;
        private readonly List<CommandBlock> _blocks = new List<CommandBlock>();
        private bool _changed;

        public EventActions(HermesFrontendCommand resetCommand, HermesFrontendCommand addCommand)
        {
            _resetCommand = resetCommand;
            _addCommand = addCommand;
        }

        public void Add(CommandBlock block)
        {
            _blocks.Add(block);
            _changed = true;
        }

        public void Clear()
        {
            _blocks.Clear();
            _changed = true;
        }

        public ICommandList GetCommands(bool clear)
        {
            if (!_changed)
                return null;
            ICommandList cmds = ProtocolFactory.CreateCommandList();
            cmds.Add(ProtocolFactory.CreateCommand(new byte[] { (byte)_resetCommand }));
            foreach (CommandBlock block in _blocks)
            {
                List<byte> data = new List<byte>();
                data.Add((byte)_addCommand);
                data.AddRange(block.RawData);
                cmds.Add(ProtocolFactory.CreateCommand(data));
            }
            if (clear)
                _changed = false;
            return cmds;
        }
    }

    internal class ParseWidgetException : Exception
    {
        public ParseWidgetException(Widget widget, string message)
            : base(message + " (widget " + (widget == null ? "?" : widget.ID.ToString()) + ")")
        {
        }

        public ParseWidgetException(Widget widget, string message, Exception inner)
            : base(message + " (widget " + (widget == null ? "?" : widget.ID.ToString()) + ")", inner)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    internal class FormTypeAttribute : Attribute
    {
        public FormTypeAttribute(FormType type)
        {
            FormType = type;
        }

        public FormType FormType { get; private set; }
    }

    internal enum PopupFrontendCommand : byte
    {
        POPUP_CLOSE = 0x11
    }
}
