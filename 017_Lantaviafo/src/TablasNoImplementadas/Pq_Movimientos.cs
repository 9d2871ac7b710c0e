/*
 * Castle ActiveRecord mapping of Pq_Movimientos, recording an idCodigo and a Fecha with two
 * optional decimal amounts, Debe and Haber.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class Pq_Movimientos : ActiveRecordBase<Pq_Movimientos>
    {
        #region Private Fields

        private string _idCodigo;
        private DateTime _Fecha;
        /// <summary>
        /// Debe and Haber are independent decimal? values, and C# lifted arithmetic turns any null
        /// operand into a null result: Debe 10 plus Haber null yields null, not 10, unless ?? 0 is
        /// applied to each first.
        /// </summary>
        private decimal? _Debe;
        private decimal? _Haber;

        #endregion

        #region Public Properties

        [Property]
        public string idCodigo
        {
            get { return _idCodigo; }
            set { _idCodigo = value; }
        }

        [Property]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        [Property]
        public decimal? Debe
        {
            get { return _Debe; }
            set { _Debe = value; }
        }

        [Property]
        public decimal? Haber
        {
            get { return _Haber; }
            set { _Haber = value; }
        }

        #endregion

    }
}
