/*
 * Typed list of PlateStock entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class PlatesStockList : List<PlateStock>
    {
    }
}
