/*
 * Detects another running copy of the application, either by a top-level window with a given title
 * or by a named mutex.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Garverio.Mobile.Utilities
{
    public static class WinCEApplicationUtils
    {
        private const Int32 NATIVE_ERROR_ALREADY_EXISTS = 183;

        #region Native methods
        [DllImport("coredll.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("coredll.dll", SetLastError = true)]
        public static extern IntPtr CreateMutex(IntPtr lpMutexAttributes, bool InitialOwner, string MutexName);

        [DllImport("coredll.dll", SetLastError = true)]
        public extern static bool ReleaseMutex(IntPtr hMutex);
        #endregion //Native methods

        /// <summary>
        /// The class name is null, so only the window title is matched.
        /// </summary>
        public static bool CheckIfRunning(string appname)
        {
            IntPtr foundWnd = FindWindow(null, appname);

            // Get the handle of existing instance
            return (foundWnd != IntPtr.Zero);
        }

        /// <summary>
        /// Creates and owns the mutex named "LaserMobile". When it already exists, the native call
        /// still returns a handle and sets error 183, which reads as running. Call it once per
        /// process, because a second call in the same process also sees error 183 and returns true.
        /// </summary>
        public static bool IsInstanceRunning()
        {
            IntPtr mutex = CreateMutex(IntPtr.Zero, true, "LaserMobile");
            if (mutex == IntPtr.Zero)
            {
                throw new System.ApplicationException("Failure creating mutex: " + System.Runtime.InteropServices.Marshal.GetLastWin32Error().ToString("X"));
            }

            if (System.Runtime.InteropServices.Marshal.GetLastWin32Error() == NATIVE_ERROR_ALREADY_EXISTS)
            {
                return true;
            }
            return false;
        }
    }
}
