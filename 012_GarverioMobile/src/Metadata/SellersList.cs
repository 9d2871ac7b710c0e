/*
 * Typed list of Seller entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class SellersList : List<Seller>
    {
    }
}
