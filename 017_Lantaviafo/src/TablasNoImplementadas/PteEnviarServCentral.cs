/*
 * Castle ActiveRecord mapping of PteEnviarServCentral with two integer columns, idTPV and
 * idTicket, and no behaviour beyond its properties.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class PteEnviarServCentral : ActiveRecordBase<PteEnviarServCentral>
    {
        #region Private Fields

        /// <summary>
        /// pteenviar has the same two columns declared in the opposite order; the mapping goes by
        /// property name, so declaration order has no effect on which column each value lands in.
        /// </summary>
        private int _idTPV;
        private int _idTicket;

        #endregion

        #region Public Properties

        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }

        [Property]
        public int idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }

        #endregion

    }
}
