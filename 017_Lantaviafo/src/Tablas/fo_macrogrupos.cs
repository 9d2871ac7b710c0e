/*
 * ActiveRecord mapping of fo_macrogrupos, which uses a composite key of company, restaurant and
 * macrogroup. It also has static queries for the macrogroups linked to the current skin. getGrupos
 * returns the top-level groups of a macrogroup and keeps them in a static cache shared by all
 * instances, guarded by a lock. hayMacrogrupos counts the skin's macrogroups on its first call
 * only and returns the stored answer from then on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.OleDb;
using System.Collections;
using System.Text.RegularExpressions;
using Castle.ActiveRecord;
using Newtonsoft.Json;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("fo_macrogrupos")]
    public class fo_macrogrupos : ActiveRecordBase<fo_macrogrupos>
    {
        #region Atributos
        private int? _idCamarero;
        private int? _idSala;
        private string _Descripcion;
        private string _Fichero;
        private int? _Orden;

        /// <summary>
        /// Keyed by idMacrogrupo alone; the entries are never removed or refreshed.
        /// </summary>
        private static Dictionary<int, IList<grupos>> _cache_ElementosGrupo = new Dictionary<int, IList<grupos>>();
		/// <summary>
		/// While this flag is true, hayMacrogrupos runs its count; after the first count it is set
		/// to false and hay_macrogrupos holds the answer.
		/// </summary>
		private static bool verificar_si_hay_macrogrupos = true;
		private static bool hay_macrogrupos = false;
        #endregion
        #region Metodos Publicos
        /// <summary>
        /// Obtiene los elementos de grupo
        /// </summary>
        /// <returns>Elementos de grupo que se sacan en fo_macrogrupos_grupos</returns>
        public IList<grupos> getGrupos()
        {
            IList<grupos> enCache;
            // The lock is held only for the lookup. On a miss the query runs outside the lock, so
            // two threads can both load the same macrogroup.
            lock (_cache_ElementosGrupo)
                if (_cache_ElementosGrupo.TryGetValue(ID.idMacrogrupo, out enCache))
                    return enCache;
            {
                // Keeps groups linked to this macrogroup that are not prohibited at any point of
                // sale with VaPorMesa=1, that have idCamarero 0 and that have no parent group.
                // They are sorted by the link's Orden, or by grupos.OrdenGrupos when that Orden is
                // 0 or null.
                string consulta = @"select grupos.* 
                        From fo_macrogrupos_grupos mg
                        inner join grupos on mg.idGrupo=grupos.idGrupo 
                        where mg.idEmpresa={idEmpresa} and mg.idRestaurante={idRestaurante} and mg.idMacrogrupo={idMacrogrupo}
                              AND mg.idGrupo NOT IN ( 
	                                select grupos_prohib.idGrupo from tb_pv
	                                inner join grupos_prohib on tb_pv.idPV=grupos_prohib.idPV
	                                 where tb_pv.VaPorMesa=1
	                                group by grupos_prohib.idGrupo
                              ) AND grupos.idCamarero=0 AND isnull(grupos.idGrupoPadre,0)=0 
                        order by case when isnull(mg.Orden, 0)=0 then grupos.OrdenGrupos else mg.Orden end, grupos.idGrupo";

                consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
                consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
                consulta = consulta.Replace("{idMacrogrupo}", ID.idMacrogrupo.ToString());


                List<grupos> lista = AccesoDatos.Query<Lantavia.fo.Tablas.grupos>(consulta);

                // If another thread stored a list first, that list stays in the cache, and this
                // caller still gets the list it loaded itself.
                lock (_cache_ElementosGrupo)
                if (!_cache_ElementosGrupo.ContainsKey(ID.idMacrogrupo))
                {
                    _cache_ElementosGrupo[ID.idMacrogrupo] = lista;
                }
                return lista;
            }
        }

        /// <summary>
        /// Obtiene la lista para esta skin de los macrogrupos disponibles
        /// </summary>
        /// <param name="order">Orden de la lista de los grupos</param>
        /// <returns>Lista de macrogrupos a mostrar en el FO</returns>
        static public List<fo_macrogrupos> getMacrogrupos(string order="Orden")
        {
            // Returns the macrogroups linked to the current company, restaurant and skin; these
            // results are not cached.
            string consulta = @"select m.*
                        From maefrontoffice_skin_macrogrupos sm
                        inner join fo_macrogrupos m on sm.idEmpresa=m.idEmpresa and sm.idRestaurante=m.idRestaurante and sm.idMacrogrupo=m.idMacrogrupo
                        where sm.idEmpresa={idEmpresa} and sm.idRestaurante={idRestaurante} and sm.idSkin={idSkin}";

            consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
            consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
            consulta = consulta.Replace("{idSkin}", LANTAVIASingleton.Instance.Parametros.idSkin.ToString());
            // The order text is added only if it holds nothing but word characters, spaces, commas
            // and dots, for example "Orden, Descripcion"; otherwise the query runs with no order
            // by.
            if (!String.IsNullOrEmpty(order) && Regex.IsMatch(order, @"^[\w\s,\.]+$"))
            {
                consulta += " order by " + order;
            }

            return AccesoDatos.Query<Lantavia.fo.Tablas.fo_macrogrupos>(consulta);
        }

        /// <summary>
        /// Comprueba si hay macrogrupos definidos
        /// </summary>
        /// <returns>True si hay macrogrupos</returns>
        static public bool hayMacrogrupos()
        {
            // After the first call, the stored answer is returned even if the skin's links change
            // later.
            if (verificar_si_hay_macrogrupos == false)
            {
                return hay_macrogrupos;
            }
            string consulta = @"select count(*) 
                        From maefrontoffice_skin_macrogrupos
                        where idEmpresa={idEmpresa} and idRestaurante={idRestaurante} and idSkin={idSkin}";

            consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
            consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
            consulta = consulta.Replace("{idSkin}", LANTAVIASingleton.Instance.Parametros.idSkin.ToString());


            // A count of 0, or the default 0 passed to QueryScalar, means there are no
            // macrogroups.
            hay_macrogrupos = AccesoDatos.QueryScalar<int>(consulta, 0) != 0;
            verificar_si_hay_macrogrupos = false;
            return hay_macrogrupos;
        }
        #endregion
        #region Propiedades
        /// <summary>
        /// Composite key; its idMacrogrupo is also the key getGrupos uses in the static cache.
        /// </summary>
        [CompositeKey]
        public fo_macrogruposPk ID { get; set; }

        [Property]
        public int? idCamarero { get { return _idCamarero; } set { _idCamarero = value; } }

        [Property]
        public int? idSala { get { return _idSala; } set { _idSala = value; } }

        [Property]
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }

        [Property]
        public string Fichero { get { return _Fichero; } set { _Fichero = value; } }

        [Property]
        public int? Orden { get { return _Orden; } set { _Orden = value; } }


        /// <summary>
        /// Key class for the composite key. It overrides Equals and GetHashCode, so two keys with
        /// the same three values are treated as the same key.
        /// </summary>
        [Serializable]
        public class fo_macrogruposPk
        {
            [KeyProperty]
            public int idEmpresa { get; set; }

            [KeyProperty]
            public int idRestaurante { get; set; }

            [KeyProperty]
            public int idMacrogrupo { get; set; }

            /// <summary>
            /// Joins the three values with colons, for example company 1, restaurant 2 and
            /// macrogroup 3 give "1:2:3".
            /// </summary>
            public override string ToString()
            {
                return String.Join(":", new string[] {
				idEmpresa.ToString(),
				idRestaurante.ToString(),
				idMacrogrupo.ToString()
			});
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if (obj == null || obj.GetType() != GetType()) return false;

                fo_macrogruposPk other = (fo_macrogruposPk)obj;
                return idEmpresa == other.idEmpresa && 
					   idRestaurante == other.idRestaurante && 
					   idMacrogrupo == other.idMacrogrupo;
            }

            /// <summary>
            /// XOR of the three int hashes, which are the values themselves. Equal keys always give
            /// equal hashes, though (1,2,3) and (3,2,1) both give 0.
            /// </summary>
            public override int GetHashCode()
            {
                return idEmpresa.GetHashCode() ^ 
					   idRestaurante.GetHashCode() ^ 
					   idMacrogrupo.GetHashCode();
            }
        }
        #endregion
    }
}
