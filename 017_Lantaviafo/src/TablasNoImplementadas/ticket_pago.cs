/*
 * Maps ticket_pago, one payment row of a ticket holding a payment type, an optional client code,
 * an optional discount ticket reference and a gross amount. It is tied to its ticket by the same
 * four id values as the other ticket rows.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("ticket_pago")]
    public class ticket_pago : ActiveRecordBase<ticket_pago>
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


        private string _HORA_REAL;
        [Property]
        public string HORA_REAL
        {
            get { return _HORA_REAL; }
            set { _HORA_REAL = value; }
        }


        /// <summary>
        /// Unlike the matching columns in the other ticket tables, ID_REGISTRO and TIPO_PAGO here
        /// are non-nullable ints, so they read as 0 rather than null when never set.
        /// </summary>
        private int _ID_REGISTRO;
        [Property]
        public int ID_REGISTRO
        {
            get { return _ID_REGISTRO; }
            set { _ID_REGISTRO = value; }
        }


        private int _TIPO_PAGO;
        [Property]
        public int TIPO_PAGO
        {
            get { return _TIPO_PAGO; }
            set { _TIPO_PAGO = value; }
        }


        private string _CD_CLIENTE;
        [Property]
        public string CD_CLIENTE
        {
            get { return _CD_CLIENTE; }
            set { _CD_CLIENTE = value; }
        }


        /// <summary>
        /// Id_ticket_descuento is only a nullable number, not a mapped reference to another ticket,
        /// so nothing checks that it points at one.
        /// </summary>
        private Nullable<int> _Id_ticket_descuento;
        [Property]
        public Nullable<int> Id_ticket_descuento
        {
            get { return _Id_ticket_descuento; }
            set { _Id_ticket_descuento = value; }
        }


        /// <summary>
        /// If a ticket has several rows here, say with ImpBruto_P values of 30 and 20, nothing adds
        /// them to 50 or compares that total with the ticket's ImpBruto_T.
        /// </summary>
        private Nullable<decimal> _ImpBruto_P;
        [Property]
        public Nullable<decimal> ImpBruto_P
        {
            get { return _ImpBruto_P; }
            set { _ImpBruto_P = value; }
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
    }
}
