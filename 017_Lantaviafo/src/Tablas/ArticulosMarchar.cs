/*
 * Builds the kitchen-tracking lists for one ticket from the back-office table fo_imppantalla.
 * There are four lists: dishes still to send (GetArticulosMarchar), dishes sent but not served
 * (GetArticulosServir), dishes already sent (GetArticulosMarchados) and dishes already served
 * (GetArticulosServidos). Each getter checks the central connection, fills the placeholders of a
 * SQL string and runs the query. It then calls arreglarDescripcion, which moves the quantity into
 * the description, and afterwards anadirRegistrosTipoPlato, which inserts dish-type header rows;
 * the other order would reach header rows whose Cantidad is null. MarcharArticulosACocina passes
 * the chosen rows to the VB6 layer, and ServirArticulosCocina writes the served state itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Castle.ActiveRecord;
using Newtonsoft.Json;


namespace Lantavia.fo.Tablas
{
    /// <summary>
    /// One row of those lists: an article with its quantity, or, when idArticulo is 0, a dish-type
    /// header row that anadirRegistrosTipoPlato inserts.
    /// </summary>
    public class ArticulosMarchar
    {
        public string Descripcion { get; set; }
        public int idArticulo { get; set; }
        /// <summary>
        /// Every query returns it as 0, and MarcharArticulosACocina sets it to 1 on each row it
        /// sends.
        /// </summary>
        public int marchar { get; set; }
        /// <summary>
        /// Only GetArticulosMarchados selects this value, and only GetArticulosServidos selects
        /// HoraServido; both also fill NombreCamarero from maecam.
        /// </summary>
        public DateTime HoraMarcado { get; set; }
        public DateTime HoraServido { get; set; }
        public String NombreCamarero { get; set; }
        public String DescTipoPlato { get; set; }
        public int idTipoPlato { get; set; }
        /// <summary>
        /// Text built in SQL as a space plus the number formatted to two decimals, for example "
        /// 3.00"; arreglarDescripcion empties it once the number is in Descripcion.
        /// </summary>
        public String Cantidad { get; set; }



        /// <summary>
        /// Returns the ticket's articles that are neither marked nor served and that have a
        /// printer, one row per article, description and dish type; throws when ComCentral reports
        /// no link to the server.
        /// </summary>
        public static IList<ArticulosMarchar> GetArticulosMarchar(cabticket ticket)
        {
            if (!LANTAVIASingleton.Instance.ComCentral())
            {
                throw new Exception("No hay conexión con el servidor");
            }

            // The inner select divides the line's pending quantity by the number of fo_imppantalla
            // rows that share its line, subline and combination keys, so the sum counts the line
            // once; e.g. Cantidad 4, CantidadMarchado 1 on 3 such rows gives 1 per row, summed to
            // 3. Types with orden 0 or null sort last through 9999.
            string consulta = @"select i.idArticulo, "
           + "       concat(' ', format(ifnull(sum((select (i.Cantidad - ifnull(i.CantidadMarchado,0)) / count(*)" +
           "            from fo_imppantalla i2" +
           "            where i.idEmpresa=i2.idEmpresa and i.idRestaurante=i2.idRestaurante and" +
           "                  i.idTPV=i2.idTPV and i.idTicket=i2.idTicket and" +
           "                  i.idLinea=i2.idLinea and i.idSublinea=i2.idSublinea and" +
           "                  i.idCombSub=i2.idCombSub)" +
           "        ), 0), 2)) as Cantidad, i.Descripcion, " +
           @"
                               0 as marchar, i.idTipoPlato, ifnull(destpt.nombre, '') as DescTipoPlato
                from fo_imppantalla i
                    left join maetpt on i.idEmpresa=maetpt.empresa and i.idTipoPlato=maetpt.codigo
                    left join destpt on maetpt.empresa=destpt.empresa and maetpt.codigo=destpt.codigo and destpt.idioma={idIdioma}
                where i.idEmpresa={idEmpresa} and i.idRestaurante={idRestaurante} and 
                      i.idTPV={idTPV} and i.idTicket={idTicket} and 
                      ifnull(i.Servido,0)=0 and ifnull(i.Marcado, 0)=0 and
                      i.idImpresora != 0 and i.idArticulo != 0
                group by i.idArticulo, i.Descripcion, i.idTipoPlato
                order by case when ifnull(maetpt.orden, 0) = 0 then 9999 else maetpt.orden end, i.Descripcion";

            // The placeholders are replaced as plain text, so each value must be a number that the
            // SQL can read as it stands.
            consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
            consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
            consulta = consulta.Replace("{idIdioma}", LANTAVIASingleton.Instance.Parametros.Idioma.ToString());
            consulta = consulta.Replace("{idTPV}", ticket.ID.idTPV.ToString());
            consulta = consulta.Replace("{idTicket}", ticket.ID.idTicket.ToString());

            IList<ArticulosMarchar> articulos = AccesoDatos.Query<ArticulosMarchar>(consulta, AccesoDatos.ConnectionStringBackOffice);
            arreglarDescripcion(articulos);
            
            // Header rows are only added when the parameter is exactly the string "1".
            if (LANTAVIASingleton.Instance.Parametros.PermitirMarcharServirTipoPlato == "1")
            {
                anadirRegistrosTipoPlato(articulos);
            }
            return articulos;
        }


        /// <summary>
        /// Same shape as GetArticulosMarchar, but it selects rows already marked and not yet
        /// served, and measures the pending quantity against CantidadServido instead of
        /// CantidadMarchado.
        /// </summary>
        public static IList<ArticulosMarchar> GetArticulosServir(cabticket ticket)
        {
            if (!LANTAVIASingleton.Instance.ComCentral())
            {
                throw new Exception("No hay conexión con el servidor");
            }

            string consulta = @"select i.idArticulo,"
           + "       concat(' ', format(ifnull(sum((select (i.Cantidad - ifnull(i.CantidadServido,0)) / count(*)" +
           "            from fo_imppantalla i2" +
           "            where i.idEmpresa=i2.idEmpresa and i.idRestaurante=i2.idRestaurante and" +
           "                  i.idTPV=i2.idTPV and i.idTicket=i2.idTicket and" +
           "                  i.idLinea=i2.idLinea and i.idSublinea=i2.idSublinea and" +
           "                  i.idCombSub=i2.idCombSub)" +
           "        ), 0), 2)) as Cantidad, i.Descripcion, " +
           @"
                        0 as marchar, i.idTipoPlato, ifnull(destpt.nombre, '') as DescTipoPlato
                from fo_imppantalla i
                    left join maetpt on i.idEmpresa=maetpt.empresa and i.idTipoPlato=maetpt.codigo
                    left join destpt on maetpt.empresa=destpt.empresa and maetpt.codigo=destpt.codigo and destpt.idioma={idIdioma}
                where i.idEmpresa={idEmpresa} and i.idRestaurante={idRestaurante} and 
                      i.idTPV={idTPV} and i.idTicket={idTicket} and 
                      ifnull(i.Servido,0)=0 and ifnull(marcado, 0)=1  and
                      i.idImpresora != 0 and i.idArticulo != 0
                group by i.idArticulo, i.Descripcion, i.idTipoPlato
                order by case when ifnull(maetpt.orden, 0) = 0 then 9999 else maetpt.orden end, i.Descripcion";

            consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
            consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
            consulta = consulta.Replace("{idTPV}", ticket.ID.idTPV.ToString());
            consulta = consulta.Replace("{idTicket}", ticket.ID.idTicket.ToString());
            consulta = consulta.Replace("{idIdioma}", LANTAVIASingleton.Instance.Parametros.Idioma.ToString());

            IList<ArticulosMarchar> articulos = AccesoDatos.Query<ArticulosMarchar>(consulta, AccesoDatos.ConnectionStringBackOffice);
            arreglarDescripcion(articulos);
            if (LANTAVIASingleton.Instance.Parametros.PermitirMarcharServirTipoPlato == "1")
            {
                anadirRegistrosTipoPlato(articulos);
            }
            return articulos;

        }

        /// <summary>
        /// Rewrites each row with a quantity as "&lt;quantity&gt; x &lt;description&gt;".
        /// Whole-looking amounts drop their decimals: 2.05 rounds to 2 and 2.05, which differ by
        /// 0.05 (not above 0.09), so the row shows "2 x". With 1.5 the two roundings differ by 0.5,
        /// so the two-decimal value is kept.
        /// </summary>
        private static void arreglarDescripcion(IList<ArticulosMarchar> lista)
        {
            for (int i = 0; i < lista.Count(); i++)
            {
                ArticulosMarchar item = lista.ElementAt(i);

                // Rows whose Cantidad is empty or exactly "0" keep their description unchanged.
                if (!item.Cantidad.Equals("") && !item.Cantidad.Equals("0"))
                {
                    // The SQL number uses a dot for decimals, so it is parsed with the invariant
                    // culture, whatever the machine's locale.
                    float replace = float.Parse(item.Cantidad, CultureInfo.InvariantCulture);
                    if (Math.Abs(decimal.Round(AccesoDatos.ToDecimal(replace), 0) - decimal.Round(AccesoDatos.ToDecimal(replace), 2)) > decimal.Parse("0.09"))
                    {
                        item.Descripcion = decimal.Round(AccesoDatos.ToDecimal(replace), 2) + " x " + item.Descripcion;
                        item.Cantidad = "";
                    }
                    else
                    {
                        item.Descripcion = decimal.Round(AccesoDatos.ToDecimal(replace), 0) + " x " + item.Descripcion;
                        item.Cantidad = "";
                    }
                }
            }
        }

        /// <summary>
        /// Walks the list, which is already sorted by dish type, and inserts a "== TYPE ==" header
        /// with idArticulo 0 before the first row of each new DescTipoPlato value.
        /// </summary>
        private static void anadirRegistrosTipoPlato(IList<ArticulosMarchar> lista)
        {
            string tipo_plato_actual = "";

            for (int i = 0; i < lista.Count(); i++)
            {
                ArticulosMarchar item = lista.ElementAt(i);

                // tipo_plato_actual starts as "", so leading rows that have no dish-type name get
                // no header.
                if (!item.DescTipoPlato.Equals(tipo_plato_actual))
                {
                    ArticulosMarchar aux = new ArticulosMarchar();
                    aux.idArticulo = 0;
                    aux.idTipoPlato = item.idTipoPlato;
                    aux.Descripcion = "== " + item.DescTipoPlato.ToUpper() + " ==";

                    // Insert pushes the current row to i+1, and the loop then visits it again; it
                    // now matches tipo_plato_actual, so each type gets one header. Count() is read
                    // again on every pass, so the loop covers the grown list.
                    lista.Insert(i, aux);
                    tipo_plato_actual = item.DescTipoPlato;
                }
            }

        }

        /// <summary>
        /// Returns the rows already marked, with the marked quantity, the mark time and the waiter
        /// from idEmpleadoMarchado. Rows are grouped also by line and by the first five characters
        /// of HoraMarcado, so separate sends stay separate. Header rows are always added, whatever
        /// the parameter says.
        /// </summary>
        public static IList<ArticulosMarchar> GetArticulosMarchados(cabticket ticket)
        {
            if (!LANTAVIASingleton.Instance.ComCentral())
            {
                throw new Exception("No hay conexión con el servidor");
            }

            string consulta = @"select i.idArticulo, "
           + "       concat(' ', format(ifnull(sum((select ifnull(i.CantidadMarchado,0) / count(*)" +
           "            from fo_imppantalla i2" +
           "            where i.idEmpresa=i2.idEmpresa and i.idRestaurante=i2.idRestaurante and" +
           "                  i.idTPV=i2.idTPV and i.idTicket=i2.idTicket and" +
           "                  i.idLinea=i2.idLinea and i.idSublinea=i2.idSublinea and" +
           "                  i.idCombSub=i2.idCombSub)" +
           "        ), 0), 2)) as Cantidad, i.Descripcion, " +
           @"     i.idTipoPlato, ifnull(destpt.nombre, '') as DescTipoPlato,
                               i.HoraMarcado, maecam.usuario as NombreCamarero
                from fo_imppantalla i
                    left join maecam on i.idEmpresa=maecam.empresa and i.idRestaurante=maecam.restaurante and i.idEmpleadoMarchado=maecam.codigo
                    left join maetpt on i.idEmpresa=maetpt.empresa and i.idTipoPlato=maetpt.codigo
                    left join destpt on maetpt.empresa=destpt.empresa and maetpt.codigo=destpt.codigo and destpt.idioma={idIdioma}
                where i.idEmpresa={idEmpresa} and i.idRestaurante={idRestaurante} and 
                      i.idTPV={idTPV} and i.idTicket={idTicket} and 
                      ifnull(i.Marcado, 0)=1 and
                      i.idImpresora != 0 and i.idArticulo != 0
                group by i.idArticulo, i.Descripcion, left(i.HoraMarcado, 5), i.idLinea, i.idTipoPlato
                order by case when ifnull(maetpt.orden, 0) = 0 then 9999 else maetpt.orden end, 
                         i.idLinea, left(i.HoraMarcado, 5), i.Descripcion";

            consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
            consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
            consulta = consulta.Replace("{idTPV}", ticket.ID.idTPV.ToString());
            consulta = consulta.Replace("{idTicket}", ticket.ID.idTicket.ToString());
            consulta = consulta.Replace("{idIdioma}", LANTAVIASingleton.Instance.Parametros.Idioma.ToString());

            IList<ArticulosMarchar> articulos = AccesoDatos.Query<ArticulosMarchar>(consulta, AccesoDatos.ConnectionStringBackOffice);
            arreglarDescripcion(articulos);
            anadirRegistrosTipoPlato(articulos);
            return articulos;
        }

        /// <summary>
        /// Returns the rows already served, grouped by line and by the first five characters of
        /// HoraServido, with the waiter from idCamareroServido. Header rows are always added.
        /// </summary>
        public static IList<ArticulosMarchar> GetArticulosServidos(cabticket ticket)
        {
            if (!LANTAVIASingleton.Instance.ComCentral())
            {
                throw new Exception("No hay conexión con el servidor");
            }

            // When CantidadServido is 0 or null, the whole line Cantidad counts as served; it is
            // divided by the row count in the same way as in the other queries.
            string consulta = @"select i.idArticulo,"
           + "       concat(' ', format(ifnull(sum((select case when ifnull(i.CantidadServido,0) = 0 then i.cantidad else ifnull(i.CantidadServido,0) end / count(*)" +
           "            from fo_imppantalla i2" +
           "            where i.idEmpresa=i2.idEmpresa and i.idRestaurante=i2.idRestaurante and" +
           "                  i.idTPV=i2.idTPV and i.idTicket=i2.idTicket and" +
           "                  i.idLinea=i2.idLinea and i.idSublinea=i2.idSublinea and" +
           "                  i.idCombSub=i2.idCombSub)" +
           "        ), 0), 2)) as Cantidad, i.Descripcion, " +
           @"     i.idTipoPlato, ifnull(destpt.nombre, '') as DescTipoPlato,
                               i.HoraServido, maecam.usuario as NombreCamarero
                from fo_imppantalla i
                    left join maecam on i.idEmpresa=maecam.empresa and i.idRestaurante=maecam.restaurante and i.idCamareroServido=maecam.codigo
                    left join maetpt on i.idEmpresa=maetpt.empresa and i.idTipoPlato=maetpt.codigo
                    left join destpt on maetpt.empresa=destpt.empresa and maetpt.codigo=destpt.codigo and destpt.idioma={idIdioma}
                where i.idEmpresa={idEmpresa} and i.idRestaurante={idRestaurante} and 
                      i.idTPV={idTPV} and i.idTicket={idTicket} and 
                      ifnull(i.Servido, 0)=1 and
                      i.idImpresora != 0 and i.idArticulo != 0
                group by i.idArticulo, i.Descripcion, left(i.HoraServido, 5), i.idLinea, i.idTipoPlato
                order by case when ifnull(maetpt.orden, 0) = 0 then 9999 else maetpt.orden end, 
                         i.idLinea, left(i.HoraServido, 5), i.Descripcion";


            consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
            consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
            consulta = consulta.Replace("{idTPV}", ticket.ID.idTPV.ToString());
            consulta = consulta.Replace("{idTicket}", ticket.ID.idTicket.ToString());
            consulta = consulta.Replace("{idIdioma}", LANTAVIASingleton.Instance.Parametros.Idioma.ToString());

            IList<ArticulosMarchar> articulos = AccesoDatos.Query<ArticulosMarchar>(consulta, AccesoDatos.ConnectionStringBackOffice);
            arreglarDescripcion(articulos);
            anadirRegistrosTipoPlato(articulos);
            return articulos;
        }
        /// <summary>
        /// Sets marchar to 1 on every given row and then hands the ticket keys, the waiter and the
        /// list to the VB6 bridge in one dictionary; the work on the rows is done there.
        /// </summary>
        public static void MarcharArticulosACocina(cabticket ticket, int idCamarero, List<ArticulosMarchar> articulos_marchar)
        {
            foreach (ArticulosMarchar item in articulos_marchar)
            {
                item.marchar = 1;
            }

            Dictionary<string, object> parametros = new Dictionary<string, object>();
            parametros["idTPV"] = ticket.ID.idTPV;
            parametros["idTicket"] = ticket.ID.idTicket;
            parametros["idCamarero"] = idCamarero;
            parametros["articulos_marchar"] = articulos_marchar;

            LANTAVIASingleton.Instance.VB6.EjecutaInstruccionVB6(parametros);
        }

        /// <summary>
        /// For each article, marks as served every row of the ticket that is marked and not served
        /// and has the same article and dish type. It writes the waiter and the current time, first
        /// with a SQL update on the back office and then through ActiveRecord entities.
        /// </summary>
        public static void ServirArticulosCocina(cabticket ticket, int idCamarero, List<ArticulosMarchar> articulos_servir)
        {
            if (!LANTAVIASingleton.Instance.ComCentral())
            {
                throw new Exception("No hay conexión con el servidor");
            }

            foreach(ArticulosMarchar item in articulos_servir)
            {
                // The condition on Marcado means only rows already sent can be served, and the
                // condition on Servido keeps rows that were served earlier untouched.
                string consulta = @"update fo_imppantalla 
                            set Servido = 1,
                                HoraServido='{HoraServido}',
                                idCamareroServido={idCamareroServido}
                            where idEmpresa={idEmpresa} and idRestaurante={idRestaurante} and 
                                  idTPV={idTPV} and idTicket={idTicket} and 
                                  idArticulo={idArticulo} and 
                                  ifnull(idTipoPlato,0)={idTipoPlato} and
                                  ifnull(Servido,0)=0 and ifnull(Marcado,0)=1";

                consulta = consulta.Replace("{idEmpresa}", LANTAVIASingleton.Instance.Empresa.ToString());
                consulta = consulta.Replace("{idRestaurante}", LANTAVIASingleton.Instance.Restaurante.ToString());
                consulta = consulta.Replace("{idTPV}", ticket.ID.idTPV.ToString());
                consulta = consulta.Replace("{idTicket}", ticket.ID.idTicket.ToString());
                consulta = consulta.Replace("{idArticulo}", item.idArticulo.ToString());
                consulta = consulta.Replace("{idTipoPlato}", item.idTipoPlato.ToString());
                // The time is built from its date part, with "-" as separator, and its time part;
                // each part reads DateTime.Now on its own call.
                consulta = consulta.Replace("{HoraServido}", AccesoDatos.ToStringDateSQLFormat(DateTime.Now, false, "-") + " " + AccesoDatos.ToStringHourSQLFormat(DateTime.Now, false));
                consulta = consulta.Replace("{idCamareroServido}", idCamarero.ToString());

                AccesoDatos.ExecuteNonQuery(consulta, AccesoDatos.ConnectionStringBackOffice);

                // The same change is applied to the entities that fo_imppantalla.GetEntidades
                // returns for this ticket, under the same filter written with isnull. Each entity
                // is saved on its own, and its HoraServido comes from a new DateTime.Now call.
                foreach (fo_imppantalla fo_imppantalla in fo_imppantalla.GetEntidades(ticket.ID.idTPV, ticket.ID.idTicket, "isnull(Servido,0)=0 and isnull(Marcado,0)=1 and idArticulo=" + item.idArticulo + " and isnull(idTipoPlato,0)=" + item.idTipoPlato))
                {
                    fo_imppantalla.Servido = 1;
                    fo_imppantalla.HoraServido = DateTime.Now;
                    fo_imppantalla.idCamareroServido = idCamarero;
                    fo_imppantalla.Save();
                }
            }
        }
    }
}
