using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla numarq
    /// </summary>
    [ActiveRecord("numarq")]
    public class numarq : ActiveRecordBase<numarq>
    {
        private int _Empresa;
        private int _Restaurante;
        private int _TPV;
        private DateTime _Fecha;
        private int _Sesion;
        private int? _NumArqueo;
        private int? _Enviado;
        private int? _numfac;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }
 
        /// <summary>
        /// Campo PK2, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int Restaurante
        {
            get { return _Restaurante; }
            set { _Restaurante = value; }
        }
 
        /// <summary>
        /// Campo PK3, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int TPV
        {
            get { return _TPV; }
            set { _TPV = value; }
        }
 
        /// <summary>
        /// Campo PK4, DateTime, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }
 
        /// <summary>
        /// Campo PK5, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int Sesion
        {
            get { return _Sesion; }
            set { _Sesion = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? NumArqueo
        {
            get { return _NumArqueo; }
            set { _NumArqueo = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? Enviado
        {
            get { return _Enviado; }
            set { _Enviado = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? numfac
        {
            get { return _numfac; }
            set { _numfac = value; }
        }
 
    }
}
