using System.Collections.Generic;
using System.Drawing;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Hermes.Resources;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// A layer of an on-screen keyboard (letters, digits, ...).
    /// </summary>
    public class KeyboardLayer
    {
        private readonly Keyboard _keyboard;

        internal KeyboardLayer(Keyboard keyboard, int index, string name)
        {
            _keyboard = keyboard;
            Index = index;
            Name = name;
            Enabled = true;
        }

        public int Index { get; private set; }
        public string Name { get; private set; }
        public bool Enabled { get; internal set; }

        public void Select()
        {
            _keyboard.SelectLayer(this);
        }
    }

    /// <summary>
    /// An on-screen keyboard; its keys come from the keyboard definition in the device resources.
    /// </summary>
    [WidgetType(WidgetType.KEYBOARD)]
    public class Keyboard : Widget
    {
        private KeyboardDefinition _definition;
        private readonly List<KeyboardLayer> _layers = new List<KeyboardLayer>();

        public Keyboard(IWidgetContainer parent)
            : base(parent)
        {
        }

        internal Keyboard(IWidgetContainer parent, int id, string name)
            : base(parent, id, name)
        {
        }

        internal override Size InitialSize
        {
            get { return new Size(272, 200); }
        }

        public KeyboardDefinition Definition
        {
            get { return _definition; }
            set
            {
                _definition = value;
                _layers.Clear();
                if (value != null)
                {
                    for (int i = 0; i < value.Layers.Count; i++)
                        _layers.Add(new KeyboardLayer(this, i, value.Layers[i]));
                    List<byte> data = new List<byte>();
                    data.Add((byte)HermesFrontendCommand.KEYBOARD_SET_KEYBOARD_DEFINITION);
                    CommandBlock.AddText(data, value.Name);
                    AddSetCommand(data);
                }
            }
        }

        public IList<KeyboardLayer> Layers
        {
            get { return _layers.AsReadOnly(); }
        }

        internal void SelectLayer(KeyboardLayer layer)
        {
            AddSetCommand(new byte[] { (byte)HermesFrontendCommand.KEYBOARD_SELECT_LAYER, (byte)layer.Index });
        }

        internal override IEnumerable<HermesFrontendEvent> AcceptingEvents
        {
            get { return new HermesFrontendEvent[0]; }
        }

        internal override void ExecuteEvent(ICommandBlock data, HermesFrontendEvent eventType)
        {
        }
    }

    /// <summary>
    /// A text widget of any kind (label, button, text box).
    /// </summary>
    public abstract class TextWidget : TextWidgetBase
    {
        protected TextWidget(IWidgetContainer parent)
            : base(parent)
        {
        }
    }

    /// <summary>
    /// A form that shows a wait indication while the host works.
    /// </summary>
    public class WaitBox : Form
    {
        public WaitBox(IHermesDevice device)
            : base(device)
        {
        }
    }
}
