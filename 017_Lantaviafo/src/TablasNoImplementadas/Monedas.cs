using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla Monedas
    /// </summary>
    [ActiveRecord("Monedas")]
    public class Monedas : ActiveRecordBase<Monedas>
    {
        private int _idTipo;
        private int _idDivisa;
        private string _Descripcion;
        private decimal? _Valor;
        private string _Imagen;
        private string _MostrarCobro;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idTipo
        {
            get { return _idTipo; }
            set { _idTipo = value; }
        }
 
        /// <summary>
        /// Campo PK2, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idDivisa
        {
            get { return _idDivisa; }
            set { _idDivisa = value; }
        }
 
        /// <summary>
        /// Campo Char(60)
        /// </summary>
        [PropertyAttribute()]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }
 
        /// <summary>
        /// Campo Decimal(9, 2)
        /// </summary>
        [PropertyAttribute()]
        public decimal? Valor
        {
            get { return _Valor; }
            set { _Valor = value; }
        }
 
        /// <summary>
        /// Campo Char(60)
        /// </summary>
        [PropertyAttribute()]
        public string Imagen
        {
            get { return _Imagen; }
            set { _Imagen = value; }
        }
 
        /// <summary>
        /// Campo Char(1)
        /// </summary>
        [PropertyAttribute()]
        public string MostrarCobro
        {
            get { return _MostrarCobro; }
            set { _MostrarCobro = value; }
        }
 
    }
}
