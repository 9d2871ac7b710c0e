/*
 * Maps one row of the ticket table, holding the sale's dates, sale and client types, route fields,
 * and its net, gross, tax and discount totals. ticket_articulo, ticket_impuesto and ticket_pago
 * rows carry the same idEmpresa, idRestaurante, idTPV and idTicket values, and those matching
 * values are the only link between them. No relation is mapped between the classes. Totals and
 * line counts are plain stored values, and nothing here adds up the line rows, so whoever writes a
 * ticket must keep these figures in step with its lines.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("ticket")]
    public class ticket : ActiveRecordBase<ticket>
    {
        private Nullable<int> _COD_TRANSACC;
        [Property]
        public Nullable<int> COD_TRANSACC
        {
            get { return _COD_TRANSACC; }
            set { _COD_TRANSACC = value; }
        }


        /// <summary>
        /// FECHA_REAL is a nullable DateTime, while HORA_REAL is separate free text that nothing
        /// parses or checks. Combining the two into one moment is left to whoever reads the row.
        /// </summary>
        private Nullable<DateTime> _FECHA_REAL;
        [Property]
        public Nullable<DateTime> FECHA_REAL
        {
            get { return _FECHA_REAL; }
            set { _FECHA_REAL = value; }
        }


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


        private Nullable<int> _CD_TICKET;
        [Property]
        public Nullable<int> CD_TICKET
        {
            get { return _CD_TICKET; }
            set { _CD_TICKET = value; }
        }


        /// <summary>
        /// FECHA_CONTABLE is its own column and is never derived from FECHA_REAL here, so the two
        /// may differ and either may be null.
        /// </summary>
        private Nullable<DateTime> _FECHA_CONTABLE;
        [Property]
        public Nullable<DateTime> FECHA_CONTABLE
        {
            get { return _FECHA_CONTABLE; }
            set { _FECHA_CONTABLE = value; }
        }


        private Nullable<int> _TIPO_VENTA;
        [Property]
        public Nullable<int> TIPO_VENTA
        {
            get { return _TIPO_VENTA; }
            set { _TIPO_VENTA = value; }
        }


        private Nullable<int> _Tipo_cliente;
        [Property]
        public Nullable<int> Tipo_cliente
        {
            get { return _Tipo_cliente; }
            set { _Tipo_cliente = value; }
        }


        private string _Origen;
        [Property]
        public string Origen
        {
            get { return _Origen; }
            set { _Origen = value; }
        }


        private string _Destino;
        [Property]
        public string Destino
        {
            get { return _Destino; }
            set { _Destino = value; }
        }


        private string _NumVuelo;
        [Property]
        public string NumVuelo
        {
            get { return _NumVuelo; }
            set { _NumVuelo = value; }
        }


        /// <summary>
        /// The four amount totals are set independently. For example, setting ImpNeto_T to 10 and
        /// ImpImpuestos_T to 1 leaves ImpBruto_T at whatever it held, so a caller must set it to 11
        /// itself if it wants that relation.
        /// </summary>
        private Nullable<decimal> _ImpNeto_T;
        [Property]
        public Nullable<decimal> ImpNeto_T
        {
            get { return _ImpNeto_T; }
            set { _ImpNeto_T = value; }
        }


        private Nullable<decimal> _ImpBruto_T;
        [Property]
        public Nullable<decimal> ImpBruto_T
        {
            get { return _ImpBruto_T; }
            set { _ImpBruto_T = value; }
        }


        private Nullable<decimal> _ImpImpuestos_T;
        [Property]
        public Nullable<decimal> ImpImpuestos_T
        {
            get { return _ImpImpuestos_T; }
            set { _ImpImpuestos_T = value; }
        }


        private Nullable<decimal> _ImpDescuento_T;
        [Property]
        public Nullable<decimal> ImpDescuento_T
        {
            get { return _ImpDescuento_T; }
            set { _ImpDescuento_T = value; }
        }


        private Nullable<decimal> _Porc_descuento;
        [Property]
        public Nullable<decimal> Porc_descuento
        {
            get { return _Porc_descuento; }
            set { _Porc_descuento = value; }
        }


        /// <summary>
        /// NL_Articulo, NL_Impuestos and NL_FormaPago are stored, not counted, so saving another
        /// ticket_articulo row leaves NL_Articulo unchanged.
        /// </summary>
        private Nullable<int> _NL_Articulo;
        [Property]
        public Nullable<int> NL_Articulo
        {
            get { return _NL_Articulo; }
            set { _NL_Articulo = value; }
        }


        private Nullable<int> _NL_Impuestos;
        [Property]
        public Nullable<int> NL_Impuestos
        {
            get { return _NL_Impuestos; }
            set { _NL_Impuestos = value; }
        }


        private Nullable<int> _NL_FormaPago;
        [Property]
        public Nullable<int> NL_FormaPago
        {
            get { return _NL_FormaPago; }
            set { _NL_FormaPago = value; }
        }


        /// <summary>
        /// N_Articulos is a nullable decimal, unlike the NL_ counts, so it can hold fractional
        /// values.
        /// </summary>
        private Nullable<decimal> _N_Articulos;
        [Property]
        public Nullable<decimal> N_Articulos
        {
            get { return _N_Articulos; }
            set { _N_Articulos = value; }
        }


        /// <summary>
        /// The four id columns are non-nullable ints, so a ticket saved without setting them writes
        /// 0 in each. Such a ticket matches any line row saved the same way.
        /// </summary>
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
    }
}
