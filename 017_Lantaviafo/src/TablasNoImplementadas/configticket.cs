/*
 * Maps configticket rows, which use the same idOrden, Texto, idEmpresa and idRestaurante columns
 * as configfactura plus an idioma int.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("configticket")]
    public class configticket : ActiveRecordBase<configticket>
    {
        [Property] public int idOrden { get; set; }

        [Property] public string Texto { get; set; }

        [Property] public int idEmpresa { get; set; }

        [Property] public int idRestaurante { get; set; }

        /// <summary>
        /// idioma is non-nullable, so a new object saves 0 unless it is set.
        /// </summary>
        [Property] public int idioma { get; set; }

    }
}
