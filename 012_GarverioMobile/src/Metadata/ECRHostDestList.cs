/*
 * Typed list of ECRHostDest items, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class ECRHostDestList : List<ECRHostDest>
    {
    }
}
