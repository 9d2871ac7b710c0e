/*
 * Maps codbarras_utilizados rows. Each row records a CodigoBarras with FechaSesion and
 * FechaHoraUtilizacion timestamps, the ids from idEmpresa through idCamarero, and the result
 * strings aceptada, cancelada and mensaje_error.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("codbarras_utilizados")]
    public class codbarras_utilizados : ActiveRecordBase<codbarras_utilizados>
    {
        [Property] public int idRegistro { get; set; }

        [Property] public string CodigoBarras { get; set; }

        [Property] public DateTime? FechaSesion { get; set; }

        [Property] public DateTime? FechaHoraUtilizacion { get; set; }

        [Property] public int? idEmpresa { get; set; }

        [Property] public int? idRestaurante { get; set; }

        [Property] public int? idTPV { get; set; }

        [Property] public int? idTicket { get; set; }

        [Property] public int? idSubTicket { get; set; }

        [Property] public int? idSubCobro { get; set; }

        [Property] public int? idCamarero { get; set; }

        /// <summary>
        /// aceptada and cancelada are stored as strings, not bools.
        /// </summary>
        [Property] public string aceptada { get; set; }

        [Property] public string cancelada { get; set; }

        [Property] public string mensaje_error { get; set; }

        [Property] public int? Sesion { get; set; }

        /// <summary>
        /// Apart from idRegistro, enviado is the only non-nullable column, so a new object saves 0
        /// unless it is set.
        /// </summary>
        [Property] public int enviado { get; set; }

    }
}
