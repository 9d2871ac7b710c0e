/*
 * Maps the Modificador table through Castle ActiveRecord, with a four-part composite key. FindAll
 * loads the whole table in one query on first use and keeps it in a static array. Find, TryFind,
 * GetModificadores and GetModificadoresSubfamilia fill that array if needed and then filter it in
 * memory. GetModificador instead queries the database on each call. Rows whose idArticulo is 0
 * hold a subfamily's shared set, and the per-article lookups fall back to them, through the
 * article's Subfamilia, when no row names the article itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("Modificador")]
    public class Modificador : ActiveRecordBase<Modificador>
    {
        /// <summary>
        /// Composite identifier of a row; Equals compares all four parts and requires exactly the
        /// same runtime type, so an instance of a derived type never equals one of this type.
        /// </summary>
        [Serializable()]
        public class ModificadorPk
        {
            [KeyProperty()]
            public int idArticulo { get; set; }
            [KeyProperty()]
            public int idSubfamilia { get; set; }
            [KeyProperty()]
            public int idModificador { get; set; }
            [KeyProperty()]
            public int idGrupo { get; set; }

            public override string ToString()
            {
                // Yields for example Modificador:5:3:2:1 for idArticulo 5, idSubfamilia 3,
                // idModificador 2 and idGrupo 1.
                return String.Join(":", new string[] { "Modificador", idArticulo.ToString(), idSubfamilia.ToString(), idModificador.ToString(), idGrupo.ToString() });
            }

            public override bool Equals(object obj)
            {
                if (obj == (object)this)
                {
                    return true;
                }
                if ((obj == null) || (obj.GetType() != this.GetType()))
                {
                    return false;
                }
                else
                {
                    ModificadorPk m = (ModificadorPk)obj;
                    return idArticulo == m.idArticulo && idSubfamilia == m.idSubfamilia && idModificador == m.idModificador && idGrupo == m.idGrupo;
                }
            }

            public override int GetHashCode()
            {
                // idSubfamilia is left out of the hash; keys equal under Equals still hash alike,
                // and keys differing only in subfamily simply share a hash.
                return idArticulo.GetHashCode() ^ idModificador.GetHashCode() ^ idGrupo.GetHashCode();
            }
        }

        /// <summary>
        /// Shared by all instances and, being private, set only by FindAll; once filled it is never
        /// cleared, so rows added to the table later are not seen by the cached lookups.
        /// </summary>
        private static Modificador[] _modificadores = null;

        private ModificadorPk _ID;

        public static Modificador[] FindAll()
        {
            if (_modificadores != null) return _modificadores;
            string sql = string.Format("select modificador.* from modificador ");
            _modificadores = AccesoDatos.Query<Modificador>(sql, "", false).ToArray();
            return _modificadores;
        }

        new public static Modificador Find(ModificadorPk ID)
        {
            if (_modificadores == null) FindAll();
            // First throws when no cached row matches all four key parts, and also when ID is
            // null; TryFind turns either case into null.
            Modificador M = _modificadores.Where(f => f._ID.idArticulo == ID.idArticulo && f.ID.idSubfamilia == ID.idSubfamilia && f.ID.idGrupo == ID.idGrupo && f.ID.idModificador == ID.idModificador).First();
            return M;
        }

        public static Modificador TryFind(ModificadorPk ID)
        {
            try
            {
                return Find(ID);
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static Modificador GetModificador(int idArticulo, int idModificador)
        {
            string sql = "select * from modificador where idModificador=" + idModificador;
            sql += " and idArticulo = " + idArticulo;
            // A direct query that bypasses the cache; the first row for the article and modifier
            // is taken, and a null result triggers the subfamily fallback.
            Modificador M = AccesoDatos.Query<Modificador>(sql, "", false).FirstOrDefault();
            if (M == null)
            {
                sql = "select * from modificador where idModificador=" + idModificador;
                // Example: with no row for article 15 and modifier 2, and a Subfamilia of 3 for
                // that article, the row with idArticulo 0, idSubfamilia 3, idModificador 2 is read
                // instead; if that is missing too, null is returned.
                sql += " and idArticulo = 0 and idSubfamilia=" + articulo_generico.Find(idArticulo).Subfamilia;
                M = AccesoDatos.Query<Modificador>(sql, "", false).FirstOrDefault();
            }
            return M;
        }

        public static List<Modificador> GetModificadores(int idArticulo)
        {
            if (_modificadores == null) FindAll();
            IEnumerable<Modificador> modificadores = _modificadores.Where(f => f._ID.idArticulo == idArticulo);
            // Falls back only when the article has no rows of its own; a Subfamilia of null
            // matches no row, so the result is then an empty list.
            if (modificadores.Count() == 0)
            {
                int? subfamilia = articulo_generico.Find(idArticulo).Subfamilia;
                modificadores = _modificadores.Where(f => f._ID.idArticulo == 0 && f._ID.idSubfamilia == subfamilia);
            }
            return modificadores.ToList();
        }

        public static List<Modificador> GetModificadoresSubfamilia(int idSubfamilia)
        {
            if (_modificadores == null) FindAll();
            IEnumerable<Modificador> modificadores = _modificadores.Where(f => f._ID.idArticulo == 0 && f._ID.idSubfamilia == idSubfamilia);
            return modificadores.ToList();
        }

        [CompositeKey]
        public ModificadorPk ID { get { return _ID; } set { _ID = value; } }

        [Property]
        public string Descripcion { get; set; }

        /// <summary>
        /// Número mínimo de modificadores del mismo grupo
        /// </summary>
        [Property]
        public int? Minimo { get; set; }

        /// <summary>
        /// Número maximo de modificadores del mismo grupo
        /// </summary>
        [Property]
        public int? Maximo { get; set; }

        [Property]
        public int? idArtAsociado { get; set; }

        /// <summary>
        /// incremento al precio
        /// </summary>
        [Property]
        public decimal? IncPrecio { get; set; }

        [Property]
        public decimal? IncPrecio2 { get; set; }

        [Property]
        public string NombreGrupo { get; set; }

        [Property]
        public string TextoLibre { get; set; }
    }
}
