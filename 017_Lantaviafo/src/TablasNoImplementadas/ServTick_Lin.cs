/*
 * Maps ServTick_Lin line rows holding a barcode, an article id and an optional format; the barcode
 * property is idCodBarras here but idCodigoBarras in ServTick_Cab, so queries joining them use
 * each class's own name.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("ServTick_Lin")]
    public class ServTick_Lin : ActiveRecordBase <ServTick_Lin>
    {
        private string _idCodBarras;
        private int _idArticulo;
        private int? _idFormato;

        [Property]
        public string idCodBarras { get { return _idCodBarras; } set { _idCodBarras = value; } }
        [Property]
        public int idArticulo { get { return _idArticulo; } set { _idArticulo = value; } }
        [Property]
        public int? idFormato { get { return _idFormato; } set { _idFormato = value; } }
    }
}
