/*
 * Maps the wide maeemp table through Castle ActiveRecord to one entity whose columns are exposed
 * as plain properties over private backing fields. Each property only gets or sets its field, with
 * no parsing, validation or defaulting, so values move between the database row and callers
 * unchanged. Numeric and date columns use nullable types, except codigo, so a NULL column reads
 * back as null rather than as 0 or a default date. Several flag-like and path-like columns are
 * kept as strings, and nothing in the class interprets them.
 */
using Castle.ActiveRecord;
using System;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// The ActiveRecord attribute ties the class to the maeemp table by name.
    /// ActiveRecordBase&lt;maeemp&gt; supplies the static find and instance save operations, so the
    /// class itself holds only column state.
    /// </summary>
    [ActiveRecord("maeemp")]
    public class maeemp : ActiveRecordBase<maeemp>
    {
        int _codigo;
        /// <summary>
        /// Comma-separated declarations share one type: situacion, nombre and direccion are all
        /// String fields. Each field still gets its own mapped property further down.
        /// </summary>
        String _situacion
        , _nombre
        , _direccion;
        /// <summary>
        /// poblacion, provincia and pais are int? so a row can leave them empty. Callers must check
        /// HasValue before using them as numbers, or a null will throw on .Value.
        /// </summary>
        int? _poblacion;
        int? _provincia;
        int? _pais;
        /// <summary>
        /// Contact, identity and free-text columns are kept as raw strings. No format is enforced,
        /// so any text, including an empty string, is persisted as given.
        /// </summary>
        String _telf
        , _fax
        , _nif
        , _email
        , _url
        , _observ
        , _foto;
        /// <summary>
        /// bloq through serie are nullable ints. Nothing here restricts their range, and the class
        /// does not relate divisa_ant to divisa_post or to fecha_cambio.
        /// </summary>
        int? _bloq;
        int? _idioma;
        int? _divisa_ant;
        int? _divisa_post;
        /// <summary>
        /// fecha_cambio is DateTime? and stays null on a new instance instead of taking
        /// DateTime.MinValue.
        /// </summary>
        DateTime? _fecha_cambio;
        int? _emp_princ;
        int? _serie;
        /// <summary>
        /// tipo_impuestos and capacidad_distinta are strings. Their possible values are not checked
        /// or converted in this class.
        /// </summary>
        String _tipo_impuestos;
        int? _iva;
        String _capacidad_distinta;
        int? _idioma_secundario;
        int? _empresa_conta;
        int? _codigo_centro;
        /// <summary>
        /// envCompleto, nom_fis and cp share the String type. cp being a string keeps leading zeros
        /// that an int column would drop.
        /// </summary>
        String _envCompleto
        , _nom_fis
        , _cp;
        int? _serie_resto;
        /// <summary>
        /// es_central is held as a string, not a bool, so whatever text the column contains reaches
        /// callers unchanged.
        /// </summary>
        String _es_central;
        int? _ultimo_codigo;
        int? _ultimo_codigo_resto;
        int? _grupo_precios;
        /// <summary>
        /// password_email is one of four String fields declared together. Its accessors store and
        /// return the text unchanged.
        /// </summary>
        String _password_email
        , _foto2
        , _enviar_datos
        , _logo_lateral;
        /// <summary>
        /// The texto_lateral_documentos text and its size tamano_texto_lateral_documentos are
        /// independent fields. No check ties the size to the text being present.
        /// </summary>
        String _texto_lateral_documentos;
        int? _tamano_texto_lateral_documentos;
        String _texto_lateral_documentos_compra
        , _crear_empleados_clientes
        , _es_central_pedidos;
        /// <summary>
        /// These ten String fields are declared in one statement. The four ccc_ parts are stored
        /// separately and are neither joined nor validated here.
        /// </summary>
        String _tipos_cliente_copiar_central
        , _imagen_inferior_presupuestos_venta
        , _imagen_inferior_pedidos_venta
        , _imagen_inferior_albaranes_venta
        , _imagen_inferior_facturas_venta
        , _foto_defecto_hotel
        , _ccc_banco
        , _ccc_sucursal
        , _ccc_digito_control
        , _ccc_cuenta;
        /// <summary>
        /// datos_cabecera_documentos is the last column. Adding a column means adding a field and a
        /// matching [PropertyAttribute] property like the ones below.
        /// </summary>
        String _datos_cabecera_documentos;

        /// <summary>
        /// [PropertyAttribute] with no column name maps the property to a column of the same name,
        /// so renaming any property here changes which column it reads and writes. codigo is the
        /// only non-nullable value field, so a new instance holds 0 until it is set.
        /// </summary>
        [PropertyAttribute]
        public int codigo
        { get { return _codigo; } set { _codigo = value; } }
        [PropertyAttribute]
        public String situacion
        { get { return _situacion; } set { _situacion = value; } }
        [PropertyAttribute]
        public String nombre
        { get { return _nombre; } set { _nombre = value; } }
        [PropertyAttribute]
        public String direccion
        { get { return _direccion; } set { _direccion = value; } }
        [PropertyAttribute]
        public int? poblacion
        { get { return _poblacion; } set { _poblacion = value; } }
        [PropertyAttribute]
        public int? provincia
        { get { return _provincia; } set { _provincia = value; } }
        [PropertyAttribute]
        public int? pais
        { get { return _pais; } set { _pais = value; } }
        [PropertyAttribute]
        public String telf
        { get { return _telf; } set { _telf = value; } }
        [PropertyAttribute]
        public String fax
        { get { return _fax; } set { _fax = value; } }
        [PropertyAttribute]
        public String nif
        { get { return _nif; } set { _nif = value; } }
        [PropertyAttribute]
        public String email
        { get { return _email; } set { _email = value; } }
        [PropertyAttribute]
        public String url
        { get { return _url; } set { _url = value; } }
        [PropertyAttribute]
        public String observ
        { get { return _observ; } set { _observ = value; } }
        [PropertyAttribute]
        public String foto
        { get { return _foto; } set { _foto = value; } }
        [PropertyAttribute]
        public int? bloq
        { get { return _bloq; } set { _bloq = value; } }
        [PropertyAttribute]
        public int? idioma
        { get { return _idioma; } set { _idioma = value; } }
        [PropertyAttribute]
        public int? divisa_ant
        { get { return _divisa_ant; } set { _divisa_ant = value; } }
        [PropertyAttribute]
        public int? divisa_post
        { get { return _divisa_post; } set { _divisa_post = value; } }
        /// <summary>
        /// Reads and writes the nullable fecha_cambio, so callers receive null for an unset date.
        /// </summary>
        [PropertyAttribute]
        public DateTime? fecha_cambio
        { get { return _fecha_cambio; } set { _fecha_cambio = value; } }
        [PropertyAttribute]
        public int? emp_princ
        { get { return _emp_princ; } set { _emp_princ = value; } }
        [PropertyAttribute]
        public int? serie
        { get { return _serie; } set { _serie = value; } }
        [PropertyAttribute]
        public String tipo_impuestos
        { get { return _tipo_impuestos; } set { _tipo_impuestos = value; } }
        [PropertyAttribute]
        public int? iva
        { get { return _iva; } set { _iva = value; } }
        [PropertyAttribute]
        public String capacidad_distinta
        { get { return _capacidad_distinta; } set { _capacidad_distinta = value; } }
        [PropertyAttribute]
        public int? idioma_secundario
        { get { return _idioma_secundario; } set { _idioma_secundario = value; } }
        [PropertyAttribute]
        public int? empresa_conta
        { get { return _empresa_conta; } set { _empresa_conta = value; } }
        [PropertyAttribute]
        public int? codigo_centro
        { get { return _codigo_centro; } set { _codigo_centro = value; } }
        [PropertyAttribute]
        public String envCompleto
        { get { return _envCompleto; } set { _envCompleto = value; } }
        [PropertyAttribute]
        public String nom_fis
        { get { return _nom_fis; } set { _nom_fis = value; } }
        [PropertyAttribute]
        public String cp
        { get { return _cp; } set { _cp = value; } }
        [PropertyAttribute]
        public int? serie_resto
        { get { return _serie_resto; } set { _serie_resto = value; } }
        [PropertyAttribute]
        public String es_central
        { get { return _es_central; } set { _es_central = value; } }
        [PropertyAttribute]
        public int? ultimo_codigo
        { get { return _ultimo_codigo; } set { _ultimo_codigo = value; } }
        [PropertyAttribute]
        public int? ultimo_codigo_resto
        { get { return _ultimo_codigo_resto; } set { _ultimo_codigo_resto = value; } }
        [PropertyAttribute]
        public int? grupo_precios
        { get { return _grupo_precios; } set { _grupo_precios = value; } }
        /// <summary>
        /// A plain pass-through with no transformation in either direction.
        /// </summary>
        [PropertyAttribute]
        public String password_email
        { get { return _password_email; } set { _password_email = value; } }
        [PropertyAttribute]
        public String foto2
        { get { return _foto2; } set { _foto2 = value; } }
        [PropertyAttribute]
        public String enviar_datos
        { get { return _enviar_datos; } set { _enviar_datos = value; } }
        [PropertyAttribute]
        public String logo_lateral
        { get { return _logo_lateral; } set { _logo_lateral = value; } }
        [PropertyAttribute]
        public String texto_lateral_documentos
        { get { return _texto_lateral_documentos; } set { _texto_lateral_documentos = value; } }
        [PropertyAttribute]
        public int? tamano_texto_lateral_documentos
        { get { return _tamano_texto_lateral_documentos; } set { _tamano_texto_lateral_documentos = value; } }
        [PropertyAttribute]
        public String texto_lateral_documentos_compra
        { get { return _texto_lateral_documentos_compra; } set { _texto_lateral_documentos_compra = value; } }
        [PropertyAttribute]
        public String crear_empleados_clientes
        { get { return _crear_empleados_clientes; } set { _crear_empleados_clientes = value; } }
        [PropertyAttribute]
        public String es_central_pedidos
        { get { return _es_central_pedidos; } set { _es_central_pedidos = value; } }
        [PropertyAttribute]
        public String tipos_cliente_copiar_central
        { get { return _tipos_cliente_copiar_central; } set { _tipos_cliente_copiar_central = value; } }
        [PropertyAttribute]
        public String imagen_inferior_presupuestos_venta
        { get { return _imagen_inferior_presupuestos_venta; } set { _imagen_inferior_presupuestos_venta = value; } }
        [PropertyAttribute]
        public String imagen_inferior_pedidos_venta
        { get { return _imagen_inferior_pedidos_venta; } set { _imagen_inferior_pedidos_venta = value; } }
        [PropertyAttribute]
        public String imagen_inferior_albaranes_venta
        { get { return _imagen_inferior_albaranes_venta; } set { _imagen_inferior_albaranes_venta = value; } }
        [PropertyAttribute]
        public String imagen_inferior_facturas_venta
        { get { return _imagen_inferior_facturas_venta; } set { _imagen_inferior_facturas_venta = value; } }
        [PropertyAttribute]
        public String foto_defecto_hotel
        { get { return _foto_defecto_hotel; } set { _foto_defecto_hotel = value; } }
        /// <summary>
        /// Each ccc_ property below maps one part on its own. Callers that need the whole value
        /// must combine the four parts themselves.
        /// </summary>
        [PropertyAttribute]
        public String ccc_banco
        { get { return _ccc_banco; } set { _ccc_banco = value; } }
        [PropertyAttribute]
        public String ccc_sucursal
        { get { return _ccc_sucursal; } set { _ccc_sucursal = value; } }
        [PropertyAttribute]
        public String ccc_digito_control
        { get { return _ccc_digito_control; } set { _ccc_digito_control = value; } }
        [PropertyAttribute]
        public String ccc_cuenta
        { get { return _ccc_cuenta; } set { _ccc_cuenta = value; } }
        /// <summary>
        /// The final mapped property. Its string is returned exactly as loaded.
        /// </summary>
        [PropertyAttribute]
        public String datos_cabecera_documentos
        { get { return _datos_cabecera_documentos; } set { _datos_cabecera_documentos = value; } }
    }
}
