/*
 * Maps each row of the mensajes_trigger table through Castle ActiveRecord, with finders and
 * persistence inherited from ActiveRecordBase<mensajes_trigger> and no behaviour of its own. The
 * columns form repeated groups by name: a message with display flags, three condition groups, two
 * action slots for each of an affirmative and a negative branch, and three message variables.
 * Count columns sit beside these groups, but nothing here ties a count to which groups are filled,
 * so callers must apply that relation themselves.
 */
using Castle.ActiveRecord;

namespace Lantavia.fo.TablasNoImplementadas
{
    /// <summary>
    /// Clase correspondiente a la tabla mensajes_trigger
    /// </summary>
    [ActiveRecord("mensajes_trigger")]
    public class mensajes_trigger : ActiveRecordBase<mensajes_trigger>
    {
        /// <summary>
        /// idMensaje is the only non-nullable value column in the class; an instance created in
        /// code holds 0 here until set, and that 0 is what a save would carry.
        /// </summary>
        private int _idMensaje;
        /// <summary>
        /// boton is a Char(20) string that this class never trims or checks against its width,
        /// which holds for every string column here.
        /// </summary>
        private string _boton;
        /// <summary>
        /// mensaje is kept as a single Memo string; the class does no substitution of the
        /// variable_n columns into it, so any use of those variables in the text is applied outside
        /// this class.
        /// </summary>
        private string _mensaje;
        private string _tipo_mensaje;
        /// <summary>
        /// mostrar_antes, like the other Char(1) flags, is typed string rather than char or bool,
        /// so null, empty and any one-character code can all be stored, and their reading is left
        /// to callers.
        /// </summary>
        private string _mostrar_antes;
        /// <summary>
        /// accion_afirmativa and accion_negativa open the first action slot of each branch; their
        /// param1 and param2 fields are declared a few lines below, while param3 and the second
        /// slot's columns come later, so field order does not follow the grouping.
        /// </summary>
        private string _accion_afirmativa;
        private string _accion_negativa;
        private string _nombre;
        /// <summary>
        /// tipo_condicion, param1_condicion, param2_condicion, sql_condicion and bbdd_sql_condicion
        /// make up the first condition group, with its third param declared further down as
        /// _param3_condicion. Each param is a Char(35) string, so numeric or date parameters travel
        /// as text and must be parsed by whoever reads them.
        /// </summary>
        private string _tipo_condicion;
        private string _param1_condicion;
        private string _param2_condicion;
        /// <summary>
        /// sql_condicion is stored as opaque Memo text; this class neither parses it nor runs it
        /// against any database.
        /// </summary>
        private string _sql_condicion;
        private string _bbdd_sql_condicion;
        private string _mostrar_mensaje;
        private string _param1_accion_afirmativa;
        private string _param2_accion_afirmativa;
        private string _param1_accion_negativa;
        private string _param2_accion_negativa;
        /// <summary>
        /// num_condiciones is nullable, so a missing count reads back as null and not 0. Nothing
        /// here checks it against the three condition groups: a count of 2 stored together with a
        /// filled tipo_condicion3 is kept exactly as given.
        /// </summary>
        private int? _num_condiciones;
        private string _tipo_condicion2;
        private string _param1_condicion2;
        private string _param2_condicion2;
        private string _sql_condicion2;
        private string _bbdd_sql_condicion2;
        /// <summary>
        /// tipo_vip is a nullable int that sits outside the condition and action groups and is
        /// persisted on its own.
        /// </summary>
        private int? _tipo_vip;
        /// <summary>
        /// num_acciones_accion_afirmativa and num_acciones_accion_negativa sit beside the two slots
        /// of each branch (accion_X and accion_X2); like num_condiciones, they are not checked
        /// against which slots hold values.
        /// </summary>
        private int? _num_acciones_accion_afirmativa;
        private int? _num_acciones_accion_negativa;
        /// <summary>
        /// accion_afirmativa2 and accion_negativa2 are stored independently of the first slot, so a
        /// second action can be present even when accion_afirmativa or accion_negativa is null.
        /// </summary>
        private string _accion_afirmativa2;
        private string _accion_negativa2;
        private string _param1_accion_afirmativa2;
        private string _param2_accion_afirmativa2;
        private string _param1_accion_negativa2;
        private string _param2_accion_negativa2;
        /// <summary>
        /// The param3 fields for all three condition groups' first two members and for all four
        /// action slots are declared together here, after the second action slots, rather than
        /// beside their groups.
        /// </summary>
        private string _param3_condicion;
        private string _param3_condicion2;
        private string _param3_accion_afirmativa;
        private string _param3_accion_afirmativa2;
        private string _param3_accion_negativa;
        private string _param3_accion_negativa2;
        /// <summary>
        /// nombre_boton_personalizado is a separate Char(50) text next to the Char(20) boton
        /// column; the class does not derive one from the other.
        /// </summary>
        private string _nombre_boton_personalizado;
        /// <summary>
        /// The third condition group lists its params before tipo_condicion3, the reverse of the
        /// first group's order; this has no effect on the mapping, since each property maps to a
        /// column by its own name.
        /// </summary>
        private string _param1_condicion3;
        private string _param2_condicion3;
        private string _param3_condicion3;
        private string _tipo_condicion3;
        private string _sql_condicion3;
        private string _bbdd_sql_condicion3;
        /// <summary>
        /// num_variables_mensaje sits beside the three variable groups (variable_n, sql_variable_n,
        /// bbdd_sql_variable_n); as with the other counts, a value such as 1 neither clears nor
        /// hides variable_2 and variable_3.
        /// </summary>
        private int? _num_variables_mensaje;
        private string _variable_1;
        private string _sql_variable_1;
        private string _bbdd_sql_variable_1;
        private string _variable_2;
        private string _sql_variable_2;
        private string _bbdd_sql_variable_2;
        private string _variable_3;
        private string _sql_variable_3;
        private string _bbdd_sql_variable_3;
        /// <summary>
        /// orden is nullable, so records without a stored order read back as null; any sorting by
        /// it has to decide where null rows go.
        /// </summary>
        private int? _orden;
        private string _mostrar_mensaje_no_lanzar_accion;
        private string _mensaje_no_lanzar_accion;

        /// <summary>
        /// Campo Integer, NOT_NULL
        /// </summary>
        [PropertyAttribute()]
        public int idMensaje
        {
            // Every accessor in this class only reads or writes its backing field; since
            // ActiveRecord's default access goes through the properties, logic added here would
            // run each time a record is loaded or saved.
            get { return _idMensaje; }
            set { _idMensaje = value; }
        }
 
        /// <summary>
        /// Campo Char(20)
        /// </summary>
        [PropertyAttribute()]
        public string boton
        {
            get { return _boton; }
            set { _boton = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string mensaje
        {
            get { return _mensaje; }
            set { _mensaje = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string tipo_mensaje
        {
            get { return _tipo_mensaje; }
            set { _tipo_mensaje = value; }
        }
 
        /// <summary>
        /// Campo Char(1)
        /// </summary>
        [PropertyAttribute()]
        public string mostrar_antes
        {
            get { return _mostrar_antes; }
            set { _mostrar_antes = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string accion_afirmativa
        {
            get { return _accion_afirmativa; }
            set { _accion_afirmativa = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string accion_negativa
        {
            get { return _accion_negativa; }
            set { _accion_negativa = value; }
        }
 
        /// <summary>
        /// Campo Char(50)
        /// </summary>
        [PropertyAttribute()]
        public string nombre
        {
            get { return _nombre; }
            set { _nombre = value; }
        }
 
        /// <summary>
        /// Campo Char(155)
        /// </summary>
        [PropertyAttribute()]
        public string tipo_condicion
        {
            get { return _tipo_condicion; }
            set { _tipo_condicion = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param1_condicion
        {
            get { return _param1_condicion; }
            set { _param1_condicion = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param2_condicion
        {
            get { return _param2_condicion; }
            set { _param2_condicion = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string sql_condicion
        {
            get { return _sql_condicion; }
            set { _sql_condicion = value; }
        }
 
        /// <summary>
        /// Campo Char(1)
        /// </summary>
        [PropertyAttribute()]
        public string bbdd_sql_condicion
        {
            // bbdd_sql_condicion is kept as its own column beside sql_condicion; nothing here
            // checks that one is set when the other is.
            get { return _bbdd_sql_condicion; }
            set { _bbdd_sql_condicion = value; }
        }
 
        /// <summary>
        /// Campo Char(1)
        /// </summary>
        [PropertyAttribute()]
        public string mostrar_mensaje
        {
            get { return _mostrar_mensaje; }
            set { _mostrar_mensaje = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param1_accion_afirmativa
        {
            get { return _param1_accion_afirmativa; }
            set { _param1_accion_afirmativa = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param2_accion_afirmativa
        {
            get { return _param2_accion_afirmativa; }
            set { _param2_accion_afirmativa = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param1_accion_negativa
        {
            get { return _param1_accion_negativa; }
            set { _param1_accion_negativa = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param2_accion_negativa
        {
            get { return _param2_accion_negativa; }
            set { _param2_accion_negativa = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? num_condiciones
        {
            get { return _num_condiciones; }
            set { _num_condiciones = value; }
        }
 
        /// <summary>
        /// Campo Char(155)
        /// </summary>
        [PropertyAttribute()]
        public string tipo_condicion2
        {
            get { return _tipo_condicion2; }
            set { _tipo_condicion2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param1_condicion2
        {
            get { return _param1_condicion2; }
            set { _param1_condicion2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param2_condicion2
        {
            get { return _param2_condicion2; }
            set { _param2_condicion2 = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string sql_condicion2
        {
            get { return _sql_condicion2; }
            set { _sql_condicion2 = value; }
        }
 
        /// <summary>
        /// Campo Char(1)
        /// </summary>
        [PropertyAttribute()]
        public string bbdd_sql_condicion2
        {
            get { return _bbdd_sql_condicion2; }
            set { _bbdd_sql_condicion2 = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? tipo_vip
        {
            get { return _tipo_vip; }
            set { _tipo_vip = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? num_acciones_accion_afirmativa
        {
            get { return _num_acciones_accion_afirmativa; }
            set { _num_acciones_accion_afirmativa = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? num_acciones_accion_negativa
        {
            get { return _num_acciones_accion_negativa; }
            set { _num_acciones_accion_negativa = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string accion_afirmativa2
        {
            get { return _accion_afirmativa2; }
            set { _accion_afirmativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string accion_negativa2
        {
            get { return _accion_negativa2; }
            set { _accion_negativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param1_accion_afirmativa2
        {
            get { return _param1_accion_afirmativa2; }
            set { _param1_accion_afirmativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param2_accion_afirmativa2
        {
            get { return _param2_accion_afirmativa2; }
            set { _param2_accion_afirmativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param1_accion_negativa2
        {
            get { return _param1_accion_negativa2; }
            set { _param1_accion_negativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param2_accion_negativa2
        {
            get { return _param2_accion_negativa2; }
            set { _param2_accion_negativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param3_condicion
        {
            get { return _param3_condicion; }
            set { _param3_condicion = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param3_condicion2
        {
            get { return _param3_condicion2; }
            set { _param3_condicion2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param3_accion_afirmativa
        {
            get { return _param3_accion_afirmativa; }
            set { _param3_accion_afirmativa = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param3_accion_afirmativa2
        {
            get { return _param3_accion_afirmativa2; }
            set { _param3_accion_afirmativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param3_accion_negativa
        {
            get { return _param3_accion_negativa; }
            set { _param3_accion_negativa = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param3_accion_negativa2
        {
            get { return _param3_accion_negativa2; }
            set { _param3_accion_negativa2 = value; }
        }
 
        /// <summary>
        /// Campo Char(50)
        /// </summary>
        [PropertyAttribute()]
        public string nombre_boton_personalizado
        {
            get { return _nombre_boton_personalizado; }
            set { _nombre_boton_personalizado = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param1_condicion3
        {
            get { return _param1_condicion3; }
            set { _param1_condicion3 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param2_condicion3
        {
            get { return _param2_condicion3; }
            set { _param2_condicion3 = value; }
        }
 
        /// <summary>
        /// Campo Char(35)
        /// </summary>
        [PropertyAttribute()]
        public string param3_condicion3
        {
            get { return _param3_condicion3; }
            set { _param3_condicion3 = value; }
        }
 
        /// <summary>
        /// Campo Char(155)
        /// </summary>
        [PropertyAttribute()]
        public string tipo_condicion3
        {
            get { return _tipo_condicion3; }
            set { _tipo_condicion3 = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string sql_condicion3
        {
            get { return _sql_condicion3; }
            set { _sql_condicion3 = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string bbdd_sql_condicion3
        {
            get { return _bbdd_sql_condicion3; }
            set { _bbdd_sql_condicion3 = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? num_variables_mensaje
        {
            get { return _num_variables_mensaje; }
            set { _num_variables_mensaje = value; }
        }
 
        /// <summary>
        /// Campo Char(155)
        /// </summary>
        [PropertyAttribute()]
        public string variable_1
        {
            get { return _variable_1; }
            set { _variable_1 = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string sql_variable_1
        {
            get { return _sql_variable_1; }
            set { _sql_variable_1 = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string bbdd_sql_variable_1
        {
            // bbdd_sql_variable_1 pairs with sql_variable_1 the same way each condition group
            // pairs its SQL text with a bbdd column; both are strings stored as given.
            get { return _bbdd_sql_variable_1; }
            set { _bbdd_sql_variable_1 = value; }
        }
 
        /// <summary>
        /// Campo Char(155)
        /// </summary>
        [PropertyAttribute()]
        public string variable_2
        {
            get { return _variable_2; }
            set { _variable_2 = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string sql_variable_2
        {
            get { return _sql_variable_2; }
            set { _sql_variable_2 = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string bbdd_sql_variable_2
        {
            get { return _bbdd_sql_variable_2; }
            set { _bbdd_sql_variable_2 = value; }
        }
 
        /// <summary>
        /// Campo Char(155)
        /// </summary>
        [PropertyAttribute()]
        public string variable_3
        {
            get { return _variable_3; }
            set { _variable_3 = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string sql_variable_3
        {
            get { return _sql_variable_3; }
            set { _sql_variable_3 = value; }
        }
 
        /// <summary>
        /// Campo Char(30)
        /// </summary>
        [PropertyAttribute()]
        public string bbdd_sql_variable_3
        {
            get { return _bbdd_sql_variable_3; }
            set { _bbdd_sql_variable_3 = value; }
        }
 
        /// <summary>
        /// Campo Integer
        /// </summary>
        [PropertyAttribute()]
        public int? orden
        {
            get { return _orden; }
            set { _orden = value; }
        }
 
        /// <summary>
        /// Campo Char(1)
        /// </summary>
        [PropertyAttribute()]
        public string mostrar_mensaje_no_lanzar_accion
        {
            // mostrar_mensaje_no_lanzar_accion and mensaje_no_lanzar_accion are stored
            // independently, as are mostrar_mensaje and mensaje, so a flag can be set while its
            // Memo text is null.
            get { return _mostrar_mensaje_no_lanzar_accion; }
            set { _mostrar_mensaje_no_lanzar_accion = value; }
        }
 
        /// <summary>
        /// Campo Memo
        /// </summary>
        [PropertyAttribute()]
        public string mensaje_no_lanzar_accion
        {
            get { return _mensaje_no_lanzar_accion; }
            set { _mensaje_no_lanzar_accion = value; }
        }
 
    }
}
