/*
 * Maps one row of the resumen_diario_detalle table to an object through Castle ActiveRecord, which
 * loads and saves it with NHibernate. The class holds no logic: callers create or fetch instances
 * with the static methods inherited from ActiveRecordBase, read or set the properties, then save.
 * Each row is keyed by a transaction, a real date and time, a register and three type codes. These
 * are followed by four blocks of totals that all have the same shape.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// The table name given here is used as written, and this type must be part of the ActiveRecord
    /// initialisation before any query or save on it works.
    /// </summary>
    [ActiveRecord("resumen_diario_detalle")]
    public class resumen_diario_detalle : ActiveRecordBase <resumen_diario_detalle>
    {
        /// <summary>
        /// The seven leading columns are non-nullable value types except HORA_REAL, so a new
        /// instance holds 0 and DateTime.MinValue in them until they are assigned.
        /// </summary>
        private int _COD_TRANSACC;
        private DateTime _FECHA_REAL;
        /// <summary>
        /// The time of day is kept apart from FECHA_REAL as text, so it carries whatever format the
        /// writer used; nothing here parses or checks it.
        /// </summary>
        private string _HORA_REAL;
        private int _ID_REGISTRO;
        private int _TIPO_FAMILIA;
        private int _TIPO_SUBFAMILIA;
        private int _TIPO_FISCAL;
        /// <summary>
        /// Four blocks follow with the suffixes V, D, A and AD, each an ARTICULOS quantity then
        /// gross, net and discount amounts. All are decimal?, so a NULL column reads back as null
        /// rather than 0, and code that adds them has to treat null apart from 0. The ARTICULOS
        /// values are decimal, not int, so fractional quantities are stored as given.
        /// </summary>
        private decimal? _ARTICULOS_V;
        private decimal? _IMPBRUTO_VSFZ;
        private decimal? _IMPNETO_VSFZ;
        private decimal? _IMPDESCUENTO_VSFZ;
        private decimal? _ARTICULOS_D;
        private decimal? _IMPBRUTO_DSFZ;
        private decimal? _IMPNETO_DSFZ;
        private decimal? _IMPDESCUENTO_DSFZ;
        private decimal? _ARTICULOS_A;
        private decimal? _IMPBRUTO_ASFZ;
        private decimal? _IMPNETO_ASFZ;
        private decimal? _IMPDESCUENTO_ASFZ;
        private decimal? _ARTICULOS_AD;
        private decimal? _IMPBRUTO_ADSFZ;
        private decimal? _IMPNETO_ADSFZ;
        private decimal? _IMPDESCUENTO_ADSFZ;

        /// <summary>
        /// [Property] without arguments uses the property name as the column name, so renaming any
        /// of these properties changes the column NHibernate reads and writes.
        /// </summary>
        [Property]
        public int COD_TRANSACC { get { return _COD_TRANSACC; } set { _COD_TRANSACC = value; } }
        [Property]
        public DateTime FECHA_REAL { get { return _FECHA_REAL; } set { _FECHA_REAL = value; } }
        [Property]
        public string HORA_REAL { get { return _HORA_REAL; } set { _HORA_REAL = value; } }
        [Property]
        public int ID_REGISTRO { get { return _ID_REGISTRO; } set { _ID_REGISTRO = value; } }
        [Property]
        public int TIPO_FAMILIA { get { return _TIPO_FAMILIA; } set { _TIPO_FAMILIA = value; } }
        [Property]
        public int TIPO_SUBFAMILIA { get { return _TIPO_SUBFAMILIA; } set { _TIPO_SUBFAMILIA = value; } }
        [Property]
        public int TIPO_FISCAL { get { return _TIPO_FISCAL; } set { _TIPO_FISCAL = value; } }
        [Property]
        public decimal? ARTICULOS_V { get { return _ARTICULOS_V; } set { _ARTICULOS_V = value; } }
        [Property]
        public decimal? IMPBRUTO_VSFZ { get { return _IMPBRUTO_VSFZ; } set { _IMPBRUTO_VSFZ = value; } }
        [Property]
        public decimal? IMPNETO_VSFZ { get { return _IMPNETO_VSFZ; } set { _IMPNETO_VSFZ = value; } }
        [Property]
        public decimal? IMPDESCUENTO_VSFZ { get { return _IMPDESCUENTO_VSFZ; } set { _IMPDESCUENTO_VSFZ = value; } }
        [Property]
        public decimal? ARTICULOS_D { get { return _ARTICULOS_D; } set { _ARTICULOS_D = value; } }
        [Property]
        public decimal? IMPBRUTO_DSFZ { get { return _IMPBRUTO_DSFZ; } set { _IMPBRUTO_DSFZ = value; } }
        [Property]
        public decimal? IMPNETO_DSFZ { get { return _IMPNETO_DSFZ; } set { _IMPNETO_DSFZ = value; } }
        [Property]
        public decimal? IMPDESCUENTO_DSFZ { get { return _IMPDESCUENTO_DSFZ; } set { _IMPDESCUENTO_DSFZ = value; } }
        [Property]
        public decimal? ARTICULOS_A { get { return _ARTICULOS_A; } set { _ARTICULOS_A = value; } }
        [Property]
        public decimal? IMPBRUTO_ASFZ { get { return _IMPBRUTO_ASFZ; } set { _IMPBRUTO_ASFZ = value; } }
        [Property]
        public decimal? IMPNETO_ASFZ { get { return _IMPNETO_ASFZ; } set { _IMPNETO_ASFZ = value; } }
        [Property]
        public decimal? IMPDESCUENTO_ASFZ { get { return _IMPDESCUENTO_ASFZ; } set { _IMPDESCUENTO_ASFZ = value; } }
        [Property]
        public decimal? ARTICULOS_AD { get { return _ARTICULOS_AD; } set { _ARTICULOS_AD = value; } }
        [Property]
        public decimal? IMPBRUTO_ADSFZ { get { return _IMPBRUTO_ADSFZ; } set { _IMPBRUTO_ADSFZ = value; } }
        [Property]
        public decimal? IMPNETO_ADSFZ { get { return _IMPNETO_ADSFZ; } set { _IMPNETO_ADSFZ = value; } }
        [Property]
        public decimal? IMPDESCUENTO_ADSFZ { get { return _IMPDESCUENTO_ADSFZ; } set { _IMPDESCUENTO_ADSFZ = value; } }
    }
}
