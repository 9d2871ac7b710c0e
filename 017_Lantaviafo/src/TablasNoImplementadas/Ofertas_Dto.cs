/*
 * Maps rows of a table named after the class, Ofertas_Dto, because the attribute gives no name;
 * each property maps to a column of the same name, and loading or saving goes through the
 * inherited ActiveRecordBase methods.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class Ofertas_Dto : ActiveRecordBase<Ofertas_Dto>
    {
        #region Private Fields

        private int _idArticulo;
        private int _Tarifa;
        /// <summary>
        /// FechaInicio and FechaFin are ints rather than DateTime, so no date conversion happens
        /// here and both are read and written as plain integers.
        /// </summary>
        private int _FechaInicio;
        private int _FechaFin;
        /// <summary>
        /// Only Dto may be null; the four int fields are 0 on a new instance until assigned.
        /// </summary>
        private decimal? _Dto;

        #endregion

        #region Public Properties

        [Property]
        public int idArticulo
        {
            get { return _idArticulo; }
            set { _idArticulo = value; }
        }

        [Property]
        public int Tarifa
        {
            get { return _Tarifa; }
            set { _Tarifa = value; }
        }

        [Property]
        public int FechaInicio
        {
            get { return _FechaInicio; }
            set { _FechaInicio = value; }
        }

        [Property]
        public int FechaFin
        {
            get { return _FechaFin; }
            set { _FechaFin = value; }
        }

        [Property]
        public decimal? Dto
        {
            get { return _Dto; }
            set { _Dto = value; }
        }

        #endregion

    }
}
