/*
 * Maps the ReutilizarTickets table, one row per terminal and ticket number with an optional
 * Reutilizar value, date and session, loaded and saved through the inherited ActiveRecordBase
 * methods.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("ReutilizarTickets")]
    public class ReutilizarTickets : ActiveRecordBase <ReutilizarTickets>
    {
        private int _idTPV;
        private int _idTicket;
        /// <summary>
        /// Reutilizar is an int? rather than a bool, so it is null when the column is NULL and can
        /// hold any integer.
        /// </summary>
        private int? _Reutilizar;
        private DateTime? _Fecha;
        private int? _Sesion;

        [Property]
        public int idTPV { get { return _idTPV; } set { _idTPV = value; } }
        [Property]
        public int idTicket { get { return _idTicket; } set { _idTicket = value; } }
        [Property]
        public int? Reutilizar { get { return _Reutilizar; } set { _Reutilizar = value; } }
        [Property]
        public DateTime? Fecha { get { return _Fecha; } set { _Fecha = value; } }
        [Property]
        public int? Sesion { get { return _Sesion; } set { _Sesion = value; } }
    }
}
