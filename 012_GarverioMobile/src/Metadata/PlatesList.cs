/*
 * Hides List<T>.FindAll, so through a PlatesList reference a search returns a PlatesList of the
 * same Plate objects in list order, empty when none match.
 */
using System;
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class PlatesList : List<Plate>
    {
        public PlatesList FindAll(Predicate<Plate> match)
        {
            List<Plate> temp = base.FindAll(match);
            PlatesList tempList = new PlatesList();

            for (int i = 0; i < temp.Count; ++i)
            {
                tempList.Add(temp[i]);
            }

            return tempList;
        }
    }
}
