/*
 * Persists rows of PosicionMesas through Castle ActiveRecord as three required integer identifiers
 * plus optional coordinates and display values. Every field is reached only through its property,
 * which is also what the mapper uses when it loads or saves a row.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord]
    public class PosicionMesas : ActiveRecordBase<PosicionMesas>
    {
        #region Private Fields

        /// <summary>
        /// idSala, idMesa and idPV are non-nullable ints, so each stays 0 until it is assigned.
        /// </summary>
        private int _idSala;
        private int _idMesa;
        private int _idPV;
        /// <summary>
        /// ejeX and ejeY are decimal?, so a missing coordinate stays null instead of becoming 0,
        /// and code reading them must handle HasValue being false.
        /// </summary>
        private decimal? _ejeX;
        private decimal? _ejeY;
        private int? _Tamano;
        /// <summary>
        /// Horizontal is an int?, not a bool, so any integer value is stored and read back
        /// unchanged.
        /// </summary>
        private int? _Horizontal;
        private int? _TipoObjeto;

        #endregion

        #region Public Properties

        [Property]
        public int idSala
        {
            get { return _idSala; }
            set { _idSala = value; }
        }

        [Property]
        public int idMesa
        {
            get { return _idMesa; }
            set { _idMesa = value; }
        }

        [Property]
        public int idPV
        {
            get { return _idPV; }
            set { _idPV = value; }
        }

        [Property]
        public decimal? ejeX
        {
            get { return _ejeX; }
            set { _ejeX = value; }
        }

        [Property]
        public decimal? ejeY
        {
            get { return _ejeY; }
            set { _ejeY = value; }
        }

        [Property]
        public int? Tamano
        {
            get { return _Tamano; }
            set { _Tamano = value; }
        }

        [Property]
        public int? Horizontal
        {
            get { return _Horizontal; }
            set { _Horizontal = value; }
        }

        [Property]
        public int? TipoObjeto
        {
            get { return _TipoObjeto; }
            set { _TipoObjeto = value; }
        }

        #endregion

    }
}
