/*
 * Hides List<T>.FindAll, so through a PlatePMList reference the matches come back as a new
 * PlatePMList that shares the same items; no match gives an empty list.
 */
using System;
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class PlatePMList : List<PlatePM>
    {
        public PlatePMList FindAll(Predicate<PlatePM> match)
        {
            List<PlatePM> temp = base.FindAll(match);
            PlatePMList tempList = new PlatePMList();

            for (int i = 0; i < temp.Count; ++i)
            {
                tempList.Add(temp[i]);
            }

            return tempList;
        }
    }
}
