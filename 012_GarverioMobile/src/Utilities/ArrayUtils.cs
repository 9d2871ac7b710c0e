/*
 * Copies count bytes starting at index into a new array; a range past the source end throws
 * IndexOutOfRangeException.
 */
namespace Garverio.Mobile.Utilities
{
    public static class ArrayUtils
    {
        public static byte[] SubArray(byte[] source, int index, int count)
        {
            byte[] ret = new byte[count];
            for (int n = 0; n < count; n++)
                ret[n] = source[index + n];
            return ret;
        }
    }
}
