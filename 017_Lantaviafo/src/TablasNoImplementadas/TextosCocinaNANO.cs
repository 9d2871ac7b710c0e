/*
 * Maps TextosCocinaNANO rows: an int codigo, a Texto string and an optional idModificador, stored
 * and returned unchanged.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("TextosCocinaNANO")]
    public class TextosCocinaNANO : ActiveRecordBase<TextosCocinaNANO>
    {
        private int _codigo;
        [Property]
        public int codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }


        private string _Texto;
        [Property]
        public string Texto
        {
            get { return _Texto; }
            set { _Texto = value; }
        }


        /// <summary>
        /// idModificador is a bare nullable number with no mapped relation, so a value need not
        /// match any existing row.
        /// </summary>
        private Nullable<int> _idModificador;
        [Property]
        public Nullable<int> idModificador
        {
            get { return _idModificador; }
            set { _idModificador = value; }
        }
    }
}
