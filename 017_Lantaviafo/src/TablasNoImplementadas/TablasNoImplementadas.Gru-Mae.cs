/*
 * Maps a set of database tables to Castle ActiveRecord classes, one class per table named in its
 * ActiveRecord attribute, with each mapped column exposed as a get/set property over a private
 * backing field. Loading and saving come from the inherited ActiveRecordBase<T> members such as
 * Find, FindAll and Save, so other code works with rows by calling those. No accessor here
 * validates, computes or converts a value. No relationships between tables are declared, so rows
 * relate only through equal values, such as the shared idTPV and idTicket ints, which callers must
 * match themselves.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Each row is just an idGrupo and idPV pair. Nothing in the class rejects a repeated pair or
	/// checks that either id refers to an existing row; any int is stored as given.
	/// </summary>
	[ActiveRecord("grupos_prohib")]
	public class grupos_prohib : ActiveRecordBase<grupos_prohib>
	{
		#region Properties
		#region idGrupo
		/// <summary>
		/// An int backing field reads 0 until it is set or loaded. [Property] gives no column name,
		/// so the mapping uses the property name "idGrupo" as the column.
		/// </summary>
		private int _idGrupo;
		[Property]
		public int idGrupo
		{
			get { return _idGrupo; }
			set { _idGrupo = value; }
		}
		#endregion
		
		#region idPV
		private int _idPV;
		[Property]
		public int idPV
		{
			get { return _idPV; }
			set { _idPV = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Has the same two-int shape as grupos_prohib. Because both classes carry an idGrupo, callers
	/// can match rows of the two tables by comparing that value; no mapping links them.
	/// </summary>
	[ActiveRecord("GruposChupitos")]
	public class GruposChupitos : ActiveRecordBase<GruposChupitos>
	{
		#region Properties
		#region idArticulo
		private int _idArticulo;
		[Property]
		public int idArticulo
		{
			get { return _idArticulo; }
			set { _idArticulo = value; }
		}
		#endregion
		
		#region idGrupo
		private int _idGrupo;
		[Property]
		public int idGrupo
		{
			get { return _idGrupo; }
			set { _idGrupo = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Describes rows by PV, DiaSemana and an hour range, all held as plain ints. The setters
	/// accept any int, so nothing here keeps DiaSemana within a week or HoraFin after HoraInicio.
	/// Code that picks the row for a given moment must apply those checks, and it must also handle
	/// ranges that would wrap past midnight.
	/// </summary>
	[ActiveRecord("GrupoTarifasHoras")]
	public class GrupoTarifasHoras : ActiveRecordBase<GrupoTarifasHoras>
	{
		#region Properties
		#region PV
		private int _PV;
		[Property]
		public int PV
		{
			get { return _PV; }
			set { _PV = value; }
		}
		#endregion
		
		#region DiaSemana
		private int _DiaSemana;
		[Property]
		public int DiaSemana
		{
			get { return _DiaSemana; }
			set { _DiaSemana = value; }
		}
		#endregion
		
		#region HoraInicio
		/// <summary>
		/// HoraInicio and HoraFin are ints, not DateTime, so comparing them with a clock time needs
		/// a caller-side conversion. The unit and encoding of the int are not fixed by this class.
		/// </summary>
		private int _HoraInicio;
		[Property]
		public int HoraInicio
		{
			get { return _HoraInicio; }
			set { _HoraInicio = value; }
		}
		#endregion
		
		#region HoraFin
		private int _HoraFin;
		[Property]
		public int HoraFin
		{
			get { return _HoraFin; }
			set { _HoraFin = value; }
		}
		#endregion
		
		#region GrupoTarifa
		/// <summary>
		/// GrupoTarifa is the only nullable column here. A NULL in the database loads as a value
		/// with HasValue false, and reading .Value on it throws InvalidOperationException, so
		/// callers should test HasValue or use GetValueOrDefault().
		/// </summary>
		private Nullable<int> _GrupoTarifa;
		[Property]
		public Nullable<int> GrupoTarifa
		{
			get { return _GrupoTarifa; }
			set { _GrupoTarifa = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Has the same day-plus-hour-range shape as GrupoTarifasHoras, but rows are scoped by idSala,
	/// and the start is named HoraIni rather than HoraInicio. Code written against one class cannot
	/// reuse the other's property names.
	/// </summary>
	[ActiveRecord("HappyHour")]
	public class HappyHour : ActiveRecordBase<HappyHour>
	{
		#region Properties
		#region idSala
		private int _idSala;
		[Property]
		public int idSala
		{
			get { return _idSala; }
			set { _idSala = value; }
		}
		#endregion
		
		#region DiaSemana
		private int _DiaSemana;
		[Property]
		public int DiaSemana
		{
			get { return _DiaSemana; }
			set { _DiaSemana = value; }
		}
		#endregion
		
		#region HoraIni
		/// <summary>
		/// Like HoraFin, HoraIni is a plain int with no range check; an unset value is 0, the same
		/// as an explicit 0.
		/// </summary>
		private int _HoraIni;
		[Property]
		public int HoraIni
		{
			get { return _HoraIni; }
			set { _HoraIni = value; }
		}
		#endregion
		
		#region HoraFin
		private int _HoraFin;
		[Property]
		public int HoraFin
		{
			get { return _HoraFin; }
			set { _HoraFin = value; }
		}
		#endregion
		
		#region Activar
		/// <summary>
		/// Activar has three states: null, 0 or another int. Lifted comparisons on a null value
		/// return false, so for null Activar both Activar == 1 and Activar != 1 ... == true style
		/// tests behave unevenly. Example: Activar == 1 is false and Activar == 0 is also false
		/// when Activar is null.
		/// </summary>
		private Nullable<int> _Activar;
		[Property]
		public Nullable<int> Activar
		{
			get { return _Activar; }
			set { _Activar = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Holds a quantity for a line identified by idTicket, idTPV and idLinea. lincobros and
	/// linticket_proximidad use the same three names, so callers can match rows across those tables
	/// on that triple.
	/// </summary>
	[ActiveRecord("HappyHour_Pagos")]
	public class HappyHour_Pagos : ActiveRecordBase<HappyHour_Pagos>
	{
		#region Properties
		#region idTicket
		private int _idTicket;
		[Property]
		public int idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region idLinea
		private int _idLinea;
		[Property]
		public int idLinea
		{
			get { return _idLinea; }
			set { _idLinea = value; }
		}
		#endregion
		
		#region Cantidad
		/// <summary>
		/// Cantidad is Nullable&lt;int&gt;, and lifted arithmetic propagates null. For example, 3 +
		/// null gives null, so a total built with + over these rows becomes null as soon as one row
		/// lacks a value; summing with GetValueOrDefault() treats the missing value as 0 and yields
		/// 3.
		/// </summary>
		private Nullable<int> _Cantidad;
		[Property]
		public Nullable<int> Cantidad
		{
			get { return _Cantidad; }
			set { _Cantidad = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Has one row per article per ticket, with a price and several int status columns. It carries
	/// two ticket references: the always-present idTicket and idTPV ints, and the nullable
	/// idTicketCobro and idTPVCobro pair.
	/// </summary>
	[ActiveRecord("HappyHour_Tickets")]
	public class HappyHour_Tickets : ActiveRecordBase<HappyHour_Tickets>
	{
		#region Properties
		#region idRegistro
		private int _idRegistro;
		[Property]
		public int idRegistro
		{
			get { return _idRegistro; }
			set { _idRegistro = value; }
		}
		#endregion
		
		#region idArticulo
		private int _idArticulo;
		[Property]
		public int idArticulo
		{
			get { return _idArticulo; }
			set { _idArticulo = value; }
		}
		#endregion
		
		#region Precio
		/// <summary>
		/// Precio is a decimal, so sums of prices keep exact base-10 digits: 0.10m + 0.20m equals
		/// 0.30m, which double arithmetic does not guarantee.
		/// </summary>
		private decimal _Precio;
		[Property]
		public decimal Precio
		{
			get { return _Precio; }
			set { _Precio = value; }
		}
		#endregion
		
		#region idTicket
		private int _idTicket;
		[Property]
		public int idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region Servido
		/// <summary>
		/// Servido is an int rather than a bool, and the setter accepts any value. Code that treats
		/// it as a flag decides for itself how values other than 0 and 1 are read.
		/// </summary>
		private int _Servido;
		[Property]
		public int Servido
		{
			get { return _Servido; }
			set { _Servido = value; }
		}
		#endregion
		
		#region idTicketCobro
		/// <summary>
		/// While idTicketCobro and idTPVCobro stay null, the row has only its first ticket
		/// reference. The nullable types let "not set" differ from 0, which the non-nullable
		/// idTicket cannot express.
		/// </summary>
		private Nullable<int> _idTicketCobro;
		[Property]
		public Nullable<int> idTicketCobro
		{
			get { return _idTicketCobro; }
			set { _idTicketCobro = value; }
		}
		#endregion
		
		#region idTPVCobro
		private Nullable<int> _idTPVCobro;
		[Property]
		public Nullable<int> idTPVCobro
		{
			get { return _idTPVCobro; }
			set { _idTPVCobro = value; }
		}
		#endregion
		
		#region TicketImpreso
		private Nullable<int> _TicketImpreso;
		[Property]
		public Nullable<int> TicketImpreso
		{
			get { return _TicketImpreso; }
			set { _TicketImpreso = value; }
		}
		#endregion
		
		#region Promotor
		/// <summary>
		/// Promotor and TicketImpreso are nullable, so new objects save NULL for them unless a
		/// caller sets a value.
		/// </summary>
		private Nullable<int> _Promotor;
		[Property]
		public Nullable<int> Promotor
		{
			get { return _Promotor; }
			set { _Promotor = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Describes rows by idSala and an int hour range, with an idSeccion and an optional Cantidad.
	/// No check ties HoraFin to HoraInicio.
	/// </summary>
	[ActiveRecord("HorCamarero")]
	public class HorCamarero : ActiveRecordBase<HorCamarero>
	{
		#region Properties
		#region idSala
		private int _idSala;
		[Property]
		public int idSala
		{
			get { return _idSala; }
			set { _idSala = value; }
		}
		#endregion
		
		#region HoraInicio
		private int _HoraInicio;
		[Property]
		public int HoraInicio
		{
			get { return _HoraInicio; }
			set { _HoraInicio = value; }
		}
		#endregion
		
		#region HoraFin
		private int _HoraFin;
		[Property]
		public int HoraFin
		{
			get { return _HoraFin; }
			set { _HoraFin = value; }
		}
		#endregion
		
		#region idSeccion
		private int _idSeccion;
		[Property]
		public int idSeccion
		{
			get { return _idSeccion; }
			set { _idSeccion = value; }
		}
		#endregion
		
		#region Cantidad
		/// <summary>
		/// Cantidad is nullable, unlike the int ids beside it. A row saved without a quantity keeps
		/// NULL rather than 0.
		/// </summary>
		private Nullable<int> _Cantidad;
		[Property]
		public Nullable<int> Cantidad
		{
			get { return _Cantidad; }
			set { _Cantidad = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Holds a Traduccion string for each combination of Idioma, Formulario, Objeto and Indice. No
	/// rule here prevents two rows with the same combination, so a lookup can return more than one
	/// match.
	/// </summary>
	[ActiveRecord("Idiomas")]
	public class Idiomas : ActiveRecordBase<Idiomas>
	{
		#region Properties
		#region Idioma
		private int _Idioma;
		[Property]
		public int Idioma
		{
			get { return _Idioma; }
			set { _Idioma = value; }
		}
		#endregion
		
		#region Formulario
		/// <summary>
		/// Reference-type properties start as null, not with any default text. An object saved
		/// without setting Formulario, Objeto or Traduccion passes null to those columns.
		/// </summary>
		private string _Formulario;
		[Property]
		public string Formulario
		{
			get { return _Formulario; }
			set { _Formulario = value; }
		}
		#endregion
		
		#region Objeto
		private string _Objeto;
		[Property]
		public string Objeto
		{
			get { return _Objeto; }
			set { _Objeto = value; }
		}
		#endregion
		
		#region Indice
		/// <summary>
		/// Indice defaults to 0, so an unset Indice cannot be told apart from one explicitly set to
		/// 0.
		/// </summary>
		private int _Indice;
		[Property]
		public int Indice
		{
			get { return _Indice; }
			set { _Indice = value; }
		}
		#endregion
		
		#region Traduccion
		private string _Traduccion;
		[Property]
		public string Traduccion
		{
			get { return _Traduccion; }
			set { _Traduccion = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Has a shape close to Idiomas but describes rows by idioma and text instead of a form, object
	/// and index. The property names differ from those in Idiomas, so queries that name properties
	/// must use the names of this class.
	/// </summary>
	[ActiveRecord("idiomes")]
	public class idiomes : ActiveRecordBase<idiomes>
	{
		#region Properties
		#region idioma
		private int _idioma;
		[Property]
		public int idioma
		{
			get { return _idioma; }
			set { _idioma = value; }
		}
		#endregion
		
		#region text
		private string _text;
		[Property]
		public string text
		{
			get { return _text; }
			set { _text = value; }
		}
		#endregion
		
		#region traduccion
		private string _traduccion;
		[Property]
		public string traduccion
		{
			get { return _traduccion; }
			set { _traduccion = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Only nombre_image and nombre_cliente are reference types; every other column is nullable.
	/// The date and time are kept as two separate Nullable&lt;DateTime&gt; values, so a caller
	/// combines them. For example, fecha.Value.Date + hora.Value.TimeOfDay turns a date of day D
	/// and a time of 14:05 into D at 14:05.
	/// </summary>
	[ActiveRecord("imagenes_escaner")]
	public class imagenes_escaner : ActiveRecordBase<imagenes_escaner>
	{
		#region Properties
		#region nombre_imagen
		private string _nombre_imagen;
		[Property]
		public string nombre_imagen
		{
			get { return _nombre_imagen; }
			set { _nombre_imagen = value; }
		}
		#endregion
		
		#region fecha
		private Nullable<DateTime> _fecha;
		[Property]
		public Nullable<DateTime> fecha
		{
			get { return _fecha; }
			set { _fecha = value; }
		}
		#endregion
		
		#region hora
		private Nullable<DateTime> _hora;
		[Property]
		public Nullable<DateTime> hora
		{
			get { return _hora; }
			set { _hora = value; }
		}
		#endregion
		
		#region idTPVTicket
		/// <summary>
		/// idTPVTicket and idTicket are both nullable here, whereas the other classes hold idTPV
		/// and idTicket as plain ints. Matching against those classes must skip rows where either
		/// value is null.
		/// </summary>
		private Nullable<int> _idTPVTicket;
		[Property]
		public Nullable<int> idTPVTicket
		{
			get { return _idTPVTicket; }
			set { _idTPVTicket = value; }
		}
		#endregion
		
		#region idTicket
		private Nullable<int> _idTicket;
		[Property]
		public Nullable<int> idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region idCliente
		private Nullable<int> _idCliente;
		[Property]
		public Nullable<int> idCliente
		{
			get { return _idCliente; }
			set { _idCliente = value; }
		}
		#endregion
		
		#region idCamarero
		private Nullable<int> _idCamarero;
		[Property]
		public Nullable<int> idCamarero
		{
			get { return _idCamarero; }
			set { _idCamarero = value; }
		}
		#endregion
		
		#region enviado
		/// <summary>
		/// enviado is Nullable&lt;int&gt;, as in impresion_z and lleg_sal. Rows saved without it
		/// hold NULL rather than 0.
		/// </summary>
		private Nullable<int> _enviado;
		[Property]
		public Nullable<int> enviado
		{
			get { return _enviado; }
			set { _enviado = value; }
		}
		#endregion
		
		#region nombre_cliente
		private string _nombre_cliente;
		[Property]
		public string nombre_cliente
		{
			get { return _nombre_cliente; }
			set { _nombre_cliente = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Stores a texto for each ticket, described by idEmpresa, idRestaurante, idTPV and idTicket.
	/// All four ids are plain ints that default to 0 on a new object.
	/// </summary>
	[ActiveRecord("impresion_ticket")]
	public class impresion_ticket : ActiveRecordBase<impresion_ticket>
	{
		#region Properties
		#region idEmpresa
		private int _idEmpresa;
		[Property]
		public int idEmpresa
		{
			get { return _idEmpresa; }
			set { _idEmpresa = value; }
		}
		#endregion
		
		#region idRestaurante
		private int _idRestaurante;
		[Property]
		public int idRestaurante
		{
			get { return _idRestaurante; }
			set { _idRestaurante = value; }
		}
		#endregion
		
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region idTicket
		private int _idTicket;
		[Property]
		public int idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region texto
		/// <summary>
		/// The class places no length limit on texto, so any size limit comes only from the
		/// database column.
		/// </summary>
		private string _texto;
		[Property]
		public string texto
		{
			get { return _texto; }
			set { _texto = value; }
		}
		#endregion
		
		#region fecha_impresion
		/// <summary>
		/// fecha_impresion is nullable; it holds null until a caller assigns a date.
		/// </summary>
		private Nullable<DateTime> _fecha_impresion;
		[Property]
		public Nullable<DateTime> fecha_impresion
		{
			get { return _fecha_impresion; }
			set { _fecha_impresion = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Stores a texto for each idTPV and idZ, with a nullable enviado, fecha and sesion. Only idTPV
	/// and idZ always carry a value.
	/// </summary>
	[ActiveRecord("impresion_z")]
	public class impresion_z : ActiveRecordBase<impresion_z>
	{
		#region Properties
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region idZ
		private int _idZ;
		[Property]
		public int idZ
		{
			get { return _idZ; }
			set { _idZ = value; }
		}
		#endregion
		
		#region texto
		private string _texto;
		[Property]
		public string texto
		{
			get { return _texto; }
			set { _texto = value; }
		}
		#endregion
		
		#region fecha_impresion
		private Nullable<DateTime> _fecha_impresion;
		[Property]
		public Nullable<DateTime> fecha_impresion
		{
			get { return _fecha_impresion; }
			set { _fecha_impresion = value; }
		}
		#endregion
		
		#region enviado
		/// <summary>
		/// Here enviado is Nullable&lt;int&gt;, while LimStock_PteEnviar uses a non-nullable
		/// Enviado. A same-named flag can therefore be null in some tables but is always a number
		/// in others.
		/// </summary>
		private Nullable<int> _enviado;
		[Property]
		public Nullable<int> enviado
		{
			get { return _enviado; }
			set { _enviado = value; }
		}
		#endregion
		
		#region fecha
		private Nullable<DateTime> _fecha;
		[Property]
		public Nullable<DateTime> fecha
		{
			get { return _fecha; }
			set { _fecha = value; }
		}
		#endregion
		
		#region sesion
		private Nullable<int> _sesion;
		[Property]
		public Nullable<int> sesion
		{
			get { return _sesion; }
			set { _sesion = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Describes printers by idImpresora, with an optional NumTickets, Descripcion and
	/// TipoImpresora.
	/// </summary>
	[ActiveRecord("Impresoras")]
	public class Impresoras : ActiveRecordBase<Impresoras>
	{
		#region Properties
		#region idImpresora
		private int _idImpresora;
		[Property]
		public int idImpresora
		{
			get { return _idImpresora; }
			set { _idImpresora = value; }
		}
		#endregion
		
		#region NumTickets
		/// <summary>
		/// NumTickets is nullable, so a caller reading it as a count should use GetValueOrDefault()
		/// or test HasValue first.
		/// </summary>
		private Nullable<int> _NumTickets;
		[Property]
		public Nullable<int> NumTickets
		{
			get { return _NumTickets; }
			set { _NumTickets = value; }
		}
		#endregion
		
		#region Descripcion
		private string _Descripcion;
		[Property]
		public string Descripcion
		{
			get { return _Descripcion; }
			set { _Descripcion = value; }
		}
		#endregion
		
		#region TipoImpresora
		private Nullable<int> _TipoImpresora;
		[Property]
		public Nullable<int> TipoImpresora
		{
			get { return _TipoImpresora; }
			set { _TipoImpresora = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// The property names are upper case and are used as column names, because [Property] names no
	/// column. Renaming a property here therefore changes the column it maps to.
	/// </summary>
	[ActiveRecord("inicio_dia")]
	public class inicio_dia : ActiveRecordBase<inicio_dia>
	{
		#region Properties
		#region COD_TRANSACC
		private int _COD_TRANSACC;
		[Property]
		public int COD_TRANSACC
		{
			get { return _COD_TRANSACC; }
			set { _COD_TRANSACC = value; }
		}
		#endregion
		
		#region FECHA_REAL
		/// <summary>
		/// FECHA_REAL is a nullable DateTime, while HORA_REAL is a string, so the time is kept as
		/// text and callers must parse it themselves. FECHA_CONTABLE is non-nullable and reads
		/// DateTime.MinValue until it is set.
		/// </summary>
		private Nullable<DateTime> _FECHA_REAL;
		[Property]
		public Nullable<DateTime> FECHA_REAL
		{
			get { return _FECHA_REAL; }
			set { _FECHA_REAL = value; }
		}
		#endregion
		
		#region HORA_REAL
		private string _HORA_REAL;
		[Property]
		public string HORA_REAL
		{
			get { return _HORA_REAL; }
			set { _HORA_REAL = value; }
		}
		#endregion
		
		#region CD_OP
		private int _CD_OP;
		[Property]
		public int CD_OP
		{
			get { return _CD_OP; }
			set { _CD_OP = value; }
		}
		#endregion
		
		#region FECHA_CONTABLE
		private DateTime _FECHA_CONTABLE;
		[Property]
		public DateTime FECHA_CONTABLE
		{
			get { return _FECHA_CONTABLE; }
			set { _FECHA_CONTABLE = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Every column here is non-nullable. A new object's ints start at 0 and Fecha starts at
	/// DateTime.MinValue, and those values are what Save writes unless a caller sets them first.
	/// </summary>
	[ActiveRecord("LimStock_PteEnviar")]
	public class LimStock_PteEnviar : ActiveRecordBase<LimStock_PteEnviar>
	{
		#region Properties
		#region idRegistro
		private int _idRegistro;
		[Property]
		public int idRegistro
		{
			get { return _idRegistro; }
			set { _idRegistro = value; }
		}
		#endregion
		
		#region Enviado
		private int _Enviado;
		[Property]
		public int Enviado
		{
			get { return _Enviado; }
			set { _Enviado = value; }
		}
		#endregion
		
		#region idArticulo
		private int _idArticulo;
		[Property]
		public int idArticulo
		{
			get { return _idArticulo; }
			set { _idArticulo = value; }
		}
		#endregion
		
		#region Fecha
		/// <summary>
		/// Fecha cannot be null, so "no date" can only be shown by the DateTime.MinValue default.
		/// </summary>
		private DateTime _Fecha;
		[Property]
		public DateTime Fecha
		{
			get { return _Fecha; }
			set { _Fecha = value; }
		}
		#endregion
		
		#region idSesion
		private int _idSesion;
		[Property]
		public int idSesion
		{
			get { return _idSesion; }
			set { _idSesion = value; }
		}
		#endregion
		
		#region Cantidad
		/// <summary>
		/// Cantidad is an int here, while lincobros and maeart_lote_componentes use nullable
		/// decimals. Moving quantities between these tables needs explicit conversion, and
		/// fractions are lost in this column.
		/// </summary>
		private int _Cantidad;
		[Property]
		public int Cantidad
		{
			get { return _Cantidad; }
			set { _Cantidad = value; }
		}
		#endregion
		
		#region Tipo
		private int _Tipo;
		[Property]
		public int Tipo
		{
			get { return _Tipo; }
			set { _Tipo = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Describes a line by idRegistro, idTicket, idSubTicket, idTPV and idLinea, with an optional
	/// decimal Cantidad. idSubTicket is what lets a single ticket line be split across several
	/// rows.
	/// </summary>
	[ActiveRecord("lincobros")]
	public class lincobros : ActiveRecordBase<lincobros>
	{
		#region Properties
		#region idRegistro
		private int _idRegistro;
		[Property]
		public int idRegistro
		{
			get { return _idRegistro; }
			set { _idRegistro = value; }
		}
		#endregion
		
		#region idTicket
		private int _idTicket;
		[Property]
		public int idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region idSubTicket
		private int _idSubTicket;
		[Property]
		public int idSubTicket
		{
			get { return _idSubTicket; }
			set { _idSubTicket = value; }
		}
		#endregion
		
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region idLinea
		private int _idLinea;
		[Property]
		public int idLinea
		{
			get { return _idLinea; }
			set { _idLinea = value; }
		}
		#endregion
		
		#region Cantidad
		/// <summary>
		/// Cantidad is Nullable&lt;decimal&gt;, so fractional amounts such as 0.5m are kept
		/// exactly. A null Cantidad makes any lifted sum that includes it null.
		/// </summary>
		private Nullable<decimal> _Cantidad;
		[Property]
		public Nullable<decimal> Cantidad
		{
			get { return _Cantidad; }
			set { _Cantidad = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Records a change to a ticket line, located by idLinea, idTicket and idTPV, with a generic
	/// article id, a Tipo string and an optional price increase.
	/// </summary>
	[ActiveRecord("linModArticulos")]
	public class linModArticulos : ActiveRecordBase<linModArticulos>
	{
		#region Properties
		#region idLinea
		private int _idLinea;
		[Property]
		public int idLinea
		{
			get { return _idLinea; }
			set { _idLinea = value; }
		}
		#endregion
		
		#region idTicket
		private int _idTicket;
		[Property]
		public int idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region idArticuloGenerico
		private int _idArticuloGenerico;
		[Property]
		public int idArticuloGenerico
		{
			get { return _idArticuloGenerico; }
			set { _idArticuloGenerico = value; }
		}
		#endregion
		
		#region idRegistro
		private int _idRegistro;
		[Property]
		public int idRegistro
		{
			get { return _idRegistro; }
			set { _idRegistro = value; }
		}
		#endregion
		
		#region Tipo
		/// <summary>
		/// Tipo is a free string; the class accepts any text, including null.
		/// </summary>
		private string _Tipo;
		[Property]
		public string Tipo
		{
			get { return _Tipo; }
			set { _Tipo = value; }
		}
		#endregion
		
		#region aumentoprecio
		/// <summary>
		/// aumentoprecio is Nullable&lt;decimal&gt;. For example, 2.00m + aumentoprecio is null
		/// when no increase is stored, while 2.00m + aumentoprecio.GetValueOrDefault() gives 2.00m.
		/// </summary>
		private Nullable<decimal> _aumentoprecio;
		[Property]
		public Nullable<decimal> aumentoprecio
		{
			get { return _aumentoprecio; }
			set { _aumentoprecio = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Links a ticket line, located by idTPV, idTicket and idLinea, to a TarjProximidad string. It
	/// also keeps a Fecha, an idSesion, an Entregado string and an optional HoraEntrega.
	/// </summary>
	[ActiveRecord("linticket_proximidad")]
	public class linticket_proximidad : ActiveRecordBase<linticket_proximidad>
	{
		#region Properties
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region idTicket
		private int _idTicket;
		[Property]
		public int idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region idLinea
		private int _idLinea;
		[Property]
		public int idLinea
		{
			get { return _idLinea; }
			set { _idLinea = value; }
		}
		#endregion
		
		#region TarjProximidad
		private string _TarjProximidad;
		[Property]
		public string TarjProximidad
		{
			get { return _TarjProximidad; }
			set { _TarjProximidad = value; }
		}
		#endregion
		
		#region Fecha
		private DateTime _Fecha;
		[Property]
		public DateTime Fecha
		{
			get { return _Fecha; }
			set { _Fecha = value; }
		}
		#endregion
		
		#region idSesion
		private int _idSesion;
		[Property]
		public int idSesion
		{
			get { return _idSesion; }
			set { _idSesion = value; }
		}
		#endregion
		
		#region Entregado
		/// <summary>
		/// Entregado is a string rather than a bool, and HoraEntrega can stay null. Nothing here
		/// keeps the two consistent with each other.
		/// </summary>
		private string _Entregado;
		[Property]
		public string Entregado
		{
			get { return _Entregado; }
			set { _Entregado = value; }
		}
		#endregion
		
		#region HoraEntrega
		private Nullable<DateTime> _HoraEntrega;
		[Property]
		public Nullable<DateTime> HoraEntrega
		{
			get { return _HoraEntrega; }
			set { _HoraEntrega = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Tracks timing for a ticket line, using nullable start, end and last-notice times, an Abierto
	/// string and an optional UnidTiempoFact count.
	/// </summary>
	[ActiveRecord("linticket_tiempo")]
	public class linticket_tiempo : ActiveRecordBase<linticket_tiempo>
	{
		#region Properties
		#region idTPV
		private int _idTPV;
		[Property]
		public int idTPV
		{
			get { return _idTPV; }
			set { _idTPV = value; }
		}
		#endregion
		
		#region idTicket
		private int _idTicket;
		[Property]
		public int idTicket
		{
			get { return _idTicket; }
			set { _idTicket = value; }
		}
		#endregion
		
		#region idLinea
		/// <summary>
		/// idLinea is a string here, unlike the int idLinea in linticket_proximidad and lincobros.
		/// Matching rows across these tables needs a conversion, and a string that is not numeric
		/// will not parse.
		/// </summary>
		private string _idLinea;
		[Property]
		public string idLinea
		{
			get { return _idLinea; }
			set { _idLinea = value; }
		}
		#endregion
		
		#region idArticulo
		private Nullable<int> _idArticulo;
		[Property]
		public Nullable<int> idArticulo
		{
			get { return _idArticulo; }
			set { _idArticulo = value; }
		}
		#endregion
		
		#region Abierto
		private string _Abierto;
		[Property]
		public string Abierto
		{
			get { return _Abierto; }
			set { _Abierto = value; }
		}
		#endregion
		
		#region HoraInicio
		/// <summary>
		/// HoraInicio and HoraFin are Nullable&lt;DateTime&gt;, so HoraFin - HoraInicio gives a
		/// nullable TimeSpan. For example, 10:00 to 11:30 gives 01:30:00, but the result is null
		/// while HoraFin is unset.
		/// </summary>
		private Nullable<DateTime> _HoraInicio;
		[Property]
		public Nullable<DateTime> HoraInicio
		{
			get { return _HoraInicio; }
			set { _HoraInicio = value; }
		}
		#endregion
		
		#region HoraFin
		private Nullable<DateTime> _HoraFin;
		[Property]
		public Nullable<DateTime> HoraFin
		{
			get { return _HoraFin; }
			set { _HoraFin = value; }
		}
		#endregion
		
		#region UnidTiempoFact
		/// <summary>
		/// UnidTiempoFact is a nullable int that no code here derives from the times above. Any
		/// calculation that links them is left to callers.
		/// </summary>
		private Nullable<int> _UnidTiempoFact;
		[Property]
		public Nullable<int> UnidTiempoFact
		{
			get { return _UnidTiempoFact; }
			set { _UnidTiempoFact = value; }
		}
		#endregion
		
		#region HoraUltimoAviso
		private Nullable<DateTime> _HoraUltimoAviso;
		[Property]
		public Nullable<DateTime> HoraUltimoAviso
		{
			get { return _HoraUltimoAviso; }
			set { _HoraUltimoAviso = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Records a camarero's arrival and departure for each empresa, restaurante and fecha, with
	/// optional fec_actual_lleg and fec_actual_sal timestamps and an enviado marker.
	/// </summary>
	[ActiveRecord("lleg_sal")]
	public class lleg_sal : ActiveRecordBase<lleg_sal>
	{
		#region Properties
		#region empresa
		private int _empresa;
		[Property]
		public int empresa
		{
			get { return _empresa; }
			set { _empresa = value; }
		}
		#endregion
		
		#region restaurante
		private int _restaurante;
		[Property]
		public int restaurante
		{
			get { return _restaurante; }
			set { _restaurante = value; }
		}
		#endregion
		
		#region camarero
		private int _camarero;
		[Property]
		public int camarero
		{
			get { return _camarero; }
			set { _camarero = value; }
		}
		#endregion
		
		#region fecha
		private DateTime _fecha;
		[Property]
		public DateTime fecha
		{
			get { return _fecha; }
			set { _fecha = value; }
		}
		#endregion
		
		#region hora_llegada
		/// <summary>
		/// hora_llegada and hora_salida are non-nullable, so a departure not yet known cannot be
		/// null and reads DateTime.MinValue until it is set. The fec_actual_* columns, by contrast,
		/// can be null.
		/// </summary>
		private DateTime _hora_llegada;
		[Property]
		public DateTime hora_llegada
		{
			get { return _hora_llegada; }
			set { _hora_llegada = value; }
		}
		#endregion
		
		#region hora_salida
		private DateTime _hora_salida;
		[Property]
		public DateTime hora_salida
		{
			get { return _hora_salida; }
			set { _hora_salida = value; }
		}
		#endregion
		
		#region fec_actual_lleg
		private Nullable<DateTime> _fec_actual_lleg;
		[Property]
		public Nullable<DateTime> fec_actual_lleg
		{
			get { return _fec_actual_lleg; }
			set { _fec_actual_lleg = value; }
		}
		#endregion
		
		#region fec_actual_sal
		private Nullable<DateTime> _fec_actual_sal;
		[Property]
		public Nullable<DateTime> fec_actual_sal
		{
			get { return _fec_actual_sal; }
			set { _fec_actual_sal = value; }
		}
		#endregion
		
		#region enviado
		private Nullable<int> _enviado;
		[Property]
		public Nullable<int> enviado
		{
			get { return _enviado; }
			set { _enviado = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Pairs idArticulo with idArticuloAsociado and an optional cantidad. Nothing stops an article
	/// from listing itself as its own associated article.
	/// </summary>
	[ActiveRecord("maeart_lote_componentes")]
	public class maeart_lote_componentes : ActiveRecordBase<maeart_lote_componentes>
	{
		#region Properties
		#region idArticulo
		private int _idArticulo;
		[Property]
		public int idArticulo
		{
			get { return _idArticulo; }
			set { _idArticulo = value; }
		}
		#endregion
		
		#region idArticuloAsociado
		private int _idArticuloAsociado;
		[Property]
		public int idArticuloAsociado
		{
			get { return _idArticuloAsociado; }
			set { _idArticuloAsociado = value; }
		}
		#endregion
		
		#region cantidad
		/// <summary>
		/// cantidad is a nullable decimal, so fractional amounts stay exact. For example, 2.5m per
		/// unit times 4 units gives 10.0m; if cantidad is null, the lifted product is null.
		/// </summary>
		private Nullable<decimal> _cantidad;
		[Property]
		public Nullable<decimal> cantidad
		{
			get { return _cantidad; }
			set { _cantidad = value; }
		}
		#endregion
		#endregion
	}
}
namespace Lantavia.fo.TablasNoImplementadas
{
	/// <summary>
	/// Describes rows by an int codigo with string Nombre, Tipo and pago_oficina columns. Every
	/// string property starts as null.
	/// </summary>
	[ActiveRecord("maecongas")]
	public class maecongas : ActiveRecordBase<maecongas>
	{
		#region Properties
		#region codigo
		private int _codigo;
		[Property]
		public int codigo
		{
			get { return _codigo; }
			set { _codigo = value; }
		}
		#endregion
		
		#region Nombre
		private string _Nombre;
		[Property]
		public string Nombre
		{
			get { return _Nombre; }
			set { _Nombre = value; }
		}
		#endregion
		
		#region Tipo
		private string _Tipo;
		[Property]
		public string Tipo
		{
			get { return _Tipo; }
			set { _Tipo = value; }
		}
		#endregion
		
		#region pago_oficina
		/// <summary>
		/// pago_oficina is a string rather than a bool, so it accepts any text. Callers compare it
		/// against whatever values the table stores.
		/// </summary>
		private string _pago_oficina;
		[Property]
		public string pago_oficina
		{
			get { return _pago_oficina; }
			set { _pago_oficina = value; }
		}
		#endregion
		#endregion
	}
}
