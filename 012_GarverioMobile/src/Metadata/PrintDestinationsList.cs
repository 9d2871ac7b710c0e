/*
 * Typed list of PrintDestination items, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class PrintDestinationsList : List<PrintDestination>
     {
     }
}
