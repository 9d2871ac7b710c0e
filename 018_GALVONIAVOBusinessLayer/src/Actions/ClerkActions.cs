/*
 * Carries out actions for one clerk: it opens accounts through the master data and checks a
 * password against the clerk's stored one.
 */
using GALVONIA.POS.BusinessLayer;
using GALVONIA.POS.BusinessLayer.Generic;
using GALVONIA.VO.BusinessLayer.Objects;

namespace GALVONIA.VO.BusinessLayer.Actions
{
    internal class ClerkActions : IClerkActions
    {
        private Clerk _clerk = null;
        private IMasterData _masterData = null;

        internal ClerkActions(IMasterData masterData, IClerk clerk)
        {
            _clerk = (Clerk)clerk;
            _masterData = masterData;
        }

        public IAccount OpenAccount(object id)
        {
          return  _masterData.GetAccount(id);
        }

        public bool VerifyPassword(string password)
        {
            if (FixedTimeEquals(password, _clerk.Password))
                return true;
            return false;
        }

        /// <summary>
        /// Compares the whole string without stopping at the first mismatch. A length difference
        /// makes diff nonzero, so "ab" against "abc" gives 2^3=1 and false. Two nulls compare
        /// equal, while one null returns false.
        /// </summary>
        private static bool FixedTimeEquals(string a, string b)
        {
            if (a == null || b == null)
                return a == b;
            int diff = a.Length ^ b.Length;
            for (int i = 0; i < a.Length; i++)
                diff |= a[i] ^ (i < b.Length ? b[i] : 0);
            return diff == 0;
        }
    }
}
