/*
 * Typed list of Reservation entries, adding nothing to List<T>.
 */
using System.Collections.Generic;

namespace Garverio.Mobile.Metadata
{
    public class ReservationsList : List<Reservation>
    {
    }
}
