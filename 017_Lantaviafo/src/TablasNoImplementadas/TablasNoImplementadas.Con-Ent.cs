/*
 * Maps back-office tables to classes through Castle ActiveRecord, one class per table. Each class
 * names its table in the ActiveRecord attribute and exposes every column as a Property-marked
 * property over a private field. The classes hold no logic, associations or validation. Reads go
 * through the static finders each class inherits from ActiveRecordBase of itself, such as FindAll,
 * and writes go through the inherited instance methods Save, Create, Update and Delete. Rows in
 * different tables relate only through equal values in shared columns such as Empresa,
 * Restaurante, Fecha, Sesion and TPV, so callers must match those values themselves. A nullable
 * CLR type marks a column that may hold NULL.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Stores settings as text pairs of clave and valor, scoped by empresa, restaurante, tpv and
    /// pv. A caller needing a number or flag must parse valor itself, and a NULL column comes back
    /// as a null string, so check for null before parsing.
    /// </summary>
    [ActiveRecord("configtpv_pv")]
    public class configtpv_pv : ActiveRecordBase<configtpv_pv>
    {
        private int _empresa;
        /// <summary>
        /// Because Property is given no column name, ActiveRecord maps this to a column with the
        /// same name as the property. The same holds for every property in this file, so renaming a
        /// property renames the column it binds to.
        /// </summary>
        [Property]
        public int empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        private int _restaurante;
        [Property]
        public int restaurante
        {
            get { return _restaurante; }
            set { _restaurante = value; }
        }

        private int _tpv;
        [Property]
        public int tpv
        {
            get { return _tpv; }
            set { _tpv = value; }
        }

        /// <summary>
        /// Setters here and throughout the file only assign, with no checks. A null, duplicate or
        /// over-long clave is stored as given, and any uniqueness rule has to come from the
        /// database or the caller.
        /// </summary>
        private string _clave;
        [Property]
        public string clave
        {
            get { return _clave; }
            set { _clave = value; }
        }

        private int _pv;
        [Property]
        public int pv
        {
            get { return _pv; }
            set { _pv = value; }
        }

        /// <summary>
        /// valor is a string even when it holds a number, so comparing values goes by text. For
        /// example, "10" sorts before "9".
        /// </summary>
        private string _valor;
        [Property]
        public string valor
        {
            get { return _valor; }
            set { _valor = value; }
        }

        private string _descripcion;
        [Property]
        public string descripcion
        {
            get { return _descripcion; }
            set { _descripcion = value; }
        }
    }

    /// <summary>
    /// Only idComandero is non-nullable. A row can therefore be saved with just that id set, and
    /// the room, table, waiter, payment form and ticket ids stay null until assigned.
    /// </summary>
    [ActiveRecord("DatosComandero")]
    public class DatosComandero : ActiveRecordBase<DatosComandero>
    {
        private int _idComandero;
        [Property]
        public int idComandero
        {
            get { return _idComandero; }
            set { _idComandero = value; }
        }

        /// <summary>
        /// Test HasValue before reading Value, because Value throws InvalidOperationException when
        /// the id is null. An id of 0 and a missing id are different states.
        /// </summary>
        private int? _idSala;
        [Property]
        public int? idSala
        {
            get { return _idSala; }
            set { _idSala = value; }
        }

        private int? _idMesa;
        [Property]
        public int? idMesa
        {
            get { return _idMesa; }
            set { _idMesa = value; }
        }

        private int? _idCamarero;
        [Property]
        public int? idCamarero
        {
            get { return _idCamarero; }
            set { _idCamarero = value; }
        }

        /// <summary>
        /// Nothing here checks that idFormaPago names an existing payment form. The number is
        /// stored as given.
        /// </summary>
        private int? _idFormaPago;
        [Property]
        public int? idFormaPago
        {
            get { return _idFormaPago; }
            set { _idFormaPago = value; }
        }

        /// <summary>
        /// idTicket is kept apart from the waiter and table ids, so clearing the ticket means
        /// setting it back to null explicitly.
        /// </summary>
        private int? _idTicket;
        [Property]
        public int? idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }
    }

    /// <summary>
    /// Holds three nullable decimal columns. detarq stores Tippag and Divisa as int, so copying
    /// tippag or divisa into it needs an explicit cast. The cast truncates toward zero: 2.7m
    /// becomes 2.
    /// </summary>
    [ActiveRecord("DatosServer")]
    public class DatosServer : ActiveRecordBase<DatosServer>
    {
        private decimal? _tippag;
        [Property]
        public decimal? tippag
        {
            get { return _tippag; }
            set { _tippag = value; }
        }

        private decimal? _divisa;
        [Property]
        public decimal? divisa
        {
            get { return _divisa; }
            set { _divisa = value; }
        }

        /// <summary>
        /// A null imp_real means no amount was stored, which is not the same as 0m.
        /// </summary>
        private decimal? _imp_real;
        [Property]
        public decimal? imp_real
        {
            get { return _imp_real; }
            set { _imp_real = value; }
        }
    }

    /// <summary>
    /// Shares the Empresa, Restaurante, Fecha, Sesion, TPV and Camarero columns with detarq and
    /// ent_sal. Equal values in those columns are the only link between their rows.
    /// </summary>
    [ActiveRecord("desarq")]
    public class desarq : ActiveRecordBase<desarq>
    {
        private int _Empresa;
        [Property]
        public int Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }

        private int _Restaurante;
        [Property]
        public int Restaurante
        {
            get { return _Restaurante; }
            set { _Restaurante = value; }
        }

        /// <summary>
        /// A new instance holds DateTime.MinValue here until Fecha is set. Set it before Save so
        /// the row carries a real date.
        /// </summary>
        private DateTime _Fecha;
        [Property]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        private int _Sesion;
        [Property]
        public int Sesion
        {
            get { return _Sesion; }
            set { _Sesion = value; }
        }

        private int _TPV;
        [Property]
        public int TPV
        {
            get { return _TPV; }
            set { _TPV = value; }
        }

        private int _Camarero;
        [Property]
        public int Camarero
        {
            get { return _Camarero; }
            set { _Camarero = value; }
        }

        /// <summary>
        /// Tipo and Divisa are plain ints with no range check. Any integer is accepted and written.
        /// </summary>
        private int _Tipo;
        [Property]
        public int Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        private int _Divisa;
        [Property]
        public int Divisa
        {
            get { return _Divisa; }
            set { _Divisa = value; }
        }

        /// <summary>
        /// num_piezas and importe are the only nullable columns in this class, so a row may record
        /// neither a count nor an amount.
        /// </summary>
        private int? _num_piezas;
        [Property]
        public int? num_piezas
        {
            get { return _num_piezas; }
            set { _num_piezas = value; }
        }

        /// <summary>
        /// Summing importe across rows with the + operator gives null as soon as one row is null,
        /// because C# lifts + on nullable decimals: 5m + null is null. Use GetValueOrDefault() or
        /// skip nulls when totalling.
        /// </summary>
        private decimal? _importe;
        [Property]
        public decimal? importe
        {
            get { return _importe; }
            set { _importe = value; }
        }

        /// <summary>
        /// Unlike DatosComandero, idFormaPago is non-nullable here, so copying from there requires
        /// a value or an explicit default.
        /// </summary>
        private int _idFormaPago;
        [Property]
        public int idFormaPago
        {
            get { return _idFormaPago; }
            set { _idFormaPago = value; }
        }
    }

    /// <summary>
    /// Every column is a non-nullable int. A new instance starts with 0 in all of them until set.
    /// </summary>
    [ActiveRecord("desc_horas")]
    public class desc_horas : ActiveRecordBase<desc_horas>
    {
        private int _idRegistro;
        [Property]
        public int idRegistro
        {
            get { return _idRegistro; }
            set { _idRegistro = value; }
        }

        private int _idTPV;
        [Property]
        public int idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }

        private int _DiaSemana;
        [Property]
        public int DiaSemana
        {
            get { return _DiaSemana; }
            set { _DiaSemana = value; }
        }

        /// <summary>
        /// The setters do not require HoraFin to be at least HoraInicio. A range with an end before
        /// its start is stored as given, and readers must decide how to treat it.
        /// </summary>
        private int _HoraInicio;
        [Property]
        public int HoraInicio
        {
            get { return _HoraInicio; }
            set { _HoraInicio = value; }
        }

        private int _HoraFin;
        [Property]
        public int HoraFin
        {
            get { return _HoraFin; }
            set { _HoraFin = value; }
        }

        /// <summary>
        /// Porcentaje is an int, so integer division loses it: 15 / 100 is 0. Convert first; 15m /
        /// 100 gives 0.15m.
        /// </summary>
        private int _Porcentaje;
        [Property]
        public int Porcentaje
        {
            get { return _Porcentaje; }
            set { _Porcentaje = value; }
        }
    }

    /// <summary>
    /// Scopes a discount by empresa, restaurante, tipo_vip, articulo, a date range, a weekday and a
    /// time span. Nothing here enforces fecha_ini before fecha_fin or hora_ini before hora_fin.
    /// </summary>
    [ActiveRecord("descuentos_horas")]
    public class descuentos_horas : ActiveRecordBase<descuentos_horas>
    {
        private int _empresa;
        [Property]
        public int empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }

        private int _restaurante;
        [Property]
        public int restaurante
        {
            get { return _restaurante; }
            set { _restaurante = value; }
        }

        private int _tipo_vip;
        [Property]
        public int tipo_vip
        {
            get { return _tipo_vip; }
            set { _tipo_vip = value; }
        }

        private int _articulo;
        [Property]
        public int articulo
        {
            get { return _articulo; }
            set { _articulo = value; }
        }

        /// <summary>
        /// fecha_ini, fecha_fin and hora_ini are non-nullable DateTime, so an unset one is written
        /// as DateTime.MinValue. Set all three before Save.
        /// </summary>
        private DateTime _fecha_ini;
        [Property]
        public DateTime fecha_ini
        {
            get { return _fecha_ini; }
            set { _fecha_ini = value; }
        }

        private DateTime _fecha_fin;
        [Property]
        public DateTime fecha_fin
        {
            get { return _fecha_fin; }
            set { _fecha_fin = value; }
        }

        private int _dia_semana;
        [Property]
        public int dia_semana
        {
            get { return _dia_semana; }
            set { _dia_semana = value; }
        }

        private DateTime _hora_ini;
        [Property]
        public DateTime hora_ini
        {
            get { return _hora_ini; }
            set { _hora_ini = value; }
        }

        /// <summary>
        /// hora_fin may be null while hora_ini may not. Code reading the span must handle a missing
        /// end.
        /// </summary>
        private DateTime? _hora_fin;
        [Property]
        public DateTime? hora_fin
        {
            get { return _hora_fin; }
            set { _hora_fin = value; }
        }

        /// <summary>
        /// A null dto means no discount value is stored, which is not the same as 0m. Multiplying
        /// by a nullable dto gives null.
        /// </summary>
        private decimal? _dto;
        [Property]
        public decimal? dto
        {
            get { return _dto; }
            set { _dto = value; }
        }
    }

    /// <summary>
    /// Holds a Nombre for each pair of idTipoMenu and idIdioma. Nothing in the class stops two rows
    /// from having the same pair.
    /// </summary>
    [ActiveRecord("destipmen")]
    public class destipmen : ActiveRecordBase<destipmen>
    {
        private int _idTipoMenu;
        [Property]
        public int idTipoMenu
        {
            get { return _idTipoMenu; }
            set { _idTipoMenu = value; }
        }

        private int _idIdioma;
        [Property]
        public int idIdioma
        {
            get { return _idIdioma; }
            set { _idIdioma = value; }
        }

        private string _Nombre;
        [Property]
        public string Nombre
        {
            get { return _Nombre; }
            set { _Nombre = value; }
        }
    }

    /// <summary>
    /// Holds the cash figures for one combination of Empresa, Restaurante, Fecha, Sesion, TPV,
    /// Camarero, Tippag and Divisa. It computes nothing from its amounts.
    /// </summary>
    [ActiveRecord("detarq")]
    public class detarq : ActiveRecordBase<detarq>
    {
        private int _Empresa;
        [Property]
        public int Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }

        private int _Restaurante;
        [Property]
        public int Restaurante
        {
            get { return _Restaurante; }
            set { _Restaurante = value; }
        }

        private DateTime _Fecha;
        [Property]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        private int _Sesion;
        [Property]
        public int Sesion
        {
            get { return _Sesion; }
            set { _Sesion = value; }
        }

        private int _TPV;
        [Property]
        public int TPV
        {
            get { return _TPV; }
            set { _TPV = value; }
        }

        private int _Camarero;
        [Property]
        public int Camarero
        {
            get { return _Camarero; }
            set { _Camarero = value; }
        }

        /// <summary>
        /// Tippag and Divisa are int here but decimal? in DatosServer, so values move between the
        /// two only by explicit conversion. Going from here to there is implicit; going back needs
        /// a cast and a null check.
        /// </summary>
        private int _Tippag;
        [Property]
        public int Tippag
        {
            get { return _Tippag; }
            set { _Tippag = value; }
        }

        private int _Divisa;
        [Property]
        public int Divisa
        {
            get { return _Divisa; }
            set { _Divisa = value; }
        }

        /// <summary>
        /// importe, ing_atipicos, pagos and imp_teorico are all nullable decimals. Any comparison
        /// or difference between them is the caller's work, and a lifted subtraction such as
        /// importe - imp_teorico is null when either side is null.
        /// </summary>
        private decimal? _importe;
        [Property]
        public decimal? importe
        {
            get { return _importe; }
            set { _importe = value; }
        }

        private decimal? _ing_atipicos;
        [Property]
        public decimal? ing_atipicos
        {
            get { return _ing_atipicos; }
            set { _ing_atipicos = value; }
        }

        private decimal? _pagos;
        [Property]
        public decimal? pagos
        {
            get { return _pagos; }
            set { _pagos = value; }
        }

        /// <summary>
        /// control is raw text with no known set of values enforced here. Compare it as a string.
        /// </summary>
        private string _control;
        [Property]
        public string control
        {
            get { return _control; }
            set { _control = value; }
        }

        private decimal? _imp_teorico;
        [Property]
        public decimal? imp_teorico
        {
            get { return _imp_teorico; }
            set { _imp_teorico = value; }
        }

        /// <summary>
        /// num_entradas is nullable, so a row can hold amounts without a count.
        /// </summary>
        private int? _num_entradas;
        [Property]
        public int? num_entradas
        {
            get { return _num_entradas; }
            set { _num_entradas = value; }
        }
    }

    /// <summary>
    /// One line of a budget, identified by idPresupuesto, idEmpresa, idRestaurante and idLinea.
    /// detpre_desglose repeats these four columns, and equal values in them are the only link
    /// between the two tables.
    /// </summary>
    [ActiveRecord("detpre")]
    public class detpre : ActiveRecordBase<detpre>
    {
        private int _idPresupuesto;
        [Property]
        public int idPresupuesto
        {
            get { return _idPresupuesto; }
            set { _idPresupuesto = value; }
        }

        private int _idEmpresa;
        [Property]
        public int idEmpresa
        {
            get { return _idEmpresa; }
            set { _idEmpresa = value; }
        }

        private int _idRestaurante;
        [Property]
        public int idRestaurante
        {
            get { return _idRestaurante; }
            set { _idRestaurante = value; }
        }

        private int _idLinea;
        [Property]
        public int idLinea
        {
            get { return _idLinea; }
            set { _idLinea = value; }
        }

        private int? _Famart;
        [Property]
        public int? Famart
        {
            get { return _Famart; }
            set { _Famart = value; }
        }

        /// <summary>
        /// Tipo, TipoLimite, VenderAuto and Cobrar are strings with no enum or check behind them.
        /// Any text, including null, is saved as given.
        /// </summary>
        private string _Tipo;
        [Property]
        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        /// <summary>
        /// Limite, Importe, Precio and kgs are nullable decimals. Arithmetic on them yields null
        /// when any operand is null, so default them before calculating.
        /// </summary>
        private decimal? _Limite;
        [Property]
        public decimal? Limite
        {
            get { return _Limite; }
            set { _Limite = value; }
        }

        private int? _Grupo;
        [Property]
        public int? Grupo
        {
            get { return _Grupo; }
            set { _Grupo = value; }
        }

        private string _TipoLimite;
        [Property]
        public string TipoLimite
        {
            get { return _TipoLimite; }
            set { _TipoLimite = value; }
        }

        private string _VenderAuto;
        [Property]
        public string VenderAuto
        {
            get { return _VenderAuto; }
            set { _VenderAuto = value; }
        }

        private decimal? _Importe;
        [Property]
        public decimal? Importe
        {
            get { return _Importe; }
            set { _Importe = value; }
        }

        private string _Cobrar;
        [Property]
        public string Cobrar
        {
            get { return _Cobrar; }
            set { _Cobrar = value; }
        }

        /// <summary>
        /// Formato is nullable here but idFormato in detpre_desglose is not. Copying it across
        /// needs .Value or GetValueOrDefault(), and .Value throws when Formato is null.
        /// </summary>
        private int? _Formato;
        [Property]
        public int? Formato
        {
            get { return _Formato; }
            set { _Formato = value; }
        }

        private decimal? _Precio;
        [Property]
        public decimal? Precio
        {
            get { return _Precio; }
            set { _Precio = value; }
        }

        private decimal? _kgs;
        [Property]
        public decimal? kgs
        {
            get { return _kgs; }
            set { _kgs = value; }
        }

        private int? _TipoMenu;
        [Property]
        public int? TipoMenu
        {
            get { return _TipoMenu; }
            set { _TipoMenu = value; }
        }

        private string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
    }

    /// <summary>
    /// Breaks a detpre line down into article and format rows. Each row is tied to its line only by
    /// the same idPresupuesto, idEmpresa, idRestaurante and idLinea values.
    /// </summary>
    [ActiveRecord("detpre_desglose")]
    public class detpre_desglose : ActiveRecordBase<detpre_desglose>
    {
        private int _idPresupuesto;
        [Property]
        public int idPresupuesto
        {
            get { return _idPresupuesto; }
            set { _idPresupuesto = value; }
        }

        private int _idEmpresa;
        [Property]
        public int idEmpresa
        {
            get { return _idEmpresa; }
            set { _idEmpresa = value; }
        }

        private int _idRestaurante;
        [Property]
        public int idRestaurante
        {
            get { return _idRestaurante; }
            set { _idRestaurante = value; }
        }

        private int _idLinea;
        [Property]
        public int idLinea
        {
            get { return _idLinea; }
            set { _idLinea = value; }
        }

        /// <summary>
        /// idArticulo and idFormato are required ints. A new instance has 0 in both until set, and
        /// 0 is saved if nothing is assigned.
        /// </summary>
        private int _idArticulo;
        [Property]
        public int idArticulo
        {
            get { return _idArticulo; }
            set { _idArticulo = value; }
        }

        private int _idFormato;
        [Property]
        public int idFormato
        {
            get { return _idFormato; }
            set { _idFormato = value; }
        }

        private decimal? _precio;
        [Property]
        public decimal? precio
        {
            get { return _precio; }
            set { _precio = value; }
        }

        private decimal? _limite;
        [Property]
        public decimal? limite
        {
            get { return _limite; }
            set { _limite = value; }
        }

        /// <summary>
        /// seleccion_multiple is free text, and the class places no rule on its contents.
        /// </summary>
        private string _seleccion_multiple;
        [Property]
        public string seleccion_multiple
        {
            get { return _seleccion_multiple; }
            set { _seleccion_multiple = value; }
        }
    }

    /// <summary>
    /// Pairs an idMotivo with its Texto. Both are stored exactly as given.
    /// </summary>
    [ActiveRecord("DevolucionesPlatos")]
    public class DevolucionesPlatos : ActiveRecordBase<DevolucionesPlatos>
    {
        private int _idMotivo;
        [Property]
        public int idMotivo
        {
            get { return _idMotivo; }
            set { _idMotivo = value; }
        }

        private string _Texto;
        [Property]
        public string Texto
        {
            get { return _Texto; }
            set { _Texto = value; }
        }
    }

    /// <summary>
    /// Describes a currency with a name, an image reference, a decimal count, two rates and a
    /// symbol. The class converts nothing itself.
    /// </summary>
    [ActiveRecord("Divisas")]
    public class Divisas : ActiveRecordBase<Divisas>
    {
        private int _idDivisa;
        [Property]
        public int idDivisa
        {
            get { return _idDivisa; }
            set { _idDivisa = value; }
        }

        private string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        private string _Imagen;
        [Property]
        public string Imagen
        {
            get { return _Imagen; }
            set { _Imagen = value; }
        }

        /// <summary>
        /// Decimales is nullable. A caller passing it to Math.Round(decimal, int) must supply a
        /// value from 0 to 28, or the call throws ArgumentOutOfRangeException. With 2, for example,
        /// 10.456m rounds to 10.46m.
        /// </summary>
        private int? _Decimales;
        [Property]
        public int? Decimales
        {
            get { return _Decimales; }
            set { _Decimales = value; }
        }

        /// <summary>
        /// Cambio and CambioVenta are separate nullable rates with nothing linking them here. A
        /// null rate makes any product with it null.
        /// </summary>
        private decimal? _Cambio;
        [Property]
        public decimal? Cambio
        {
            get { return _Cambio; }
            set { _Cambio = value; }
        }

        private decimal? _CambioVenta;
        [Property]
        public decimal? CambioVenta
        {
            get { return _CambioVenta; }
            set { _CambioVenta = value; }
        }

        private string _Simbolo;
        [Property]
        public string Simbolo
        {
            get { return _Simbolo; }
            set { _Simbolo = value; }
        }
    }

    /// <summary>
    /// Holds a discount for each pair of idFamilia and idTipoVIP.
    /// </summary>
    [ActiveRecord("DtosFamilia")]
    public class DtosFamilia : ActiveRecordBase<DtosFamilia>
    {
        private int _idFamilia;
        [Property]
        public int idFamilia
        {
            get { return _idFamilia; }
            set { _idFamilia = value; }
        }

        private int _idTipoVIP;
        [Property]
        public int idTipoVIP
        {
            get { return _idTipoVIP; }
            set { _idTipoVIP = value; }
        }

        /// <summary>
        /// Dto is a double?, while the other amounts in this file are decimal. Combining it with a
        /// decimal requires an explicit cast, and the result carries binary floating-point
        /// rounding.
        /// </summary>
        private double? _Dto;
        [Property]
        public double? Dto
        {
            get { return _Dto; }
            set { _Dto = value; }
        }

        /// <summary>
        /// Imprimir is plain text with no fixed set of values enforced here.
        /// </summary>
        private string _Imprimir;
        [Property]
        public string Imprimir
        {
            get { return _Imprimir; }
            set { _Imprimir = value; }
        }
    }

    [ActiveRecord("DtoTicket")]
    public class DtoTicket : ActiveRecordBase<DtoTicket>
    {
        /// <summary>
        /// Descuento is non-nullable, so a ticket discount that is never set is saved as 0m.
        /// </summary>
        private decimal _Descuento;
        [Property]
        public decimal Descuento
        {
            get { return _Descuento; }
            set { _Descuento = value; }
        }

        /// <summary>
        /// Autorization state is nullable, so a discount can be saved with no authorisation id.
        /// </summary>
        private int? _Autorizacion;
        [Property]
        public int? Autorizacion
        {
            get { return _Autorizacion; }
            set { _Autorizacion = value; }
        }
    }

    /// <summary>
    /// Stores key-value properties per objectid, with a text value, a second text value, a binary
    /// value and an int version.
    /// </summary>
    [ActiveRecord("dtproperties")]
    public class dtproperties : ActiveRecordBase<dtproperties>
    {
        private int _id;
        [Property]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int? _objectid;
        [Property]
        public int? objectid
        {
            get { return _objectid; }
            set { _objectid = value; }
        }

        private string _property;
        [Property]
        public string property
        {
            get { return _property; }
            set { _property = value; }
        }

        /// <summary>
        /// value is both a property name and the setter's implicit parameter. In the setter below,
        /// value means the incoming argument, and the assignment goes to the field _value.
        /// </summary>
        private string _value;
        [Property]
        public string value
        {
            get { return _value; }
            set { _value = value; }
        }

        private string _uvalue;
        [Property]
        public string uvalue
        {
            get { return _uvalue; }
            set { _uvalue = value; }
        }

        /// <summary>
        /// The getter returns the stored array itself, not a copy. A caller that edits its bytes
        /// edits this record's value without calling the setter.
        /// </summary>
        private byte[] _lvalue;
        [Property]
        public byte[] lvalue
        {
            get { return _lvalue; }
            set { _lvalue = value; }
        }

        /// <summary>
        /// version is a plain int property. Nothing in this class increments it on save.
        /// </summary>
        private int _version;
        [Property]
        public int version
        {
            get { return _version; }
            set { _version = value; }
        }
    }

    /// <summary>
    /// Records cash entries and exits with company, restaurant, date, session and code as required
    /// columns. Every other column is nullable and may be left unset.
    /// </summary>
    [ActiveRecord("ent_sal")]
    public class ent_sal : ActiveRecordBase<ent_sal>
    {
        private int _Empresa;
        [Property]
        public int Empresa
        {
            get { return _Empresa; }
            set { _Empresa = value; }
        }

        private int _Restaurante;
        [Property]
        public int Restaurante
        {
            get { return _Restaurante; }
            set { _Restaurante = value; }
        }

        private DateTime _Fecha;
        [Property]
        public DateTime Fecha
        {
            get { return _Fecha; }
            set { _Fecha = value; }
        }

        private int _Sesion;
        [Property]
        public int Sesion
        {
            get { return _Sesion; }
            set { _Sesion = value; }
        }

        private int _Codigo;
        [Property]
        public int Codigo
        {
            get { return _Codigo; }
            set { _Codigo = value; }
        }

        /// <summary>
        /// TPV and idTPV are two separate nullable columns. The class does not keep them equal, so
        /// a reader must know which one it wants.
        /// </summary>
        private int? _TPV;
        [Property]
        public int? TPV
        {
            get { return _TPV; }
            set { _TPV = value; }
        }

        private string _Tipo;
        [Property]
        public string Tipo
        {
            get { return _Tipo; }
            set { _Tipo = value; }
        }

        /// <summary>
        /// The date lives in Fecha and the time in a separate nullable Hora. Hora can be null while
        /// Fecha always has a value, so code combining them must handle a missing time.
        /// </summary>
        private DateTime? _Hora;
        [Property]
        public DateTime? Hora
        {
            get { return _Hora; }
            set { _Hora = value; }
        }

        private int? _Concepto;
        [Property]
        public int? Concepto
        {
            get { return _Concepto; }
            set { _Concepto = value; }
        }

        private int? _Divisa;
        [Property]
        public int? Divisa
        {
            get { return _Divisa; }
            set { _Divisa = value; }
        }

        /// <summary>
        /// A null Importe is not a zero amount. Totalling with + yields null as soon as one row is
        /// null.
        /// </summary>
        private decimal? _Importe;
        [Property]
        public decimal? Importe
        {
            get { return _Importe; }
            set { _Importe = value; }
        }

        /// <summary>
        /// Control, Descri and Pag are free text with no checks. Null and empty are both accepted.
        /// </summary>
        private string _Control;
        [Property]
        public string Control
        {
            get { return _Control; }
            set { _Control = value; }
        }

        private string _Descri;
        [Property]
        public string Descri
        {
            get { return _Descri; }
            set { _Descri = value; }
        }

        private int? _Camarero;
        [Property]
        public int? Camarero
        {
            get { return _Camarero; }
            set { _Camarero = value; }
        }

        private int? _Cliente;
        [Property]
        public int? Cliente
        {
            get { return _Cliente; }
            set { _Cliente = value; }
        }

        private int? _forma_pago;
        [Property]
        public int? forma_pago
        {
            get { return _forma_pago; }
            set { _forma_pago = value; }
        }

        private int? _idTPV;
        [Property]
        public int? idTPV
        {
            get { return _idTPV; }
            set { _idTPV = value; }
        }

        private int? _idTicket;
        [Property]
        public int? idTicket
        {
            get { return _idTicket; }
            set { _idTicket = value; }
        }

        private string _Pag;
        [Property]
        public string Pag
        {
            get { return _Pag; }
            set { _Pag = value; }
        }

        /// <summary>
        /// Enviado is a nullable int, so null, 0 and other numbers are three distinct states. The
        /// class gives none of them a meaning.
        /// </summary>
        private int? _Enviado;
        [Property]
        public int? Enviado
        {
            get { return _Enviado; }
            set { _Enviado = value; }
        }

        /// <summary>
        /// idTPVAsociado and idTicketAsociado mirror the shape of idTPV and idTicket, but the class
        /// does not link or check them. A reference to another ticket is only as valid as the
        /// values the caller stores.
        /// </summary>
        private int? _idTPVAsociado;
        [Property]
        public int? idTPVAsociado
        {
            get { return _idTPVAsociado; }
            set { _idTPVAsociado = value; }
        }

        private int? _idTicketAsociado;
        [Property]
        public int? idTicketAsociado
        {
            get { return _idTicketAsociado; }
            set { _idTicketAsociado = value; }
        }
    }
}
