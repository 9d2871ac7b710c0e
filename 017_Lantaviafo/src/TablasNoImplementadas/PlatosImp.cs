/*
 * Castle ActiveRecord mapping of the PlatosImp table, with three integer columns, idPV,
 * idTipoPlato and idImpresora, exposed as read-write properties.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class PlatosImp : ActiveRecordBase<PlatosImp>
    {
        #region Private Fields

        /// <summary>
        /// None of the three fields is nullable, so a NULL column value has no representation here,
        /// and a new object starts with all three at 0.
        /// </summary>
        private int _idPV;
        private int _idTipoPlato;
        private int _idImpresora;

        #endregion

        #region Public Properties

        [Property]
        public int idPV
        {
            get { return _idPV; }
            set { _idPV = value; }
        }

        [Property]
        public int idTipoPlato
        {
            get { return _idTipoPlato; }
            set { _idTipoPlato = value; }
        }

        [Property]
        public int idImpresora
        {
            get { return _idImpresora; }
            set { _idImpresora = value; }
        }

        #endregion

    }
}
