/*
 * Maps cobros rows, each tagged by non-nullable idTicket, idTPV, idSubTicket and idSubCobro ints.
 * The rows also hold nullable idFormaPago, Cobro, idDivisa and other reference columns.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("cobros")]
    public class cobros : ActiveRecordBase<cobros>
    {
        [Property] public int idTicket { get; set; }

        [Property] public int idTPV { get; set; }

        [Property] public int idSubTicket { get; set; }

        [Property] public int idSubCobro { get; set; }

        [Property] public int? idFormaPago { get; set; }

        [Property] public decimal? Cobro { get; set; }

        [Property] public int? idDivisa { get; set; }

        /// <summary>
        /// idTPVCobro is its own column, so it can hold a different value from idTPV.
        /// </summary>
        [Property] public int? idTPVCobro { get; set; }

        [Property] public int? idCajon { get; set; }

        [Property] public int? idCamarero { get; set; }

        [Property] public int? idTransaccion { get; set; }

    }
}
