/*
 * Declares the status bar interface: enabling touch events for chosen icons, setting an icon's
 * color with a byte interval, restoring an icon's state, and the IconTouched event.
 */
using GALVONIA.WelraNor.Utils;
using GALVONIA.WelraNor.Utils.Implementation;
using System.Drawing;
using GALVONIA.WelraNor.Hermes.Commands;
using GALVONIA.WelraNor.OMCmdSequences;
using GALVONIA.WelraNor.OMEvtSequences;
using GALVONIA.WelraNor.Debugging;

namespace GALVONIA.WelraNor.Hermes.DeviceService
{
    public interface IStatusBar
    {
        void EnableEvents(params StatusBarIcon[] icons);
        void SetState(StatusBarIcon icon, Color color, byte interval);
        void RestoreState(StatusBarIcon icon);

        event IconTouchedEventHandler IconTouched;
    }

    /// <summary>
    /// Backed by a byte. GetMore is 0 and Messaging follows implicitly as 1.
    /// </summary>
    public enum StatusBarIcon : byte
    {
        GetMore = 0,
        Messaging
    }

    public delegate void IconTouchedEventHandler(object sender, IconTouchedEventArgs e);

}
