using System;
using System.Collections.Generic;
using System.Drawing;
using GALVONIA.WelraNor.Hermes.Commands;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    public class ButtonGestureEventArgs : EventArgs
    {
        public ButtonGestureEventArgs(GestureType gestureType)
        {
            GestureType = gestureType;
        }

        public GestureType GestureType { get; private set; }
    }

    [WidgetType(WidgetType.BUTTON)]
    public class Button : TextWidgetBase
    {
        internal const int DefaultWidth = 80;
        internal const int DefaultHeight = 30;

        public Button(IWidgetContainer parent)
            : base(parent)
        {
        }

        internal Button(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
        }

        internal override HorizontalAlignment GetInitialTextAlign()
        {
            return HorizontalAlignment.CENTER;
        }

        internal override Size InitialSize
        {
            get { return new Size(DefaultWidth, DefaultHeight); }
        }

        public event EventHandler Click;
        public event EventHandler<ButtonGestureEventArgs> Gesture;

        private ButtonEventType _eventType = ButtonEventType.CLICK;

        /// <summary>
        /// What a tap does on the terminal: a click event, a postback of the form, or both.
        /// </summary>
        public ButtonEventType EventType
        {
            get { return _eventType; }
            set
            {
                _eventType = value;
                AddSetCommand(new byte[] { (byte)HermesFrontendCommand.SET_EVENT_TYPE, (byte)value });
            }
        }

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[] { HermesFrontendEvent.CLICKED, HermesFrontendEvent.GESTURE }; }
        }

        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
            switch (eventType)
            {
                case HermesFrontendEvent.CLICKED:
                    if (Click != null)
                        Click(this, EventArgs.Empty);
                    break;
                case HermesFrontendEvent.GESTURE:
                    if (Gesture != null)
                        Gesture(this, new ButtonGestureEventArgs((GestureType)data.CommandData[1]));
                    break;
            }
        }
    }

    [WidgetType(WidgetType.PANEL)]
    public class Panel : CompositeWidget
    {
        public Panel(IWidgetContainer parent)
            : base(parent)
        {
        }

        internal Panel(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
        }

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[0]; }
        }

        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
        }
    }
}
