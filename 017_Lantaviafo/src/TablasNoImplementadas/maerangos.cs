/*
 * Maps the maerangos table to rows giving, per empresa and restaurante, a tabla name, optional
 * codigo_inicial and codigo_final bounds, and a descripcion.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maerangos")]
    public class maerangos : ActiveRecordBase<maerangos>
    {
        int _empresa;
        int _restaurante;
        /// <summary>
        /// tabla is free text, matched by nothing in this class, so a mistyped name is stored as
        /// given.
        /// </summary>
        String _tabla;
        /// <summary>
        /// Both bounds are int? and not compared, so a row may have either bound null or
        /// codigo_inicial above codigo_final.
        /// </summary>
        int? _codigo_inicial
        , _codigo_final;
        String _descripcion;

        [PropertyAttribute]
        public int empresa
        { get { return _empresa; } set { _empresa = value; } }
        [PropertyAttribute]
        public int restaurante
        { get { return _restaurante; } set { _restaurante = value; } }
        [PropertyAttribute]
        public String tabla
        { get { return _tabla; } set { _tabla = value; } }
        [PropertyAttribute]
        public int? codigo_inicial
        { get { return _codigo_inicial; } set { _codigo_inicial = value; } }
        [PropertyAttribute]
        public int? codigo_final
        { get { return _codigo_final; } set { _codigo_final = value; } }
        [PropertyAttribute]
        public String descripcion
        { get { return _descripcion; } set { _descripcion = value; } }

    }
}
