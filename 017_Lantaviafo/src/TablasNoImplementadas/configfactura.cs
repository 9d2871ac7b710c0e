/*
 * Maps configfactura rows, each a Texto line tagged with idOrden per idEmpresa and idRestaurante,
 * read and saved through ActiveRecordBase.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("configfactura")]
    public class configfactura : ActiveRecordBase<configfactura>
    {
        [Property] public int idOrden { get; set; }

        [Property] public string Texto { get; set; }

        [Property] public int idEmpresa { get; set; }

        [Property] public int idRestaurante { get; set; }

    }
}
