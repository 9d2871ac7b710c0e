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
            CommandBlock block = widget.GetCommandBlock(true);
            if (block != null)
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
    /// A screen of the terminal.
    /// </summary>
    [FormType(FormType.Form)]
    public class Form : CompositeWidget
    {
        public Form(IHermesDevice device)
            : base(((HermesDevice)device).Frontend)
        {
            Device = device;
            ((HermesDevice)device).Frontend.CreateForm(this);
        }

        internal Form(IFrontend frontend, int id, string name)
            : base(frontend, id, name)
        {
            Device = frontend.Device;
        }

        public IHermesDevice Device { get; private set; }

        internal override bool GetInitialVisibility()
        {
            return false;
        }

        internal override Size InitialSize
        {
            get { return new Size(240, 320); }
        }

        public event EventHandler PostbackComplete;

        public void DoPostback()
        {
            AddAddCommand(new byte[] { (byte)HermesFrontendCommand.DO_POSTBACK });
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
}
