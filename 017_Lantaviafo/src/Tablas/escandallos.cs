/*
 * Maps escandallos rows, each keyed by a menu article and a generic article it contains.
 * GetPlatosMenu loads the qualifying rows once into a static list. It then answers each request by
 * filtering that list in memory by menu article and dish type, logging slow filters. escandallosPk
 * supplies the value equality and hashing that the composite key relies on.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Castle.ActiveRecord;
using NHibernate.Criterion;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("escandallos")]
    public class escandallos : ActiveRecordBase<escandallos>
    {
        /// <summary>
        /// Shared by every caller and filled on the first GetPlatosMenu call; later calls reuse it
        /// without querying, so database changes made afterwards do not reach it through this
        /// method.
        /// </summary>
        protected static IList<escandallos> _platos_menus = null;

        [CompositeKey]
        public escandallosPk ID { get; set; }

        private decimal? _AumentoPrecio;
        [Property()]
        public decimal? AumentoPrecio
        {
            get { return _AumentoPrecio; }
            set { _AumentoPrecio = value; }
        }

        private int? _Tipo_Plato;
        [Property()]
        public int? Tipo_Plato
        {
            get { return _Tipo_Plato; }
            set { _Tipo_Plato = value; }
        }

        private decimal? _AumPrec2;
        [Property()]
        public decimal? AumPrec2
        {
            get { return _AumPrec2; }
            set { _AumPrec2 = value; }
        }

        private int? _Posicion;
        [Property()]
        public int? Posicion
        {
            get { return _Posicion; }
            set { _Posicion = value; }
        }

        private int? _SumarBocadillo;
        [Property()]
        public int? SumarBocadillo
        {
            get { return _SumarBocadillo; }
            set { _SumarBocadillo = value; }
        }

        private decimal? _Cantidad;
        [Property()]
        public decimal? Cantidad
        {
            get { return _Cantidad; }
            set { _Cantidad = value; }
        }

        private int? _idFamilia;
        [Property()]
        public int? idFamilia
        {
            get { return _idFamilia; }
            set { _idFamilia = value; }
        }

        private int? _Mostrar;
        [Property()]
        public int? Mostrar
        {
            get { return _Mostrar; }
            set { _Mostrar = value; }
        }

        private int? _grupo_comandero;
        [Property()]
        public int? grupo_comandero
        {
            get { return _grupo_comandero; }
            set { _grupo_comandero = value; }
        }

        /// <summary>
        /// Looks up the contained generic article by the key's second part; TryFind yields null
        /// instead of throwing when no row exists.
        /// </summary>
        public articulo_generico GetArticuloGenerico()
        {
            return articulo_generico.TryFind(ID.idArticuloGenerico);
        }

        public static IList<escandallos> GetPlatosMenu(int idArticuloMenu, int tipoPlato)
        {
            if (_platos_menus == null)
            {
                // Excludes generic articles whose TipoCombinado is 'M' and rows without Mostrar=1;
                // the Posicion-then-Descripcion order survives the in-memory filter below.
                string sql = "select escandallos.* from escandallos " +
                             " inner join articulo_generico on escandallos.idarticulogenerico=articulo_generico.idarticulogenerico " +
                             " where not articulo_generico.TipoCombinado='M' " +
                             " and escandallos.Mostrar=1 " +
                             " order by escandallos.Posicion, articulo_generico.Descripcion";
                _platos_menus = AccesoDatos.Query<escandallos>(sql, "", false);
            }

            var watch = Stopwatch.StartNew();
            // A row whose Tipo_Plato is null never equals the requested int, so such rows are
            // never returned.
            var platos = (from x in _platos_menus
                          where x.ID.idArticulo == idArticuloMenu && x.Tipo_Plato == tipoPlato
                          select x).ToList();
            watch.Stop();
            // Only filters taking over 300 ms are logged, together with the elapsed time and both
            // arguments.
            if (watch.ElapsedMilliseconds > 300)
                LANTAVIASingleton.Instance.Log(watch.Elapsed.ToString() + " - GetPlatosMenu idArticuloMenu:" + idArticuloMenu + ", tipoPlato:" + tipoPlato);
            return platos;
        }

        /// <summary>
        /// Composite key value: instances with the same two ids compare equal through Equals and
        /// GetHashCode.
        /// </summary>
        [Serializable]
        public class escandallosPk
        {
            public override string ToString()
            {
                // Formats as "escandallos:idArticulo:idArticuloGenerico", for example
                // escandallos:12:340.
                return string.Join(":", new[] { "escandallos",
                    idArticulo.ToString(),
                    idArticuloGenerico.ToString() });
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if ((obj == null) || (obj.GetType() != GetType())) return false;
                escandallosPk p = (escandallosPk)obj;

                return ((idArticulo == p.idArticulo) && (idArticuloGenerico == p.idArticuloGenerico));
            }

            public override int GetHashCode()
            {
                unchecked
                {
                    // The XOR keeps equal keys on equal hashes; keys (a, b) and (b, a) collide but
                    // stay unequal.
                    return idArticulo.GetHashCode() ^
                           idArticuloGenerico.GetHashCode();
                }
            }

            [KeyProperty]
            public int idArticulo { get; set; }
            [KeyProperty]
            public int idArticuloGenerico { get; set; }
        }
    }
}
