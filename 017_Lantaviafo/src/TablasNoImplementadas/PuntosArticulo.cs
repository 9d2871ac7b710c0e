/*
 * Maps the PuntosArticulo table, named explicitly in the attribute, relating idTipoVip, idArticulo
 * and idFormato to an optional puntos value.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("PuntosArticulo")]
    public class PuntosArticulo : ActiveRecordBase<PuntosArticulo>
    {
        #region Private Fields

        /// <summary>
        /// The three identifiers are non-nullable and stay 0 until they are set.
        /// </summary>
        private int _idTipoVip;
        private int _idArticulo;
        private int _idFormato;
        /// <summary>
        /// puntos is int?, so a row without a value reads back as null rather than 0, and callers
        /// must tell those two cases apart.
        /// </summary>
        private int? _puntos;

        #endregion

        #region Public Properties

        [Property]
        public int idTipoVip
        {
            get { return _idTipoVip; }
            set { _idTipoVip = value; }
        }

        [Property]
        public int idArticulo
        {
            get { return _idArticulo; }
            set { _idArticulo = value; }
        }

        [Property]
        public int idFormato
        {
            get { return _idFormato; }
            set { _idFormato = value; }
        }

        [Property]
        public int? puntos
        {
            get { return _puntos; }
            set { _puntos = value; }
        }

        #endregion

    }
}
