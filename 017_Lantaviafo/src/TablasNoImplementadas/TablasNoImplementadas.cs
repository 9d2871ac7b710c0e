/*
 * Maps a set of database tables onto Castle ActiveRecord classes, one class per table, with each
 * table named in the class's ActiveRecord attribute. Each class inherits ActiveRecordBase<T> with
 * itself as T, so finding, creating, saving and deleting rows go through the base class's static
 * and instance methods rather than through code here. Every column is a public property backed by
 * a private field, and a bare [Property] lets the column name default to the property name. The
 * classes share no state and never reference one another, so columns named after ids are plain
 * values, not mapped relations, and any join is left to the caller.
 */
using System;
using Castle.ActiveRecord;
using Castle.ActiveRecord.Framework;


namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// All four columns are non-nullable value types, so a new instance holds 0 for idTpv and
	/// idCamarero and DateTime.MinValue for Fecha and Hora until a caller sets them.
	/// </summary>
	[ActiveRecord("apertura_cajon")]
	public class apertura_cajon: ActiveRecordBase<apertura_cajon>
	{
		private int _idTpv;
		[Property]
		public int idTpv
		{
		 set { _idTpv = value; }
		 get { return _idTpv; }
		}

		private int _idCamarero;
		[Property]
		public int idCamarero
		{
		 set { _idCamarero = value; }
		 get { return _idCamarero; }
		}

		private DateTime _Fecha;
		[Property]
		public DateTime Fecha
		{
		 set { _Fecha = value; }
		 get { return _Fecha; }
		}

		/// <summary>
		/// Hora is a full DateTime kept apart from Fecha; nothing here combines the two, so a
		/// caller wanting one moment must decide which part of each value to read.
		/// </summary>
		private DateTime _Hora;
		[Property]
		public DateTime Hora
		{
		 set { _Hora = value; }
		 get { return _Hora; }
		}
	}

	/// <summary>
	/// Only Cantidad may be null here; idPV and idArticulo are required ints that default to 0.
	/// </summary>
	[ActiveRecord("Art_Automaticos")]
	public class Art_Automaticos: ActiveRecordBase<Art_Automaticos>
	{
		private int _idPV;
		[Property]
		public int idPV
		{
		 set { _idPV = value; }
		 get { return _idPV; }
		}

		private int _idArticulo;
		[Property]
		public int idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		/// <summary>
		/// A null Cantidad differs from 0: C# lifted arithmetic on decimal? gives null, so null
		/// plus 2 is null, not 2, and callers must test HasValue before summing.
		/// </summary>
		private decimal? _Cantidad;
		[Property]
		public decimal? Cantidad
		{
		 set { _Cantidad = value; }
		 get { return _Cantidad; }
		}
	}

	/// <summary>
	/// The texto_lateral columns are free strings written exactly as set; no length or content
	/// check happens in this class.
	/// </summary>
	[ActiveRecord("art_ent_multiple")]
	public class art_ent_multiple: ActiveRecordBase<art_ent_multiple>
	{
		private int _idArticulo;
		[Property]
		public int idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		private int _idEntrada;
		[Property]
		public int idEntrada
		{
		 set { _idEntrada = value; }
		 get { return _idEntrada; }
		}

		private string _texto_lateral1;
		[Property]
		public string texto_lateral1
		{
		 set { _texto_lateral1 = value; }
		 get { return _texto_lateral1; }
		}

		private string _texto_lateral2;
		[Property]
		public string texto_lateral2
		{
		 set { _texto_lateral2 = value; }
		 get { return _texto_lateral2; }
		}

		/// <summary>
		/// Sorting by orden in memory with the default comparer puts null before every number, so
		/// values null, 2, 1 come out as null, 1, 2.
		/// </summary>
		private int? _orden;
		[Property]
		public int? orden
		{
		 set { _orden = value; }
		 get { return _orden; }
		}
	}

	/// <summary>
	/// NumPantalla and Orden are required, while idArticulo, PantallaFormato and PantallaCombi may
	/// be null, so a row can hold a position with no article reference at all.
	/// </summary>
	[ActiveRecord("art_galvonia")]
	public class art_galvonia: ActiveRecordBase<art_galvonia>
	{
		private int _NumPantalla;
		[Property]
		public int NumPantalla
		{
		 set { _NumPantalla = value; }
		 get { return _NumPantalla; }
		}

		private int _Orden;
		[Property]
		public int Orden
		{
		 set { _Orden = value; }
		 get { return _Orden; }
		}

		private int? _idArticulo;
		[Property]
		public int? idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		private int? _PantallaFormato;
		[Property]
		public int? PantallaFormato
		{
		 set { _PantallaFormato = value; }
		 get { return _PantallaFormato; }
		}

		private int? _PantallaCombi;
		[Property]
		public int? PantallaCombi
		{
		 set { _PantallaCombi = value; }
		 get { return _PantallaCombi; }
		}
	}

	/// <summary>
	/// CodComandero is the only required column; idArticulo and Formato are optional and are not
	/// checked against any other table by this class.
	/// </summary>
	[ActiveRecord("artcomandero")]
	public class artcomandero: ActiveRecordBase<artcomandero>
	{
		private int _CodComandero;
		[Property]
		public int CodComandero
		{
		 set { _CodComandero = value; }
		 get { return _CodComandero; }
		}

		private int? _idArticulo;
		[Property]
		public int? idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		private int? _Formato;
		[Property]
		public int? Formato
		{
		 set { _Formato = value; }
		 get { return _Formato; }
		}
	}

	/// <summary>
	/// Both ids are required ints that default to 0 on a new instance, so saving one without
	/// setting them writes zeros.
	/// </summary>
	[ActiveRecord("ArtCombBocadillo")]
	public class ArtCombBocadillo: ActiveRecordBase<ArtCombBocadillo>
	{
		private int _idBocadillo;
		[Property]
		public int idBocadillo
		{
		 set { _idBocadillo = value; }
		 get { return _idBocadillo; }
		}

		private int _idArticulo;
		[Property]
		public int idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		/// <summary>
		/// Nothing in this class adds AumentoPrecio to any other amount; a null value stays
		/// distinct from 0 and must be handled by whoever applies it.
		/// </summary>
		private decimal? _AumentoPrecio;
		[Property]
		public decimal? AumentoPrecio
		{
		 set { _AumentoPrecio = value; }
		 get { return _AumentoPrecio; }
		}
	}

	/// <summary>
	/// Property names match the upper-case column names because [Property] takes the column name
	/// from the property name, so renaming a property here changes the column it maps to.
	/// </summary>
	[ActiveRecord("articulo")]
	public class articulo: ActiveRecordBase<articulo>
	{
		private int? _COD_TRANSACC;
		[Property]
		public int? COD_TRANSACC
		{
		 set { _COD_TRANSACC = value; }
		 get { return _COD_TRANSACC; }
		}

		/// <summary>
		/// FECHA_REAL is a nullable DateTime but HORA_REAL is a string, so the time is neither
		/// parsed nor validated here and any text a caller sets is stored as is.
		/// </summary>
		private DateTime? _FECHA_REAL;
		[Property]
		public DateTime? FECHA_REAL
		{
		 set { _FECHA_REAL = value; }
		 get { return _FECHA_REAL; }
		}

		private string _HORA_REAL;
		[Property]
		public string HORA_REAL
		{
		 set { _HORA_REAL = value; }
		 get { return _HORA_REAL; }
		}

		private int? _CD_OP;
		[Property]
		public int? CD_OP
		{
		 set { _CD_OP = value; }
		 get { return _CD_OP; }
		}

		private int? _TIPO_OPERACION;
		[Property]
		public int? TIPO_OPERACION
		{
		 set { _TIPO_OPERACION = value; }
		 get { return _TIPO_OPERACION; }
		}

		/// <summary>
		/// CD_ARTICULO and IDARTICOLGS1 are strings with no format check, and the class does not
		/// relate them to the integer ids used by the other mappings.
		/// </summary>
		private string _CD_ARTICULO;
		[Property]
		public string CD_ARTICULO
		{
		 set { _CD_ARTICULO = value; }
		 get { return _CD_ARTICULO; }
		}

		private string _IDARTICOLGS1;
		[Property]
		public string IDARTICOLGS1
		{
		 set { _IDARTICOLGS1 = value; }
		 get { return _IDARTICOLGS1; }
		}

		private int? _TIPO_FAMILIA;
		[Property]
		public int? TIPO_FAMILIA
		{
		 set { _TIPO_FAMILIA = value; }
		 get { return _TIPO_FAMILIA; }
		}

		private int? _TIPO_SUBFAMILIA;
		[Property]
		public int? TIPO_SUBFAMILIA
		{
		 set { _TIPO_SUBFAMILIA = value; }
		 get { return _TIPO_SUBFAMILIA; }
		}

		/// <summary>
		/// PRECIOMAX is only stored; no setter compares another amount against it.
		/// </summary>
		private decimal? _PRECIOMAX;
		[Property]
		public decimal? PRECIOMAX
		{
		 set { _PRECIOMAX = value; }
		 get { return _PRECIOMAX; }
		}

		private string _DESC_ARTICULO;
		[Property]
		public string DESC_ARTICULO
		{
		 set { _DESC_ARTICULO = value; }
		 get { return _DESC_ARTICULO; }
		}

		private string _DESC_CORTA;
		[Property]
		public string DESC_CORTA
		{
		 set { _DESC_CORTA = value; }
		 get { return _DESC_CORTA; }
		}
	}

	/// <summary>
	/// Each row pairs two required int ids with a Descripcion string; the class enforces no
	/// uniqueness of that pair, so duplicate rows are possible unless the table forbids them.
	/// </summary>
	[ActiveRecord("articulo_generico_descripciones")]
	public class articulo_generico_descripciones: ActiveRecordBase<articulo_generico_descripciones>
	{
		private int _idArticuloGenerico;
		[Property]
		public int idArticuloGenerico
		{
		 set { _idArticuloGenerico = value; }
		 get { return _idArticuloGenerico; }
		}

		private int _idIdioma;
		[Property]
		public int idIdioma
		{
		 set { _idIdioma = value; }
		 get { return _idIdioma; }
		}

		private string _Descripcion;
		[Property]
		public string Descripcion
		{
		 set { _Descripcion = value; }
		 get { return _Descripcion; }
		}
	}

	/// <summary>
	/// All three columns are required ints defaulting to 0, so an unset field is saved as 0 rather
	/// than null.
	/// </summary>
	[ActiveRecord("Articulo_Imp")]
	public class Articulo_Imp: ActiveRecordBase<Articulo_Imp>
	{
		private int _idPV;
		[Property]
		public int idPV
		{
		 set { _idPV = value; }
		 get { return _idPV; }
		}

		private int _idArticulo;
		[Property]
		public int idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		private int _idImpresora;
		[Property]
		public int idImpresora
		{
		 set { _idImpresora = value; }
		 get { return _idImpresora; }
		}
	}

	[ActiveRecord("ArticuloEAN")]
	public class ArticuloEAN: ActiveRecordBase<ArticuloEAN>
	{
		/// <summary>
		/// idEAN is a string while idEanNum is a nullable decimal; the two are set independently,
		/// so writing idEAN leaves idEanNum unchanged.
		/// </summary>
		private string _idEAN;
		[Property]
		public string idEAN
		{
		 set { _idEAN = value; }
		 get { return _idEAN; }
		}

		private int? _idArticulo;
		[Property]
		public int? idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		/// <summary>
		/// Cantidad here is int?, while Art_Automaticos holds a decimal? of the same name, so
		/// moving a value between them needs a conversion.
		/// </summary>
		private int? _Cantidad;
		[Property]
		public int? Cantidad
		{
		 set { _Cantidad = value; }
		 get { return _Cantidad; }
		}

		private decimal? _idEanNum;
		[Property]
		public decimal? idEanNum
		{
		 set { _idEanNum = value; }
		 get { return _idEanNum; }
		}
	}

	/// <summary>
	/// PLU is the only required column; idArticulo, Formato, idGrupo and GrupoNANO are all optional
	/// ints.
	/// </summary>
	[ActiveRecord("ArticulosNANO")]
	public class ArticulosNANO: ActiveRecordBase<ArticulosNANO>
	{
		private int _PLU;
		[Property]
		public int PLU
		{
		 set { _PLU = value; }
		 get { return _PLU; }
		}

		private int? _idArticulo;
		[Property]
		public int? idArticulo
		{
		 set { _idArticulo = value; }
		 get { return _idArticulo; }
		}

		private int? _Formato;
		[Property]
		public int? Formato
		{
		 set { _Formato = value; }
		 get { return _Formato; }
		}

		private int? _idGrupo;
		[Property]
		public int? idGrupo
		{
		 set { _idGrupo = value; }
		 get { return _idGrupo; }
		}

		private int? _GrupoNANO;
		[Property]
		public int? GrupoNANO
		{
		 set { _GrupoNANO = value; }
		 get { return _GrupoNANO; }
		}
	}

	/// <summary>
	/// Posicion, Autorizacion, Oculto and Pulsado are int?, while Boton and PedirPassword are
	/// strings; none is converted to bool, so callers must interpret the stored values themselves.
	/// </summary>
	[ActiveRecord("Botones")]
	public class Botones: ActiveRecordBase<Botones>
	{
		private string _Boton;
		[Property]
		public string Boton
		{
		 set { _Boton = value; }
		 get { return _Boton; }
		}

		private int? _Posicion;
		[Property]
		public int? Posicion
		{
		 set { _Posicion = value; }
		 get { return _Posicion; }
		}

		private int? _Autorizacion;
		[Property]
		public int? Autorizacion
		{
		 set { _Autorizacion = value; }
		 get { return _Autorizacion; }
		}

		private int? _Oculto;
		[Property]
		public int? Oculto
		{
		 set { _Oculto = value; }
		 get { return _Oculto; }
		}

		private string _PedirPassword;
		[Property]
		public string PedirPassword
		{
		 set { _PedirPassword = value; }
		 get { return _PedirPassword; }
		}

		private int? _Pulsado;
		[Property]
		public int? Pulsado
		{
		 set { _Pulsado = value; }
		 get { return _Pulsado; }
		}
	}

	/// <summary>
	/// Every column except Enviado is a required value type, so Empresa, Restaurante, Sesion, TPV,
	/// Camarero and Divisa default to 0 and Fecha to DateTime.MinValue.
	/// </summary>
	[ActiveRecord("cabarq")]
	public class cabarq: ActiveRecordBase<cabarq>
	{
		private int _Empresa;
		[Property]
		public int Empresa
		{
		 set { _Empresa = value; }
		 get { return _Empresa; }
		}

		private int _Restaurante;
		[Property]
		public int Restaurante
		{
		 set { _Restaurante = value; }
		 get { return _Restaurante; }
		}

		private DateTime _Fecha;
		[Property]
		public DateTime Fecha
		{
		 set { _Fecha = value; }
		 get { return _Fecha; }
		}

		private int _Sesion;
		[Property]
		public int Sesion
		{
		 set { _Sesion = value; }
		 get { return _Sesion; }
		}

		private int _TPV;
		[Property]
		public int TPV
		{
		 set { _TPV = value; }
		 get { return _TPV; }
		}

		private int _Camarero;
		[Property]
		public int Camarero
		{
		 set { _Camarero = value; }
		 get { return _Camarero; }
		}

		private int _Divisa;
		[Property]
		public int Divisa
		{
		 set { _Divisa = value; }
		 get { return _Divisa; }
		}

		/// <summary>
		/// Enviado is the only nullable column, so a fresh instance saves null there unless a
		/// caller sets it.
		/// </summary>
		private int? _Enviado;
		[Property]
		public int? Enviado
		{
		 set { _Enviado = value; }
		 get { return _Enviado; }
		}
	}

	/// <summary>
	/// The three required ids default to 0; the amount columns below are nullable and independent.
	/// </summary>
	[ActiveRecord("cabcobros")]
	public class cabcobros: ActiveRecordBase<cabcobros>
	{
		private int _idTicket;
		[Property]
		public int idTicket
		{
		 set { _idTicket = value; }
		 get { return _idTicket; }
		}

		private int _idTPV;
		[Property]
		public int idTPV
		{
		 set { _idTPV = value; }
		 get { return _idTPV; }
		}

		private int _idSubTicket;
		[Property]
		public int idSubTicket
		{
		 set { _idSubTicket = value; }
		 get { return _idSubTicket; }
		}

		/// <summary>
		/// BaseIva1 to BaseIva3 are stored as given; no property sums them or relates them to
		/// Cambio or Entrega.
		/// </summary>
		private decimal? _BaseIva1;
		[Property]
		public decimal? BaseIva1
		{
		 set { _BaseIva1 = value; }
		 get { return _BaseIva1; }
		}

		private decimal? _BaseIva2;
		[Property]
		public decimal? BaseIva2
		{
		 set { _BaseIva2 = value; }
		 get { return _BaseIva2; }
		}

		private decimal? _BaseIva3;
		[Property]
		public decimal? BaseIva3
		{
		 set { _BaseIva3 = value; }
		 get { return _BaseIva3; }
		}

		private decimal? _Cambio;
		[Property]
		public decimal? Cambio
		{
		 set { _Cambio = value; }
		 get { return _Cambio; }
		}

		private decimal? _Entrega;
		[Property]
		public decimal? Entrega
		{
		 set { _Entrega = value; }
		 get { return _Entrega; }
		}
	}

	/// <summary>
	/// The numbered columns form parallel groups numbered 1 to 4 (base, iva, impiva, rec, imprec),
	/// and no property derives one from another, so callers must compute these amounts and keep
	/// them consistent before saving.
	/// </summary>
	[ActiveRecord("cabfa")]
	public class cabfa: ActiveRecordBase<cabfa>
	{
		private int _empresa;
		[Property]
		public int empresa
		{
		 set { _empresa = value; }
		 get { return _empresa; }
		}

		private int _restaurante;
		[Property]
		public int restaurante
		{
		 set { _restaurante = value; }
		 get { return _restaurante; }
		}

		/// <summary>
		/// numfac is a non-nullable decimal, so a new instance holds 0m until set, and the table
		/// can never receive null for it through this class.
		/// </summary>
		private decimal _numfac;
		[Property]
		public decimal numfac
		{
		 set { _numfac = value; }
		 get { return _numfac; }
		}

		private int? _divisa;
		[Property]
		public int? divisa
		{
		 set { _divisa = value; }
		 get { return _divisa; }
		}

		private int? _cliente;
		[Property]
		public int? cliente
		{
		 set { _cliente = value; }
		 get { return _cliente; }
		}

		private DateTime? _fecha;
		[Property]
		public DateTime? fecha
		{
		 set { _fecha = value; }
		 get { return _fecha; }
		}

		private int? _forpag;
		[Property]
		public int? forpag
		{
		 set { _forpag = value; }
		 get { return _forpag; }
		}

		private string _observ;
		[Property]
		public string observ
		{
		 set { _observ = value; }
		 get { return _observ; }
		}

		private DateTime? _vto;
		[Property]
		public DateTime? vto
		{
		 set { _vto = value; }
		 get { return _vto; }
		}

		/// <summary>
		/// base1 to base4 are each nullable, so a group can be partly filled, for example base1 set
		/// and base2 to base4 left null.
		/// </summary>
		private decimal? _base1;
		[Property]
		public decimal? base1
		{
		 set { _base1 = value; }
		 get { return _base1; }
		}

		private decimal? _base2;
		[Property]
		public decimal? base2
		{
		 set { _base2 = value; }
		 get { return _base2; }
		}

		private decimal? _base3;
		[Property]
		public decimal? base3
		{
		 set { _base3 = value; }
		 get { return _base3; }
		}

		private decimal? _base4;
		[Property]
		public decimal? base4
		{
		 set { _base4 = value; }
		 get { return _base4; }
		}

		private decimal? _iva1;
		[Property]
		public decimal? iva1
		{
		 set { _iva1 = value; }
		 get { return _iva1; }
		}

		private decimal? _iva2;
		[Property]
		public decimal? iva2
		{
		 set { _iva2 = value; }
		 get { return _iva2; }
		}

		private decimal? _iva3;
		[Property]
		public decimal? iva3
		{
		 set { _iva3 = value; }
		 get { return _iva3; }
		}

		private decimal? _iva4;
		[Property]
		public decimal? iva4
		{
		 set { _iva4 = value; }
		 get { return _iva4; }
		}

		private decimal? _impiva1;
		[Property]
		public decimal? impiva1
		{
		 set { _impiva1 = value; }
		 get { return _impiva1; }
		}

		private decimal? _impiva2;
		[Property]
		public decimal? impiva2
		{
		 set { _impiva2 = value; }
		 get { return _impiva2; }
		}

		private decimal? _impiva3;
		[Property]
		public decimal? impiva3
		{
		 set { _impiva3 = value; }
		 get { return _impiva3; }
		}

		private decimal? _impiva4;
		[Property]
		public decimal? impiva4
		{
		 set { _impiva4 = value; }
		 get { return _impiva4; }
		}

		private decimal? _rec1;
		[Property]
		public decimal? rec1
		{
		 set { _rec1 = value; }
		 get { return _rec1; }
		}

		private decimal? _rec2;
		[Property]
		public decimal? rec2
		{
		 set { _rec2 = value; }
		 get { return _rec2; }
		}

		private decimal? _rec3;
		[Property]
		public decimal? rec3
		{
		 set { _rec3 = value; }
		 get { return _rec3; }
		}

		private decimal? _rec4;
		[Property]
		public decimal? rec4
		{
		 set { _rec4 = value; }
		 get { return _rec4; }
		}

		private decimal? _imprec1;
		[Property]
		public decimal? imprec1
		{
		 set { _imprec1 = value; }
		 get { return _imprec1; }
		}

		private decimal? _imprec2;
		[Property]
		public decimal? imprec2
		{
		 set { _imprec2 = value; }
		 get { return _imprec2; }
		}

		private decimal? _imprec3;
		[Property]
		public decimal? imprec3
		{
		 set { _imprec3 = value; }
		 get { return _imprec3; }
		}

		private decimal? _imprec4;
		[Property]
		public decimal? imprec4
		{
		 set { _imprec4 = value; }
		 get { return _imprec4; }
		}

		/// <summary>
		/// total and total_env are separate columns; setting one leaves the other as it was, and
		/// neither is computed from the numbered amounts.
		/// </summary>
		private decimal? _total;
		[Property]
		public decimal? total
		{
		 set { _total = value; }
		 get { return _total; }
		}

		private decimal? _total_env;
		[Property]
		public decimal? total_env
		{
		 set { _total_env = value; }
		 get { return _total_env; }
		}

		private decimal? _margen;
		[Property]
		public decimal? margen
		{
		 set { _margen = value; }
		 get { return _margen; }
		}

		/// <summary>
		/// dto, cargo and pronto_pago are stored as raw amounts with their own text columns
		/// desc_dto and desc_cargo; nothing here applies them to total.
		/// </summary>
		private decimal? _dto;
		[Property]
		public decimal? dto
		{
		 set { _dto = value; }
		 get { return _dto; }
		}

		private decimal? _cargo;
		[Property]
		public decimal? cargo
		{
		 set { _cargo = value; }
		 get { return _cargo; }
		}

		private decimal? _pronto_pago;
		[Property]
		public decimal? pronto_pago
		{
		 set { _pronto_pago = value; }
		 get { return _pronto_pago; }
		}

		private string _desc_dto;
		[Property]
		public string desc_dto
		{
		 set { _desc_dto = value; }
		 get { return _desc_dto; }
		}

		private string _desc_cargo;
		[Property]
		public string desc_cargo
		{
		 set { _desc_cargo = value; }
		 get { return _desc_cargo; }
		}

		private decimal? _coste;
		[Property]
		public decimal? coste
		{
		 set { _coste = value; }
		 get { return _coste; }
		}

		/// <summary>
		/// The address and nif columns are plain strings written exactly as set, with no trimming
		/// or format check.
		/// </summary>
		private string _nomfis;
		[Property]
		public string nomfis
		{
		 set { _nomfis = value; }
		 get { return _nomfis; }
		}

		private string _dirfis;
		[Property]
		public string dirfis
		{
		 set { _dirfis = value; }
		 get { return _dirfis; }
		}

		private string _poblacion;
		[Property]
		public string poblacion
		{
		 set { _poblacion = value; }
		 get { return _poblacion; }
		}

		private string _provincia;
		[Property]
		public string provincia
		{
		 set { _provincia = value; }
		 get { return _provincia; }
		}

		private string _pais;
		[Property]
		public string pais
		{
		 set { _pais = value; }
		 get { return _pais; }
		}

		private string _nif;
		[Property]
		public string nif
		{
		 set { _nif = value; }
		 get { return _nif; }
		}

		/// <summary>
		/// bloq is an int? and holds whatever number the caller gives, with no range check.
		/// </summary>
		private int? _bloq;
		[Property]
		public int? bloq
		{
		 set { _bloq = value; }
		 get { return _bloq; }
		}

		private string _control;
		[Property]
		public string control
		{
		 set { _control = value; }
		 get { return _control; }
		}

		private string _cp;
		[Property]
		public string cp
		{
		 set { _cp = value; }
		 get { return _cp; }
		}

		/// <summary>
		/// cancelar and cancelada are separate string columns; neither setter touches the other, so
		/// callers must keep them in step.
		/// </summary>
		private string _cancelar;
		[Property]
		public string cancelar
		{
		 set { _cancelar = value; }
		 get { return _cancelar; }
		}

		private int? _orden;
		[Property]
		public int? orden
		{
		 set { _orden = value; }
		 get { return _orden; }
		}

		/// <summary>
		/// A null ImporteEntregas differs from 0 and stays null through decimal? arithmetic until a
		/// caller replaces it.
		/// </summary>
		private decimal? _ImporteEntregas;
		[Property]
		public decimal? ImporteEntregas
		{
		 set { _ImporteEntregas = value; }
		 get { return _ImporteEntregas; }
		}

		private string _cancelada;
		[Property]
		public string cancelada
		{
		 set { _cancelada = value; }
		 get { return _cancelada; }
		}
	}
}
