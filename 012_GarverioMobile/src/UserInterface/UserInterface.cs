using System.Drawing;
using System.Windows.Forms;

namespace Garverio.Mobile.UserInterface
{
    public delegate void TreeNodeMouseClickEventHandler(object sender, TreeNodeMouseClickEventArgs e);
    public enum MouseDirection
    {
        mdNone,
        mdUp,
        mdDown,
        mdLeft,
        mdRight
    }    

    public enum BackgroundMode
    {
        Color,
        Image
    }

    public enum ImageButtonState
    {
        Up,
        Down
    }
}
