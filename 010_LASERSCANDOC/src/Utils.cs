using System;

namespace LASERSCANDOC
{
    public static class Utils
    {
        /// <summary>
        /// Takes the first nBits characters of the bit string s and removes them from it.
        /// </summary>
        public static string Consume(ref string s, int nBits)
        {
            if (nBits < 0 || nBits > s.Length)
                throw new FormatException("Not enough data: " + nBits + " bits requested, " + s.Length + " left.");
            string res = s.Substring(0, nBits);
            s = s.Substring(nBits);
            return res;
        }

        /// <summary>
        /// The first n characters of s, or all of s when it is shorter.
        /// </summary>
        public static string Left(string s, int n)
        {
            return s.Length <= n ? s : s.Substring(0, n);
        }
    }
}
