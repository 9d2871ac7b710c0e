/*
 * Declares a tree-node click delegate that takes TreeNodeMouseClickEventArgs, plus three small UI
 * enums. The aliases are plain second names; every BackgroundMode alias equals Image, so code
 * cannot tell Stretch from ScaleImage by value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Garverio.Mobile.UserInterface
{
    public delegate void TreeNodeMouseClickEventHandler(object sender, TreeNodeMouseClickEventArgs e);
    /// <summary>
    /// mdNone is 0, the default, so an unassigned direction reads as none.
    /// </summary>
    public enum MouseDirection
    {
        mdNone,
        mdUp,
        mdDown,
        mdLeft,
        mdRight,

        Up = mdUp,
        Down = mdDown,
        Left = mdLeft,
        Right = mdRight
    }    

    public enum BackgroundMode
    {
        Color,
        Image,

        Stretch = Image,
        StretchImage = Image,
        ImageStretch = Image,
        ScaleImage = Image,
        OverlappedImage = Image,
        Background = Image
    }

    public enum ImageButtonState
    {
        Up,
        Down
    }
}
