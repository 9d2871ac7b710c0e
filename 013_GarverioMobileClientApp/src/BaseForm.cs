using System;
using System.Windows.Forms;

namespace Garverio.Mobile.ClientApp
{
    /// <summary>
    /// Base form of the terminal programs and of their screens. The screens are full screen on the
    /// terminal: the one shown last comes in front, also when a dialog closed just before gives the
    /// focus back to the screen under it.
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
            KeyPreview = true;
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && IsHandleCreated && !Modal)
                BeginInvoke(new MethodInvoker(ComeToFront));
        }

        private void ComeToFront()
        {
            BringToFront();
            Activate();
        }
    }
}
