/*
 * Typed list of MapZone items, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class MapZonesList : List<MapZone>
     {
     }
}
