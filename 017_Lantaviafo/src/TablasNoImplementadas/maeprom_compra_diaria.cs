/*
 * Maps the maeprom_compra_diaria table to per-company, per-promotion rows with an optional date
 * window, tipo_vip and dias_compra_consecutiva count.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("maeprom_compra_diaria")]
    public class maeprom_compra_diaria : ActiveRecordBase<maeprom_compra_diaria>
    {
        int _idEmpresa;
        int _idPromocion;
        DateTime? _fecha_ini;
        DateTime? _fecha_fin;
        int? _tipo_vip;
        /// <summary>
        /// dias_compra_consecutiva is int? with no lower bound. Zero, negative or null values are
        /// accepted unchanged.
        /// </summary>
        int? _dias_compra_consecutiva;

        [PropertyAttribute]
        public int idEmpresa
        { get { return _idEmpresa; } set { _idEmpresa = value; } }
        [PropertyAttribute]
        public int idPromocion
        { get { return _idPromocion; } set { _idPromocion = value; } }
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
        public int? dias_compra_consecutiva
        { get { return _dias_compra_consecutiva; } set { _dias_compra_consecutiva = value; } }
    }
}
