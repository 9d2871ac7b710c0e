using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla MensajesComandero
    /// </summary>
    [ActiveRecord("MensajesComandero")]
    public class MensajesComandero : ActiveRecordBase<MensajesComandero>
    {
        private int _idMensaje;
        private string _Mensaje;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idMensaje
        {
            get { return _idMensaje; }
            set { _idMensaje = value; }
        }
 
        /// <summary>
        /// Campo Char(50)
        /// </summary>
        [PropertyAttribute()]
        public string Mensaje
        {
            get { return _Mensaje; }
            set { _Mensaje = value; }
        }
 
    }
}
