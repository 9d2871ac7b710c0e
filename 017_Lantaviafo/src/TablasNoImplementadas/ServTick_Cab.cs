/*
 * Maps the ServTick_Cab table, a header row identified by a barcode string with optional article,
 * format, waiter, date, state and session data. ServTick_Lin rows carry the same barcode value,
 * but no relation between the two is mapped. Matching them is therefore done by comparing barcode
 * values in queries.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("ServTick_Cab")]
    public class ServTick_Cab : ActiveRecordBase <ServTick_Cab>
    {
        /// <summary>
        /// The barcode is the only reference-type column and is null on a new instance; every other
        /// column here is nullable too.
        /// </summary>
        private string _idCodigoBarras;
        private int? _idArticulo;
        private int? _idFormato;
        private int? _idCamarero;
        private DateTime? _Fecha;
        private int? _Estado;
        /// <summary>
        /// FechaSesion, idSesion and idSubSesion together place the header in a session; all three
        /// are nullable and are not checked against each other.
        /// </summary>
        private DateTime? _FechaSesion;
        private int? _idSesion;
        private int? _idSubSesion;

        [Property]
        public string idCodigoBarras { get { return _idCodigoBarras; } set { _idCodigoBarras = value; } }
        [Property]
        public int? idArticulo { get { return _idArticulo; } set { _idArticulo = value; } }
        [Property]
        public int? idFormato { get { return _idFormato; } set { _idFormato = value; } }
        [Property]
        public int? idCamarero { get { return _idCamarero; } set { _idCamarero = value; } }
        [Property]
        public DateTime? Fecha { get { return _Fecha; } set { _Fecha = value; } }
        [Property]
        public int? Estado { get { return _Estado; } set { _Estado = value; } }
        [Property]
        public DateTime? FechaSesion { get { return _FechaSesion; } set { _FechaSesion = value; } }
        [Property]
        public int? idSesion { get { return _idSesion; } set { _idSesion = value; } }
        [Property]
        public int? idSubSesion { get { return _idSubSesion; } set { _idSubSesion = value; } }
    }
}
