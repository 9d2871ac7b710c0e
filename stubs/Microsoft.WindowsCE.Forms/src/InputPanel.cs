// Stand-in for Microsoft.WindowsCE.Forms.InputPanel, the soft keyboard of Windows CE.
// A desktop has a real keyboard: the panel only keeps its state.
using System.ComponentModel;

namespace Microsoft.WindowsCE.Forms
{
    public class InputPanel : Component
    {
        private bool _enabled;

        public InputPanel()
        {
        }

        public InputPanel(IContainer container)
        {
            container.Add(this);
        }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; }
        }
    }
}
