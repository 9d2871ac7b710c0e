/*
 * Maps one row of the tb_pv table to an object through Castle ActiveRecord, one column per
 * property. Each property only reads and writes its own private field and holds no logic. Loading,
 * saving and querying come from the static and instance members of ActiveRecordBase<tb_pv>, so the
 * type must be registered with ActiveRecordStarter before any of them is called. tb_pv_horas rows
 * refer to a row here only through the plain idPV integer they carry. No relation is mapped, so
 * nothing here checks that the referenced row exists.
 */
using System;
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// The table name is given explicitly, so renaming the class does not change which table is
    /// used. Each [Property] takes its column name from the property name, so renaming a property
    /// changes the column it expects.
    /// </summary>
    [ActiveRecord("tb_pv")]
    public class tb_pv : ActiveRecordBase<tb_pv>
    {
        /// <summary>
        /// idPV is a non-nullable int, so a new object saved without setting it writes 0 rather
        /// than NULL.
        /// </summary>
        private int _idPV;
        [Property]
        public int idPV
        {
            get { return _idPV; }
            set { _idPV = value; }
        }


        private string _Descripcion;
        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }


        /// <summary>
        /// Tarifa and the other Nullable&lt;int&gt; columns are null on a new object and are
        /// written as NULL when left unset. Readers must check HasValue first, because reading
        /// .Value on null throws InvalidOperationException.
        /// </summary>
        private Nullable<int> _Tarifa;
        [Property]
        public Nullable<int> Tarifa
        {
            get { return _Tarifa; }
            set { _Tarifa = value; }
        }


        private Nullable<int> _Sala;
        [Property]
        public Nullable<int> Sala
        {
            get { return _Sala; }
            set { _Sala = value; }
        }


        private Nullable<int> _VaPorMesa;
        [Property]
        public Nullable<int> VaPorMesa
        {
            get { return _VaPorMesa; }
            set { _VaPorMesa = value; }
        }


        private Nullable<int> _Almacen;
        [Property]
        public Nullable<int> Almacen
        {
            get { return _Almacen; }
            set { _Almacen = value; }
        }


        /// <summary>
        /// String columns such as ImprimirTicket are stored and returned exactly as given, with no
        /// conversion, and are null whenever the column is NULL. Any comparison against them must
        /// allow for null.
        /// </summary>
        private string _ImprimirTicket;
        [Property]
        public string ImprimirTicket
        {
            get { return _ImprimirTicket; }
            set { _ImprimirTicket = value; }
        }


        private Nullable<int> _NumTickets;
        [Property]
        public Nullable<int> NumTickets
        {
            get { return _NumTickets; }
            set { _NumTickets = value; }
        }


        /// <summary>
        /// asign_emp and asign_rest keep their lower-case, underscored spelling because each
        /// property name is the column name. Renaming either for style would point it at a column
        /// that does not exist.
        /// </summary>
        private Nullable<int> _asign_emp;
        [Property]
        public Nullable<int> asign_emp
        {
            get { return _asign_emp; }
            set { _asign_emp = value; }
        }


        private Nullable<int> _asign_rest;
        [Property]
        public Nullable<int> asign_rest
        {
            get { return _asign_rest; }
            set { _asign_rest = value; }
        }


        private string _ClaseImp;
        [Property]
        public string ClaseImp
        {
            get { return _ClaseImp; }
            set { _ClaseImp = value; }
        }


        private Nullable<int> _ClasePv;
        [Property]
        public Nullable<int> ClasePv
        {
            get { return _ClasePv; }
            set { _ClasePv = value; }
        }


        private Nullable<int> _Cajon;
        [Property]
        public Nullable<int> Cajon
        {
            get { return _Cajon; }
            set { _Cajon = value; }
        }


        private string _UsoExclusivo;
        [Property]
        public string UsoExclusivo
        {
            get { return _UsoExclusivo; }
            set { _UsoExclusivo = value; }
        }


        /// <summary>
        /// No range or order is checked on NumInicial or NumTickets, so zero, negative or null
        /// values are stored and returned unchanged.
        /// </summary>
        private Nullable<int> _NumInicial;
        [Property]
        public Nullable<int> NumInicial
        {
            get { return _NumInicial; }
            set { _NumInicial = value; }
        }


        private string _VolverMapa;
        [Property]
        public string VolverMapa
        {
            get { return _VolverMapa; }
            set { _VolverMapa = value; }
        }


        private Nullable<int> _Autorizacion;
        [Property]
        public Nullable<int> Autorizacion
        {
            get { return _Autorizacion; }
            set { _Autorizacion = value; }
        }


        private string _SelSiempreClientes;
        [Property]
        public string SelSiempreClientes
        {
            get { return _SelSiempreClientes; }
            set { _SelSiempreClientes = value; }
        }


        private string _ParaLlevar;
        [Property]
        public string ParaLlevar
        {
            get { return _ParaLlevar; }
            set { _ParaLlevar = value; }
        }


        private Nullable<int> _ImpresoraCobroGalvonia;
        [Property]
        public Nullable<int> ImpresoraCobroGalvonia
        {
            get { return _ImpresoraCobroGalvonia; }
            set { _ImpresoraCobroGalvonia = value; }
        }


        /// <summary>
        /// The mapping sets no length on CabeceraEspecial, PieEspecial or the other text columns,
        /// so the database column's size is the only limit, and it is met when the session flushes.
        /// </summary>
        private string _CabeceraEspecial;
        [Property]
        public string CabeceraEspecial
        {
            get { return _CabeceraEspecial; }
            set { _CabeceraEspecial = value; }
        }


        private string _PieEspecial;
        [Property]
        public string PieEspecial
        {
            get { return _PieEspecial; }
            set { _PieEspecial = value; }
        }


        private Nullable<int> _ImpresoraFaxGalvonia;
        [Property]
        public Nullable<int> ImpresoraFaxGalvonia
        {
            get { return _ImpresoraFaxGalvonia; }
            set { _ImpresoraFaxGalvonia = value; }
        }


        /// <summary>
        /// TarifaFestivos is a separate nullable column from Tarifa. The class never falls back
        /// from one to the other, so a null here stays null for callers.
        /// </summary>
        private Nullable<int> _TarifaFestivos;
        [Property]
        public Nullable<int> TarifaFestivos
        {
            get { return _TarifaFestivos; }
            set { _TarifaFestivos = value; }
        }


        private Nullable<int> _PVSecundario;
        [Property]
        public Nullable<int> PVSecundario
        {
            get { return _PVSecundario; }
            set { _PVSecundario = value; }
        }


        private string _pedir_pax;
        [Property]
        public string pedir_pax
        {
            get { return _pedir_pax; }
            set { _pedir_pax = value; }
        }


        /// <summary>
        /// LimiteArtsLinea is only stored; no code in this class compares it with any count.
        /// </summary>
        private Nullable<int> _LimiteArtsLinea;
        [Property]
        public Nullable<int> LimiteArtsLinea
        {
            get { return _LimiteArtsLinea; }
            set { _LimiteArtsLinea = value; }
        }


        private string _PermitirAparcarTickets;
        [Property]
        public string PermitirAparcarTickets
        {
            get { return _PermitirAparcarTickets; }
            set { _PermitirAparcarTickets = value; }
        }


        private string _PreguntarLimite;
        [Property]
        public string PreguntarLimite
        {
            get { return _PreguntarLimite; }
            set { _PreguntarLimite = value; }
        }


        private string _cabecera_impresora_galvonia;
        [Property]
        public string cabecera_impresora_galvonia
        {
            get { return _cabecera_impresora_galvonia; }
            set { _cabecera_impresora_galvonia = value; }
        }


        private string _pie_impresora_galvonia;
        [Property]
        public string pie_impresora_galvonia
        {
            get { return _pie_impresora_galvonia; }
            set { _pie_impresora_galvonia = value; }
        }


        /// <summary>
        /// tpv_serie_facturacion, like every Nullable&lt;int&gt; here, loads as null rather than 0
        /// from a NULL column, so code that compares it must decide what null means.
        /// </summary>
        private Nullable<int> _tpv_serie_facturacion;
        [Property]
        public Nullable<int> tpv_serie_facturacion
        {
            get { return _tpv_serie_facturacion; }
            set { _tpv_serie_facturacion = value; }
        }
    }
}
