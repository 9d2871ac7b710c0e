/*
 * Maps the articulo_generico table as a Castle ActiveRecord entity. It also provides static
 * lookups that run hand-written SQL through AccesoDatos instead of the base class's finders. Most
 * queries select subsets of articles by how they link to the escandallos, desglose, formatos,
 * modificador and grupos tables, and GetCombinaciones assembles its SQL piece by piece from
 * optional filters. Formats and modifiers load on first read and stay on the instance, while the
 * comandero group list sits in a static field shared by the whole process. Some queries take their
 * scope (company, sala) from LANTAVIASingleton parameters.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Castle.ActiveRecord;
using NHibernate.Criterion;
using Newtonsoft.Json;
using LANTAVIA.Shared;
using Castle.ActiveRecord.Framework;
using Lantavia.fo.Comandas.Ajax;

namespace Lantavia.fo.Tablas
{
	/// <summary>
	/// The attribute binds the class to the articulo_generico table, and each [Property] below maps
	/// a column with the same name as the property. The static Find(int) and FindAll() declared
	/// further down are what calls on this type resolve to, rather than the ActiveRecordBase
	/// finders with the same names.
	/// </summary>
	[ActiveRecord("articulo_generico")]
    public class articulo_generico : ActiveRecordBase<articulo_generico>
    {
        /// <summary>
        /// These two lists are not mapped columns. They hold the rows loaded lazily by the Formatos
        /// and Modificadores getters, so a fetched list is reused for as long as this instance
        /// lives.
        /// </summary>
        private IList<formatos> _formatos;
        private IList<Modificador> _modificadores;
        /// <summary>
        /// Backing fields for the mapped properties. Apart from the key, nearly every column is
        /// nullable (int?, decimal?) or a string, so callers must handle null for absent values.
        /// </summary>
        private int _idArticuloGenerico;
        private string _Descripcion;
        private string _Imagen;
        private int? _Desglose;
        private string _TipoCombinado;
        private int? _Minimo;
        private decimal? _IVA;
        private int? _Tipo;
        private int? _Tipo_Plato;
        private string _Tipo_Articulo;
        private string _Peso;
        private decimal? _Capacidad;
        private int? _restar_unid;
        private int? _Repetir;
        private int? _NoMostrarDesglose;
        private int? _Puntos;
        private int? _idFormaPago;
        private int? _SolPrecio;
        private int? _Familia;
        private int? _Seccion;
        private int? _color_boton;
        private decimal? _VolUnid;
        private int? _AutMinConsum;
        private int? _AutMinMermas;
        private string _aplicar_suma;
        private int? _SolPesoMermas;
        private int? _CargaTarjChip;
        private string _ObligatorioModificador;
        private string _ImpPorTodas;
        private int? _MenuIgual;
        private string _DescTicket;
        private string _ObservacionesMenu;
        private decimal? _Comision;
        private int? _TipoComision;
        private string _LiquidarComision;
        private string _EstiloComision;
        private string _VendedoresAutorizados;
        private string _ImpComision0;
        private int? _ImpZebra;
        private string _AsignarPersonal;
        private string _UtilizarMenusComoCombinados;
        private string _DescripcionCorta;
        private int? _Subfamilia;
        private string _PermitirBorrarSiempre;
        private int? _TiempoFact;
        private string _UnidadTiempo;
        private int? _TiempoCortesia;
        private int? _TiempoAviso;
        private int? _aut_vender;
        private string _Observ;
        private int? _validez_entrada;
        private string _tipo_validez_entrada;
        private string _PermitirHappyHour;
        private int? _articulo_tiempo_medias_unidades;
        private int? _articulo_tiempo_unidades_enteras;
        private string _SolicitarCombinaciones;
        private string _GalvoniaMenusTipoPlato;
        private string _EntradaAnticipadaCambiarEnTaquilla;
        private string _TipoControlStocks;
        private int? _idArticuloPadre;
        private string _articulo_barra_libre;
        private int? _limite_consumiciones_barra_libre;
        private int? _limite_horas_barra_libre;
        private int? _limite_minutos_barra_libre;
        private string _ImprimirTicket;
        private string _texto_cabecera_entrada;
        private string _texto_pie_entrada;
        private int? _margen_izquierdo_zebra;
        private int? _rotacion_codigo_barras_zebra;
        private int? _margen_izquierdo_codigo_barras_zebra;
        private int? _margen_superior_codigo_barras_zebra;
        private string _EntradaPreventa;
        private string _PagoVariasEntradas;
        private int? _AENA_tipo_familia;
        private int? _AENA_tipo_subfamilia;
        private int? _tipo_bono;
        private string _unidad_tiempo_cortesia;
        private decimal? _cantidad_bono;
        private int? _tiempo_cambio;
        private string _unidad_tiempo_cambio;
        private int? _articulo_tiempo_cambio;
        private string _func_art_tiempo;
        private string _reservas_cumple;
        private string _entrada_multiples_centros;
        private string _articulo_tiempo_wifi;
        private int? _tiempo_wifi;
        private string _tipo_tiempo_wifi;
        private string _texto_pie_wifi;
        private string _ValidarEntradaAlVenderla;
		
		#region Custom Methods

		//Obtine todos los articulos de generico que son combinaciones y no estan incluidos en ningun grupo
		public static List<articulo_generico> GetArticulosCombinadosNoIncluidosEnGrupos()
		{
			// The inner select keeps escandallos rows whose idArticuloGenerico is not used as an
			// idArticulo in desglose, and the group by reduces them to one id each. Each article
			// is therefore returned once, however many escandallos rows reference it.
			string sql = @"
	select * from articulo_generico 
	where idArticuloGenerico in (
		select idArticuloGenerico from escandallos where idArticuloGenerico not in (select idArticulo from desglose) 
		group by idArticuloGenerico
	)";

			// The list comes back as loaded rows, with no ordering applied.
			return AccesoDatos.Query<articulo_generico>(sql, "", false);
		}
		//Obtiene las combinaciones de un articulo
		public static List<Object> GetCombinaciones(int idArticulo, int puntoVenta=0, string stringListaCombinacionesSepComas="")
		{
			// Each row returned pairs a combination's escandallos data (price increments,
			// position, family) with its article description. Rows are read back as dynamic
			// objects, not as articulo_generico entities.
			string sql = @"select escandallos.idArticuloGenerico
	                    , escandallos.AumentoPrecio
	                    , escandallos.AumPrec2, posicion, capacidad, restar_unid, escandallos.idFamilia, color_boton
	                    , articulo_generico.Descripcion as descripcion
	                    from escandallos    
	                    inner join articulo_generico on escandallos.idarticulogenerico=articulo_generico.idarticulogenerico ";

			// The point-of-sale id sits in the join condition, not in the where clause, so
			// articles with no prohibition for that point still come through with null pvs_prohib
			// columns. A puntoVenta of 0 skips both this join and the matching filter.
			if(puntoVenta != 0) sql+="left join pvs_prohib on articulo_generico.idArticuloGenerico=pvs_prohib.idArticulo and pvs_prohib.idPV="+puntoVenta;
            sql+="where escandallos.idArticulo="+idArticulo;
			// Together with the left join this drops combinations forbidden at the point of sale.
			// For example, with puntoVenta=3, an article with a pvs_prohib row for idPV 3 gets 3
			// here and is removed, while one with no such row gets null, becomes 0 and is kept.
			if(puntoVenta != 0)	sql+=" and isnull(pvs_prohib.idPV, 0) = 0  ";
			// An empty string means no restriction by id. A null argument would throw here on
			// .Length, so callers that want no filter must pass the default empty string.
			if(stringListaCombinacionesSepComas.Length > 0) sql+=" and escandallos.idArticuloGenerico in ("+ListaIdsSegura(stringListaCombinacionesSepComas)+")";
			
			// Combinations come out grouped by family and then in their stored position within
			// each family.
			sql+=" order by escandallos.idFamilia, escandallos.Posicion "; 

			// Copies the dynamic query result into a List<Object> to match the declared return
			// type.
			return AccesoDatos.QueryDynamicList(sql, "").ToList();
		}

		/// <summary>
		/// Rebuilds a comma-separated list using only parts that parse as Int32, re-emitted in
		/// canonical form. For example, " 12 , x,5" becomes "12,5".
		/// </summary>
		private static string ListaIdsSegura(string lista)
		{
			List<string> ids = new List<string>();
			foreach (string parte in lista.Split(','))
			{
				int id;
				// Non-numeric, empty and out-of-range parts are dropped silently instead of
				// causing an error. A part such as "-4" parses and is kept.
				if (int.TryParse(parte.Trim(), out id)) ids.Add(id.ToString());
			}
			// If no part parses, "NULL" is returned, so the caller's IN (NULL) matches no rows. A
			// list of garbage therefore yields an empty result, not an unfiltered one.
			return ids.Count > 0 ? String.Join(",", ids) : "NULL";
		}

		//Obtinete todos los articulos de generico que son menus
		public static IList<articulo_generico> GetArticulosMenu()
		{
			// A null desglose counts as 0 and is excluded. A null SolicitarCombinaciones does not
			// satisfy the IN list, so those articles are excluded as well.
			return AccesoDatos.Query<articulo_generico>("select * from articulo_generico where TipoCombinado = 'M' and SolicitarCombinaciones in ('', 'S', 'C') and isnull(desglose,0)!=0", "", false);
		}
		//Obtinete todos los articulos genericos que tienen formatos
		public static IList<articulo_generico> GetArticulosConFormato()
		{
			// An article with several formats is still returned only once, because the subquery is
			// a set of ids used in an IN test.
			return AccesoDatos.Query<articulo_generico>("select * from articulo_generico where idArticuloGenerico in (select distinct idArticulo  from formatos )", "", false);
		}

		//Obtinete todos los articulos genericos que tienen modificadores que no son de texto libre
		public static IList<articulo_generico> GetArticulosConModificadores()
		{
			// Modifiers with a null TextoLibre are treated as 'N' and count. Modifiers with an
			// empty or null Descripcion fail the != '' test and do not count.
			return AccesoDatos.Query<articulo_generico>("select * from articulo_generico where idArticuloGenerico in (select idArticulo from modificador where isnull(TextoLibre,'N')!='S'  and Descripcion!='' group by idArticulo  )", "", false);
		}
		
		// Obtinete todos los articulos genericos pertenecientes a una subfamilia que tiene un modificador, siempre que no sea de texto libre
		public static IList<articulo_generico> GetArticulosConSubfamiliasConModificadores()
		{
			// Looks only at modifiers attached to a subfamily, not to an article (idArticulo=0,
			// idSubfamilia non-zero), and returns every article whose Subfamilia is one of those
			// subfamilies.
			return AccesoDatos.Query<articulo_generico>("select * from articulo_generico where Subfamilia in (select idSubfamilia from modificador where idArticulo=0 and idSubfamilia != 0 and isnull(TextoLibre,'N')!='S'  and Descripcion!='' group by idSubfamilia )", "", false);
		}

		/// <summary>
		/// The argument is appended verbatim after "where", so it must be a complete SQL condition
		/// on articulo_generico columns.
		/// </summary>
		public static IList<articulo_generico> GetArticulosWhere(string where){
			return AccesoDatos.Query<articulo_generico>("select * from articulo_generico where "+where, "", false);
		}

		public static IList<maesub> GetSubfamiliasConModificadores()
		{
			// The join is limited to the company in the EMPRESA parameter, so subfamilies of other
			// companies never match. The group by returns one row per subfamily even when several
			// of its modifiers qualify.
			return AccesoDatos.Query<maesub>("select maesub.empresa, maesub.codigo, maesub.obligatorio_modificador from modificador inner join maesub on maesub.empresa=" + LANTAVIASingleton.Instance.Parametros.EMPRESA + " and " +
                    "                     maesub.codigo=modificador.idSubfamilia where modificador.idArticulo=0 and modificador.idSubfamilia!=0 and " +
                    "      isnull(modificador.TextoLibre,'N')!='S' and modificador.Descripcion!='' group by maesub.empresa, maesub.codigo, maesub.obligatorio_modificador", "", false);
		}
		
		#endregion

		#region Properties
        public IList<formatos> Formatos
        {
            get
            {
                // The only guard is the null check, so once the first query has stored a list,
                // later changes to formatos in the database are not seen through this instance.
                if (_formatos == null)
                {
                    _formatos = AccesoDatos.Query<formatos>("select * from formatos where idArticulo=" + this.idArticuloGenerico, "", false);
                }
                return _formatos;
            }
        }

        public IList<Modificador> Modificadores
        {
            get
            {
                // Cached the same way as Formatos, except that the lookup is delegated to
                // Modificador.GetModificadores with this article's id.
                if (_modificadores == null)
                    _modificadores = Modificador.GetModificadores(idArticuloGenerico);

                return _modificadores;
            }
        }

        /// <summary>
        /// Native key generation leaves the id to the database on insert.
        /// </summary>
        [PrimaryKey(PrimaryKeyType.Native)]
        public int idArticuloGenerico { get { return _idArticuloGenerico; } set { _idArticuloGenerico = value; } }

        /// <summary>
        /// Non-nullable, unlike the other mapped columns, so an unset value is 0.
        /// </summary>
        [Property]
        public int idArticuloGalvoniaSol { get; set; }

        [Property]
        public string Descripcion { get { return _Descripcion; } set { _Descripcion = value; } }

        [Property]
        public string Imagen { get { return _Imagen; } set { _Imagen = value; } }

        [Property]
        public int? Desglose { get { return _Desglose; } set { _Desglose = value; } }

        [Property]
        public string TipoCombinado { get { return _TipoCombinado; } set { _TipoCombinado = value; } }

        [Property]
        public int? Minimo { get { return _Minimo; } set { _Minimo = value; } }

        [Property]
        public decimal? IVA { get { return _IVA; } set { _IVA = value; } }

        [Property]
        public int? Tipo { get { return _Tipo; } set { _Tipo = value; } }

        [Property]
        public int? Tipo_Plato { get { return _Tipo_Plato; } set { _Tipo_Plato = value; } }

        [Property]
        public string Tipo_Articulo { get { return _Tipo_Articulo; } set { _Tipo_Articulo = value; } }

        [Property]
        public string Peso { get { return _Peso; } set { _Peso = value; } }

        [Property]
        public decimal? Capacidad { get { return _Capacidad; } set { _Capacidad = value; } }

        [Property]
        public int? restar_unid { get { return _restar_unid; } set { _restar_unid = value; } }

        [Property]
        public int? Repetir { get { return _Repetir; } set { _Repetir = value; } }

        [Property]
        public int? NoMostrarDesglose { get { return _NoMostrarDesglose; } set { _NoMostrarDesglose = value; } }

        [Property]
        public int? Puntos { get { return _Puntos; } set { _Puntos = value; } }

        [Property]
        public int? idFormaPago { get { return _idFormaPago; } set { _idFormaPago = value; } }

        [Property]
        public int? SolPrecio { get { return _SolPrecio; } set { _SolPrecio = value; } }

        [Property]
        public int? Familia { get { return _Familia; } set { _Familia = value; } }

        [Property]
        public int? Seccion { get { return _Seccion; } set { _Seccion = value; } }

        [Property]
        public int? color_boton { get { return _color_boton; } set { _color_boton = value; } }

        [Property]
        public decimal? VolUnid { get { return _VolUnid; } set { _VolUnid = value; } }

        [Property]
        public int? AutMinConsum { get { return _AutMinConsum; } set { _AutMinConsum = value; } }

        [Property]
        public int? AutMinMermas { get { return _AutMinMermas; } set { _AutMinMermas = value; } }

        [Property]
        public string aplicar_suma { get { return _aplicar_suma; } set { _aplicar_suma = value; } }

        [Property]
        public int? SolPesoMermas { get { return _SolPesoMermas; } set { _SolPesoMermas = value; } }

        [Property]
        public int? CargaTarjChip { get { return _CargaTarjChip; } set { _CargaTarjChip = value; } }

        [Property]
        public string ObligatorioModificador { get { return _ObligatorioModificador; } set { _ObligatorioModificador = value; } }

        [Property]
        public string ImpPorTodas { get { return _ImpPorTodas; } set { _ImpPorTodas = value; } }

        [Property]
        public int? MenuIgual { get { return _MenuIgual; } set { _MenuIgual = value; } }

        [Property]
        public string DescTicket { get { return _DescTicket; } set { _DescTicket = value; } }

        [Property]
        public string ObservacionesMenu { get { return _ObservacionesMenu; } set { _ObservacionesMenu = value; } }

        [Property]
        public decimal? Comision { get { return _Comision; } set { _Comision = value; } }

        [Property]
        public int? TipoComision { get { return _TipoComision; } set { _TipoComision = value; } }

        [Property]
        public string LiquidarComision { get { return _LiquidarComision; } set { _LiquidarComision = value; } }

        [Property]
        public string EstiloComision { get { return _EstiloComision; } set { _EstiloComision = value; } }

        [Property]
        public string VendedoresAutorizados { get { return _VendedoresAutorizados; } set { _VendedoresAutorizados = value; } }

        [Property]
        public string ImpComision0 { get { return _ImpComision0; } set { _ImpComision0 = value; } }

        [Property]
        public int? ImpZebra { get { return _ImpZebra; } set { _ImpZebra = value; } }

        [Property]
        public string AsignarPersonal { get { return _AsignarPersonal; } set { _AsignarPersonal = value; } }

        [Property]
        public string UtilizarMenusComoCombinados { get { return _UtilizarMenusComoCombinados; } set { _UtilizarMenusComoCombinados = value; } }

        [Property]
        public string DescripcionCorta { get { return _DescripcionCorta; } set { _DescripcionCorta = value; } }

        [Property]
        public int? Subfamilia { get { return _Subfamilia; } set { _Subfamilia = value; } }

        [Property]
        public string PermitirBorrarSiempre { get { return _PermitirBorrarSiempre; } set { _PermitirBorrarSiempre = value; } }

        [Property]
        public int? TiempoFact { get { return _TiempoFact; } set { _TiempoFact = value; } }

        [Property]
        public string UnidadTiempo { get { return _UnidadTiempo; } set { _UnidadTiempo = value; } }

        [Property]
        public int? TiempoCortesia { get { return _TiempoCortesia; } set { _TiempoCortesia = value; } }

        [Property]
        public int? TiempoAviso { get { return _TiempoAviso; } set { _TiempoAviso = value; } }

        [Property]
        public int? aut_vender { get { return _aut_vender; } set { _aut_vender = value; } }

        [Property]
        public string Observ { get { return _Observ; } set { _Observ = value; } }

        [Property]
        public int? validez_entrada { get { return _validez_entrada; } set { _validez_entrada = value; } }

        [Property]
        public string tipo_validez_entrada { get { return _tipo_validez_entrada; } set { _tipo_validez_entrada = value; } }

        [Property]
        public string PermitirHappyHour { get { return _PermitirHappyHour; } set { _PermitirHappyHour = value; } }

        [Property]
        public int? articulo_tiempo_medias_unidades { get { return _articulo_tiempo_medias_unidades; } set { _articulo_tiempo_medias_unidades = value; } }

        [Property]
        public int? articulo_tiempo_unidades_enteras { get { return _articulo_tiempo_unidades_enteras; } set { _articulo_tiempo_unidades_enteras = value; } }

        [Property]
        public string SolicitarCombinaciones { get { return _SolicitarCombinaciones; } set { _SolicitarCombinaciones = value; } }

        [Property]
        public string GalvoniaMenusTipoPlato { get { return _GalvoniaMenusTipoPlato; } set { _GalvoniaMenusTipoPlato = value; } }

        [Property]
        public string EntradaAnticipadaCambiarEnTaquilla { get { return _EntradaAnticipadaCambiarEnTaquilla; } set { _EntradaAnticipadaCambiarEnTaquilla = value; } }

        [Property]
        public string TipoControlStocks { get { return _TipoControlStocks; } set { _TipoControlStocks = value; } }

        [Property]
        public int? idArticuloPadre { get { return _idArticuloPadre; } set { _idArticuloPadre = value; } }

        [Property]
        public string articulo_barra_libre { get { return _articulo_barra_libre; } set { _articulo_barra_libre = value; } }

        [Property]
        public int? limite_consumiciones_barra_libre { get { return _limite_consumiciones_barra_libre; } set { _limite_consumiciones_barra_libre = value; } }

        [Property]
        public int? limite_horas_barra_libre { get { return _limite_horas_barra_libre; } set { _limite_horas_barra_libre = value; } }

        [Property]
        public int? limite_minutos_barra_libre { get { return _limite_minutos_barra_libre; } set { _limite_minutos_barra_libre = value; } }

        [Property]
        public string ImprimirTicket { get { return _ImprimirTicket; } set { _ImprimirTicket = value; } }

        [Property]
        public string texto_cabecera_entrada { get { return _texto_cabecera_entrada; } set { _texto_cabecera_entrada = value; } }

        [Property]
        public string texto_pie_entrada { get { return _texto_pie_entrada; } set { _texto_pie_entrada = value; } }

        [Property]
        public int? margen_izquierdo_zebra { get { return _margen_izquierdo_zebra; } set { _margen_izquierdo_zebra = value; } }

        [Property]
        public int? rotacion_codigo_barras_zebra { get { return _rotacion_codigo_barras_zebra; } set { _rotacion_codigo_barras_zebra = value; } }

        [Property]
        public int? margen_izquierdo_codigo_barras_zebra { get { return _margen_izquierdo_codigo_barras_zebra; } set { _margen_izquierdo_codigo_barras_zebra = value; } }

        [Property]
        public int? margen_superior_codigo_barras_zebra { get { return _margen_superior_codigo_barras_zebra; } set { _margen_superior_codigo_barras_zebra = value; } }

        [Property]
        public string EntradaPreventa { get { return _EntradaPreventa; } set { _EntradaPreventa = value; } }

        [Property]
        public string PagoVariasEntradas { get { return _PagoVariasEntradas; } set { _PagoVariasEntradas = value; } }

        [Property]
        public int? AENA_tipo_familia { get { return _AENA_tipo_familia; } set { _AENA_tipo_familia = value; } }

        [Property]
        public int? AENA_tipo_subfamilia { get { return _AENA_tipo_subfamilia; } set { _AENA_tipo_subfamilia = value; } }

        [Property]
        public int? tipo_bono { get { return _tipo_bono; } set { _tipo_bono = value; } }

        [Property]
        public string unidad_tiempo_cortesia { get { return _unidad_tiempo_cortesia; } set { _unidad_tiempo_cortesia = value; } }

        [Property]
        public decimal? cantidad_bono { get { return _cantidad_bono; } set { _cantidad_bono = value; } }

        [Property]
        public int? tiempo_cambio { get { return _tiempo_cambio; } set { _tiempo_cambio = value; } }

        [Property]
        public string unidad_tiempo_cambio { get { return _unidad_tiempo_cambio; } set { _unidad_tiempo_cambio = value; } }

        [Property]
        public int? articulo_tiempo_cambio { get { return _articulo_tiempo_cambio; } set { _articulo_tiempo_cambio = value; } }

        [Property]
        public string func_art_tiempo { get { return _func_art_tiempo; } set { _func_art_tiempo = value; } }

        [Property]
        public string reservas_cumple { get { return _reservas_cumple; } set { _reservas_cumple = value; } }

        [Property]
        public string entrada_multiples_centros { get { return _entrada_multiples_centros; } set { _entrada_multiples_centros = value; } }

        [Property]
        public string articulo_tiempo_wifi { get { return _articulo_tiempo_wifi; } set { _articulo_tiempo_wifi = value; } }

        [Property]
        public int? tiempo_wifi { get { return _tiempo_wifi; } set { _tiempo_wifi = value; } }

        [Property]
        public string tipo_tiempo_wifi { get { return _tipo_tiempo_wifi; } set { _tipo_tiempo_wifi = value; } }

        [Property]
        public string texto_pie_wifi { get { return _texto_pie_wifi; } set { _texto_pie_wifi = value; } }

        [Property]
        public string ValidarEntradaAlVenderla { get { return _ValidarEntradaAlVenderla; } set { _ValidarEntradaAlVenderla = value; } }
		#endregion
		public static articulo_generico GetByIdArticuloGalvoniaSol(int idArticuloGalvoniaSol)
		{

			// The id is concatenated as an int, so only digits and a sign can reach the SQL text.
			string sql = "select articulo_generico.* from articulo_generico where idArticuloGalvoniaSol =" + idArticuloGalvoniaSol;
			List<articulo_generico> Lista = AccesoDatos.Query<articulo_generico>(sql, "", false);
			// If several articles share the id, whichever row the query returns first is used,
			// since no order is given. Null is returned when there is no match.
			return Lista.FirstOrDefault();
		}
        #region Find Methods

		/// <summary>
		/// Loads the whole table in one query and copies the list into an array.
		/// </summary>
		public static articulo_generico[] FindAll()
		{
			
            string sql = "select articulo_generico.* from articulo_generico";
			List<articulo_generico> Lista = AccesoDatos.Query<articulo_generico>(sql, "", false); 
			return Lista.ToArray();
		}
		/// <summary>
		/// Returns null when no row has the id, because FirstOrDefault is used on the result.
		/// </summary>
		public static articulo_generico Find(int idArticulo)
		{
			
            string sql = "select articulo_generico.* from articulo_generico where idArticuloGenerico = " + idArticulo;
			List<articulo_generico> Lista = AccesoDatos.Query<articulo_generico>(sql, "", false);
			return Lista.FirstOrDefault();
		}
		public static articulo_generico TryFind(int idArticulo)
		{
			// Any exception thrown by Find, such as a query failure, is swallowed and reported as
			// null, the same result as "not found".
			try { return Find(idArticulo); }
			catch (Exception) { return null;}
		}

		public static IList<articulo_generico> FindByGrupo(int idGrupo)
        {
			// Returns the sellable articles of one group, restricted to Tipo_Articulo V or CV, in
			// the group's desglose order. An article listed twice in the same group's desglose is
			// returned twice.
			string sql = @"select art.* 
							from articulo_generico art
							inner join desglose d on d.idArticulo = art.idArticulogenerico
							where d.idGrupo = {idGrupo} and art.Tipo_Articulo in ('V', 'CV')
							order by d.Orden";
			// The placeholder is replaced with the integer's string form, for example idGrupo 7
			// turns the condition into "d.idGrupo = 7".
			sql = sql.Replace("{idGrupo}", idGrupo.ToString());

			List<articulo_generico> lista = AccesoDatos.Query<articulo_generico>(sql, "", false);
			return lista;
        }
		public static IList<articulo_generico> FindByGrupo(grupos grupo)
        {
			// A null grupo throws when idGrupo is read.
			return FindByGrupo(grupo.idGrupo);
        }

		/// <summary>
		/// Shared by every caller in the process. Because the field is private and nothing in this
		/// class clears it, the first list loaded is the one returned from then on.
		/// </summary>
		private static IList<grupos> _gruposComandero = null;
		public static IList<grupos> GruposArticulosComandero()
		{
			// A cached list is returned without checking whether the sala parameter has changed
			// since it was loaded.
			if (_gruposComandero != null)
			{
				return _gruposComandero;
			}

			string sql = "";
			// The comandero sala parameter is converted to an int, with 0 passed as the fallback
			// argument.
			int sala = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.SalaComanderos, 0);
			int PV = LANTAVIASingleton.Instance.getPuntoVentaComandero(0);

			// Keeps top-level groups (idGrupoPadre null or 0) with idCamarero 0 in the configured
			// sala. It excludes any group prohibited at a point of sale where VaPorMesa=1, even
			// when the prohibition is at some other such point of sale.
			sql = @"
                    select grupos.* from grupos 
                    where idGrupo NOT IN ( 
	                    select grupos_prohib.idGrupo from tb_pv
	                    inner join grupos_prohib on tb_pv.idPV=grupos_prohib.idPV
	                     where tb_pv.VaPorMesa=1
	                    group by grupos_prohib.idGrupo
                    ) 
                    AND grupos.idCamarero=0 and isnull(grupos.idGrupoPadre,0)=0 
                    AND grupos.idSala={0}
                    order by grupos.OrdenGrupos,grupos.idGrupo ";
			// Only the {0} placeholder appears in the SQL, so sala is the only value that ends up
			// in the query text.
			sql = String.Format(sql, sala, PV);
			_gruposComandero = AccesoDatos.Query<grupos>(sql, "", false);
			return _gruposComandero;
		}

		#endregion
    }
}
