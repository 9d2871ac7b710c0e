using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla MensajesImp
    /// </summary>
    [ActiveRecord("MensajesImp")]
    public class MensajesImp : ActiveRecordBase<MensajesImp>
    {
        private int _idPV;
        private int _idMensaje;
        private int _idImpresora;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idPV
        {
            get { return _idPV; }
            set { _idPV = value; }
        }
 
        /// <summary>
        /// Campo PK2, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idMensaje
        {
            get { return _idMensaje; }
            set { _idMensaje = value; }
        }
 
        /// <summary>
        /// Campo PK3, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idImpresora
        {
            get { return _idImpresora; }
            set { _idImpresora = value; }
        }
 
    }
}
