/*
 * Hides List<T>.FindAll, so through a PriceLists reference a search returns a new PriceLists of
 * the matching items in order, or an empty one.
 */
using System;
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class PriceLists : List<PriceList>
    {
        public PriceLists FindAll(Predicate<PriceList> match)
        {
            List<PriceList> temp = base.FindAll(match);
            PriceLists tempList = new PriceLists();

            for (int i = 0; i < temp.Count; ++i)
            {
                tempList.Add(temp[i]);
            }

            return tempList;
        }

    }
}
