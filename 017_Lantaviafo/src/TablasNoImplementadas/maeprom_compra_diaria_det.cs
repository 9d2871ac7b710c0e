/*
 * Maps the maeprom_compra_diaria_det table to triples of non-nullable integers idEmpresa,
 * idPromocion and idArticulo, each defaulting to 0 on a new instance.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeprom_compra_diaria_det")]
    public class maeprom_compra_diaria_det : ActiveRecordBase<maeprom_compra_diaria_det>
    {
        int _idEmpresa;
        int _idPromocion;
        int _idArticulo;

        [PropertyAttribute]
        public int idEmpresa
        { get { return _idEmpresa; } set { _idEmpresa = value; } }
        [PropertyAttribute]
        public int idPromocion
        { get { return _idPromocion; } set { _idPromocion = value; } }
        [PropertyAttribute]
        public int idArticulo
        { get { return _idArticulo; } set { _idArticulo = value; } }
    }
}
