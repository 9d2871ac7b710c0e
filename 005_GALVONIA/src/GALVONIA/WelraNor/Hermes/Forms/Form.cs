using System;
using System.Collections.Generic;
using System.Drawing;
using GALVONIA.WelraNor.Devices.Hermes;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.Utils;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    internal interface IFrontend : IWidgetContainer
    {
        IIDProvider IDProvider { get; }
        IHermesDevice Device { get; }
    }

    /// <summary>
    /// The screen of a terminal: holds its forms, hands out widget ids and routes the terminal's
    /// events to the widget they are addressed to.
    /// </summary>
    internal class Frontend : IFrontend
    {
        private readonly List<Widget> _forms = new List<Widget>();
        private readonly List<CommandBlock> _fixedOut = new List<CommandBlock>();

        public Frontend(IHermesDevice device)
        {
            Device = device;
            IDProvider = new HermesFrontendIDProvider();
        }

        public IHermesDevice Device { get; private set; }
        public IIDProvider IDProvider { get; private set; }

        public IWidgetContainer Parent
        {
            get { return null; }
        }

        public void AddChild(Widget widget)
        {
            CreateForm(widget);
        }

        public void RemoveChild(Widget widget)
        {
            _forms.Remove(widget);
        }

        internal void CreateForm(Widget form)
        {
            if (!_forms.Contains(form))
                _forms.Add(form);
        }

        internal void DestroyForm(Widget form, CommandBlock destroyCommand)
        {
            GatherFixedOutCommands();
            _forms.Remove(form);
            _fixedOut.Add(destroyCommand);
        }

        /// <summary>
        /// Fixes the commands made so far, so that later ones are sent after them.
        /// </summary>
        internal void GatherFixedOutCommands()
        {
            foreach (Widget form in _forms.ToArray())
                _fixedOut.AddRange(GatherCommandBlocks(form));
        }

        internal List<CommandBlock> GatherCommandBlocks()
        {
            GatherFixedOutCommands();
            List<CommandBlock> result = new List<CommandBlock>(_fixedOut);
            _fixedOut.Clear();
            return result;
        }

        private static IEnumerable<CommandBlock> GatherCommandBlocks(Widget widget)
        {
            foreach (CommandBlock block in widget.GetCommandBlocks(true))
                yield return block;
            CompositeWidget composite = widget as CompositeWidget;
            if (composite != null)
            {
                foreach (Widget child in composite.ChildWidgets)
                    foreach (CommandBlock b in GatherCommandBlocks(child))
                        yield return b;
            }
        }

        internal bool DecodeReceivedCommandBlock(ICommandBlock block)
        {
            foreach (Widget form in _forms.ToArray())
            {
                Form f = form as Form;
                if (f != null && f.DecodeReceivedCommandBlock(block))
                    return true;
                if (form.ID == block.ID)
                {
                    DispatchEvent(form, block);
                    return true;
                }
            }
            return false;
        }

        internal static bool DispatchEvent(Widget widget, ICommandBlock block)
        {
            HermesFrontendEvent eventType = (HermesFrontendEvent)block.CommandData[0];
            foreach (HermesFrontendEvent accepted in widget.AcceptingEvents)
            {
                if (accepted == eventType)
                {
                    widget.ExecuteEvent(block, eventType);
                    return true;
                }
            }
            return false;
        }
    }

    /// <summary>
    /// A screen of the terminal. Its widgets come from the form's layout in the device resources
    /// (forms/NAME.layout, NAME from GetResourceFormName) and are bound by name to the form's
    /// widget fields; widgets made in code join them.
    /// </summary>
    [FormType(FormType.Form)]
    public class Form : CompositeWidget
    {
        private bool _loaded;
        private bool _destroyed;

        public Form(IHermesDevice device)
            : base(((HermesDevice)device).Frontend)
        {
            Device = device;
            ((HermesDevice)device).Frontend.CreateForm(this);
            Name = GetType().Name;
            string layout = GetResourceFormName();
            if (layout != null)
            {
                Name = layout;
                FormLayout.Load(this, layout);
            }
        }

        internal Form(IFrontend frontend, int id, string name)
            : base(frontend, id, name)
        {
            Device = frontend.Device;
        }

        public IHermesDevice Device { get; private set; }

        public event EventHandler PostbackComplete;
        public event EventHandler Hidden;
        public event EventHandler Destroying;

        internal override bool GetInitialVisibility()
        {
            return false;
        }

        internal override Size InitialSize
        {
            get { return new Size(272, 480); }
        }

        /// <summary>
        /// Name of the form's layout in the device resources; null for a form built in code.
        /// </summary>
        protected virtual string GetResourceFormName()
        {
            return null;
        }

        protected virtual void OnLoad()
        {
        }

        protected virtual void OnLoaded()
        {
        }

        protected virtual void OnShown()
        {
        }

        protected virtual void OnHidden()
        {
        }

        protected virtual void OnDestroying()
        {
        }

        protected virtual void OnDisposed()
        {
        }

        public void Show()
        {
            if (!_loaded)
            {
                _loaded = true;
                OnLoad();
                OnLoaded();
            }
            Visible = true;
            OnShown();
        }

        public void Hide()
        {
            Visible = false;
            OnHidden();
            if (Hidden != null)
                Hidden(this, EventArgs.Empty);
        }

        public override void Destroy()
        {
            if (_destroyed)
                return;
            _destroyed = true;
            OnDestroying();
            if (Destroying != null)
                Destroying(this, EventArgs.Empty);
            Frontend frontend = Parent as Frontend;
            foreach (Widget child in new List<Widget>(ChildWidgets))
                child.Destroy();
            if (frontend != null)
            {
                IDProvider.MarkID(ID);
                frontend.DestroyForm(this, HermesCommandBuilder.CreateCMDBlock(HermesService.FRONTEND, ID,
                    new byte[] { (byte)HermesFrontendCommand.DESTROY }));
            }
            _parent = null;
            OnDisposed();
        }

        public void DoPostback()
        {
            AddAddCommand(new byte[] { (byte)HermesFrontendCommand.DO_POSTBACK });
        }

        internal override IList<byte> CreateCreateCommand()
        {
            List<byte> data = new List<byte>();
            data.Add((byte)HermesFrontendCommand.CREATE_FORM);
            object[] attrs = GetType().GetCustomAttributes(typeof(FormTypeAttribute), true);
            data.Add((byte)(attrs.Length > 0 ? ((FormTypeAttribute)attrs[0]).FormType : FormType.Form));
            CommandBlock.AddShort((ushort)ID, data);
            CommandBlock.AddText(data, Name);
            CommandBlock.AddInt16(Left, data);
            CommandBlock.AddInt16(Top, data);
            CommandBlock.AddInt16(Width, data);
            CommandBlock.AddInt16(Height, data);
            return data;
        }

        internal virtual bool DecodeReceivedCommandBlock(ICommandBlock data)
        {
            if (data.ID == ID)
            {
                if ((HermesFrontendEvent)data.CommandData[0] == HermesFrontendEvent.POSTBACK_COMPLETE)
                {
                    if (PostbackComplete != null)
                        PostbackComplete(this, EventArgs.Empty);
                    return true;
                }
                return Frontend.DispatchEvent(this, data);
            }
            return DecodeChild(this, data);
        }

        private static bool DecodeChild(IWidgetContainer container, ICommandBlock data)
        {
            CompositeWidget composite = container as CompositeWidget;
            if (composite == null)
                return false;
            foreach (Widget child in composite.ChildWidgets)
            {
                if (child.ID == data.ID)
                    return Frontend.DispatchEvent(child, data);
                if (child is IWidgetContainer && DecodeChild((IWidgetContainer)child, data))
                    return true;
            }
            return false;
        }

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[] { HermesFrontendEvent.POSTBACK_COMPLETE }; }
        }

        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
        }
    }

    /// <summary>
    /// Layout of a form: one widget a line, "name type left top width height [text]"; lines
    /// starting with # are comments. The type is the widget class (Label, Button, Textbox, ...);
    /// a button's type may name its event type after a colon (Button:POSTBACK); a list's text is
    /// the name of its record definition, a drop-down menu's or tab widget's text its items or pages
    /// separated by |.
    /// </summary>
    internal static class FormLayout
    {
        internal static void Load(Form form, string layoutName)
        {
            Resources.HermesResources res = form.Device.Resources as Resources.HermesResources;
            string path = res.GetFormLayoutPath(layoutName);
            if (!System.IO.File.Exists(path))
                throw new System.IO.FileNotFoundException("Form layout not in the resources", path);
            foreach (string line in System.IO.File.ReadAllLines(path))
            {
                string l = line.Trim();
                if (l.Length == 0 || l.StartsWith("#"))
                    continue;
                string[] parts = l.Split(new[] { ' ', '\t' }, 7, StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 6)
                    throw new FormatException(path + ": " + line);
                string[] typeAndEvent = parts[1].Split(':');
                Type type = typeof(Widget).Assembly.GetType(typeof(Widget).Namespace + "." + typeAndEvent[0], true);
                Widget widget = (Widget)Activator.CreateInstance(type, new object[] { form });
                if (typeAndEvent.Length > 1)
                    ((Button)widget).EventType = (ButtonEventType)Enum.Parse(typeof(ButtonEventType), typeAndEvent[1], true);
                widget.Name = parts[0];
                widget.Left = int.Parse(parts[2]);
                widget.Top = int.Parse(parts[3]);
                widget.Width = int.Parse(parts[4]);
                widget.Height = int.Parse(parts[5]);
                if (parts.Length > 6 && widget is TextWidgetBase)
                    ((TextWidgetBase)widget).Text = parts[6];
                else if (parts.Length > 6 && widget is List)
                    ((List)widget).Group.Definition = form.Device.Resources.RecordDefinitions[parts[6]];
                else if (parts.Length > 6 && widget is DropDownMenu)
                    foreach (string item in parts[6].Split('|'))
                        ((DropDownMenu)widget).MenuItems.Add(item.Trim());
                else if (parts.Length > 6 && widget is TabWidget)
                    foreach (string page in parts[6].Split('|'))
                        ((TabWidget)widget).Pages.Add(page.Trim());
                else if (parts.Length > 6 && widget is Keyboard)
                    ((Keyboard)widget).Definition = form.Device.Resources.KeyboardDefinitions[parts[6]];
                Bind(form, widget);
            }
        }

        private static void Bind(Form form, Widget widget)
        {
            for (Type t = form.GetType(); t != null && t != typeof(Form); t = t.BaseType)
            {
                System.Reflection.FieldInfo field = t.GetField(widget.Name,
                    System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                    | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (field != null && field.FieldType.IsAssignableFrom(widget.GetType()))
                {
                    field.SetValue(form, widget);
                    return;
                }
            }
        }
    }
}
