/*
 * Asks Windows CE for its platform type string through SystemParametersInfoW with
 * SPI_GETPLATFORMTYPE and compares it with the exact names "SmartPhone" and "PocketPC". Each
 * public check queries the system again, and a failed query throws from every public method.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace Garverio.Mobile.Utilities
{
    //http://msdn.microsoft.com/en-us/library/ms924727.aspx
    //http://stackoverflow.com/questions/13446398/getting-device-type-using-c-sharp-for-pocketpc-smartphone-or-desktop
    public static class PlatformDetection
    {
        [DllImport("coredll.dll", EntryPoint = "SystemParametersInfoW", CharSet = CharSet.Unicode)]
        private static extern Int32 SystemParametersInfo4Strings(UInt32 uiAction, UInt32 uiParam, System.Text.StringBuilder pvParam, UInt32 fWinIni);
        private enum SystemParametersInfoActions : uint
        {
            SPI_GETPLATFORMTYPE = 0x101,
        }

        private static String GetPlatformType()
        {
            // The buffer's capacity of 50 characters is passed as uiParam, so the native call
            // knows how much it may write.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(50);

            if (SystemParametersInfo4Strings((uint)SystemParametersInfoActions.SPI_GETPLATFORMTYPE, (uint)sb.Capacity, sb, 0) == 0)
            {
                throw new Exception("Error getting platform type.");
            }
            return sb.ToString();
        }

        public static bool IsSmartphone()
        {
            return PlatformDetection.GetPlatformType() == "SmartPhone";
        }

        public static bool IsPocketPC()
        {
            return PlatformDetection.GetPlatformType() == "PocketPC";
        }

        /// <summary>
        /// May query the platform twice, since IsSmartphone is asked only when IsPocketPC returns
        /// false.
        /// </summary>
        public static bool IsPPCOrSmartPhone()
        {
            return IsPocketPC() || IsSmartphone();
        }
    }
}
