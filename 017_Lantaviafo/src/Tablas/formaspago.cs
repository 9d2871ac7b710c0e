/*
 * Maps the formaspago table to a Castle ActiveRecord entity, with each column exposed as an
 * attributed property over a private backing field. GetFormasPago builds a select by appending
 * optional filters to its where clause and runs it through AccesoDatos.Query. It keeps no cache,
 * so each call reads the table again. The unmapped importe field lets a loaded record carry an
 * amount in memory alongside its stored columns.
 */
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using Castle.ActiveRecord;
using System.Transactions;
using Lantavia.Controllers.Tactil.Home;

namespace Lantavia.fo.Tablas
{
    [ActiveRecord("formaspago")]
    public class formaspago : ActiveRecordBase<formaspago>
    {
        public static IList<formaspago> GetFormasPago(int? idFormaPago = null, string tipos = null)
        {
            // The always-true 1=1 lets each optional filter below be appended with a leading and,
            // whichever of them are present.
            string sql2 = "select * from formaspago" +
                " where 1=1 ";
            // With idFormaPago null no key filter is added, so every row remains a candidate.
            if (idFormaPago.HasValue) sql2 += " and idFormaPago=" + idFormaPago;
            if (tipos != null)
            {
                string strTypes = "";
                // Each character of tipos is one type code; for example tipos "EC" gives 'E','C'
                // and so the clause Tipo in ('E','C').
                foreach (char tipo in tipos)
                {
                    // Single quote and backslash characters are skipped, so every entry placed in
                    // the list is one plain character between its own pair of quotes.
                    if (tipo == '\'' || tipo == '\\') continue;
                    if (strTypes.Length > 0) strTypes += ",";
                    strTypes += "'" + tipo + "'";
                }
                // When tipos is empty or holds only skipped characters the list becomes NULL, and
                // Tipo in (NULL) matches no row, so the result is empty rather than unfiltered.
                sql2 += " and Tipo in (" + (strTypes.Length > 0 ? strTypes : "NULL") + ")";


            }
            return AccesoDatos.Query<formaspago>(sql2, "", false);
        }
        /// <summary>
        /// Native lets the database's own key generation, identity or sequence depending on the
        /// dialect, supply the value when a new row is saved.
        /// </summary>
        [PrimaryKeyAttribute(Castle.ActiveRecord.PrimaryKeyType.Native)]
        public int idFormaPago
        {
            get
            {
                return _idFormaPago;
            }
            set
            {
                _idFormaPago = value;
            }
        }
        /// <summary>
        /// Each mapped property below only reads and writes its own private field with no further
        /// logic, so values come back exactly as loaded or assigned.
        /// </summary>
        private int _idFormaPago;

        [PropertyAttribute()]
        public string Descripcion
        {
            get
            {
                return _Descripcion;
            }
            set
            {
                _Descripcion = value;
            }
        }
        private string _Descripcion;
        [PropertyAttribute()]
        public string Tipo
        {
            get
            {
                return _Tipo;
            }
            set
            {
                _Tipo = value;
            }
        }
        private string _Tipo;
        [PropertyAttribute()]
        public decimal? Diferencia
        {
            get
            {
                return _Diferencia;
            }
            set
            {
                _Diferencia = value;
            }
        }
        private decimal? _Diferencia;
        [PropertyAttribute()]
        public decimal? ValorNominal
        {
            get
            {
                return _ValorNominal;
            }
            set
            {
                _ValorNominal = value;
            }
        }
        private decimal? _ValorNominal;
        [PropertyAttribute()]
        public decimal? ValorReal
        {
            get
            {
                return _ValorReal;
            }
            set
            {
                _ValorReal = value;
            }
        }
        private decimal? _ValorReal;
        /// <summary>
        /// Nullable, so a row with no value in this column stays null instead of reading as false.
        /// </summary>
        [PropertyAttribute()]
        public bool? Seleccionable
        {
            get
            {
                return _Seleccionable;
            }
            set
            {
                _Seleccionable = value;
            }
        }
        private bool? _Seleccionable;
        [PropertyAttribute()]
        public int? NumCodBarras
        {
            get
            {
                return _NumCodBarras;
            }
            set
            {
                _NumCodBarras = value;
            }
        }
        private int? _NumCodBarras;
        [PropertyAttribute()]
        public string AceptarOtroDia
        {
            get
            {
                return _AceptarOtroDia;
            }
            set
            {
                _AceptarOtroDia = value;
            }
        }
        private string _AceptarOtroDia;
        [PropertyAttribute()]
        public string Imagen
        {
            get
            {
                return _Imagen;
            }
            set
            {
                _Imagen = value;
            }
        }
        private string _Imagen;
        [PropertyAttribute()]
        public string CodBarras
        {
            get
            {
                return _CodBarras;
            }
            set
            {
                _CodBarras = value;
            }
        }
        private string _CodBarras;
        [PropertyAttribute()]
        public int? GrupoTPV
        {
            get
            {
                return _GrupoTPV;
            }
            set
            {
                _GrupoTPV = value;
            }
        }
        private int? _GrupoTPV;
        [PropertyAttribute()]
        public string Observ
        {
            get
            {
                return _Observ;
            }
            set
            {
                _Observ = value;
            }
        }
        private string _Observ;
        [PropertyAttribute()]
        public decimal? ImporteMinimo
        {
            get
            {
                return _ImporteMinimo;
            }
            set
            {
                _ImporteMinimo = value;
            }
        }
        private decimal? _ImporteMinimo;
        [PropertyAttribute()]
        public int? ColorBoton
        {
            get
            {
                return _ColorBoton;
            }
            set
            {
                _ColorBoton = value;
            }
        }
        private int? _ColorBoton;
        [PropertyAttribute()]
        public string MatarArticuloMasCaro
        {
            get
            {
                return _MatarArticuloMasCaro;
            }
            set
            {
                _MatarArticuloMasCaro = value;
            }
        }
        private string _MatarArticuloMasCaro;

        /// <summary>
        /// Porcentaje de comision sobre las ventas que se usa para calcular las propinas
        /// </summary>
        [PropertyAttribute()]
        public decimal? ptje_comision_propina
        {
            get
            {
                return _ptje_comision_propina;
            }
            set
            {
                _ptje_comision_propina = value;
            }
        }
        private decimal? _ptje_comision_propina;

        /// <summary>
        /// Cemtro de coste al que se aplica la comisiondel registro de comisiones de las propinas
        /// </summary>
        [PropertyAttribute()]
        public int? concepto_comision_propina
        {
            get
            {
                return _concepto_comision_propina;
            }
            set
            {
                _concepto_comision_propina = value;
            }
        }
        private int? _concepto_comision_propina;


        /// <summary>
        /// Carries no mapping attribute, so ActiveRecord neither loads nor saves it; it starts at 0
        /// on every instance and only holds an amount set in memory.
        /// </summary>
        public decimal importe = 0;
    }
}
