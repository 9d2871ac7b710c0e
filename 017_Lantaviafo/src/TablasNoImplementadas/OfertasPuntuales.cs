/*
 * Maps each row of the OfertasPuntuales table, named explicitly in the attribute, to an object
 * through Castle ActiveRecord, which reads and writes the four fields via their properties;
 * inherited static methods such as Find and FindAll can load rows only after ActiveRecordStarter
 * has registered this type.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("OfertasPuntuales")]
    public class OfertasPuntuales : ActiveRecordBase<OfertasPuntuales>
    {
        #region Private Fields

        /// <summary>
        /// Fecha is a non-nullable DateTime, so a new instance holds DateTime.MinValue until it is
        /// set, and that value is written as is on save.
        /// </summary>
        private DateTime _Fecha;
        private int _idArticulo;
        private int? _Tarifa;
        private int? _dto;

        #endregion

        #region Public Properties

        [Property]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        [Property]
        public int idArticulo
        {
            get { return _idArticulo; }
            set { _idArticulo = value; }
        }

        [Property]
        public int? Tarifa
        {
            get { return _Tarifa; }
            set { _Tarifa = value; }
        }

        [Property]
        public int? dto
        {
            get { return _dto; }
            set { _dto = value; }
        }

        #endregion

    }
}
