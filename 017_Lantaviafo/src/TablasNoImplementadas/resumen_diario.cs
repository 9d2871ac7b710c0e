/*
 * Maps resumen_diario rows through Castle ActiveRecord, with upper-case property names matching
 * the column names one for one, since no [Property] attribute gives a column name. The leading
 * fields identify the record with integers, dates and a text time, and the rest are optional
 * integers and decimal amounts arranged in groups that share a name suffix. Each property only
 * stores and returns its field, so totals or checks across groups are left entirely to the code
 * that reads these objects.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class resumen_diario : ActiveRecordBase<resumen_diario>
    {
        #region Private Fields

        /// <summary>
        /// COD_TRANSACC, FECHA_REAL, ID_REGISTRO, CD_OP and FECHA_CONTABLE are value types that
        /// cannot hold NULL: the ints start at 0 and the dates at DateTime.MinValue on a new
        /// instance.
        /// </summary>
        private int _COD_TRANSACC;
        private DateTime _FECHA_REAL;
        /// <summary>
        /// HORA_REAL is a string while FECHA_REAL is a DateTime, so the time travels separately as
        /// text and nothing here parses it or combines it with the date.
        /// </summary>
        private string _HORA_REAL;
        private int _ID_REGISTRO;
        private int _CD_OP;
        private DateTime _FECHA_CONTABLE;
        /// <summary>
        /// CD_TICKET_I and CD_TICKET_F form an optional pair of ints; either may be null, and no
        /// order between them is enforced.
        /// </summary>
        private int? _CD_TICKET_I;
        private int? _CD_TICKET_F;
        /// <summary>
        /// Each group from here on shares a suffix: an N_ field followed by IMPBRUTO, IMPNETO and
        /// IMPDESCUENTO amounts for _V, _D, _A and _AD, while the _C group has only IMPBRUTO_C.
        /// </summary>
        private int? _N_VENTAS;
        /// <summary>
        /// Every amount is decimal?, so sums need care: with IMPBRUTO_V 100 and IMPBRUTO_D null,
        /// IMPBRUTO_V + IMPBRUTO_D is null in C#, while (IMPBRUTO_V ?? 0) + (IMPBRUTO_D ?? 0) gives
        /// 100.
        /// </summary>
        private decimal? _IMPBRUTO_V;
        private decimal? _IMPNETO_V;
        private decimal? _IMPDESCUENTO_V;
        private int? _N_DEVOLUCIONES;
        private decimal? _IMPBRUTO_D;
        private decimal? _IMPNETO_D;
        private decimal? _IMPDESCUENTO_D;
        private int? _N_ANULACIONES;
        private decimal? _IMPBRUTO_A;
        private decimal? _IMPNETO_A;
        private decimal? _IMPDESCUENTO_A;
        /// <summary>
        /// The _AD group repeats the three amount columns of the _D and _A groups under its own
        /// names, and its N_ field is named N_A_DEVOLUCION, not N_AD, so code that builds names
        /// from suffixes must special-case it.
        /// </summary>
        private int? _N_A_DEVOLUCION;
        private decimal? _IMPBRUTO_AD;
        private decimal? _IMPNETO_AD;
        private decimal? _IMPDESCUENTO_AD;
        /// <summary>
        /// There is no IMPNETO_C or IMPDESCUENTO_C property, so a caller looping over the groups by
        /// suffix has to handle this one with only N_CANCELACIONES and IMPBRUTO_C.
        /// </summary>
        private int? _N_CANCELACIONES;
        private decimal? _IMPBRUTO_C;
        /// <summary>
        /// NUM_REG_01 stands outside the suffix groups and, like them, may be null.
        /// </summary>
        private int? _NUM_REG_01;

        #endregion

        #region Public Properties

        [Property]
        public int COD_TRANSACC
        {
            get { return _COD_TRANSACC; }
            set { _COD_TRANSACC = value; }
        }

        [Property]
        public DateTime FECHA_REAL
        {
            get { return _FECHA_REAL; }
            set { _FECHA_REAL = value; }
        }

        [Property]
        public string HORA_REAL
        {
            get { return _HORA_REAL; }
            set { _HORA_REAL = value; }
        }

        [Property]
        public int ID_REGISTRO
        {
            get { return _ID_REGISTRO; }
            set { _ID_REGISTRO = value; }
        }

        [Property]
        public int CD_OP
        {
            get { return _CD_OP; }
            set { _CD_OP = value; }
        }

        [Property]
        public DateTime FECHA_CONTABLE
        {
            get { return _FECHA_CONTABLE; }
            set { _FECHA_CONTABLE = value; }
        }

        [Property]
        public int? CD_TICKET_I
        {
            get { return _CD_TICKET_I; }
            set { _CD_TICKET_I = value; }
        }

        [Property]
        public int? CD_TICKET_F
        {
            get { return _CD_TICKET_F; }
            set { _CD_TICKET_F = value; }
        }

        [Property]
        public int? N_VENTAS
        {
            get { return _N_VENTAS; }
            set { _N_VENTAS = value; }
        }

        [Property]
        public decimal? IMPBRUTO_V
        {
            get { return _IMPBRUTO_V; }
            set { _IMPBRUTO_V = value; }
        }

        [Property]
        public decimal? IMPNETO_V
        {
            get { return _IMPNETO_V; }
            set { _IMPNETO_V = value; }
        }

        [Property]
        public decimal? IMPDESCUENTO_V
        {
            get { return _IMPDESCUENTO_V; }
            set { _IMPDESCUENTO_V = value; }
        }

        [Property]
        public int? N_DEVOLUCIONES
        {
            get { return _N_DEVOLUCIONES; }
            set { _N_DEVOLUCIONES = value; }
        }

        [Property]
        public decimal? IMPBRUTO_D
        {
            get { return _IMPBRUTO_D; }
            set { _IMPBRUTO_D = value; }
        }

        [Property]
        public decimal? IMPNETO_D
        {
            get { return _IMPNETO_D; }
            set { _IMPNETO_D = value; }
        }

        [Property]
        public decimal? IMPDESCUENTO_D
        {
            get { return _IMPDESCUENTO_D; }
            set { _IMPDESCUENTO_D = value; }
        }

        [Property]
        public int? N_ANULACIONES
        {
            get { return _N_ANULACIONES; }
            set { _N_ANULACIONES = value; }
        }

        [Property]
        public decimal? IMPBRUTO_A
        {
            get { return _IMPBRUTO_A; }
            set { _IMPBRUTO_A = value; }
        }

        [Property]
        public decimal? IMPNETO_A
        {
            get { return _IMPNETO_A; }
            set { _IMPNETO_A = value; }
        }

        [Property]
        public decimal? IMPDESCUENTO_A
        {
            get { return _IMPDESCUENTO_A; }
            set { _IMPDESCUENTO_A = value; }
        }

        [Property]
        public int? N_A_DEVOLUCION
        {
            get { return _N_A_DEVOLUCION; }
            set { _N_A_DEVOLUCION = value; }
        }

        [Property]
        public decimal? IMPBRUTO_AD
        {
            get { return _IMPBRUTO_AD; }
            set { _IMPBRUTO_AD = value; }
        }

        [Property]
        public decimal? IMPNETO_AD
        {
            get { return _IMPNETO_AD; }
            set { _IMPNETO_AD = value; }
        }

        [Property]
        public decimal? IMPDESCUENTO_AD
        {
            get { return _IMPDESCUENTO_AD; }
            set { _IMPDESCUENTO_AD = value; }
        }

        [Property]
        public int? N_CANCELACIONES
        {
            get { return _N_CANCELACIONES; }
            set { _N_CANCELACIONES = value; }
        }

        [Property]
        public decimal? IMPBRUTO_C
        {
            get { return _IMPBRUTO_C; }
            set { _IMPBRUTO_C = value; }
        }

        [Property]
        public int? NUM_REG_01
        {
            get { return _NUM_REG_01; }
            set { _NUM_REG_01 = value; }
        }

        #endregion

    }
}
