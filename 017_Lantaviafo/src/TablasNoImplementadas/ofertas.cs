using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla ofertas
    /// </summary>
    [ActiveRecord("ofertas")]
    public class ofertas : ActiveRecordBase<ofertas>
    {
        private int _empresa;
        private int _restaurante;
        private int _fecha_ini;
        private int _articulo;
        private int _divisa;
        private int _tarifa;
        private int? _cliente;
        private int? _fecha_fin;
        private decimal? _importe;
        private int? _bloq;
        private string _control;
        private decimal? _dto;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int empresa
        {
            get { return _empresa; }
            set { _empresa = value; }
        }
 
        /// <summary>
        /// Campo PK2, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int restaurante
        {
            get { return _restaurante; }
            set { _restaurante = value; }
        }
 
        /// <summary>
        /// Campo PK3, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int fecha_ini
        {
            get { return _fecha_ini; }
            set { _fecha_ini = value; }
        }
 
        /// <summary>
        /// Campo PK4, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int articulo
        {
            get { return _articulo; }
            set { _articulo = value; }
        }
 
        /// <summary>
        /// Campo PK5, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int divisa
        {
            get { return _divisa; }
            set { _divisa = value; }
        }
 
        /// <summary>
        /// Campo PK6, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int tarifa
        {
            get { return _tarifa; }
            set { _tarifa = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? cliente
        {
            get { return _cliente; }
            set { _cliente = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? fecha_fin
        {
            get { return _fecha_fin; }
            set { _fecha_fin = value; }
        }
 
        /// <summary>
        /// Campo Decimal(8, 2)
        /// </summary>
        [PropertyAttribute()]
        public decimal? importe
        {
            get { return _importe; }
            set { _importe = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? bloq
        {
            get { return _bloq; }
            set { _bloq = value; }
        }
 
        /// <summary>
        /// Campo Char(3)
        /// </summary>
        [PropertyAttribute()]
        public string control
        {
            get { return _control; }
            set { _control = value; }
        }
 
        /// <summary>
        /// Campo Decimal(8, 2)
        /// </summary>
        [PropertyAttribute()]
        public decimal? dto
        {
            get { return _dto; }
            set { _dto = value; }
        }
 
    }
}
