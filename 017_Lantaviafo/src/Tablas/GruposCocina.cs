/*
 * Loads the active kitchen groups with their names in the configured language and keeps them in
 * two static caches: a plain one, and one that starts with a "Por defecto" entry of code 0.
 * getGrupoCocina searches the plain cache by code and fills it on first use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.ActiveRecord;
using Newtonsoft.Json;

namespace Lantavia.fo.Tablas
{
    public class GruposCocina
    {
        public string Descripcion { get; set; }
        public int codigo { get; set; }
        public int orden { get; set; }

        /// <summary>
        /// Plain list, filled by the first GetGruposCocina(false) call and then reused.
        /// </summary>
        private static List<GruposCocina> grupos = null;

        /// <summary>
        /// List with the "Por defecto" entry first; it is kept apart from grupos, so the plain list
        /// never contains code 0.
        /// </summary>
        private static List<GruposCocina> grupos_incluye_por_defecto = null;
        

        public static GruposCocina getGrupoCocina(int idGrupo)
        {
            if (grupos == null)
            {
                GetGruposCocina();
            }

            foreach(GruposCocina gcocina in grupos)
            {
                if (gcocina.codigo == idGrupo)
                {
                    return gcocina;
                }
            }

            // A code that is not in the active list, including 0, ends in an exception.
            throw new Exception("No existe el grupo de cocina " + idGrupo);
        }

        /// <summary>
        /// Each flag value has its own cache. Once a list is loaded, later calls return that same
        /// list object without asking the database again.
        /// </summary>
        public static IList<GruposCocina> GetGruposCocina(bool anadir_elemento_por_defecto = false)
        {
            if (anadir_elemento_por_defecto)
            {
                if (grupos_incluye_por_defecto != null)
                {
                    return grupos_incluye_por_defecto;
                }
            }
            else
            {
                if (grupos != null)
                {
                    return grupos;
                }
            }

            // The inner join leaves out groups that have no name in the current language, and only
            // groups with situacion 'A' are read, sorted by orden and then codigo.
            string consulta = @"select m.codigo, d.nombre as Descripcion, m.orden
                from maegrupcocina as m
                    inner join desgrupcocina as d on m.codigo=d.codigo and d.idioma={idIdioma}
                where m.situacion='A'
                order by m.orden, m.codigo";

            consulta = consulta.Replace("{idIdioma}", LANTAVIASingleton.Instance.Parametros.Idioma.ToString());

            if (anadir_elemento_por_defecto)
            {
                grupos_incluye_por_defecto = AccesoDatos.Query<GruposCocina>(consulta, "");

                GruposCocina aux = new GruposCocina();
                aux.codigo = 0;
                aux.Descripcion = "Por defecto";
                grupos_incluye_por_defecto.Insert(0, aux);

                return grupos_incluye_por_defecto;
            }
            else
            {
                grupos = AccesoDatos.Query<GruposCocina>(consulta, "");

                return grupos;
            }
        }
    }
}
