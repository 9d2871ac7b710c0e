/*
 * Maps PromTarjChip rows through Castle ActiveRecord, each holding a decimal Inicio and Fin pair
 * plus an optional Aumento.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class PromTarjChip : ActiveRecordBase<PromTarjChip>
    {
        #region Private Fields

        /// <summary>
        /// Inicio and Fin are plain decimals whose setters accept any value, so no ordering between
        /// them is kept by this class; both start at 0 on a new instance.
        /// </summary>
        private decimal _Inicio;
        private decimal _Fin;
        private decimal? _Aumento;

        #endregion

        #region Public Properties

        [Property]
        public decimal Inicio
        {
            get { return _Inicio; }
            set { _Inicio = value; }
        }

        [Property]
        public decimal Fin
        {
            get { return _Fin; }
            set { _Fin = value; }
        }

        [Property]
        public decimal? Aumento
        {
            get { return _Aumento; }
            set { _Aumento = value; }
        }

        #endregion

    }
}
