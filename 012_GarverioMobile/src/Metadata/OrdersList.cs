/*
 * Hides List<T>.FindAll, so a search made through an OrdersList reference returns an OrdersList
 * holding the same matched items in their original order, or an empty list when none match.
 */
using System;
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class OrdersList : List<Order>
    {
        public OrdersList FindAll(Predicate<Order> match)
        {
            List<Order> temp = base.FindAll(match);
            OrdersList tempList = new OrdersList();

            for (int i = 0; i < temp.Count; ++i)
            {
                tempList.Add(temp[i]);
            }

            return tempList;
        }
    }
}
