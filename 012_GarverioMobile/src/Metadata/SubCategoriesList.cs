/*
 * Hides List<T>.FindAll, so a search made through a SubCategoriesList reference returns a
 * SubCategoriesList of the matching items, shared rather than copied, and empty if none match.
 */
using System;
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class SubCategoriesList : List<SubCategory>
    {
        public SubCategoriesList FindAll(Predicate<SubCategory> match)
        {
            List<SubCategory> temp = base.FindAll(match);
            SubCategoriesList tempList = new SubCategoriesList();

            for (int i = 0; i < temp.Count; ++i)
            {
                tempList.Add(temp[i]);
            }

            return tempList;
        }
    }
}
