/*
 * Maps the front office's lookup, terminal, card-transaction, seller, VIP and configuration tables
 * to Castle ActiveRecord classes. Each class derives from ActiveRecordBase of itself, which
 * supplies static finders and instance save and delete. Every column is a private field exposed
 * through a property tagged [Property], so the column name is the property name unless the
 * attribute names another. No relations are declared between the classes, so rows are linked only
 * by matching id values in queries. The classes work only after ActiveRecord has been initialised
 * with these types.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
	#region TiposCamareros
	/// <summary>
	/// Clase TiposCamareros para el mapeo con la tabla TiposCamareros
	/// </summary>
	[ActiveRecord("TiposCamareros")]
	public class TiposCamareros : ActiveRecordBase<TiposCamareros>
	{
		#region Variables Privadas
		/// <summary>
		/// Backing fields hold the values NHibernate loads and writes through the public
		/// properties; the int field starts at 0 and the strings at null on a new instance until
		/// assigned.
		/// </summary>
		private int _idTipoCamarero;
		private string _Descripcion;
		private string _Fichero;
		private string _MostrarFront;
		private string _ImprimirTicketGtoPersonal;
		#endregion

		#region Propiedades
		/// <summary>
		/// With no column name given, [Property] binds idTipoCamarero to a column of the same name,
		/// as every unnamed [Property] in this file does.
		/// </summary>
		[Property]
		public int idTipoCamarero { set { _idTipoCamarero = value; } get { return _idTipoCamarero; }}
		
		[Property]
		public string Descripcion { set { _Descripcion = value; } get { return _Descripcion; }}
		
		[Property]
		public string Fichero { set { _Fichero = value; } get { return _Fichero; }}
		
		/// <summary>
		/// MostrarFront is a string, so whatever flag values the column holds pass through
		/// unchanged; nothing here converts them to bool.
		/// </summary>
		[Property]
		public string MostrarFront { set { _MostrarFront = value; } get { return _MostrarFront; }}

		/// <summary>
		/// Kept as a string like MostrarFront; a NULL column loads as null, so callers comparing
		/// the value need to handle null as well as the stored flags.
		/// </summary>
		[Property] 
		public string ImprimirTicketGtoPersonal { get { return _ImprimirTicketGtoPersonal; } set { _ImprimirTicketGtoPersonal = value; } }

		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public TiposCamareros()
		{
			
		}
		#endregion
	}
	#endregion


	#region TiposReposicion

    /// <summary>
    /// Clase TiposReposicion para el mapeo con la tabla TiposReposicion
    /// </summary>
    [ActiveRecord("TiposReposicion")]
    public class TiposReposicion : ActiveRecordBase<TiposReposicion>
    {
        #region Variables Privadas

        /// <summary>
        /// Only two columns; a new instance has idTipo 0 and Nombre null until they are assigned.
        /// </summary>
        private int _idTipo;
        private string _Nombre;

        #endregion

        #region Propiedades

        [Property]
        public int idTipo
        {
            set { _idTipo = value; }
            get { return _idTipo; }
        }

        [Property]
        public string Nombre
        {
            set { _Nombre = value; }
            get { return _Nombre; }
        }

        #endregion

        #region Constructores

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public TiposReposicion()
        {

        }

        #endregion
    }

	#endregion

	#region Tmp_Totales
	/// <summary>
	/// Clase Tmp_Totales para el mapeo con la tabla Tmp_Totales
	/// </summary>
	[ActiveRecord("Tmp_Totales")]
	public class Tmp_Totales : ActiveRecordBase<Tmp_Totales>
	{
		#region Variables Privadas
		/// <summary>
		/// idProceso is a non-nullable Guid, so every saved row carries a value in that column,
		/// never NULL.
		/// </summary>
		private System.Guid _idProceso;
		private int _RegistroReal;
		private int _Tippag;
		private int _Divisa;
		/// <summary>
		/// imp_real is the only nullable column of the class; a NULL amount loads as null rather
		/// than 0, so sums over it have to choose how to treat missing values.
		/// </summary>
		private decimal? _imp_real;
		#endregion

		#region Propiedades
		[Property]
		public System.Guid idProceso { set { _idProceso = value; } get { return _idProceso; }}
		
		[Property]
		public int RegistroReal { set { _RegistroReal = value; } get { return _RegistroReal; }}
		
		/// <summary>
		/// Tippag and Divisa are plain int codes; the mapping adds no lookup, so they are just
		/// numbers to this class.
		/// </summary>
		[Property]
		public int Tippag { set { _Tippag = value; } get { return _Tippag; }}
		
		[Property]
        public int Divisa { set { _Divisa = value; } get { return _Divisa; } }

        [Property]
        public decimal? imp_real { get { return _imp_real; } set { _imp_real = value; } }
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public Tmp_Totales()
		{
			
		}
		#endregion
	}
	#endregion

	#region TPVs
	/// <summary>
	/// Clase TPVs para el mapeo con la tabla TPVs
	/// </summary>
	[ActiveRecord("TPVs")]
	public class TPVs : ActiveRecordBase<TPVs>
	{
		#region Variables Privadas
		/// <summary>
		/// idTPV is the same column name used in transacciones_tpv_pc, its text lines and
		/// vip_copas_gratis_ticket; none of these is mapped as a relation to this class.
		/// </summary>
		private int _idTPV;
		private string _Nombre;
		private string _DireccionIP;
		/// <summary>
		/// serie_facturas is int?, so a terminal without a value reads as null rather than 0.
		/// </summary>
		private int? _serie_facturas;
		#endregion

		#region Propiedades
		[Property]
		public int idTPV { set { _idTPV = value; } get { return _idTPV; }}
		
		[Property]
		public string Nombre { set { _Nombre = value; } get { return _Nombre; }}
		
		/// <summary>
		/// DireccionIP is stored as free text; no address format is checked on load or save.
		/// </summary>
		[Property]
		public string DireccionIP { set { _DireccionIP = value; } get { return _DireccionIP; }}
		
		[Property]
        public int? serie_facturas { get { return _serie_facturas; } set { _serie_facturas = value; } }
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public TPVs()
		{
			
		}
		#endregion
	}
	#endregion

	#region transacciones_tpv_pc
	/// <summary>
	/// Clase transacciones_tpv_pc para el mapeo con la tabla transacciones_tpv_pc
	/// </summary>
	[ActiveRecord("transacciones_tpv_pc")]
	public class transacciones_tpv_pc : ActiveRecordBase<transacciones_tpv_pc>
	{
		#region Variables Privadas
		/// <summary>
		/// idTPV, idTicket and idTransaccion are the values that transacciones_tpv_pc_literales
		/// repeats to point back at a row here; nothing in the mapping enforces that link.
		/// </summary>
		private int _idTPV;
		private int _idTicket;
		private int _idTransaccion;
		private string _tarjeta;
		private string _caducidad;
		/// <summary>
		/// importe uses decimal?, so amounts keep exact base-10 values, and a NULL column loads as
		/// null.
		/// </summary>
		private decimal? _importe;
		private int? _terminal;
		private int? _pedido;
		/// <summary>
		/// fechaOperacion is a string while fechaTransaccion and horaTransaccion are DateTime?, so
		/// only the latter two are read as dates by the mapping.
		/// </summary>
		private string _fechaOperacion;
		private string _estado;
		private string _resultado;
		/// <summary>
		/// The response and error fields are all nullable value types or strings, so an instance
		/// can hold a row where no response values exist yet, with nulls in those columns.
		/// </summary>
		private int? _codigoRespuesta;
		private int? _pedidoBase;
		private string _descripcionError;
		private string _mensajeError;
		private string _codigoError;
		private int? _codigoErrorInterno;
		private string _descripcionErrorInterno;
		private string _comercio;
		private string _identificadorRTS;
		private string _tarjetaClienteRecibo;
		private string _tarjetaComercioRecibo;
		private DateTime? _fechaTransaccion;
		private DateTime? _horaTransaccion;
		/// <summary>
		/// entradaXML and respuestaXML hold whole documents as strings; the mapping sets no length,
		/// so how much fits depends on the column itself.
		/// </summary>
		private string _entradaXML;
		private string _respuestaXML;
		#endregion

		#region Propiedades
		/// <summary>
		/// The three ids are non-nullable and start at 0 on a new instance, so they have to be
		/// assigned before Save for the row to match its terminal and ticket.
		/// </summary>
		[Property]
		public int idTPV { set { _idTPV = value; } get { return _idTPV; }}
		
		[Property]
		public int idTicket { set { _idTicket = value; } get { return _idTicket; }}
		
		[Property]
		public int idTransaccion { set { _idTransaccion = value; } get { return _idTransaccion; }}
		
		[Property]
		public string tarjeta { set { _tarjeta = value; } get { return _tarjeta; }}

		[Property]
		public string caducidad { set { _caducidad = value; } get { return _caducidad; }}

		[Property]
		public decimal? importe { set { _importe = value; } get { return _importe; }}

		[Property]
        public int? terminal { get { return _terminal; } set { _terminal = value; } }

		[Property]
        public int? pedido { get { return _pedido; } set { _pedido = value; } }

		[Property]
        public string fechaOperacion { get { return _fechaOperacion; } set { _fechaOperacion = value; } }

		[Property]
		public string estado { set { _estado = value; } get { return _estado; }}

		[Property]
        public string resultado { get { return _resultado; } set { _resultado = value; } }

		[Property]
        public int? codigoRespuesta { get { return _codigoRespuesta; } set { _codigoRespuesta = value; } }

		[Property]
        public int? pedidoBase { get { return _pedidoBase; } set { _pedidoBase = value; } }

		[Property]
        public string descripcionError { get { return _descripcionError; } set { _descripcionError = value; } }

		[Property]
        public string mensajeError { get { return _mensajeError; } set { _mensajeError = value; } }

		[Property]
        public string codigoError { get { return _codigoError; } set { _codigoError = value; } }

		[Property]
        public int? codigoErrorInterno { get { return _codigoErrorInterno; } set { _codigoErrorInterno = value; } }

		[Property]
        public string descripcionErrorInterno { get { return _descripcionErrorInterno; } set { _descripcionErrorInterno = value; } }

		[Property]
		public string comercio { set { _comercio = value; } get { return _comercio; }}

		[Property]
        public string identificadorRTS { get { return _identificadorRTS; } set { _identificadorRTS = value; } }

		[Property]
        public string tarjetaClienteRecibo { get { return _tarjetaClienteRecibo; } set { _tarjetaClienteRecibo = value; } }

		[Property]
        public string tarjetaComercioRecibo { get { return _tarjetaComercioRecibo; } set { _tarjetaComercioRecibo = value; } }

		[Property]
        public DateTime? fechaTransaccion { get { return _fechaTransaccion; } set { _fechaTransaccion = value; } }

		[Property]
        public DateTime? horaTransaccion { get { return _horaTransaccion; } set { _horaTransaccion = value; } }

		[Property]
		public string entradaXML { set { _entradaXML = value; } get { return _entradaXML; }}

		[Property]
		public string respuestaXML { set { _respuestaXML = value; } get { return _respuestaXML; }}
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public transacciones_tpv_pc()
		{
			
		}
		#endregion
	}
	#endregion

	#region transacciones_tpv_pc_literales
	/// <summary>
	/// Clase transacciones_tpv_pc_literales para el mapeo con la tabla transacciones_tpv_pc_literales
	/// </summary>
	[ActiveRecord("transacciones_tpv_pc_literales")]
	public class transacciones_tpv_pc_literales : ActiveRecordBase<transacciones_tpv_pc_literales>
	{
		#region Variables Privadas
		/// <summary>
		/// Repeats the three id values of a transacciones_tpv_pc row; with no [BelongsTo] declared,
		/// callers match them by value.
		/// </summary>
		private int _idTPV;
		private int _idTicket;
		private int _idTransaccion;
		/// <summary>
		/// Each row holds one texto value; several rows can share the same three ids and differ in
		/// numLiteral, and since the mapping sets no order, sorting by numLiteral has to be asked
		/// for in the query.
		/// </summary>
		private int _numLiteral;
		private string _texto;
		#endregion

		#region Propiedades
		[Property]
		public int idTPV { set { _idTPV = value; } get { return _idTPV; }}
		
		[Property]
		public int idTicket { set { _idTicket = value; } get { return _idTicket; }}
		
		[Property]
		public int idTransaccion { set { _idTransaccion = value; } get { return _idTransaccion; }}
		
		[Property]
		public int numLiteral { set { _numLiteral = value; } get { return _numLiteral; }}
		
		[Property]
		public string texto { set { _texto = value; } get { return _texto; }}
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public transacciones_tpv_pc_literales()
		{
			
		}
		#endregion
	}
	#endregion

	#region Vendedores
	/// <summary>
	/// Clase Vendedores para el mapeo con la tabla Vendedores
	/// </summary>
	[ActiveRecord("Vendedores")]
	public class Vendedores : ActiveRecordBase<Vendedores>
	{
		#region Variables Privadas
		/// <summary>
		/// Like the other ids here, idVendedor is a plain int property with no generated value, so
		/// it is written as whatever the instance holds.
		/// </summary>
		private int _idVendedor;
		private string _Descripcion;
		/// <summary>
		/// TarjProximidad, Autorizado and EntradaPendiente are strings, passed through exactly as
		/// stored; TarjProximidad in vip is a separate column with no mapped link to this one.
		/// </summary>
		private string _TarjProximidad;
		private string _Autorizado;
		private string _EntradaPendiente;
		/// <summary>
		/// tarifa_taquilla and cliente_asociado are int?, so a seller with neither loads null in
		/// both instead of 0.
		/// </summary>
		private int? _tarifa_taquilla;
		private int? _cliente_asociado;
		#endregion

		#region Propiedades
		[Property]
		public int idVendedor { set { _idVendedor = value; } get { return _idVendedor; }}
		
		[Property]
		public string Descripcion { set { _Descripcion = value; } get { return _Descripcion; }}
		
		[Property]
		public string TarjProximidad { set { _TarjProximidad = value; } get { return _TarjProximidad; }}
		
		[Property]
		public string Autorizado { set { _Autorizado = value; } get { return _Autorizado; }}
		
		[Property]
		public string EntradaPendiente { set { _EntradaPendiente = value; } get { return _EntradaPendiente; }}
		
		[Property]
        public int? tarifa_taquilla { get { return _tarifa_taquilla; } set { _tarifa_taquilla = value; } }
		
		[Property]
        public int? cliente_asociado { get { return _cliente_asociado; } set { _cliente_asociado = value; } }
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public Vendedores()
		{
			
		}
		#endregion
	}
	#endregion

	#region vip
	/// <summary>
	/// Clase vip para el mapeo con la tabla vip
	/// </summary>
	[ActiveRecord("vip")]
	public class vip : ActiveRecordBase<vip>
	{
		#region Variables Privadas
		/// <summary>
		/// empresa, codigo and __vip are the only non-nullable ints; the counters and amounts below
		/// are nullable, so a loaded customer can have null where a number is expected.
		/// </summary>
		private int _empresa;
		private int _codigo;
		private string _nombre;
		private string _foto;
		private string _observ;
		private string _situacion;
		private string _bloq;
		/// <summary>
		/// Named with two underscores because the property it backs is itself called _vip.
		/// </summary>
		private int __vip;
		private string _dni;
		/// <summary>
		/// telefono is int?, so a number must fit in Int32, at most 2,147,483,647, and a leading
		/// zero is not kept; movil follows the same rule.
		/// </summary>
		private int? _telefono;
		private string _direccion;
		private string _poblacion;
		private string _provincia;
		/// <summary>
		/// punt_disp, punt_gast and punt_gana are separate nullable columns; nothing in this class
		/// keeps any sum or relation between them.
		/// </summary>
		private int? _punt_disp;
		private int? _punt_gast;
		private int? _punt_gana;
		private int? _visitas;
		private int? _nume_comp;
		private double? _importe;
		private double? _nume_copa;
		private string _tipo_rega;
		private int? _copa_ulti;
		private double? _impo_ulti;
		private int? _copa_tota;
		private double? _impo_tota;
		private string _PISTA1;
		private string _PISTA2;
		private int? _movil;
		/// <summary>
		/// fecha is DateTime? while FechaSesion is int?, so only fecha is read as a date.
		/// </summary>
		private DateTime? _fecha;
		private string _postal;
		private string _mail;
		private int? _consumidas;
		/// <summary>
		/// idSesion and FechaSesion are nullable, so a customer with no session recorded loads null
		/// in both.
		/// </summary>
		private int? _idSesion;
		private int? _FechaSesion;
		private int? _relacionesPublicas;
		private string _localColaborador;
		/// <summary>
		/// entrada_libre, cod_barras and TarjProximidad are strings passed through as stored.
		/// </summary>
		private string _entrada_libre;
		private string _cod_barras;
		private string _TarjProximidad;
		#endregion

		#region Propiedades
		[Property]
		public int empresa { set { _empresa = value; } get { return _empresa; }}
		
		[Property]
		public int codigo { set { _codigo = value; } get { return _codigo; }}
		
		[Property]
		public string nombre { set { _nombre = value; } get { return _nombre; }}
		
		[Property]
		public string foto { set { _foto = value; } get { return _foto; }}
		
		[Property]
		public string observ { set { _observ = value; } get { return _observ; }}
		
		[Property]
		public string situacion { set { _situacion = value; } get { return _situacion; }}
		
		[Property]
		public string bloq { set { _bloq = value; } get { return _bloq; }}

		/// <summary>
		/// The property cannot be called vip, because C# forbids a member with the same name as its
		/// enclosing type, so it is _vip and the attribute maps it back to the vip column.
		/// </summary>
		[Property("vip")]
		public int _vip { set { __vip = value; } get { return __vip; }}
		
		[Property]
		public string dni { set { _dni = value; } get { return _dni; }}
		
		[Property]
		public int? telefono { set { _telefono = value; } get { return _telefono; }}
		
		[Property]
		public string direccion { set { _direccion = value; } get { return _direccion; }}
		
		[Property]
		public string poblacion { set { _poblacion = value; } get { return _poblacion; }}
		
		[Property]
		public string provincia { set { _provincia = value; } get { return _provincia; }}
		
		[Property]
        public int? punt_disp { get { return _punt_disp; } set { _punt_disp = value; } }
		
		[Property]
        public int? punt_gast { get { return _punt_gast; } set { _punt_gast = value; } }
		
		[Property]
        public int? punt_gana { get { return _punt_gana; } set { _punt_gana = value; } }
		
		[Property]
        public int? visitas { get { return _visitas; } set { _visitas = value; } }
		
		[Property]
        public int? nume_comp { get { return _nume_comp; } set { _nume_comp = value; } }
		
		[Property]
        public double? importe { get { return _importe; } set { _importe = value; } }
		
		[Property]
        public double? nume_copa { get { return _nume_copa; } set { _nume_copa = value; } }
		
		[Property]
        public string tipo_rega { get { return _tipo_rega; } set { _tipo_rega = value; } }
		
		[Property]
        public int? copa_ulti { get { return _copa_ulti; } set { _copa_ulti = value; } }
		
		[Property]
        public double? impo_ulti { get { return _impo_ulti; } set { _impo_ulti = value; } }
		
		[Property]
        public int? copa_tota { get { return _copa_tota; } set { _copa_tota = value; } }
		
		[Property]
        public double? impo_tota { get { return _impo_tota; } set { _impo_tota = value; } }
		
		[Property]
        public string PISTA1 { get { return _PISTA1; } set { _PISTA1 = value; } }
		
		[Property]
        public string PISTA2 { get { return _PISTA2; } set { _PISTA2 = value; } }
		
		[Property]
        public int? movil { get { return _movil; } set { _movil = value; } }
		
		[Property]
        public DateTime? fecha { get { return _fecha; } set { _fecha = value; } }
		
		[Property]
        public string postal { get { return _postal; } set { _postal = value; } }
		
		[Property]
        public string mail { get { return _mail; } set { _mail = value; } }
		
		[Property]
        public int? consumidas { get { return _consumidas; } set { _consumidas = value; } }
		
		[Property]
        public int? idSesion { get { return _idSesion; } set { _idSesion = value; } }
		
		[Property]
        public int? FechaSesion { get { return _FechaSesion; } set { _FechaSesion = value; } }
		
		[Property]
        public int? relacionesPublicas { get { return _relacionesPublicas; } set { _relacionesPublicas = value; } }
		
		[Property]
        public string localColaborador { get { return _localColaborador; } set { _localColaborador = value; } }
		
		[Property]
        public string entrada_libre { get { return _entrada_libre; } set { _entrada_libre = value; } }
		
		[Property]
        public string cod_barras { get { return _cod_barras; } set { _cod_barras = value; } }
		
		[Property]
        public string TarjProximidad { get { return _TarjProximidad; } set { _TarjProximidad = value; } }
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public vip()
		{
			
		}
		#endregion
	}
	#endregion

	#region vip_copas_gratis
	/// <summary>
	/// Clase vip_copas_gratis para el mapeo con la tabla vip_copas_gratis
	/// </summary>
	[ActiveRecord("vip_copas_gratis")]
	public class vip_copas_gratis : ActiveRecordBase<vip_copas_gratis>
	{
		#region Variables Privadas
		/// <summary>
		/// Every column is a non-nullable int, so a loaded row always has sala, dia_sem, hora_ini
		/// and hora_fin, each 0 on a new instance until set.
		/// </summary>
		private int _sala;
		private int _dia_sem;
		private int _hora_ini;
		private int _hora_fin;
		#endregion

		#region Propiedades
		[Property]
		public int sala { set { _sala = value; } get { return _sala; }}
		
		[Property]
		public int dia_sem { set { _dia_sem = value; } get { return _dia_sem; }}
		
		/// <summary>
		/// hora_ini and hora_fin are plain ints; the mapping neither limits their range nor
		/// requires hora_ini to be below hora_fin.
		/// </summary>
		[Property]
		public int hora_ini { set { _hora_ini = value; } get { return _hora_ini; }}
		
		[Property]
		public int hora_fin { set { _hora_fin = value; } get { return _hora_fin; }}
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public vip_copas_gratis()
		{
			
		}
		#endregion
	}
	#endregion

	#region vip_copas_gratis_ticket
	/// <summary>
	/// Clase vip_copas_gratis_ticket para el mapeo con la tabla vip_copas_gratis_ticket
	/// </summary>
	[ActiveRecord("vip_copas_gratis_ticket")]
	public class vip_copas_gratis_ticket : ActiveRecordBase<vip_copas_gratis_ticket>
	{
		#region Variables Privadas
		/// <summary>
		/// idTicket and idTPV are non-nullable while idTicketCobro and idTPVCobro are int?, so a
		/// row can exist with the first pair set and the second pair null.
		/// </summary>
		private int _idRegistro;
		/// <summary>
		/// dtaFecSesion is a non-nullable DateTime, so it always carries a value and is never saved
		/// as NULL.
		/// </summary>
		private DateTime _dtaFecSesion;
		private int _idSesion;
		private int _idTicket;
		private int _idTPV;
		private int _idArticulo;
		/// <summary>
		/// Precio is a non-nullable decimal, so each row keeps an exact price, 0 until assigned.
		/// </summary>
		private decimal _Precio;
		/// <summary>
		/// Servido is an int, not a bool; whatever values the column holds pass through unchanged.
		/// </summary>
		private int _Servido;
		private int? _idTicketCobro;
		private int? _idTPVCobro;
		/// <summary>
		/// Vip is a string column, not a relation to the vip class, while vip.codigo is an int, so
		/// comparing the two needs a conversion.
		/// </summary>
		private string _Vip;
		#endregion

		#region Propiedades
		[Property]
		public int idRegistro { set { _idRegistro = value; } get { return _idRegistro; }}
		
		[Property]
		public DateTime dtaFecSesion { set { _dtaFecSesion = value; } get { return _dtaFecSesion; }}
		
		[Property]
		public int idSesion { set { _idSesion = value; } get { return _idSesion; }}
		
		[Property]
		public int idTicket { set { _idTicket = value; } get { return _idTicket; }}
		
		[Property]
		public int idTPV { set { _idTPV = value; } get { return _idTPV; }}
		
		[Property]
		public int idArticulo { set { _idArticulo = value; } get { return _idArticulo; }}
		
		[Property]
		public decimal Precio { set { _Precio = value; } get { return _Precio; }}
		
		[Property]
		public int Servido { set { _Servido = value; } get { return _Servido; }}
		
		[Property]
        public int? idTicketCobro { get { return _idTicketCobro; } set { _idTicketCobro = value; } }
		
		[Property]
        public int? idTPVCobro { get { return _idTPVCobro; } set { _idTPVCobro = value; } }
		
		[Property]
		public string Vip { set { _Vip = value; } get { return _Vip; }}
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public vip_copas_gratis_ticket()
		{
			
		}
		#endregion
	}
	#endregion

	#region vip_ent
	/// <summary>
	/// Clase vip_ent para el mapeo con la tabla vip_ent
	/// </summary>
	[ActiveRecord("vip_ent")]
	public class vip_ent : ActiveRecordBase<vip_ent>
	{
		#region Variables Privadas
		/// <summary>
		/// Shares the sala, dia_sem, hora_ini and hora_fin layout of vip_copas_gratis and adds
		/// tipo_vip and sexo; the shared names carry no mapped link.
		/// </summary>
		private int _sala;
		private int _tipo_vip;
		private int _dia_sem;
		private int _hora_ini;
		private int _hora_fin;
		/// <summary>
		/// entrada is the only nullable column, so a rule without an entrada value loads it as
		/// null.
		/// </summary>
		private int? _entrada;
		private string _sexo;
		#endregion

		#region Propiedades
		[Property]
		public int sala { set { _sala = value; } get { return _sala; }}
		
		[Property]
		public int tipo_vip { set { _tipo_vip = value; } get { return _tipo_vip; }}
		
		[Property]
		public int dia_sem { set { _dia_sem = value; } get { return _dia_sem; }}
		
		[Property]
		public int hora_ini { set { _hora_ini = value; } get { return _hora_ini; }}
		
		[Property]
		public int hora_fin { set { _hora_fin = value; } get { return _hora_fin; }}
		
		[Property]
        public int? entrada { get { return _entrada; } set { _entrada = value; } }
		
		[Property]
		public string sexo { set { _sexo = value; } get { return _sexo; }}
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public vip_ent()
		{
			
		}
		#endregion
	}
	#endregion

	#region vipConfig
	/// <summary>
	/// Clase vipConfig para el mapeo con la tabla vipConfig
	/// </summary>
	[ActiveRecord("vipConfig")]
	public class vipConfig : ActiveRecordBase<vipConfig>
	{
		#region Variables Privadas
		/// <summary>
		/// Holds one key and value per row as strings, so any number or flag stored in valor comes
		/// back as text and must be parsed; nothing in the mapping stops two rows sharing a clave.
		/// </summary>
		private string _clave;
		private string _valor;
		#endregion

		#region Propiedades
		[Property]
		public string clave { set { _clave = value; } get { return _clave; }}
		
		[Property]
		public string valor { set { _valor = value; } get { return _valor; }}
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public vipConfig()
		{
			
		}
		#endregion
	}
	#endregion

	#region vipEntradas
	/// <summary>
	/// Clase vipEntradas para el mapeo con la tabla vipEntradas
	/// </summary>
	[ActiveRecord("vipEntradas")]
	public class vipEntradas : ActiveRecordBase<vipEntradas>
	{
		#region Variables Privadas
		/// <summary>
		/// codvip is an int and HaEntrado a string; no relation to vip is mapped, so lookups match
		/// codvip by value.
		/// </summary>
		private int _codvip;
		private string _HaEntrado;
		#endregion

		#region Propiedades
		[Property]
		public int codvip { set { _codvip = value; } get { return _codvip; }}
		
		[Property]
		public string HaEntrado { set { _HaEntrado = value; } get { return _HaEntrado; }}
		#endregion

		#region Constructores
		/// <summary>
		/// Constructor de la clase 
		/// </summary>
		public vipEntradas()
		{
			
		}
		#endregion
	}
	#endregion
}
