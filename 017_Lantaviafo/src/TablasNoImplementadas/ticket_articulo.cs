/*
 * Maps one row of ticket_articulo, an item line of a ticket, with its item code, short
 * description, family codes, units, amounts, discount and tax figures. It carries the same
 * idEmpresa, idRestaurante, idTPV and idTicket values as its ticket row, plus idLinea, and those
 * values are the only link because no relation is mapped. Every amount is stored as given, so no
 * line discount or tax amount is worked out from its percentage here.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("ticket_articulo")]
    public class ticket_articulo : ActiveRecordBase<ticket_articulo>
    {
        private Nullable<int> _COD_TRANSACC;
        [Property]
        public Nullable<int> COD_TRANSACC
        {
            get { return _COD_TRANSACC; }
            set { _COD_TRANSACC = value; }
        }


        private Nullable<DateTime> _FECHA_REAL;
        [Property]
        public Nullable<DateTime> FECHA_REAL
        {
            get { return _FECHA_REAL; }
            set { _FECHA_REAL = value; }
        }


        /// <summary>
        /// HORA_REAL is text, so sorting lines by it compares characters, not times, unless every
        /// value uses the same fixed-width format.
        /// </summary>
        private string _HORA_REAL;
        [Property]
        public string HORA_REAL
        {
            get { return _HORA_REAL; }
            set { _HORA_REAL = value; }
        }


        private Nullable<int> _ID_REGISTRO;
        [Property]
        public Nullable<int> ID_REGISTRO
        {
            get { return _ID_REGISTRO; }
            set { _ID_REGISTRO = value; }
        }


        /// <summary>
        /// CD_ARTICULO is a string code, not a number, so lookups by it compare text.
        /// </summary>
        private string _CD_ARTICULO;
        [Property]
        public string CD_ARTICULO
        {
            get { return _CD_ARTICULO; }
            set { _CD_ARTICULO = value; }
        }


        private string _DESC_CORTA;
        [Property]
        public string DESC_CORTA
        {
            get { return _DESC_CORTA; }
            set { _DESC_CORTA = value; }
        }


        private Nullable<int> _TIPO_FAMILIA;
        [Property]
        public Nullable<int> TIPO_FAMILIA
        {
            get { return _TIPO_FAMILIA; }
            set { _TIPO_FAMILIA = value; }
        }


        private Nullable<int> _TIPO_SUBFAMILIA;
        [Property]
        public Nullable<int> TIPO_SUBFAMILIA
        {
            get { return _TIPO_SUBFAMILIA; }
            set { _TIPO_SUBFAMILIA = value; }
        }


        private Nullable<decimal> _ImpNeto_A;
        [Property]
        public Nullable<decimal> ImpNeto_A
        {
            get { return _ImpNeto_A; }
            set { _ImpNeto_A = value; }
        }


        private Nullable<decimal> _ImpBruto_A;
        [Property]
        public Nullable<decimal> ImpBruto_A
        {
            get { return _ImpBruto_A; }
            set { _ImpBruto_A = value; }
        }


        /// <summary>
        /// UDS is a nullable decimal and can hold fractional quantities. TIPO_UDS is a separate
        /// nullable int, and nothing here ties the two together.
        /// </summary>
        private Nullable<int> _TIPO_UDS;
        [Property]
        public Nullable<int> TIPO_UDS
        {
            get { return _TIPO_UDS; }
            set { _TIPO_UDS = value; }
        }


        private Nullable<decimal> _UDS;
        [Property]
        public Nullable<decimal> UDS
        {
            get { return _UDS; }
            set { _UDS = value; }
        }


        /// <summary>
        /// ImpVenta_A is a third amount next to ImpNeto_A and ImpBruto_A, and none of the three is
        /// computed from UDS or from the others.
        /// </summary>
        private Nullable<decimal> _ImpVenta_A;
        [Property]
        public Nullable<decimal> ImpVenta_A
        {
            get { return _ImpVenta_A; }
            set { _ImpVenta_A = value; }
        }


        private string _CD_Promocion;
        [Property]
        public string CD_Promocion
        {
            get { return _CD_Promocion; }
            set { _CD_Promocion = value; }
        }


        /// <summary>
        /// For example, a porc_descuento_A of 10 on an ImpBruto_A of 50 does not fill
        /// imp_descuento_A with 5. Both values are kept exactly as the caller sets them.
        /// </summary>
        private Nullable<decimal> _porc_descuento_A;
        [Property]
        public Nullable<decimal> porc_descuento_A
        {
            get { return _porc_descuento_A; }
            set { _porc_descuento_A = value; }
        }


        private Nullable<decimal> _imp_descuento_A;
        [Property]
        public Nullable<decimal> imp_descuento_A
        {
            get { return _imp_descuento_A; }
            set { _imp_descuento_A = value; }
        }


        private Nullable<int> _TIPO_FISCAL;
        [Property]
        public Nullable<int> TIPO_FISCAL
        {
            get { return _TIPO_FISCAL; }
            set { _TIPO_FISCAL = value; }
        }


        /// <summary>
        /// porc_impuesto_A and imp_impuesto_A follow the same rule, and TIPO_FISCAL is stored
        /// beside them without being checked against either.
        /// </summary>
        private Nullable<decimal> _porc_impuesto_A;
        [Property]
        public Nullable<decimal> porc_impuesto_A
        {
            get { return _porc_impuesto_A; }
            set { _porc_impuesto_A = value; }
        }


        private Nullable<decimal> _imp_impuesto_A;
        [Property]
        public Nullable<decimal> imp_impuesto_A
        {
            get { return _imp_impuesto_A; }
            set { _imp_impuesto_A = value; }
        }


        private int _idEmpresa;
        [Property]
        public int idEmpresa
        {
            get { return _idEmpresa; }
            set { _idEmpresa = value; }
        }


        private int _idRestaurante;
        [Property]
        public int idRestaurante
        {
            get { return _idRestaurante; }
            set { _idRestaurante = value; }
        }


        private int _idTPV;
        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }


        private int _idTicket;
        [Property]
        public int idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }


        /// <summary>
        /// idLinea is 0 on a new object, so two lines of one ticket saved without setting it would
        /// carry the same line number.
        /// </summary>
        private int _idLinea;
        [Property]
        public int idLinea
        {
            get { return _idLinea; }
            set { _idLinea = value; }
        }
    }
}
