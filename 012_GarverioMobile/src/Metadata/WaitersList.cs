/*
 * Typed list of Waiter entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class WaitersList : List<Waiter>
    {
    }
}
