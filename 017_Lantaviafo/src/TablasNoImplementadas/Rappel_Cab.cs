/*
 * Castle ActiveRecord mapping of Rappel_Cab, holding an integer idRappel with an optional date
 * range and two optional integers; Rappel_Lin carries the same idRappel column alongside
 * idArticulo.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class Rappel_Cab : ActiveRecordBase<Rappel_Cab>
    {
        #region Private Fields

        private int _idRappel;
        /// <summary>
        /// Both dates are DateTime?, unlike the non-nullable Fecha in OfertasPuntuales, so either
        /// end of the range may be absent and stays null instead of DateTime.MinValue.
        /// </summary>
        private DateTime? _FechaInicio;
        private DateTime? _FechaFin;
        /// <summary>
        /// CantTotal and CantPagar are independent nullable ints, and no relation between them is
        /// enforced here.
        /// </summary>
        private int? _CantTotal;
        private int? _CantPagar;

        #endregion

        #region Public Properties

        [Property]
        public int idRappel
        {
            get { return _idRappel; }
            set { _idRappel = value; }
        }

        [Property]
        public DateTime? FechaInicio
        {
            get { return _FechaInicio; }
            set { _FechaInicio = value; }
        }

        [Property]
        public DateTime? FechaFin
        {
            get { return _FechaFin; }
            set { _FechaFin = value; }
        }

        [Property]
        public int? CantTotal
        {
            get { return _CantTotal; }
            set { _CantTotal = value; }
        }

        [Property]
        public int? CantPagar
        {
            get { return _CantPagar; }
            set { _CantPagar = value; }
        }

        #endregion

    }
}
