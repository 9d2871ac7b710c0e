/*
 * Castle ActiveRecord mapping of the pteenviar table with two integer columns, idTicket and idTPV,
 * read and written through plain properties.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class pteenviar : ActiveRecordBase<pteenviar>
    {
        #region Private Fields

        /// <summary>
        /// Both fields are non-nullable and start at 0.
        /// </summary>
        private int _idTicket;
        private int _idTPV;

        #endregion

        #region Public Properties

        [Property]
        public int idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }

        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }

        #endregion

    }
}
