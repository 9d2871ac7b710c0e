/*
 * Wraps Windows CE coredll calls for shell and display settings. It reads and sets system font
 * smoothing, hides or shows the shell taskbar window, resizes a form to cover the taskbar area,
 * and reads scrollbar sizes from system metrics. Each public method is a thin call or two into the
 * native layer with no state kept between calls.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Garverio.Mobile.UserInterface
{
    public static class WinCEUIUtils
    {
        private const Int32 SW_HIDE = 0x00;
        private const Int32 SW_SHOW = 0x01;
        private const UInt32 SPI_GETFONTSMOOTHING = 0x004A;
        private const UInt32 SPI_SETFONTSMOOTHING = 0x004B;
        private const UInt32 SPIF_UPDATEINIFILE = 0x0001;
        public const int SM_CXVSCROLL = 2;
        public const int SM_CYHSCROLL = 3;

        #region Native methods
        [DllImport("coredll.dll", EntryPoint = "GetLastError", SetLastError = true)]
        private extern static Int32 GetLastError();
        [DllImport("coredll.dll", EntryPoint = "FindWindow")]
        private static extern Int32 FindWindow(string lpClassName, string lpWindowName);
        [DllImport("coredll.dll", EntryPoint = "ShowWindow")]
        private static extern Int32 ShowWindow(Int32 hwnd, Int32 nTaskShow);
        [DllImport("coredll.dll", EntryPoint = "MoveWindow")]
        private static extern Int32 MoveWindow(IntPtr hwnd, Int32 X, Int32 Y, Int32 nWidth, Int32 nHeight, bool bRepaint);
        [DllImport("coredll.dll", EntryPoint = "FindWindowW")]
        private static extern IntPtr FindWindowW(string lpClass, string lpWindow);
        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfo", SetLastError = true)]
        private static extern bool SystemParametersInfo(UInt32 uiAction, UInt32 uiParam, ref Int32 pvParam, UInt32 fWinIni);
        [DllImport("coredll.dll", EntryPoint = "GetSystemMetrics", SetLastError = true)]
        public static extern Int32 GetSystemMetrics(Int32 index);
        #endregion //Native methods

        /// <summary>
        /// Returns true only when the query succeeds and reports a nonzero value, so a failed call
        /// reads as disabled.
        /// </summary>
        public static bool IsFontSmoothingEnabled()
        {
            var bRet = false;
            var uiParam = 0;
            var nRet = SystemParametersInfo(SPI_GETFONTSMOOTHING, 0, ref uiParam, 0);
            bRet = nRet && (uiParam > 0);
            return bRet;
        }

        /// <summary>
        /// The on/off choice travels in uiParam as 1 or 0, and SPIF_UPDATEINIFILE asks the system
        /// to persist the setting. The call's result is discarded.
        /// </summary>
        public static void EnableFontSmoothing(bool enable)
        {
            var uiFlag = (UInt32)(enable ? 0x0001 : 0x0000);
            var uiParam = 0;
            var nRet = SystemParametersInfo(SPI_SETFONTSMOOTHING, uiFlag, ref uiParam, SPIF_UPDATEINIFILE);
        }

        /// <summary>
        /// HHTaskBar is the window class of the Windows CE shell taskbar. If it is not found, the
        /// zero handle is passed on to ShowWindow unchanged.
        /// </summary>
        public static void HideTaskBar()
        {
            Int32 hwnd = FindWindow("HHTaskBar", "");
            ShowWindow(hwnd, SW_HIDE);
        }
        public static void ShowTaskBar()
        {
            Int32 hwnd = FindWindow("HHTaskBar", "");
            ShowWindow(hwnd, SW_SHOW);
        }

        /// <summary>
        /// diffBottom is the height the working area lacks compared with the full screen. Example:
        /// a screen 320 high with a working area of 294 gives 26, so full screen moves the window
        /// to y -26 with height 346, otherwise to y 0 with height 320. Width is always the full
        /// screen width.
        /// </summary>
        public static void EnableFormFullScreen(IntPtr frmHandle, bool enableFullScreen)
        {
            int diffBottom = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
            MoveWindow(frmHandle, 0, (enableFullScreen) ? -diffBottom : 0, Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height + ((enableFullScreen) ? diffBottom : 0), true);
        }

        public static Int32 GetVerticalScrollbarWidth()
        {
            return WinCEUIUtils.GetSystemMetrics(SM_CXVSCROLL);
        }

        public static Int32 GetHorizontalScrollbarHeight()
        {
            return WinCEUIUtils.GetSystemMetrics(SM_CYHSCROLL);
        }
    }
}
