using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla Mensajes
    /// </summary>
    [ActiveRecord("Mensajes")]
    public class Mensajes : ActiveRecordBase<Mensajes>
    {
        private int _DiaSemana;
        private DateTime _Hora;
        private int? _idMensaje;
        private string _Texto;
        private DateTime? _Enviado;

        /// <summary>
        /// Campo Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int DiaSemana
        {
            get { return _DiaSemana; }
            set { _DiaSemana = value; }
        }
 
        /// <summary>
        /// Campo DateTime, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public DateTime Hora
        {
            get { return _Hora; }
            set { _Hora = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? idMensaje
        {
            get { return _idMensaje; }
            set { _idMensaje = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string Texto
        {
            get { return _Texto; }
            set { _Texto = value; }
        }
 
        /// <summary>
        /// Campo DateTime
        /// </summary>
        [PropertyAttribute()]
        public DateTime? Enviado
        {
            get { return _Enviado; }
            set { _Enviado = value; }
        }
 
    }
}
