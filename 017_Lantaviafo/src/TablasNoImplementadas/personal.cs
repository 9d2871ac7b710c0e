/*
 * Maps the table named personal through Castle ActiveRecord, exposing an integer idPersonal and
 * twenty more optional columns of text, integer and decimal types as read-write properties. Every
 * value passes unchanged between field and property: no setter converts, validates or derives
 * anything, and the mapper writes back exactly what the properties hold. Loading and saving go
 * through the inherited ActiveRecordBase methods once the type has been registered.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    [ActiveRecord("personal")]
    public class personal : ActiveRecordBase<personal>
    {
        #region Private Fields

        /// <summary>
        /// idPersonal is the only non-nullable field, so a new instance carries 0 here until it is
        /// assigned.
        /// </summary>
        private int _idPersonal;
        private string _Descripcion;
        /// <summary>
        /// Dto and ImporteConsum are decimal? and may be null; C# lifted arithmetic on a null one
        /// yields null, so ImporteConsum null times 2 is null, not 0.
        /// </summary>
        private decimal? _Dto;
        /// <summary>
        /// tar_pvp, MaximoPersonal, idTipoCamarero, Consum2, TipoEntrada and Autorizacion are all
        /// int?, each null on a new instance and when the column holds no value.
        /// </summary>
        private int? _tar_pvp;
        private int? _MaximoPersonal;
        private int? _idTipoCamarero;
        private string _Imagen;
        private int? _Consum2;
        private int? _TipoEntrada;
        private decimal? _ImporteConsum;
        private string _TarjProximidad;
        /// <summary>
        /// Password is mapped as an ordinary string column; whatever the caller assigns is what
        /// Save writes, with no hashing or encoding in this class.
        /// </summary>
        private string _Password;
        private int? _Autorizacion;
        /// <summary>
        /// Comandero, TipoLimite and VenderSinLlegada are strings rather than bool or int, so any
        /// text round-trips unchanged and callers must agree among themselves on the values used.
        /// </summary>
        private string _Comandero;
        private string _NumeroTarjeta;
        private string _TipoLimite;
        private string _VenderSinLlegada;
        /// <summary>
        /// huella, huella2 and huella3 are three separate string columns handled identically; none
        /// is required, and nothing here relates one to another.
        /// </summary>
        private string _huella;
        private string _huella2;
        private string _huella3;
        /// <summary>
        /// enviado is an int?, so besides any number callers store it can also be null, which is
        /// its value on a new instance.
        /// </summary>
        private int? _enviado;

        #endregion

        #region Public Properties

        [Property]
        public int idPersonal
        {
            get { return _idPersonal; }
            set { _idPersonal = value; }
        }

        [Property]
        public string Descripcion
        {
            get { return _Descripcion; }
            set { _Descripcion = value; }
        }

        [Property]
        public decimal? Dto
        {
            get { return _Dto; }
            set { _Dto = value; }
        }

        [Property]
        public int? tar_pvp
        {
            get { return _tar_pvp; }
            set { _tar_pvp = value; }
        }

        [Property]
        public int? MaximoPersonal
        {
            get { return _MaximoPersonal; }
            set { _MaximoPersonal = value; }
        }

        [Property]
        public int? idTipoCamarero
        {
            get { return _idTipoCamarero; }
            set { _idTipoCamarero = value; }
        }

        [Property]
        public string Imagen
        {
            get { return _Imagen; }
            set { _Imagen = value; }
        }

        [Property]
        public int? Consum2
        {
            get { return _Consum2; }
            set { _Consum2 = value; }
        }

        [Property]
        public int? TipoEntrada
        {
            get { return _TipoEntrada; }
            set { _TipoEntrada = value; }
        }

        [Property]
        public decimal? ImporteConsum
        {
            get { return _ImporteConsum; }
            set { _ImporteConsum = value; }
        }

        [Property]
        public string TarjProximidad
        {
            get { return _TarjProximidad; }
            set { _TarjProximidad = value; }
        }

        [Property]
        public string Password
        {
            get { return _Password; }
            set { _Password = value; }
        }

        [Property]
        public int? Autorizacion
        {
            get { return _Autorizacion; }
            set { _Autorizacion = value; }
        }

        [Property]
        public string Comandero
        {
            get { return _Comandero; }
            set { _Comandero = value; }
        }

        [Property]
        public string NumeroTarjeta
        {
            get { return _NumeroTarjeta; }
            set { _NumeroTarjeta = value; }
        }

        [Property]
        public string TipoLimite
        {
            get { return _TipoLimite; }
            set { _TipoLimite = value; }
        }

        [Property]
        public string VenderSinLlegada
        {
            get { return _VenderSinLlegada; }
            set { _VenderSinLlegada = value; }
        }

        [Property]
        public string huella
        {
            get { return _huella; }
            set { _huella = value; }
        }

        [Property]
        public string huella2
        {
            get { return _huella2; }
            set { _huella2 = value; }
        }

        [Property]
        public string huella3
        {
            get { return _huella3; }
            set { _huella3 = value; }
        }

        [Property]
        public int? enviado
        {
            get { return _enviado; }
            set { _enviado = value; }
        }

        #endregion

    }
}
