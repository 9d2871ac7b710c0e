/*
 * Maps the maeLocal table through Castle ActiveRecord to an entity with an integer codigo and a
 * string nombre, each a plain get/set over its backing field.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeLocal")]
    public class maeLocal : ActiveRecordBase<maeLocal>
    {
        int _codigo;
        /// <summary>
        /// nombre is a reference type, so a new instance holds null here until it is set.
        /// </summary>
        String _nombre;

        [PropertyAttribute]
        public int codigo
        { get { return _codigo; } set { _codigo = value; } }
        [PropertyAttribute]
        public String nombre
        { get { return _nombre; } set { _nombre = value; } }
    }
}
