/*
 * Maps cartera rows. Every column except idRegistro is nullable, so readers must handle a missing
 * ticket, till, customer, date or amount.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("cartera")]
    public class cartera : ActiveRecordBase<cartera>
    {
        [Property] public int idRegistro { get; set; }

        [Property] public int? idTicket { get; set; }

        [Property] public int? idTPV { get; set; }

        [Property] public int? idCliente { get; set; }

        [Property] public DateTime? FechaAlta { get; set; }

        /// <summary>
        /// Importe is decimal?, so null stays distinct from zero.
        /// </summary>
        [Property] public decimal? Importe { get; set; }

        [Property] public int? Procesado { get; set; }

    }
}
