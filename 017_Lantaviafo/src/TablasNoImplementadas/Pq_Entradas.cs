/*
 * Maps Pq_Entradas rows through Castle ActiveRecord, each pairing a text idCodigo with a
 * non-nullable Fecha and an optional Movimiento flag.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class Pq_Entradas : ActiveRecordBase<Pq_Entradas>
    {
        #region Private Fields

        private string _idCodigo;
        private DateTime _Fecha;
        /// <summary>
        /// Movimiento is bool?, giving three states: true, false, and null for an unset column.
        /// </summary>
        private bool? _Movimiento;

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
        public bool? Movimiento
        {
            get { return _Movimiento; }
            set { _Movimiento = value; }
        }

        #endregion

    }
}
