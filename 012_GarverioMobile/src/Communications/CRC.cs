/*
 * Computes a three-character checksum for a string. Each character code is weighted by its
 * position and summed, and the low three base-250 digits of the sum are emitted, each plus 5,
 * least significant first.
 */
using System;

using Garverio.Mobile.Definitions;

namespace Garverio.Mobile.Communications
{
	public class CRC
	{
        public static string Calculate(string strData)
        {
            try
            {
                long   nCRC = 0;
	            int    nSize = 0;
	            string sResults = "";

	            nSize = 0;
	            while (nSize < strData.Length)
	            {
		            // `+` binds tighter than `&`, so the weight is the one-based position masked
		            // to 8 bits, and position 256 weighs 0. Example "AB": 1*65 + 2*66 = 197,
		            // giving character codes 202, 5, 5.
		            nCRC += (nSize + 1 & 0xFF) * strData[nSize];
		            nSize++;
	            }
	            sResults = sResults + (char)((nCRC % 250) + 5);
	            nCRC /= 250;
	            sResults = sResults + (char)((nCRC % 250) + 5);
	            nCRC /= 250;
	            sResults = sResults + (char)((nCRC % 250) + 5);

	            return sResults;
            }
            catch (Exception)
            {
                throw;
            }
        }
	}
}
