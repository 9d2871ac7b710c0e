/*
 * Maps the maerelojes table to rows identified by empresa, restaurante and codigo, with string
 * situacion and nombre and optional idCamareroActual and comandero values.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maerelojes")]
    public class maerelojes : ActiveRecordBase<maerelojes>
    {
        int _empresa;
        int _restaurante;
        int _codigo;
        String _situacion;
        String _nombre;
        /// <summary>
        /// idCamareroActual and comandero are nullable ints and read as null when unset. No mapped
        /// relation loads the referenced records, so callers receive only the raw numbers.
        /// </summary>
        int? _idCamareroActual;
        int? _comandero;

        [PropertyAttribute]
        public int empresa
        { get { return _empresa; } set { _empresa = value; } }
        [PropertyAttribute]
        public int restaurante
        { get { return _restaurante; } set { _restaurante = value; } }
        [PropertyAttribute]
        public int codigo
        { get { return _codigo; } set { _codigo = value; } }
        [PropertyAttribute]
        public String situacion
        { get { return _situacion; } set { _situacion = value; } }
        [PropertyAttribute]
        public String nombre
        { get { return _nombre; } set { _nombre = value; } }
        [PropertyAttribute]
        public int? idCamareroActual
        { get { return _idCamareroActual; } set { _idCamareroActual = value; } }
        [PropertyAttribute]
        public int? comandero
        { get { return _comandero; } set { _comandero = value; } }
    }
}
