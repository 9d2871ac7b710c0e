/*
 * Typed list of bill reference strings, with only an empty constructor.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class BillRefList : List<string>
    {
        public BillRefList()
        {
        }
    }
}
