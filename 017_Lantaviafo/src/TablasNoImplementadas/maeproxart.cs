/*
 * Maps the maeproxart table to rows pairing a string TarjProximidad with a required articulo and
 * an optional NumTarjeta.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeproxart")]
    public class maeproxart : ActiveRecordBase<maeproxart>
    {
        /// <summary>
        /// TarjProximidad is text and NumTarjeta a nullable int. The class keeps them apart and
        /// never converts one into the other.
        /// </summary>
        String _TarjProximidad;
        int _articulo;
        int? _NumTarjeta;

        [PropertyAttribute]
        public String TarjProximidad
        { get { return _TarjProximidad; } set { _TarjProximidad = value; } }
        [PropertyAttribute]
        public int articulo
        { get { return _articulo; } set { _articulo = value; } }
        [PropertyAttribute]
        public int? NumTarjeta
        { get { return _NumTarjeta; } set { _NumTarjeta = value; } }
    }
}
