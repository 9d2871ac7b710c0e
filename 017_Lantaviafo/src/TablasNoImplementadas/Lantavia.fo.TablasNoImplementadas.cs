/*
 * Maps the CalendLocal table through ActiveRecord, so each row loads as an object and saves back
 * through the inherited ActiveRecordBase methods.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("CalendLocal")]
    public class CalendLocal : ActiveRecordBase<CalendLocal>
    {
        [Property] public int idSala { get; set; }

        [Property] public int idInvitacion { get; set; }

        [Property] public int DiaSem { get; set; }

        /// <summary>
        /// HoraInicio and HoraFin are plain ints, not time types.
        /// </summary>
        [Property] public int HoraInicio { get; set; }

        [Property] public int HoraFin { get; set; }

        [Property] public int? Entrada { get; set; }

    }
}
