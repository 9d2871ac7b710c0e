/*
 * Builds and runs T-SQL command text for the stored procedures behind tickets, sub-ticket lines,
 * collections and modifier lines. It also maps three tables as Castle ActiveRecord entities: price
 * rates, dish types and modifier lines. Each wrapper concatenates its arguments into "name
 * @param=value, ..." text and passes it to AccesoDatos to execute or query. Optional arguments are
 * appended only when supplied, so the procedure's own default applies otherwise. The entity
 * classes mix ActiveRecord mappings with raw-SQL lookups through the same AccesoDatos helpers.
 * TipoPlatos keeps one static list of dish types, filled on the first default-ordered load and
 * shared by every caller in the process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Lantavia.Web.Common;
using Lantavia.fo.Tablas;
using NHibernate;
using Castle.ActiveRecord;
using Lantavia.COM;

namespace Lantavia.fo.Tablas
{
    /// <summary>
    /// Static wrappers that turn C# arguments into EXEC-style command text with named parameters,
    /// so argument order in the text does not need to match the procedure's declaration order.
    /// </summary>
    public static class StoredProcedures
    {
        public static List<object> sp_ListSubTicket(int idTicket, int idTPV,int idLinea){
            var sql = "sp_ListSubTicket @idTicket=" + idTicket;
            sql += ", @idTPV=" + idTPV;
            sql += ", @idLinea=" + idLinea;
            return AccesoDatos.QueryDynamicList(sql).ToList();
        }

        /// <summary>
        /// Cambio and Entrega are always sent and default to 0, while MetodoPago is left out
        /// entirely when null so the procedure decides its value.
        /// </summary>
        public static void sp_addCabCobros(int idTicket,int idTPV,int idSubTicket,decimal Cambio=0,decimal Entrega=0,int? MetodoPago =null)
        {
            var sql = "sp_addCabCobros @idTicket=" + idTicket;
            sql += ", @idTPV=" + idTPV;
            sql += ", @idSubTicket=" + idSubTicket;
            sql += ", @Cambio=" + AccesoDatos.ToStringNumber(Cambio);
            sql += ", @Entrega=" + AccesoDatos.ToStringNumber(Entrega);
            if (MetodoPago != null)
                sql += ", @MetodoPago=" + MetodoPago;

            AccesoDatos.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Looks up the rate for a ticket from the current local day of week and time of day;
        /// returns the result's tarifa when its ok member is true, otherwise 0.
        /// </summary>
        public static int sp_BuscaTarifa(int idTicket,int idPV,int idFormato){
            var ahora = DateTime.Now;
	        // DayOfWeek counts Sunday as 0, so Sunday is moved to 7 to give a Monday=1 … Sunday=7
	        // scale; a Wednesday stays 3 and a Sunday becomes 7.
	        int DiaSemana = (int)ahora.DayOfWeek;
	        if (DiaSemana==0)
		        DiaSemana = 7;

            var sql = "sp_BuscaTarifa @DiaSemana=" + DiaSemana;
            // The 24-hour time has no separator and is not quoted, so 14:05 is sent as 1405.
            sql += ", @Hora=" + ahora.ToString("HHmm");
            sql += ", @PV=" + idPV;
            sql += ", @Formato=" + idFormato;
            sql += ", @idTicket=" + idTicket;
            // The terminal id is not taken from an argument but from the shared singleton's
            // parameters, so the lookup always uses this terminal's configuration.
            sql += ", @idTPV=" + LANTAVIASingleton.Instance.Parametros.TPV;
            // ok and tarifa are read from the dynamic result at run time, and tarifa is converted
            // to int on return.
            dynamic unNumero = AccesoDatos.QueryDynamic(sql);
            if (unNumero.ok)
                return unNumero.tarifa;
            else
                return 0;
        }

        /// <summary>
        /// Records one collection against a sub-ticket; every parameter is always sent, with
        /// idTransaccion defaulting to 0 when the caller has none.
        /// </summary>
        public static void sp_addCobros(int idTicket, int idTPV, int idSubTicket, int idSubCobro,
                int idFormaPago,decimal Cobro,int idDivisa, int idTPVCobro, int idSubSesion, int idCajon, int idCamarero,int idTransaccion=0)
        {
            var sql = "sp_addCobros @idTicket=" + idTicket;
            sql += ", @idTPV=" + idTPV;
            sql += ", @idSubTicket=" + idSubTicket;
            sql += ", @idSubCobro=" + idSubCobro;
            sql += ", @idFormaPago=" + idFormaPago;
            sql += ", @Cobro=" + AccesoDatos.ToStringNumber(Cobro);
            sql += ", @idDivisa=" + idDivisa;
            sql += ", @idTPVCobro=" + idTPVCobro;
            sql += ", @idSubSesion=" + idSubSesion;
            sql += ", @idCajon=" + idCajon;
            sql += ", @idCamarero=" + idCamarero;
            sql += ", @idTransaccion=" + idTransaccion;
            AccesoDatos.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Adds a breakdown sub-line; quantity is a decimal, so fractional amounts are passed
        /// through ToStringNumber.
        /// </summary>
        public static void sp_AddSubLinTicket_Desglose(int idLinea,int idTicket,int idTPV,int idArticuloGenerico,int ArtRefMenu,int idTipoPlato,
            decimal Cantidad, int idGrupo, int? GrupoCocina=null,int? orden=null)
        {
            var sql = "sp_AddSubLinTicket_Desglose @idLinea=" + idLinea;
            sql += ", @idTicket=" + idTicket;
            sql += ", @idTPV=" + idTPV;
            sql += ", @idArticuloGenerico=" + idArticuloGenerico;
            sql += ", @ArtRefMenu=" + ArtRefMenu;
            sql += ", @idTipoPlato=" + idTipoPlato;
            sql += ", @Cantidad=" + AccesoDatos.ToStringNumber(Cantidad);
            sql += ", @idGrupo=" + idGrupo;
            // Unlike orden below, a null GrupoCocina is sent explicitly as SQL null rather than
            // omitted, so the procedure's own default for that parameter never applies here.
            if (GrupoCocina == null)
                sql += ", @GrupoCocina=null";
            else
                sql += ", @GrupoCocina=" + GrupoCocina;

            if (orden != null)
                sql += ", @Orden=" + orden;
            AccesoDatos.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Adds a sub-line to a ticket line; the required values are always sent and idTipoPlato,
        /// GrupoCocina, Formato and CodBarras are added only when non-null.
        /// </summary>
        public static void sp_AddSubLinTicket(int idLinea, int idTicket, int idTPV, int idArticuloGenerico,
            decimal AumentoPrecio, int TipoArticulo, int ArtRefMenu, int? idTipoPlato=null, int Bocadillo=0, decimal Cantidad=1,
            string CodBarras=null, int? Formato=null, bool EsModificador=false, decimal AumentoPrecioOriginal=0,int MinArtRefMenu=0,
            int? GrupoCocina=null)
        {
            var sql = "sp_AddSubLinTicket @idLinea=" + idLinea;
            sql += ", @idTicket=" + idTicket;
            sql += ", @idTPV=" + idTPV;
            sql += ", @idArticuloGenerico=" + idArticuloGenerico;
            sql += ", @AumentoPrecio=" + AccesoDatos.ToStringNumber(AumentoPrecio);
            sql += ", @TipoArticulo=" + TipoArticulo;
            sql += ", @ArtRefMenu=" + ArtRefMenu;
            sql += ", @Bocadillo=" + Bocadillo;
            sql += ", @Cantidad=" + AccesoDatos.ToStringNumber(Cantidad);
            // The boolean is sent as 1 or 0, the form T-SQL accepts for a bit parameter.
            sql += ", @EsModificador=" + (EsModificador == true ? 1 : 0).ToString();
            sql += ", @AumentoPrecioOriginal=" + AccesoDatos.ToStringNumber(AumentoPrecioOriginal);
            
            if (idTipoPlato != null)
                sql += ", @idTipoPlato=" + idTipoPlato;
            if (GrupoCocina != null)
                sql += ", @GrupoCocina=" + GrupoCocina;
            if (Formato != null)
                sql += ", @Formato=" + Formato;
            if (CodBarras != null)
                sql += ", @CodBarras='" + CodBarras.Replace("'", "''") + "'";

            AccesoDatos.ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Inserts a modifier line and returns the int read back by QueryScalar, which is also
        /// given 0 as its second argument.
        /// </summary>
        public static int sp_InsertLinModif(int idTicket,int idTPV,int idLinea,int idSubLinea,int idArticulo,
            int ArtRefMenu,int idModif,int idOrden,string Descripcion,int idGrupo=0,int idTipoPlato=0,int idGrupoModificadores=0)
        {
            // A null Descripcion is sent as the empty literal '' and any quotes in it are doubled,
            // as for CodBarras.
            var sql = "sp_InsertLinModif " +
            " @idTicket="+idTicket+
            " ,@idTPV= "+idTPV+
            " ,@idLinea="+idLinea+
            " ,@idSubLinea="+idSubLinea+
            " ,@idArticulo="+idArticulo+
            " ,@ArtRefMenu="+ArtRefMenu+
            " ,@idModif="+idModif+
            " ,@idOrden="+idOrden+
            " ,@idGrupo="+idGrupo+
            " ,@idGrupoModificadores="+idGrupoModificadores+
            " ,@idTipoPlato="+idTipoPlato+
            " ,@Descripcion='"+  (Descripcion ?? "").Replace("'", "''")+ "'";
            int id = AccesoDatos.QueryScalar<int>(sql,0);
            return id;
        }

    }

    /// <summary>
    /// Price of an article under a given rate, keyed by the pair of article and rate numbers.
    /// </summary>
    [ActiveRecord("tarifas")]
    public class tarifas : ActiveRecordBase<tarifas>
    {
        /// <summary>
        /// Composite key class; NHibernate compares composite keys by value, which is why Equals
        /// and GetHashCode are overridden over both fields.
        /// </summary>
        [System.Serializable]
	    public class tarifasPk 
	    {
		    [KeyProperty]
		    public int idArticulo {get;set;}

            [KeyProperty]
            public int tarifa { get; set; }

            public override string ToString()
            {
                // Produces text such as "12:3" for article 12 under rate 3.
                return string.Join(":", new string[] { this.idArticulo.ToString(), this.tarifa.ToString() });
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                // The exact-type check means an instance of a derived class never equals a
                // tarifasPk.
                if (obj == null || obj.GetType() != this.GetType()) return false;

                tarifasPk key = (tarifasPk)obj;
                return idArticulo == key.idArticulo && tarifa == key.tarifa;
            }

            public override int GetHashCode()
            {
                // XOR of the two fields, so (1, 2) and (2, 1) share a hash code; Equals still
                // tells them apart.
                return this.idArticulo.GetHashCode() ^ this.tarifa.GetHashCode();
            }
	    }

        private int _idArticulo;
        private int _tarifa;
        private decimal _Precio;
        private string _IVA;
        private decimal? _Porcentaje;
        private int? _Escandallo;
        private int? _Oferta;

        [CompositeKey]
        public tarifasPk ID { get; set; }

        /// <summary>
        /// These columns are already mapped through the composite key, so they are excluded from
        /// INSERT and UPDATE; changing idArticulo or tarifa here does not move the row, only ID
        /// does.
        /// </summary>
        [Property(Insert = false, Update = false)]
        public int idArticulo
        {
            get { return _idArticulo; }
            set { _idArticulo = value; }
        }

        [Property(Insert = false, Update = false)]
        public int tarifa
        {
            get { return _tarifa; }
            set { _tarifa = value; }
        }

        [Property]
        public decimal Precio
        {
            get { return _Precio; }
            set { _Precio = value; }
        }

        [Property]
        public string IVA
        {
            get { return _IVA; }
            set { _IVA = value; }
        }

        [Property]
        public decimal? Porcentaje
        {
            get { return _Porcentaje; }
            set { _Porcentaje = value; }
        }

        [Property]
        public int? Escandallo
        {
            get { return _Escandallo; }
            set { _Escandallo = value; }
        }

        [Property]
        public int? Oferta
        {
            get { return _Oferta; }
            set { _Oferta = value; }
        }
    }

    /// <summary>
    /// Dish type entity with raw-SQL helpers for its menu limits and a process-wide cached list of
    /// all types.
    /// </summary>
    [ActiveRecord("TipoPlatos")]
    public class TipoPlatos : ActiveRecordBase<TipoPlatos>
    {
        /// <summary>
        /// Returns LimiteMenus rows for this dish type; an idArticulo of 0 means no article filter,
        /// any other value narrows to that article.
        /// </summary>
        public List<LimiteMenus> GetLimitesMenu(int idArticulo = 0)
        {
            var sql = "select * from LimiteMenus where idTipoPlato=" + this.idTipoPlato;
            if (idArticulo != 0)
                sql += " and idArticulo=" + idArticulo;
            return AccesoDatos.Query<LimiteMenus>(sql);
        }

        /// <summary>
        /// First matching limit for the article, or null when there is none.
        /// </summary>
        public LimiteMenus GetLimiteMenu(int idArticulo)
        {
            return GetLimitesMenu(idArticulo).FirstOrDefault();
        }

        /// <summary>
        /// Static cache of the unfiltered, default-ordered list, shared by every caller and filled
        /// only by GetTiposPlatos.
        /// </summary>
        private static List<TipoPlatos> tipos_plato = null;
        /// <summary>
        /// Loads the cache on first use and then searches it linearly; an id not in it, including 0
        /// which the cached query excludes, throws an Exception.
        /// </summary>
        public static TipoPlatos getTipoPlato(int idTipoPlato)
        {
            if (tipos_plato == null)
                GetTiposPlatos();
            foreach (TipoPlatos tplato in tipos_plato)
                if (tplato.idTipoPlato == idTipoPlato)
                    return tplato;

            throw new Exception("No se encuentra el tipo de plato con id " + idTipoPlato);
        }

        public static IList<TipoPlatos> GetTiposPlatos(int idArticulo=0,string orden="Orden, idTipoPlato")
        {
            // The cache is used only when there is no article filter and orden is exactly the
            // default string; any other orden text, even an equivalent one, runs the query again.
            if (idArticulo == 0)
            {
                if (tipos_plato != null && orden == "Orden, idTipoPlato")
                    return tipos_plato;
            }

            var sql = "select * from TipoPlatos ";
            if (idArticulo != 0)
            {
                // Subquery of the dish types named in the Tipo_Plato column of escandallos rows
                // for the article, grouped so each type appears once.
                var sub1 = "select TipoPlatos.idTipoPlato " +
                       " From escandallos " +
                       " inner join articulo_generico on escandallos.idarticulogenerico=articulo_generico.idarticulogenerico " +
                       " inner join TipoPlatos on TipoPlatos.idTipoPlato=escandallos.Tipo_Plato" +
                       " Where idArticulo = " + idArticulo +
                       " group by TipoPlatos.idTipoPlato";
                sql += " where idTipoPlato in (" + sub1 + ")";
            }
            else
            {
                // The unfiltered list leaves out dish type 0.
                sql += " where idTipoPlato != 0 ";
            }
            // orden is placed verbatim into the ORDER BY clause.
            sql += " order by " + orden;

            var query = AccesoDatos.Query<TipoPlatos>(sql);
            // Only the default query result is cached, and the same list instance is returned, so
            // a caller that changes it also changes what later callers receive.
            if (idArticulo == 0 && orden == "Orden, idTipoPlato")
                tipos_plato = query;
            return query;
        }

        private int _idTipoPlato;
        private string _Descripcion;
        private int? _ColorBoton;
        private string _ImpEnDefinicion;
        private int? _Orden;
        private string _DescripcionMarcado;
        private string _DescripcionCocina;
        private int? _GrupoCocina;
        /// <summary>
        /// Native key generation lets the database's own identity or sequence mechanism assign
        /// idTipoPlato on insert.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native)]
        public int idTipoPlato
        {
            get { return _idTipoPlato; }
            set { _idTipoPlato = value; }
        }

        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        [Property]
        public int? ColorBoton
        {
            get { return _ColorBoton; }
            set { _ColorBoton = value; }
        }

        [Property]
        public string ImpEnDefinicion
        {
            get { return _ImpEnDefinicion; }
            set { _ImpEnDefinicion = value; }
        }

        [Property]
        public int? Orden
        {
            get { return _Orden; }
            set { _Orden = value; }
        }

        [Property]
        public string DescripcionMarcado
        {
            get { return _DescripcionMarcado; }
            set { _DescripcionMarcado = value; }
        }

        [Property]
        public string DescripcionCocina
        {
            get { return _DescripcionCocina; }
            set { _DescripcionCocina = value; }
        }

        [Property]
        public int? GrupoCocina
        {
            get { return _GrupoCocina; }
            set { _GrupoCocina = value; }
        }
    }

    /// <summary>
    /// Modifier applied to a ticket line, identified by a ten-part composite key.
    /// </summary>
    [ActiveRecord("linModif")]
    public class linModif : ActiveRecordBase<linModif>
    {
        /// <summary>
        /// Ticket, terminal and line are always filtered; each other argument adds an AND condition
        /// only when non-null, so GetLinModif(5, 2, 3, idSubLinea: 2) ends with "and idLinea=3 and
        /// idSubLinea=2".
        /// </summary>
        public static List<linModif> GetLinModif(int idTicket,int idTPV,int idLinea,int? idSubLinea = null, int? idArticulo=null, int? idModificador=null, int? idOrden=null, int? ArtRefMenu=null, int? idTipoPlato=null ,int?idGrupo=null)
        {
            var sql = "select * from linModif ";
            sql += " where idTicket=" + idTicket;
            sql += " and idTPV=" + idTPV;
            sql += " and idLinea=" + idLinea;
            if (idSubLinea != null)
                sql += " and idSubLinea=" + idSubLinea;
            if (idArticulo != null)
                sql += " and idArticulo=" + idArticulo;
            if (idModificador != null)
                sql += " and idModificador=" + idModificador;
            if (idOrden != null)
                sql += " and idOrden=" + idOrden;
            if (ArtRefMenu != null)
                sql += " and ArtRefMenu=" + ArtRefMenu; 
            if (idTipoPlato != null)
                sql += " and idTipoPlato=" + idTipoPlato;
            if (idGrupo != null)
                sql += " and idGrupo=" + idGrupo;

            return AccesoDatos.Query<linModif>(sql);
        }


        /// <summary>
        /// Ten-field composite key; equality, hash and text all cover every field, and the text
        /// starts with "linModif".
        /// </summary>
        [System.Serializable]
	    public class linModifPk 
	    {
		    [KeyProperty]
		    public int idTicket {get;set;}

            [KeyProperty]
            public int idTpv { get; set; }

            [KeyProperty]
            public int idLinea { get; set; }

            [KeyProperty]
            public int idSubLinea { get; set; }

            [KeyProperty]
            public int idArticulo { get; set; }

            [KeyProperty]
            public int idModificador { get; set; }

            [KeyProperty]
            public int idOrden { get; set; }

            [KeyProperty]
            public int ArtRefMenu { get; set; }

            [KeyProperty]
            public int idTipoPlato { get; set; }

            [KeyProperty]
            public int idGrupo { get; set; }

            public override string ToString()
            {
                return string.Join(":", new string[] { "linModif", this.idTicket.ToString(), this.idTpv.ToString(), this.idLinea.ToString(), this.idSubLinea.ToString(),
                    this.idArticulo.ToString(), this.idModificador.ToString(), this.idOrden.ToString(), this.ArtRefMenu.ToString(), this.idTipoPlato.ToString(), this.idGrupo.ToString()});
            }

            public override bool Equals(object obj)
            {
                if (obj == this) return true;
                if (obj == null || obj.GetType() != this.GetType()) return false;

                linModifPk key = (linModifPk)obj;
                return idTicket == key.idTicket && idTpv == key.idTpv && idLinea == key.idLinea && idSubLinea == key.idSubLinea
                    && idArticulo == key.idArticulo && idModificador == key.idModificador && idOrden == key.idOrden && ArtRefMenu == key.ArtRefMenu
                    && idTipoPlato == key.idTipoPlato && idGrupo == key.idGrupo;
            }

            public override int GetHashCode()
            {
                // XOR over all ten fields, so keys that merely swap values between fields share a
                // hash code; Equals separates them.
                return this.idTicket.GetHashCode() ^ this.idTpv.GetHashCode() ^ this.idLinea.GetHashCode() ^ this.idSubLinea.GetHashCode()
                    ^ this.idArticulo.GetHashCode() ^ this.idModificador.GetHashCode() ^ this.idOrden.GetHashCode() ^ this.ArtRefMenu.GetHashCode()
                    ^ this.idTipoPlato.GetHashCode() ^ this.idGrupo.GetHashCode();
            }
	    }

        /// <summary>
        /// Lazily loaded modifier for this line, fetched on first access of the property below.
        /// </summary>
        Modificador _modificador; 
        public Modificador Modificador
        {
            get
            {
                if (_modificador == null)
                {
                    // Looks first for a Modificador row matching both the modifier and the line's
                    // article, then falls back to any row with that modifier id; reading it needs
                    // ID to be set.
                    var sql = "select * from Modificador " +
                        " where idModificador=" + ID.idModificador;
                    _modificador = AccesoDatos.Query<Modificador>(sql + " and idArticulo = " + ID.idArticulo).FirstOrDefault();
                    // A null result is not remembered, so when no row exists each read of the
                    // property queries again.
                    if (_modificador == null)
                        _modificador = AccesoDatos.Query<Modificador>(sql).FirstOrDefault();
                }
                return _modificador;
            }
        }

        private linModifPk _ID;
        private string _Descripcion;
        private int? _idGrupoModificador;
        [CompositeKey]
        public linModifPk ID
        {
            get { return _ID; }
            set { _ID = value; }
        }

        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        [Property]
        public int? idGrupoModificador
        {
            get { return _idGrupoModificador; }
            set { _idGrupoModificador = value; }
        }
    }
}
