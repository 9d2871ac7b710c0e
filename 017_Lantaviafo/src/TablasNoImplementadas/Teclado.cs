/*
 * Maps Teclado rows, each an ASCII int with optional Funcion and Parametros ints, which the class
 * only stores and returns.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("Teclado")]
    public class Teclado : ActiveRecordBase<Teclado>
    {
        private int _ASCII;
        [Property]
        public int ASCII
        {
            get { return _ASCII; }
            set { _ASCII = value; }
        }


        /// <summary>
        /// Funcion and Parametros load as null from NULL columns, so callers must check HasValue.
        /// </summary>
        private Nullable<int> _Funcion;
        [Property]
        public Nullable<int> Funcion
        {
            get { return _Funcion; }
            set { _Funcion = value; }
        }


        private Nullable<int> _Parametros;
        [Property]
        public Nullable<int> Parametros
        {
            get { return _Parametros; }
            set { _Parametros = value; }
        }
    }
}
