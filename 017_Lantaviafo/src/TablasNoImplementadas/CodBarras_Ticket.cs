/*
 * Maps CodBarras_Ticket rows that pair idTicket and idTPV with a CodigoBarras string and nullable
 * Fecha, Sesion, Enviado and FechaActivacion values.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("CodBarras_Ticket")]
    public class CodBarras_Ticket : ActiveRecordBase<CodBarras_Ticket>
    {
        [Property] public int idTicket { get; set; }

        [Property] public int idTPV { get; set; }

        [Property] public string CodigoBarras { get; set; }

        /// <summary>
        /// Fecha is an int while FechaActivacion is a DateTime.
        /// </summary>
        [Property] public int? Fecha { get; set; }

        [Property] public int? Sesion { get; set; }

        [Property] public int? Enviado { get; set; }

        [Property] public DateTime? FechaActivacion { get; set; }

    }
}
