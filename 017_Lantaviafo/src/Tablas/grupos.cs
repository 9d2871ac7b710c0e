/*
 * Maps the grupos table, whose rows form a tree through idGrupoPadre, and builds for one group the
 * ordered mix of its child groups and articles. getElementosGrupo loads the articles with
 * articulo_generico.FindByGrupo and the children with getGruposHijos. It then runs a union query
 * over desglose and grupos only to decide the order, and matches each resulting row back to those
 * loaded objects. The ordering mode is read once from the
 * ComanderoOrdenarArticulosPorOrdenAlfabetico parameter. Each built list is kept in a static cache
 * keyed by idGrupo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;

namespace Lantavia.fo.Tablas
{
    ///<summary>
    /// Clase que mapea la tabla grupos
    ///</summary>
    [ActiveRecord("grupos")]
    public class grupos : ActiveRecordBase<grupos>
    {
        /// <summary>
        /// Null means the parameter has not been read yet. After the first read, the value stays
        /// fixed for the life of the process.
        /// </summary>
        private static bool? _ComanderoOrdenarArticulosPorOrdenAlfabetico = null;
        public static bool OrdenarArticulosPorOrdenAlfabetico
        {
            get
            {
                if (!_ComanderoOrdenarArticulosPorOrdenAlfabetico.HasValue)
                {
                    // Only the exact text "1" turns the option on. Any other value, or a missing
                    // one, gives false.
                    _ComanderoOrdenarArticulosPorOrdenAlfabetico =
                        "1" == LANTAVIASingleton.Instance.Parametros.GetValor("ComanderoOrdenarArticulosPorOrdenAlfabetico", @"SOFTWARE\LANTAVIA\FrontOffice");
                }

                return _ComanderoOrdenarArticulosPorOrdenAlfabetico.Value;
            }
        }
        public static IList<grupos> getGruposHijos(int idGrupo)
        {
            // Zero or negative ids return an empty list without querying the database.
            if (idGrupo <= 0)
                return new List<grupos>();

            // For idGrupo=7 this becomes "select * from grupos where idGrupoPadre=7 and
            // idGrupo<>7". The second condition keeps a group that names itself as parent out of
            // its own children.
            string sqlGruposHijos =
                          @"select * from grupos where idGrupoPadre={idGrupo} and idGrupo<>{idGrupo} "
                                .Replace("{idGrupo}", idGrupo.ToString());
            var hijos = AccesoDatos.Query<grupos>(sqlGruposHijos);
            return hijos;
        }

        /// <summary>
        /// Nothing in this class removes entries, so later changes to grupos or desglose are not
        /// seen for a group that is already cached.
        /// </summary>
        private static Dictionary<int, IList<object>> _cache_ElementosGrupo = new Dictionary<int, IList<object>>();
        public static IList<object> getElementosGrupo(int idGrupo)
        {
            IList<object> ret;
            List<object> elementos;
            bool enCache;
            // The lock covers only the lookup, so the slow queries below run unlocked and two
            // threads may build the same group at the same time.
            lock (_cache_ElementosGrupo)
            {
                enCache = _cache_ElementosGrupo.TryGetValue(idGrupo, out ret);
            }
            if (!enCache)
            {
                elementos = new List<object>();
                try
                {
                    var articulos = articulo_generico.FindByGrupo(idGrupo);
                    var gruposHijos = getGruposHijos(idGrupo);

                    string sql = "";
                    // With idGrupo desc first, child groups come before articles (idGrupo 0) and
                    // are ordered by descending id. Descripcion then sorts only the articles,
                    // which all share idGrupo 0.
                    if (OrdenarArticulosPorOrdenAlfabetico)
                    {
                        sql =
@"

					select * from (
						select 'desglose' as tabla, 0 as idGrupo, desglose.idArticulo, desglose.orden, a.Descripcion 
						from desglose 
						inner join articulo_generico a on a.idArticuloGenerico=desglose.idArticulo
						where idGrupo={0} and a.Tipo_Articulo in ('V', 'CV')

					union all

						select 'grupos' as tabla, idGrupo, 0 as idArticulo,idPosicion as orden, Descripcion 
						from grupos   
						where idGrupoPadre={0}
					) as q 
					order by idGrupo desc, Descripcion, orden"
                                ;
                    }
                    else
                    {
                        // Rows are ordered by desglose.orden or grupos.idPosicion. On a tie,
                        // articles (idGrupo 0) come before groups.
                        sql =
                        @"
						select * from (
							select 'desglose' as tabla, 0 as idGrupo, desglose.idArticulo, desglose.orden 
							from desglose 
							inner join articulo_generico a on a.idArticuloGenerico=desglose.idArticulo
							where desglose.idGrupo={0} and a.Tipo_Articulo in ('V', 'CV')

						union all

							select 'grupos'   as tabla, idGrupo, 0 as idArticulo,idPosicion as orden 
							from grupos 
							where idGrupoPadre={0}
						) as q 
						order by orden, idGrupo"
                        ;
                    }

                    // Every {0} in the text is replaced with the same id.
                    sql = string.Format(sql, idGrupo);

                    // Rows without a match in the preloaded lists are dropped. An example is a
                    // self-parented group, which the union returns but getGruposHijos excludes.
                    var filas = AccesoDatos.QueryDynamicList(sql);
                    foreach (var fila in filas)
                    {
                        if (fila.tabla == "grupos")
                        {
                            var grupoHijo = gruposHijos.Where(x => x.idGrupo == fila.idGrupo).FirstOrDefault();
                            if (grupoHijo != null)
                                elementos.Add(grupoHijo);
                        }
                        else
                        {
                            var articulo = articulos.Where(x => x.idArticuloGenerico == fila.idArticulo).FirstOrDefault();
                            if (articulo != null)
                                elementos.Add(articulo);
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                lock (_cache_ElementosGrupo)
                {
                    // The key is checked again under the lock, so the first finished list is the
                    // one cached. A thread that lost the race still returns its own list with the
                    // same content.
                    if (!_cache_ElementosGrupo.ContainsKey(idGrupo))
                    {
                        _cache_ElementosGrupo[idGrupo] = elementos;
                    }
                }
                ret = elementos;
            }

            // On a cache hit the cached list itself is returned, so changes a caller makes to it
            // also change later results.
            return ret;

        }
        #region campos
        private int _idGrupo;
        private int? _idCamarero;
        private int? _idSala;
        private string _Descripcion;
        private string _Fichero;
        private int? _ScanCode;
        private int? _OrdenGrupos;
        private int? _idGrupoPadre;
        private int? _idPosicion;
        private int? _TipoGrupo;
        #endregion

        #region Properties
        /// <summary>
        /// Native lets the database generate idGrupo when a row is inserted.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native)]
        public int idGrupo
        {
            get { return _idGrupo; }
            set { _idGrupo = value; }
        }
        [Property]
        public int? idCamarero
        {
            get { return _idCamarero; }
            set { _idCamarero = value; }
        }
        [Property]
        public int? idSala
        {
            get { return _idSala; }
            set { _idSala = value; }
        }
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
        [Property]
        public string Fichero
        {
            get { return _Fichero; }
            set { _Fichero = value; }
        }
        [Property]
        public int? ScanCode
        {
            get { return _ScanCode; }
            set { _ScanCode = value; }
        }
        [Property]
        public int? OrdenGrupos
        {
            get { return _OrdenGrupos; }
            set { _OrdenGrupos = value; }
        }
        [Property]
        public int? idGrupoPadre
        {
            get { return _idGrupoPadre; }
            set { _idGrupoPadre = value; }
        }
        [Property]
        public int? idPosicion
        {
            get { return _idPosicion; }
            set { _idPosicion = value; }
        }
        [Property]
        public int? TipoGrupo
        {
            get { return _TipoGrupo; }
            set { _TipoGrupo = value; }
        }
        #endregion
    }
}
