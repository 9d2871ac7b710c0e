/*
 * Typed list of Favourite entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class FavouriteList : List<Favourite>
    {

    }
}
