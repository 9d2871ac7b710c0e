/*
 * Maps each row of the maetipcli table to a mutable object through Castle ActiveRecord, so
 * loading, saving and querying come from the methods inherited from ActiveRecordBase<maetipcli>
 * and not from code in this class. Every column is a plain property over a private backing field
 * with no logic, so values pass through unchanged in both directions. Integer columns marked
 * NOT_NULL use int, while the optional integer columns use int? so that a database NULL survives a
 * load and save round trip.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla maetipcli
    /// </summary>
    [ActiveRecord("maetipcli")]
    public class maetipcli : ActiveRecordBase<maetipcli>
    {
        /// <summary>
        /// empresa and codigo are non-nullable ints, so a new instance holds 0 in both until they
        /// are assigned, and those zeros are what a save of an unfilled record would carry.
        /// </summary>
        private int _empresa;
        private int _codigo;
        /// <summary>
        /// The string columns here are plain references with no length or null check, so the
        /// Char(n) sizes and NOT_NULL notes in the property docs are not enforced by this class; a
        /// value that breaks them can only be refused by the database.
        /// </summary>
        private string _situacion;
        private string _observ;
        /// <summary>
        /// bloq is nullable, unlike empresa and codigo, so null and 0 stay distinct when the record
        /// is read back.
        /// </summary>
        private int? _bloq;
        private string _nombre;
        private string _envio_mails_cuenta_personalizada;
        private string _usuario_envio_mails;
        /// <summary>
        /// password_envio_mails is stored and returned exactly as assigned, with no encoding or
        /// transformation in this class, like every other string column here.
        /// </summary>
        private string _password_envio_mails;
        private string _remitente_envio_mails;
        private string _direccion_respuesta_envio_mails;
        private string _mostrar_front;
        private string _tipo_aux;
        private string _cuenta_cont_fac;
        private string _cuenta_cont_alb;
        /// <summary>
        /// html_popup_registro maps a Memo column, so unlike the fixed-width Char fields it has no
        /// size given in its docs.
        /// </summary>
        private string _html_popup_registro;
        /// <summary>
        /// articulo_cobro_fac_man and bloq are the only nullable ints in the class; null here means
        /// the column holds no value, which is not the same as 0.
        /// </summary>
        private int? _articulo_cobro_fac_man;
        private string _periodo_facturacion;

        /// <summary>
        /// Campo PK1, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int empresa
        {
            // Every getter and setter in this class only reads or writes its backing field;
            // ActiveRecord's default property access goes through them, so any logic added to an
            // accessor would run on every load and every save.
            get { return _empresa; }
            set { _empresa = value; }
        }
 
        /// <summary>
        /// Campo PK2, Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int codigo
        {
            get { return _codigo; }
            set { _codigo = value; }
        }
 
        /// <summary>
        /// Campo Char(1), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string situacion
        {
            get { return _situacion; }
            set { _situacion = value; }
        }
 
        /// <summary>
        /// Campo Char(1), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string observ
        {
            get { return _observ; }
            set { _observ = value; }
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
        /// Campo Char(50), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
 
        /// <summary>
        /// Campo Char(1), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string envio_mails_cuenta_personalizada
        {
            get { return _envio_mails_cuenta_personalizada; }
            set { _envio_mails_cuenta_personalizada = value; }
        }
 
        /// <summary>
        /// Campo Char(255), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string usuario_envio_mails
        {
            get { return _usuario_envio_mails; }
            set { _usuario_envio_mails = value; }
        }
 
        /// <summary>
        /// Campo Char(255), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string password_envio_mails
        {
            get { return _password_envio_mails; }
            set { _password_envio_mails = value; }
        }
 
        /// <summary>
        /// Campo Char(255), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string remitente_envio_mails
        {
            get { return _remitente_envio_mails; }
            set { _remitente_envio_mails = value; }
        }
 
        /// <summary>
        /// Campo Char(255), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string direccion_respuesta_envio_mails
        {
            get { return _direccion_respuesta_envio_mails; }
            set { _direccion_respuesta_envio_mails = value; }
        }
 
        /// <summary>
        /// Campo Char(1), NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public string mostrar_front
        {
            // mostrar_front, situacion, observ and envio_mails_cuenta_personalizada are
            // one-character columns typed as string rather than char or bool, so null, an empty
            // string and any one-character code are all representable, and reading their meaning
            // is left to callers.
            get { return _mostrar_front; }
            set { _mostrar_front = value; }
        }
 
        /// <summary>
        /// Campo Char(1)
        /// </summary>
        [PropertyAttribute()]
        public string tipo_aux
        {
            get { return _tipo_aux; }
            set { _tipo_aux = value; }
        }
 
        /// <summary>
        /// Campo Char(12)
        /// </summary>
        [PropertyAttribute()]
        public string cuenta_cont_fac
        {
            get { return _cuenta_cont_fac; }
            set { _cuenta_cont_fac = value; }
        }
 
        /// <summary>
        /// Campo Char(12)
        /// </summary>
        [PropertyAttribute()]
        public string cuenta_cont_alb
        {
            get { return _cuenta_cont_alb; }
            set { _cuenta_cont_alb = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string html_popup_registro
        {
            get { return _html_popup_registro; }
            set { _html_popup_registro = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? articulo_cobro_fac_man
        {
            get { return _articulo_cobro_fac_man; }
            set { _articulo_cobro_fac_man = value; }
        }
 
        /// <summary>
        /// Campo Char(10)
        /// </summary>
        [PropertyAttribute()]
        public string periodo_facturacion
        {
            get { return _periodo_facturacion; }
            set { _periodo_facturacion = value; }
        }
 
    }
}
