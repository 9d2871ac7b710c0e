/*
 * Typed list of MemorySlot entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class MemorySlotsList : List<MemorySlot>
    {
        
    }
}
