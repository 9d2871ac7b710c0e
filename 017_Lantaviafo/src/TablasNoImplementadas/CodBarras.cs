/*
 * Maps CodBarras rows that link idTicket and idTPV to a barcode string, with nullable
 * idTicketCobro and idTPVCobro columns.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("CodBarras")]
    public class CodBarras : ActiveRecordBase<CodBarras>
    {
        [Property] public int idTicket { get; set; }

        [Property] public int idTPV { get; set; }

        [Property] public DateTime? FecActual { get; set; }

        [Property] public bool? Enviado { get; set; }

        [Property] public int? idTicketCobro { get; set; }

        [Property] public int? idTPVCobro { get; set; }

        /// <summary>
        /// C# bars a member from sharing its class's name, which is why the property is named
        /// _CodBarras. The attribute still maps it to the CodBarras column.
        /// </summary>
        [Property("CodBarras")] public string _CodBarras { get; set; }

    }
}
