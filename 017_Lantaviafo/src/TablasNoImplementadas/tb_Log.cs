/*
 * Maps tb_Log, one row per terminal and timestamp, with an optional session date, session id and
 * waiter, a Concepto text and a PteEnviar value.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("tb_Log")]
    public class tb_Log : ActiveRecordBase <tb_Log>
    {
        private int _idTPV;
        /// <summary>
        /// Fecha is a non-nullable DateTime, so every saved row carries a value, which is
        /// DateTime.MinValue if it was never assigned.
        /// </summary>
        private DateTime _Fecha;
        private DateTime? _FechaSesion;
        private int? _idSesion;
        private int? _Camarero;
        private string _Concepto;
        /// <summary>
        /// PteEnviar is int? rather than bool, so it can hold null or any integer, not just two
        /// states.
        /// </summary>
        private int? _PteEnviar;

        [Property]
        public int idTPV { get { return _idTPV; } set { _idTPV = value; } }
        [Property]
        public DateTime Fecha { get { return _Fecha; } set { _Fecha = value; } }
        [Property]
        public DateTime? FechaSesion { get { return _FechaSesion; } set { _FechaSesion = value; } }
        [Property]
        public int? idSesion { get { return _idSesion; } set { _idSesion = value; } }
        [Property]
        public int? Camarero { get { return _Camarero; } set { _Camarero = value; } }
        [Property]
        public string Concepto { get { return _Concepto; } set { _Concepto = value; } }
        [Property]
        public int? PteEnviar { get { return _PteEnviar; } set { _PteEnviar = value; } }
    }
}
