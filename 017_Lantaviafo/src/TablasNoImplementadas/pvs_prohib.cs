/*
 * Maps pvs_prohib rows through Castle ActiveRecord, each pairing an idArticulo with an idPV; the
 * class holds no logic beyond its two properties.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class pvs_prohib : ActiveRecordBase<pvs_prohib>
    {
        #region Private Fields

        /// <summary>
        /// Neither int is nullable, so an unassigned instance holds 0 in both.
        /// </summary>
        private int _idArticulo;
        private int _idPV;

        #endregion

        #region Public Properties

        [Property]
        public int idArticulo
        {
            get { return _idArticulo; }
            set { _idArticulo = value; }
        }

        [Property]
        public int idPV
        {
            get { return _idPV; }
            set { _idPV = value; }
        }

        #endregion

    }
}
