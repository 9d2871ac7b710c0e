/*
 * Maps CodBarras_Mult rows that hold a CodigoBarras string per idTicket and idTPV, with nullable
 * Fecha, Sesion, Enviado, idTPVCobro and idTicketCobro.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("CodBarras_Mult")]
    public class CodBarras_Mult : ActiveRecordBase<CodBarras_Mult>
    {
        [Property] public int idTicket { get; set; }

        [Property] public int idTPV { get; set; }

        [Property] public string CodigoBarras { get; set; }

        /// <summary>
        /// Fecha is DateTime? here but int? in CodBarras_Ticket, so code that moves values between
        /// the two must convert them.
        /// </summary>
        [Property] public DateTime? Fecha { get; set; }

        [Property] public int? Sesion { get; set; }

        [Property] public int? Enviado { get; set; }

        [Property] public int? idTPVCobro { get; set; }

        [Property] public int? idTicketCobro { get; set; }

    }
}
