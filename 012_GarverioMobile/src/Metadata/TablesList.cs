/*
 * Typed list of Table entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class TablesList : List<Table>
    {
    }
}
