/*
 * Maps rows of numeros_tickets_identificativos_formatos through Castle ActiveRecord, with all
 * loading and saving inherited from ActiveRecordBase and properties that only pass values through.
 * The four NOT_NULL integer columns use int and hold 0 on a new instance until assigned, while
 * every other column is nullable, so an unset database value reads back as null.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla numeros_tickets_identificativos_formatos
    /// </summary>
    [ActiveRecord("numeros_tickets_identificativos_formatos")]
    public class numeros_tickets_identificativos_formatos : ActiveRecordBase<numeros_tickets_identificativos_formatos>
    {
        private int _idEmpresa;
        private int _idRestaurante;
        private int _idTPV;
        private int _Identificador;
        private int? _articulo;
        /// <summary>
        /// Fecha and Hora are both DateTime? although the docs call one a Date and the other a
        /// DateTime; this class neither strips nor splits the time portion, so whatever DateTime is
        /// assigned goes to the mapping unchanged.
        /// </summary>
        private DateTime? _Fecha;
        private DateTime? _Hora;
        /// <summary>
        /// idTicket and idTPVTicket are separate nullable ints; the class does not require both to
        /// be set together, so one may be null while the other holds a value.
        /// </summary>
        private int? _idTicket;
        private int? _idTPVTicket;
        /// <summary>
        /// CodBarras is a string with no length check against its Char(15) size and no check of its
        /// format.
        /// </summary>
        private string _CodBarras;
        /// <summary>
        /// PteEnviar is an int? rather than a bool, so null, 0 and any other integer are all
        /// distinct stored values.
        /// </summary>
        private int? _PteEnviar;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idEmpresa
        {
            get { return _idEmpresa; }
            set { _idEmpresa = value; }
        }

        /// <summary>
        /// Campo PK2, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idRestaurante
        {
            get { return _idRestaurante; }
            set { _idRestaurante = value; }
        }

        /// <summary>
        /// Campo PK3, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }

        /// <summary>
        /// Campo PK4, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int Identificador
        {
            get { return _Identificador; }
            set { _Identificador = value; }
        }

        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? articulo
        {
            get { return _articulo; }
            set { _articulo = value; }
        }

        /// <summary>
        /// Campo Date
        /// </summary>
        [PropertyAttribute()]
        public DateTime? Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        /// <summary>
        /// Campo DateTime
        /// </summary>
        [PropertyAttribute()]
        public DateTime? Hora
        {
            get { return _Hora; }
            set { _Hora = value; }
        }

        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }

        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? idTPVTicket
        {
            get { return _idTPVTicket; }
            set { _idTPVTicket = value; }
        }

        /// <summary>
        /// Campo Char(15)
        /// </summary>
        [PropertyAttribute()]
        public string CodBarras
        {
            get { return _CodBarras; }
            set { _CodBarras = value; }
        }

        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? PteEnviar
        {
            get { return _PteEnviar; }
            set { _PteEnviar = value; }
        }

    }
}
