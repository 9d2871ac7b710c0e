/*
 * Maps ticket_impuesto, one tax row of a ticket with a tax type, a rate and an amount. It is
 * linked to its ticket only by matching idEmpresa, idRestaurante, idTPV and idTicket values.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("ticket_impuesto")]
    public class ticket_impuesto : ActiveRecordBase<ticket_impuesto>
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


        private Nullable<int> _ID_REGISTRO;
        [Property]
        public Nullable<int> ID_REGISTRO
        {
            get { return _ID_REGISTRO; }
            set { _ID_REGISTRO = value; }
        }


        /// <summary>
        /// Nothing here stops two rows of one ticket from sharing a TIPO_IMPUESTO and rate, so any
        /// grouping is up to the code that writes them.
        /// </summary>
        private Nullable<int> _TIPO_IMPUESTO;
        [Property]
        public Nullable<int> TIPO_IMPUESTO
        {
            get { return _TIPO_IMPUESTO; }
            set { _TIPO_IMPUESTO = value; }
        }


        /// <summary>
        /// porc_impuesto is a non-nullable decimal while imp_impuesto is nullable. A row therefore
        /// always carries a rate, which is 0 when unset, but its amount may be null. The amount is
        /// never computed from the rate here.
        /// </summary>
        private decimal _porc_impuesto;
        [Property]
        public decimal porc_impuesto
        {
            get { return _porc_impuesto; }
            set { _porc_impuesto = value; }
        }


        private Nullable<decimal> _imp_impuesto;
        [Property]
        public Nullable<decimal> imp_impuesto
        {
            get { return _imp_impuesto; }
            set { _imp_impuesto = value; }
        }


        /// <summary>
        /// The four id ints are 0 until assigned, so each one must be set before saving for the row
        /// to line up with its ticket.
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
