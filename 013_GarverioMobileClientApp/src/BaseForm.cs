using System.Windows.Forms;

namespace Garverio.Mobile.ClientApp
{
    /// <summary>
    /// Base form of the terminal programs and of their screens.
    /// </summary>
    public class BaseForm : Form
    {
        public BaseForm()
        {
            KeyPreview = true;
        }
    }
}
