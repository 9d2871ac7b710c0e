/*
 * Maps tarjetas_cliente_movimientos: each row has a customer, a timestamp and a company. It also
 * holds an optional restaurant, terminal, ticket, amount, waiter and movement type, plus a
 * movement id and a sent flag. Rows are written and read through ActiveRecordBase, and no balance
 * is computed here.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("tarjetas_cliente_movimientos")]
    public class tarjetas_cliente_movimientos : ActiveRecordBase <tarjetas_cliente_movimientos>
    {
        private int _idCliente;
        /// <summary>
        /// FechaHora and empresa are non-nullable, so a new instance holds DateTime.MinValue and 0
        /// until they are set.
        /// </summary>
        private DateTime _FechaHora;
        private int _empresa;
        private int? _restaurante;
        private int? _TPV;
        private int? _Ticket;
        /// <summary>
        /// Importe is decimal? with no sign or range check, so a NULL amount reads as null and
        /// negative values are stored as given.
        /// </summary>
        private decimal? _Importe;
        private int? _idCamarero;
        private int? _TipoMovimiento;
        private int _idMovimiento;
        private bool? _enviado_central;

        [Property]
        public int idCliente { get { return _idCliente; } set { _idCliente = value; } }
        [Property]
        public DateTime FechaHora { get { return _FechaHora; } set { _FechaHora = value; } }
        [Property]
        public int empresa { get { return _empresa; } set { _empresa = value; } }
        [Property]
        public int? restaurante { get { return _restaurante; } set { _restaurante = value; } }
        [Property]
        public int? TPV { get { return _TPV; } set { _TPV = value; } }
        [Property]
        public int? Ticket { get { return _Ticket; } set { _Ticket = value; } }
        [Property]
        public decimal? Importe { get { return _Importe; } set { _Importe = value; } }
        [Property]
        public int? idCamarero { get { return _idCamarero; } set { _idCamarero = value; } }
        [Property]
        public int? TipoMovimiento { get { return _TipoMovimiento; } set { _TipoMovimiento = value; } }
        [Property]
        public int idMovimiento { get { return _idMovimiento; } set { _idMovimiento = value; } }
        /// <summary>
        /// enviado_central is bool?, giving three states: null, false and true.
        /// </summary>
        [Property]
        public bool? enviado_central { get { return _enviado_central; } set { _enviado_central = value; } }
    }
}
