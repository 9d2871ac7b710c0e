/*
 * Maps the maeprom_acum_dinero table to rows tying an idempresa and idpromocion to optional
 * familia, subfamilia or articulo filters, an optional date window, a tipo_vip and a
 * ptje_acumulacion decimal.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeprom_acum_dinero")]
    public class maeprom_acum_dinero : ActiveRecordBase<maeprom_acum_dinero>
    {
        int _idempresa;
        int _idpromocion;
        /// <summary>
        /// familia, subfamilia and articulo are each nullable and independent. The class enforces
        /// no rule about how many are set, so a row may carry none, one or all three.
        /// </summary>
        int? _familia;
        int? _subfamilia;
        int? _articulo;
        /// <summary>
        /// fecha_ini and fecha_fin are nullable and unchecked against each other. A null end, or an
        /// end before the start, is stored as given.
        /// </summary>
        DateTime? _fecha_ini;
        DateTime? _fecha_fin;
        int? _tipo_vip;
        /// <summary>
        /// ptje_acumulacion is a nullable decimal with no bounds check. Negative values or values
        /// over 100 pass straight through.
        /// </summary>
        decimal? _ptje_acumulacion;

        [PropertyAttribute]
        public int idempresa
        { get { return _idempresa; } set { _idempresa = value; } }

        [PropertyAttribute]
        public int idpromocion
        { get { return _idpromocion; } set { _idpromocion = value; } }

        [PropertyAttribute]
        public int? familia
        { get { return _familia; } set { _familia = value; } }

        [PropertyAttribute]
        public int? subfamilia
        { get { return _subfamilia; } set { _subfamilia = value; } }

        [PropertyAttribute]
        public int? articulo
        { get { return _articulo; } set { _articulo = value; } }

        [PropertyAttribute]
        public DateTime? fecha_ini
        { get { return _fecha_ini; } set { _fecha_ini = value; } }

        [PropertyAttribute]
        public DateTime? fecha_fin
        { get { return _fecha_fin; } set { _fecha_fin = value; } }

        [PropertyAttribute]
        public int? tipo_vip
        { get { return _tipo_vip; } set { _tipo_vip = value; } }

        [PropertyAttribute]
        public decimal? ptje_acumulacion
        { get { return _ptje_acumulacion; } set { _ptje_acumulacion = value; } }
    }
}
