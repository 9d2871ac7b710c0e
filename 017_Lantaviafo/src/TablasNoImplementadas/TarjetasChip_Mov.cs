/*
 * Maps TarjetasChip_Mov, one row per chip-card movement. Each row holds its id and a sent marker,
 * then restaurant, card, date, ticket, terminal and payment form. It also carries Debe and Haber
 * amounts, entry codes, a waiter, a customer and a pending amount. The class stores values only
 * and links to TarjetasChip solely through shared idRestaurante and idTarjeta values.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("TarjetasChip_Mov")]
    public class TarjetasChip_Mov : ActiveRecordBase <TarjetasChip_Mov>
    {
        private int _idMovimiento;
        /// <summary>
        /// Enviado is a plain int here while TarjetasChip.Enviado is int?, so this one reads 0
        /// rather than null on a new instance.
        /// </summary>
        private int _Enviado;
        private int? _idRestaurante;
        private int? _idTarjeta;
        private DateTime? _Fecha;
        private int? _Ticket;
        private int? _TPV;
        private int? _idFormaPago;
        /// <summary>
        /// Debe and Haber are separate nullable amounts on one row, so a movement may fill one,
        /// both or neither; with lifted nullable arithmetic, Debe 5.00 minus a null Haber gives
        /// null, not 5.00.
        /// </summary>
        private decimal? _Debe;
        private decimal? _Haber;
        private int? _EntradaDebe;
        private int? _EntradaHaber;
        private int? _idCamarero;
        private int? _Cliente;
        /// <summary>
        /// PendienteGrabarTarjeta is decimal? and is not reconciled with the Saldo columns of
        /// TarjetasChip by anything in this class.
        /// </summary>
        private decimal? _PendienteGrabarTarjeta;

        [Property]
        public int idMovimiento { get { return _idMovimiento; } set { _idMovimiento = value; } }
        [Property]
        public int Enviado { get { return _Enviado; } set { _Enviado = value; } }
        [Property]
        public int? idRestaurante { get { return _idRestaurante; } set { _idRestaurante = value; } }
        [Property]
        public int? idTarjeta { get { return _idTarjeta; } set { _idTarjeta = value; } }
        [Property]
        public DateTime? Fecha { get { return _Fecha; } set { _Fecha = value; } }
        [Property]
        public int? Ticket { get { return _Ticket; } set { _Ticket = value; } }
        [Property]
        public int? TPV { get { return _TPV; } set { _TPV = value; } }
        [Property]
        public int? idFormaPago { get { return _idFormaPago; } set { _idFormaPago = value; } }
        [Property]
        public decimal? Debe { get { return _Debe; } set { _Debe = value; } }
        [Property]
        public decimal? Haber { get { return _Haber; } set { _Haber = value; } }
        [Property]
        public int? EntradaDebe { get { return _EntradaDebe; } set { _EntradaDebe = value; } }
        [Property]
        public int? EntradaHaber { get { return _EntradaHaber; } set { _EntradaHaber = value; } }
        [Property]
        public int? idCamarero { get { return _idCamarero; } set { _idCamarero = value; } }
        [Property]
        public int? Cliente { get { return _Cliente; } set { _Cliente = value; } }
        [Property]
        public decimal? PendienteGrabarTarjeta { get { return _PendienteGrabarTarjeta; } set { _PendienteGrabarTarjeta = value; } }
    }
}
