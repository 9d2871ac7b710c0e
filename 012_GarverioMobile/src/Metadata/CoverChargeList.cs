/*
 * Typed list of CoverCharge items, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class CoverChargeList : List<CoverCharge>
    {
    }
}
