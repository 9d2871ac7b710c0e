using System.Collections.Generic;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.Utils;
using Image = GALVONIA.WelraNor.Hermes.Resources.Image;

namespace GALVONIA.WelraNor.Hermes.Forms
{
    /// <summary>
    /// A page of a TabWidget; holds the widgets shown while the page is selected.
    /// Its tab text it sends itself (the TabWidget takes its own SET_TABTEXT for a doublette);
    /// icon and width are commands of the owning TabWidget.
    /// </summary>
    public class TabPage : IWidgetContainer
    {
        private readonly TabWidget _tabWidget;
        private readonly List<Widget> _children = new List<Widget>();
        private string _text;
        private bool _textModified;
        private Image _icon;
        private int _tabWidth;

        internal TabPage(TabWidget parent, int index, string text)
        {
            _tabWidget = parent;
            Index = index;
            _text = text;
        }

        internal TabPage(TabWidget parent, int index, string text, Image icon, int tabWidth)
            : this(parent, index, text)
        {
            _icon = icon;
            _tabWidth = tabWidth;
        }

        public int Index { get; internal set; }
        public object Tag { get; set; }

        public IWidgetContainer Parent
        {
            get { return _tabWidget; }
        }

        public IList<Widget> ChildWidgets
        {
            get { return _children.AsReadOnly(); }
        }

        public string Text
        {
            get { return _text; }
            set
            {
                if (_text == value)
                    return;
                _text = value;
                _textModified = true;
            }
        }

        public Image Icon
        {
            get { return _icon; }
            set
            {
                if (Equals(_icon, value))
                    return;
                _icon = value;
                if (value == null)
                    _tabWidget.ClearTabIcon((byte)Index);
                else
                    _tabWidget.SetTabIcon((byte)Index, value);
            }
        }

        public int TabWidth
        {
            get { return _tabWidth; }
            set
            {
                if (_tabWidth == value)
                    return;
                _tabWidth = value;
                _tabWidget.SetTabWidth((byte)Index, (short)value);
            }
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

        internal void SetFromResources()
        {
            foreach (Widget w in _children)
                w.SetFromResources();
        }

        internal ICommand GetCommands(bool clear)
        {
            ICommandList cmds = ProtocolLayer.ProtocolFactory.CreateCommandList();
            if (_textModified)
                cmds.Add(ProtocolLayer.ProtocolFactory.CreateCommand(TabWidget.CreateSetTabTextCommand((byte)Index, _text)));
            _textModified &= !clear;
            foreach (Widget w in _children)
            {
                foreach (CommandBlock block in w.GetCommandBlocks(clear))
                    cmds.Add(block);
            }
            return cmds.Count == 0 ? null : cmds;
        }

        internal ICommand GetLastCommands(bool clear)
        {
            return null;
        }

        public void Destroy()
        {
            foreach (Widget w in _children.ToArray())
                w.Destroy();
            _tabWidget.Pages.Remove(this);
        }
    }
}
