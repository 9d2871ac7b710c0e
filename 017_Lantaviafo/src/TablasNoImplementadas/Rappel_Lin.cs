/*
 * Maps Rappel_Lin rows, each a pair of idRappel and idArticulo; nothing in this class ties
 * idRappel to a Rappel_Cab row, so any join is left to callers or queries.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class Rappel_Lin : ActiveRecordBase<Rappel_Lin>
    {
        #region Private Fields

        private int _idRappel;
        private int _idArticulo;

        #endregion

        #region Public Properties

        [Property]
        public int idRappel
        {
            get { return _idRappel; }
            set { _idRappel = value; }
        }

        [Property]
        public int idArticulo
        {
            get { return _idArticulo; }
            set { _idArticulo = value; }
        }

        #endregion

    }
}
