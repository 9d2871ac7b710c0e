/*
 * Hides List<T>.FindAll, so through a PoolMenuList reference the matches come back as a new
 * PoolMenuList that shares the same items and is empty when none match.
 */
using System;
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class PoolMenuList : List<PoolMenu>
    {
        public PoolMenuList FindAll(Predicate<PoolMenu> match)
        {
            List<PoolMenu> temp = base.FindAll(match);
            PoolMenuList tempList = new PoolMenuList();

            for (int i = 0; i < temp.Count; ++i)
            {
                tempList.Add(temp[i]);
            }

            return tempList;
        }
    }
}
