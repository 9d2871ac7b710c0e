/*
 * Adds a lookup of a table's state by table id. List<T>.Find returns the first match, or null when
 * there is none.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class TablesStateList : List<TableState>
    {
        public TableState GetTableStateByTableId(int idTable)
        {
            return base.Find(delegate(TableState tableState) { return tableState.TableId == idTable; });
        }

    }
}
