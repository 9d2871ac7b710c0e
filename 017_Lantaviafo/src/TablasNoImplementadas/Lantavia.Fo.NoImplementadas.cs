/*
 * Maps database tables to plain objects through Castle ActiveRecord, one class per table, with
 * each class naming its table in its attribute and exposing every column as a read-write property
 * over a private field. No [Property] gives a column name, so the property name is the column
 * name: renaming a property changes the column NHibernate expects, while renaming a class leaves
 * its table unchanged. Inheriting ActiveRecordBase<T> gives each class static finders and instance
 * save and delete, all of which need ActiveRecord initialized with these types first. No class
 * declares an association, so ids pointing at other rows are plain numbers and any join must be
 * written into a query.
 */
using Castle.ActiveRecord;
using System;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.SqlCommand;
using NHibernate.Criterion;
using NHibernate.Linq;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Empresa, Restaurante, Fecha, Sesion and Codigo are non-nullable and every other column is
    /// nullable. A new instance saved without setting them writes 0 for the ints and
    /// DateTime.MinValue for Fecha, and a NULL in those columns cannot be loaded into these
    /// value-type properties.
    /// </summary>
    [ActiveRecord("ent_salr")]
    public class ent_salr : ActiveRecordBase<ent_salr>
    {
        /// <summary>
        /// Every accessor in these classes passes straight through to its field with no checks, so
        /// any assigned value, including a negative or unknown code, is what NHibernate writes on
        /// the next save or flush.
        /// </summary>
        int _Empresa;
        [Property]
        public int Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }
        int _Restaurante;
        [Property]
        public int Restaurante
        {
            get { return _Restaurante; }
            set { _Restaurante = value; }
        }
        /// <summary>
        /// Fecha is required while the separate Hora may be null, so code that wants one point in
        /// time must take the date from Fecha and check Hora.HasValue before reading the time of
        /// day from it.
        /// </summary>
        DateTime _Fecha;
        [Property]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }
        int _Sesion;
        [Property]
        public int Sesion
        {
            get { return _Sesion; }
            set { _Sesion = value; }
        }
        int _Codigo;
        [Property]
        public int Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }
        /// <summary>
        /// TPV and idTPV are two independent nullable columns; nothing in this class copies or
        /// relates one to the other, so writing one leaves the other unchanged.
        /// </summary>
        int? _TPV;
        [Property]
        public int? TPV
        {
            get { return _TPV; }
            set { _TPV = value; }
        }
        string _Tipo;
        [Property]
        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }
        DateTime? _Hora;
        [Property]
        public DateTime? Hora
        {
            get { return _Hora; }
            set { _Hora = value; }
        }
        int? _Concepto;
        [Property]
        public int? Concepto
        {
            get { return _Concepto; }
            set { _Concepto = value; }
        }
        int? _Divisa;
        [Property]
        public int? Divisa
        {
            get { return _Divisa; }
            set { _Divisa = value; }
        }
        /// <summary>
        /// Importe is a nullable decimal: lifted addition gives null when any operand is null, e.g.
        /// 10.50m + null is null, while Enumerable.Sum over decimal? values skips nulls and would
        /// give 10.50.
        /// </summary>
        decimal? _Importe;
        [Property]
        public decimal? Importe
        {
            get { return _Importe; }
            set { _Importe = value; }
        }
        string _Control;
        [Property]
        public string Control
        {
            get { return _Control; }
            set { _Control = value; }
        }
        string _Descri;
        [Property]
        public string Descri
        {
            get { return _Descri; }
            set { _Descri = value; }
        }
        int? _Camarero;
        [Property]
        public int? Camarero
        {
            get { return _Camarero; }
            set { _Camarero = value; }
        }
        int? _Cliente;
        [Property]
        public int? Cliente
        {
            get { return _Cliente; }
            set { _Cliente = value; }
        }
        int? _forma_pago;
        [Property]
        public int? forma_pago
        {
            get { return _forma_pago; }
            set { _forma_pago = value; }
        }
        int? _idTPV;
        [Property]
        public int? idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }
        int? _idTicket;
        [Property]
        public int? idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }
        /// <summary>
        /// Enviado is int? here but bool? in Entradas, so a check written for one class cannot be
        /// reused on the other unchanged; as an int?, NULL stays distinct from 0.
        /// </summary>
        int? _Enviado;
        [Property]
        public int? Enviado
        {
            get { return _Enviado; }
            set { _Enviado = value; }
        }
        /// <summary>
        /// The associated terminal and ticket sit in their own two nullable columns, and setting
        /// one without the other is accepted as is.
        /// </summary>
        int? _idTPVAsociado;
        [Property]
        public int? idTPVAsociado
        {
            get { return _idTPVAsociado; }
            set { _idTPVAsociado = value; }
        }
        int? _idTicketAsociado;
        [Property]
        public int? idTicketAsociado
        {
            get { return _idTicketAsociado; }
            set { _idTicketAsociado = value; }
        }
    }


    /// <summary>
    /// idTicket, idTPV and idLinea are non-nullable ints, so a NULL in any of those columns cannot
    /// be loaded into this class, while the date, flag and validation fields may all be null.
    /// </summary>
    [ActiveRecord("Entradas")]
    public class Entradas : ActiveRecordBase<Entradas>
    {
        int _idTicket;
        [Property]
        public int idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }
        int _idTPV;
        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }
        int _idLinea;
        [Property]
        public int idLinea
        {
            get { return _idLinea; }
            set { _idLinea = value; }
        }
        DateTime? _Fecha;
        [Property]
        public DateTime? Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }
        /// <summary>
        /// bool? has three states, so a test such as Enviado == true treats NULL like false, while
        /// Enviado != false treats NULL like true; pick the comparison for the meaning wanted.
        /// </summary>
        bool? _Enviado;
        [Property]
        public bool? Enviado
        {
            get { return _Enviado; }
            set { _Enviado = value; }
        }
        string _MetodoValidacion;
        [Property]
        public string MetodoValidacion
        {
            get { return _MetodoValidacion; }
            set { _MetodoValidacion = value; }
        }
        /// <summary>
        /// Unlike ent_salr, this timestamp holds date and time together in one DateTime?, and
        /// MetodoValidacion is free text with no allowed values checked here.
        /// </summary>
        DateTime? _FechaHoraValidacion;
        [Property]
        public DateTime? FechaHoraValidacion
        {
            get { return _FechaHoraValidacion; }
            set { _FechaHoraValidacion = value; }
        }
    }


    /// <summary>
    /// Each row pairs an empresa and articulo with an empresa_valida and restaurante_valido; all
    /// four are required ints, and this class enforces no uniqueness among them.
    /// </summary>
    [ActiveRecord("entradas_multiples_centros")]
    public class entradas_multiples_centros : ActiveRecordBase<entradas_multiples_centros>
    {
        int _empresa;
        [Property]
        public int empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }
        int _articulo;
        [Property]
        public int articulo
        {
            get { return _articulo; }
            set { _articulo = value; }
        }
        int _empresa_valida;
        [Property]
        public int empresa_valida
        {
            get { return _empresa_valida; }
            set { _empresa_valida = value; }
        }
        int _restaurante_valido;
        [Property]
        public int restaurante_valido
        {
            get { return _restaurante_valido; }
            set { _restaurante_valido = value; }
        }
        /// <summary>
        /// ptje_imputacion_precio and importe_imputacion_precio are both nullable decimals stored
        /// side by side, and no rule here ties one to the other, so either, both or neither may
        /// hold a value.
        /// </summary>
        decimal? _ptje_imputacion_precio;
        [Property]
        public decimal? ptje_imputacion_precio
        {
            get { return _ptje_imputacion_precio; }
            set { _ptje_imputacion_precio = value; }
        }
        decimal? _importe_imputacion_precio;
        [Property]
        public decimal? importe_imputacion_precio
        {
            get { return _importe_imputacion_precio; }
            set { _importe_imputacion_precio = value; }
        }
    }


    /// <summary>
    /// Only idTPV and idTicket are required; fecha_recepcion and every field ending in Recepcion or
    /// recepcion can be null, so a row can be saved before any of those are known.
    /// </summary>
    [ActiveRecord("entradas_preventa")]
    public class entradas_preventa : ActiveRecordBase<entradas_preventa>
    {
        int _idTPV;
        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }
        int _idTicket;
        [Property]
        public int idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }
        /// <summary>
        /// Reading these nullable dates or the nullable sesion_recepcion through .Value throws
        /// InvalidOperationException when the column is NULL, so check HasValue or use
        /// GetValueOrDefault first.
        /// </summary>
        DateTime? _fecha_recepcion;
        [Property]
        public DateTime? fecha_recepcion
        {
            get { return _fecha_recepcion; }
            set { _fecha_recepcion = value; }
        }
        int? _idTPVRecepcion;
        [Property]
        public int? idTPVRecepcion
        {
            get { return _idTPVRecepcion; }
            set { _idTPVRecepcion = value; }
        }
        int? _idCamareroRecepcion;
        [Property]
        public int? idCamareroRecepcion
        {
            get { return _idCamareroRecepcion; }
            set { _idCamareroRecepcion = value; }
        }
        int? _enviado;
        [Property]
        public int? enviado
        {
            get { return _enviado; }
            set { _enviado = value; }
        }
        DateTime? _fecha_sesion_recepcion;
        [Property]
        public DateTime? fecha_sesion_recepcion
        {
            get { return _fecha_sesion_recepcion; }
            set { _fecha_sesion_recepcion = value; }
        }
        int? _sesion_recepcion;
        [Property]
        public int? sesion_recepcion
        {
            get { return _sesion_recepcion; }
            set { _sesion_recepcion = value; }
        }
    }


    /// <summary>
    /// idPedido and idLinea are the only required fields; use and cancellation each keep a flag, a
    /// date and an hour in separate nullable columns.
    /// </summary>
    [ActiveRecord("EntradasAnticipadas")]
    public class EntradasAnticipadas : ActiveRecordBase<EntradasAnticipadas>
    {
        int _idPedido;
        [Property]
        public int idPedido
        {
            get { return _idPedido; }
            set { _idPedido = value; }
        }
        int _idLinea;
        [Property]
        public int idLinea
        {
            get { return _idLinea; }
            set { _idLinea = value; }
        }
        /// <summary>
        /// utilizada and anulada are int? rather than bool, so a test like utilizada == 1 is false
        /// for both 0 and NULL, and nothing here stops one row from carrying both use and
        /// cancellation values.
        /// </summary>
        int? _utilizada;
        [Property]
        public int? utilizada
        {
            get { return _utilizada; }
            set { _utilizada = value; }
        }
        /// <summary>
        /// Date and hour are split, so one point in time is fecha_utilizacion.Value.Date plus
        /// hora_utilizacion.Value.TimeOfDay after checking both HasValue; e.g. a date at midnight
        /// plus an hour holding 18:30 gives that date at 18:30.
        /// </summary>
        DateTime? _fecha_utilizacion;
        [Property]
        public DateTime? fecha_utilizacion
        {
            get { return _fecha_utilizacion; }
            set { _fecha_utilizacion = value; }
        }
        DateTime? _hora_utilizacion;
        [Property]
        public DateTime? hora_utilizacion
        {
            get { return _hora_utilizacion; }
            set { _hora_utilizacion = value; }
        }
        int? _idTPVUtilizacion;
        [Property]
        public int? idTPVUtilizacion
        {
            get { return _idTPVUtilizacion; }
            set { _idTPVUtilizacion = value; }
        }
        int? _idTicketUtilizacion;
        [Property]
        public int? idTicketUtilizacion
        {
            get { return _idTicketUtilizacion; }
            set { _idTicketUtilizacion = value; }
        }
        int? _enviado;
        [Property]
        public int? enviado
        {
            get { return _enviado; }
            set { _enviado = value; }
        }
        int? _anulada;
        [Property]
        public int? anulada
        {
            get { return _anulada; }
            set { _anulada = value; }
        }
        /// <summary>
        /// fecha_anulacion and hora_anulacion are split the same way and combine the same way;
        /// either can be null independently of anulada.
        /// </summary>
        DateTime? _fecha_anulacion;
        [Property]
        public DateTime? fecha_anulacion
        {
            get { return _fecha_anulacion; }
            set { _fecha_anulacion = value; }
        }
        DateTime? _hora_anulacion;
        [Property]
        public DateTime? hora_anulacion
        {
            get { return _hora_anulacion; }
            set { _hora_anulacion = value; }
        }
    }


    /// <summary>
    /// Amounts here are double rather than decimal as in the other classes, and C# has no implicit
    /// conversion between the two, so combining Importe with a decimal amount needs an explicit
    /// cast.
    /// </summary>
    [ActiveRecord("EntregasCuenta")]
    public class EntregasCuenta : ActiveRecordBase<EntregasCuenta>
    {
        /// <summary>
        /// idEntrega is a non-nullable double, so lookups by it compare floating-point values;
        /// whole numbers are represented exactly only up to 2^53, that is 9,007,199,254,740,992.
        /// </summary>
        double _idEntrega;
        [Property]
        public double idEntrega
        {
            get { return _idEntrega; }
            set { _idEntrega = value; }
        }
        double? _Importe;
        [Property]
        public double? Importe
        {
            get { return _Importe; }
            set { _Importe = value; }
        }
        int? _idTPV;
        [Property]
        public int? idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }
        int? _idTicket;
        [Property]
        public int? idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }
        /// <summary>
        /// Pagado is an int?, so a test like Pagado == 1 is false both for 0 and for NULL.
        /// </summary>
        int? _Pagado;
        [Property]
        public int? Pagado
        {
            get { return _Pagado; }
            set { _Pagado = value; }
        }
        /// <summary>
        /// idSubTicket is nullable, so rows with and without a sub-ticket value can both be stored
        /// for the same idTPV and idTicket.
        /// </summary>
        int? _idSubTicket;
        [Property]
        public int? idSubTicket
        {
            get { return _idSubTicket; }
            set { _idSubTicket = value; }
        }
    }


    /// <summary>
    /// idFamilia and Descripcion are the required text and number for each row; Descripcion can
    /// still be null since strings carry no non-null rule here.
    /// </summary>
    [ActiveRecord("Familias")]
    public class Familias : ActiveRecordBase<Familias>
    {
        int _idFamilia;
        [Property]
        public int idFamilia
        {
            get { return _idFamilia; }
            set { _idFamilia = value; }
        }
        string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
        /// <summary>
        /// dtoPersonal is nullable, so callers must decide what NULL means: GetValueOrDefault()
        /// returns 0 while .Value throws on a NULL column.
        /// </summary>
        decimal? _dtoPersonal;
        [Property]
        public decimal? dtoPersonal
        {
            get { return _dtoPersonal; }
            set { _dtoPersonal = value; }
        }
    }


    /// <summary>
    /// Upper-case property names are written verbatim as column names, so they must keep that exact
    /// spelling; FECHA_CONTABLE is the only required date and FECHA_REAL may be null.
    /// </summary>
    [ActiveRecord("fin_dia")]
    public class fin_dia : ActiveRecordBase<fin_dia>
    {
        int _COD_TRANSACC;
        [Property]
        public int COD_TRANSACC
        {
            get { return _COD_TRANSACC; }
            set { _COD_TRANSACC = value; }
        }
        DateTime? _FECHA_REAL;
        [Property]
        public DateTime? FECHA_REAL
        {
            get { return _FECHA_REAL; }
            set { _FECHA_REAL = value; }
        }
        /// <summary>
        /// HORA_REAL is a string, not a time, so comparing or sorting rows by it compares text;
        /// without leading zeros "9:05" sorts after "10:00" because '9' comes after '1'.
        /// </summary>
        string _HORA_REAL;
        [Property]
        public string HORA_REAL
        {
            get { return _HORA_REAL; }
            set { _HORA_REAL = value; }
        }
        int _CD_OP;
        [Property]
        public int CD_OP
        {
            get { return _CD_OP; }
            set { _CD_OP = value; }
        }
        /// <summary>
        /// An unset FECHA_CONTABLE saves DateTime.MinValue, and a NULL in this column cannot be
        /// loaded into the non-nullable DateTime.
        /// </summary>
        DateTime _FECHA_CONTABLE;
        [Property]
        public DateTime FECHA_CONTABLE
        {
            get { return _FECHA_CONTABLE; }
            set { _FECHA_CONTABLE = value; }
        }
    }


    /// <summary>
    /// Company, restaurant, date, terminal, session, payment method, currency and drawer are all
    /// required, so each row holds one real and one theoretical amount for that full combination,
    /// plus a nullable Enviado.
    /// </summary>
    [ActiveRecord("fo_arqueocobros")]
    public class fo_arqueocobros : ActiveRecordBase<fo_arqueocobros>
    {

        int _idEmpresa;
        [Property]
        public int idEmpresa
        {
            get { return _idEmpresa; }
            set { _idEmpresa = value; }
        }
        int _idRestaurante;
        [Property]
        public int idRestaurante
        {
            get { return _idRestaurante; }
            set { _idRestaurante = value; }
        }
        DateTime _Fecha;
        [Property]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }
        int _idTPV;
        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }
        int _idSesion;
        [Property]
        public int idSesion
        {
            get { return _idSesion; }
            set { _idSesion = value; }
        }
        int _idFormaPago;
        [Property]
        public int idFormaPago
        {
            get { return _idFormaPago; }
            set { _idFormaPago = value; }
        }
        /// <summary>
        /// ImporteReal and ImporteTeorico are both decimal?, so their difference uses lifted
        /// subtraction: 120.00m - 115.50m gives 4.50m, but if either is null the result is null
        /// rather than zero.
        /// </summary>
        decimal? _ImporteReal;
        [Property]
        public decimal? ImporteReal
        {
            get { return _ImporteReal; }
            set { _ImporteReal = value; }
        }
        int _idDivisa;
        [Property]
        public int idDivisa
        {
            get { return _idDivisa; }
            set { _idDivisa = value; }
        }
        decimal? _ImporteTeorico;
        [Property]
        public decimal? ImporteTeorico
        {
            get { return _ImporteTeorico; }
            set { _ImporteTeorico = value; }
        }
        /// <summary>
        /// idCajon is a required int like the other ids, so a row saved without setting it writes
        /// 0.
        /// </summary>
        int _idCajon;
        [Property]
        public int idCajon
        {
            get { return _idCajon; }
            set { _idCajon = value; }
        }
        int? _Enviado;
        [Property]
        public int? Enviado
        {
            get { return _Enviado; }
            set { _Enviado = value; }
        }
    }

    /// <summary>
    /// fecha_hora and idPulsador are required with company and restaurant, while idBoton,
    /// idCamarero and FechaHoraCancelacion may be null.
    /// </summary>
    [ActiveRecord("fo_pulsador")]
    public class fo_pulsador : ActiveRecordBase<fo_pulsador>
    {

        int _empresa;
        [Property]
        public int empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }
        int _restaurante;
        [Property]
        public int restaurante
        {
            get { return _restaurante; }
            set { _restaurante = value; }
        }
        DateTime _fecha_hora;
        [Property]
        public DateTime fecha_hora
        {
            get { return _fecha_hora; }
            set { _fecha_hora = value; }
        }
        int _idPulsador;
        [Property]
        public int idPulsador
        {
            get { return _idPulsador; }
            set { _idPulsador = value; }
        }
        int? _idBoton;
        [Property]
        public int? idBoton
        {
            get { return _idBoton; }
            set { _idBoton = value; }
        }
        /// <summary>
        /// Subtracting fecha_hora from FechaHoraCancelacion gives a TimeSpan? that is null when no
        /// cancellation time is stored; e.g. 12:00:00 to 12:02:30 gives 2 minutes 30 seconds.
        /// </summary>
        DateTime? _FechaHoraCancelacion;
        [Property]
        public DateTime? FechaHoraCancelacion
        {
            get { return _FechaHoraCancelacion; }
            set { _FechaHoraCancelacion = value; }
        }
        int? _idCamarero;
        [Property]
        public int? idCamarero
        {
            get { return _idCamarero; }
            set { _idCamarero = value; }
        }
    }


    /// <summary>
    /// Each row has a required start and a nullable end and idCamarero, alongside the required
    /// company and restaurant.
    /// </summary>
    [ActiveRecord("fo_relojes_camareros")]
    public class fo_relojes_camareros : ActiveRecordBase<fo_relojes_camareros>
    {
        int _empresa;
        [Property]
        public int empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }
        int _restaurante;
        [Property]
        public int restaurante
        {
            get { return _restaurante; }
            set { _restaurante = value; }
        }
        DateTime _fecha_hora_ini;
        [Property]
        public DateTime fecha_hora_ini
        {
            get { return _fecha_hora_ini; }
            set { _fecha_hora_ini = value; }
        }
        /// <summary>
        /// fecha_hora_fin - fecha_hora_ini yields a TimeSpan?: 09:00 to 17:30 on the same day gives
        /// 8:30:00, a NULL end gives null, and nothing here stops an end earlier than the start,
        /// which gives a negative TimeSpan.
        /// </summary>
        DateTime? _fecha_hora_fin;
        [Property]
        public DateTime? fecha_hora_fin
        {
            get { return _fecha_hora_fin; }
            set { _fecha_hora_fin = value; }
        }
        int? _idCamarero;
        [Property]
        public int? idCamarero
        {
            get { return _idCamarero; }
            set { _idCamarero = value; }
        }
    }


    /// <summary>
    /// formato and grupo_tarifas are required and tarifa is optional; grupo_tarifas and
    /// grup_tar.Grupo are both plain ints and no mapping connects them.
    /// </summary>
    [ActiveRecord("form_tar")]
    public class form_tar : ActiveRecordBase<form_tar>
    {
        int _formato;
        [Property]
        public int formato
        {
            get { return _formato; }
            set { _formato = value; }
        }
        int _grupo_tarifas;
        [Property]
        public int grupo_tarifas
        {
            get { return _grupo_tarifas; }
            set { _grupo_tarifas = value; }
        }
        int? _tarifa;
        [Property]
        public int? tarifa
        {
            get { return _tarifa; }
            set { _tarifa = value; }
        }
    }


    /// <summary>
    /// One Descripcion per idFormaPago and idIdioma pair is not enforced here, so FindAll with
    /// criteria on both ids may return an empty array, one row or several.
    /// </summary>
    [ActiveRecord("formaspago_descripciones")]
    public class formaspago_descripciones : ActiveRecordBase<formaspago_descripciones>
    {
        int _idFormaPago;
        [Property]
        public int idFormaPago
        {
            get { return _idFormaPago; }
            set { _idFormaPago = value; }
        }
        int _idIdioma;
        [Property]
        public int idIdioma
        {
            get { return _idIdioma; }
            set { _idIdioma = value; }
        }
        string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
    }


    /// <summary>
    /// idFormato here and in FT_Linea are plain ints with no mapped link, so the lines for a header
    /// are found only by querying FT_Linea on the same idFormato value.
    /// </summary>
    [ActiveRecord("FT_Cabecera")]
    public class FT_Cabecera : ActiveRecordBase<FT_Cabecera>
    {
        int _idFormato;
        [Property]
        public int idFormato
        {
            get { return _idFormato; }
            set { _idFormato = value; }
        }
        string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
    }


    /// <summary>
    /// idRegistro is required while idSeccion may be null; CodCampo and Descripcion are unchecked
    /// strings.
    /// </summary>
    [ActiveRecord("FT_Campos")]
    public class FT_Campos : ActiveRecordBase<FT_Campos>
    {
        int _idRegistro;
        [Property]
        public int idRegistro
        {
            get { return _idRegistro; }
            set { _idRegistro = value; }
        }
        int? _idSeccion;
        [Property]
        public int? idSeccion
        {
            get { return _idSeccion; }
            set { _idSeccion = value; }
        }
        string _CodCampo;
        [Property]
        public string CodCampo
        {
            get { return _CodCampo; }
            set { _CodCampo = value; }
        }
        string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
    }


    /// <summary>
    /// Nothing here sorts lines, so callers wanting them in Orden sequence must ask for it, e.g.
    /// FT_Linea.FindAll(new[] { Order.Asc("Orden") }, Restrictions.Eq("idFormato", 3)).
    /// </summary>
    [ActiveRecord("FT_Linea")]
    public class FT_Linea : ActiveRecordBase<FT_Linea>
    {
        int _idFormato;
        [Property]
        public int idFormato
        {
            get { return _idFormato; }
            set { _idFormato = value; }
        }
        int _idTipoObjeto;
        [Property]
        public int idTipoObjeto
        {
            get { return _idTipoObjeto; }
            set { _idTipoObjeto = value; }
        }
        int _Orden;
        [Property]
        public int Orden
        {
            get { return _Orden; }
            set { _Orden = value; }
        }
        /// <summary>
        /// PosH, PosV, Ancho and Alto are nullable, so lifted arithmetic such as PosH + Ancho gives
        /// 50 for 10 and 40 but null when either is missing.
        /// </summary>
        int? _PosH;
        [Property]
        public int? PosH
        {
            get { return _PosH; }
            set { _PosH = value; }
        }
        int? _PosV;
        [Property]
        public int? PosV
        {
            get { return _PosV; }
            set { _PosV = value; }
        }
        int? _Ancho;
        [Property]
        public int? Ancho
        {
            get { return _Ancho; }
            set { _Ancho = value; }
        }
        int? _Alto;
        [Property]
        public int? Alto
        {
            get { return _Alto; }
            set { _Alto = value; }
        }
        int? _Funcion;
        [Property]
        public int? Funcion
        {
            get { return _Funcion; }
            set { _Funcion = value; }
        }
        int? _idFuncion;
        [Property]
        public int? idFuncion
        {
            get { return _idFuncion; }
            set { _idFuncion = value; }
        }
        /// <summary>
        /// Texto may be null, and TipoLetra and Separador are nullable ints with no allowed range
        /// checked here.
        /// </summary>
        string _Texto;
        [Property]
        public string Texto
        {
            get { return _Texto; }
            set { _Texto = value; }
        }
        int? _TipoLetra;
        [Property]
        public int? TipoLetra
        {
            get { return _TipoLetra; }
            set { _TipoLetra = value; }
        }
        int? _Separador;
        [Property]
        public int? Separador
        {
            get { return _Separador; }
            set { _Separador = value; }
        }
        /// <summary>
        /// Fuente is free text and Tamano a nullable int; neither is validated, so whatever is
        /// stored is read back unchanged.
        /// </summary>
        string _Fuente;
        [Property]
        public string Fuente
        {
            get { return _Fuente; }
            set { _Fuente = value; }
        }
        int? _Tamano;
        [Property]
        public int? Tamano
        {
            get { return _Tamano; }
            set { _Tamano = value; }
        }
    }


    /// <summary>
    /// idPosicion is required while NombreBoton and Autorizacion may be null; a NULL Autorizacion
    /// reads as null, not 0.
    /// </summary>
    [ActiveRecord("funciones")]
    public class funciones : ActiveRecordBase<funciones>
    {
        int _idPosicion;
        [Property]
        public int idPosicion
        {
            get { return _idPosicion; }
            set { _idPosicion = value; }
        }
        string _NombreBoton;
        [Property]
        public string NombreBoton
        {
            get { return _NombreBoton; }
            set { _NombreBoton = value; }
        }
        int? _Autorizacion;
        [Property]
        public int? Autorizacion
        {
            get { return _Autorizacion; }
            set { _Autorizacion = value; }
        }
    }


    /// <summary>
    /// Grupo and Tarifa are required and PorDefecto is a nullable int.
    /// </summary>
    [ActiveRecord("grup_tar")]
    public class grup_tar : ActiveRecordBase<grup_tar>
    {
        int _Grupo;
        [Property]
        public int Grupo
        {
            get { return _Grupo; }
            set { _Grupo = value; }
        }
        int _Tarifa;
        [Property]
        public int Tarifa
        {
            get { return _Tarifa; }
            set { _Tarifa = value; }
        }
        /// <summary>
        /// Nothing here limits how many rows in one Grupo have PorDefecto set, so code choosing a
        /// default must handle none or several matches.
        /// </summary>
        int? _PorDefecto;
        [Property]
        public int? PorDefecto
        {
            get { return _PorDefecto; }
            set { _PorDefecto = value; }
        }
    }

}
