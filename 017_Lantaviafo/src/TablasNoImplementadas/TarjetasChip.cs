/*
 * Maps the TarjetasChip table, one row per restaurant and card id. Each row holds a date, a
 * balance, an optional customer, customer company and serial number, a sent marker, and two
 * further balances for what is recorded on the card and what was last attempted. Movements for the
 * same card live in TarjetasChip_Mov, linked only by equal idRestaurante and idTarjeta values.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("TarjetasChip")]
    public class TarjetasChip : ActiveRecordBase <TarjetasChip>
    {
        private int _idRestaurante;
        private int _idTarjeta;
        private DateTime? _Fecha;
        /// <summary>
        /// Saldo, SaldoGrabadoTarjeta and SaldoIntentoGrabar are three independent decimal?
        /// columns; nothing here keeps them equal, so a difference between them stays in the row as
        /// stored.
        /// </summary>
        private decimal? _Saldo;
        private int? _idCliente;
        private int? _idEmpCliente;
        private int? _NumSerie;
        private int? _Enviado;
        private decimal? _SaldoGrabadoTarjeta;
        private decimal? _SaldoIntentoGrabar;

        [Property]
        public int idRestaurante { get { return _idRestaurante; } set { _idRestaurante = value; } }
        [Property]
        public int idTarjeta { get { return _idTarjeta; } set { _idTarjeta = value; } }
        [Property]
        public DateTime? Fecha { get { return _Fecha; } set { _Fecha = value; } }
        [Property]
        public decimal? Saldo { get { return _Saldo; } set { _Saldo = value; } }
        [Property]
        public int? idCliente { get { return _idCliente; } set { _idCliente = value; } }
        [Property]
        public int? idEmpCliente { get { return _idEmpCliente; } set { _idEmpCliente = value; } }
        [Property]
        public int? NumSerie { get { return _NumSerie; } set { _NumSerie = value; } }
        /// <summary>
        /// Enviado is int? here, so an unsent state may read as null rather than 0.
        /// </summary>
        [Property]
        public int? Enviado { get { return _Enviado; } set { _Enviado = value; } }
        [Property]
        public decimal? SaldoGrabadoTarjeta { get { return _SaldoGrabadoTarjeta; } set { _SaldoGrabadoTarjeta = value; } }
        [Property]
        public decimal? SaldoIntentoGrabar { get { return _SaldoIntentoGrabar; } set { _SaldoIntentoGrabar = value; } }
    }
}
