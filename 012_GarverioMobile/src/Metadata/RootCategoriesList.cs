/*
 * Typed list of RootCategory entries, adding nothing to List<T>.
 */
using System.Collections.Generic;
using Garverio.Utilities;
using Garverio.Mobile.Utilities;

namespace Garverio.Mobile.Metadata
{
    public class RootCategoriesList : List<RootCategory>
    {
       
    }
}
