/*
 * Data access of the front office. Every call opens its own connection: "" (or null) means the local
 * FrontOffice database, reached through the provider named by the registry value ProveedorFrontOffice
 * (ODBC by default, as the connection string of getConnectionStringFront is an ODBC one); any other
 * connection string is the back office, reached through ProveedorBackOffice (MySqlConnector by
 * default). A provider is an invariant name known to DbProviderFactories or the assembly-qualified
 * name of a DbProviderFactory with a static Instance field. Rows map to objects by column name, case
 * insensitively, using the column of a [Property("col")] when it names one and filling a composite key
 * from its [KeyProperty] columns.
 */
using Castle.ActiveRecord;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Lantavia.fo
{
    public static class AccesoDatos
    {
        private static string _connectionStringBackOffice;

        /// <summary>
        /// Asked to VB6 when it is null; ComCentral sets it to null when the central server is lost, so
        /// the next use asks again.
        /// </summary>
        public static string ConnectionStringBackOffice
        {
            get
            {
                if (_connectionStringBackOffice == null)
                    _connectionStringBackOffice = LANTAVIASingleton.Instance.GetCadenaConexionBackOffice();
                return _connectionStringBackOffice;
            }
            set { _connectionStringBackOffice = value; }
        }

        #region Conexiones
        private static DbProviderFactory GetFactoria(string proveedor)
        {
            if (proveedor.Contains(","))
                return (DbProviderFactory)Type.GetType(proveedor, true).GetField("Instance").GetValue(null);
            return DbProviderFactories.GetFactory(proveedor);
        }

        public static DbConnection AbrirConexion(string cadena = "")
        {
            var parametros = LANTAVIASingleton.Instance.Parametros;
            string proveedor;
            if (String.IsNullOrEmpty(cadena))
            {
                cadena = LANTAVIASingleton.Instance.getConnectionStringFront();
                proveedor = parametros.GetValor("ProveedorFrontOffice");
                if (proveedor == "") proveedor = "System.Data.Odbc";
            }
            else
            {
                proveedor = parametros.GetValor("ProveedorBackOffice");
                if (proveedor == "") proveedor = "MySqlConnector.MySqlConnectorFactory, MySqlConnector";
            }
            var cn = GetFactoria(proveedor).CreateConnection();
            cn.ConnectionString = cadena;
            cn.Open();
            return cn;
        }

        /// <summary>
        /// Runs accion on a new command with the parametros (an IDictionary or an object's properties);
        /// a failure is handed to _errorProvider (when controlErrores is set) and logged with the SQL
        /// before it reaches the caller.
        /// </summary>
        private static R Ejecuta<R>(string sql, string cadena, Func<DbCommand, R> accion, bool controlErrores = true, object parametros = null)
        {
            try
            {
                using (var cn = AbrirConexion(cadena))
                using (var cmd = cn.CreateCommand())
                {
                    cmd.CommandText = sql;
                    foreach (DictionaryEntry p in ToDictionary(parametros))
                    {
                        var parametro = cmd.CreateParameter();
                        parametro.ParameterName = (string)p.Key;
                        parametro.Value = p.Value;
                        cmd.Parameters.Add(parametro);
                    }
                    return accion(cmd);
                }
            }
            catch (Exception e)
            {
                LANTAVIASingleton.Instance.Log("ERROR SQL: " + e.Message + " - " + sql);
                if (controlErrores && LANTAVIASingleton.Instance._errorProvider != null)
                    LANTAVIASingleton.Instance._errorProvider(sql, e);
                throw;
            }
        }

        private static List<Dictionary<string, object>> Filas(string sql, string cadena, bool controlErrores = true, object parametros = null)
        {
            return Ejecuta(sql, cadena, cmd =>
            {
                var filas = new List<Dictionary<string, object>>();
                using (var rd = cmd.ExecuteReader())
                    while (rd.Read())
                    {
                        var fila = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                        for (int i = 0; i < rd.FieldCount; i++)
                            if (!fila.ContainsKey(rd.GetName(i))) fila[rd.GetName(i)] = rd.IsDBNull(i) ? null : rd.GetValue(i);
                        filas.Add(fila);
                    }
                return filas;
            }, controlErrores, parametros);
        }
        #endregion

        #region Consultas
        public static List<T> Query<T>(string sql, string cadena = "", bool controlErrores = true)
        {
            return Filas(sql, cadena, controlErrores).Select(f => (T)Mapea(typeof(T), f)).ToList();
        }

        public static T QueryScalar<T>(string sql, T valorDefecto = default(T), string cadena = "", object parametros = null)
        {
            var filas = Filas(sql, cadena, true, parametros);
            if (filas.Count == 0 || filas[0].Count == 0) return valorDefecto;
            var valor = filas[0].Values.First();
            if (valor == null) return valorDefecto;
            return (T)Convierte(valor, typeof(T));
        }

        /// <summary>The first row, with ok telling whether there was one.</summary>
        public static dynamic QueryDynamic(string sql, string cadena = "")
        {
            var filas = Filas(sql, cadena);
            var r = new RegistroDinamico(filas.Count > 0 ? filas[0] : null);
            r.Valores["ok"] = filas.Count > 0;
            return r;
        }

        public static IEnumerable<dynamic> QueryDynamicList(string sql, string cadena = "")
        {
            return Filas(sql, cadena).Select(f => (dynamic)new RegistroDinamico(f)).ToList();
        }

        public static int ExecuteNonQuery(string sql, string cadena = "")
        {
            return Ejecuta(sql, cadena, cmd => cmd.ExecuteNonQuery());
        }

        /// <summary>The type's own static finder when it declares one (mesas, formatos...), or else ActiveRecord's.</summary>
        public static T[] FindAll<T>()
        {
            var m = typeof(T).GetMethod("FindAll", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            if (m != null) return ((IEnumerable)m.Invoke(null, null)).Cast<T>().ToArray();
            return (T[])ActiveRecordMediator.FindAll(typeof(T));
        }

        public static T Find<T>(object id)
        {
            var m = typeof(T).GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly)
                .FirstOrDefault(x => x.Name == "Find" && x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(id));
            if (m != null) return (T)m.Invoke(null, new[] { id });
            return (T)ActiveRecordMediator.FindByPrimaryKey(typeof(T), id, true);
        }

        public static T TryFind<T>(object id)
        {
            try
            {
                return Find<T>(id);
            }
            catch (Exception)
            {
                return default(T);
            }
        }

        /// <summary>The translation of texto for the language in Parametros.Idioma, or texto itself.</summary>
        public static string Traduce(string texto)
        {
            try
            {
                var traduccion = QueryScalar<string>("select traduccion from idiomes where idioma=@idioma and text=@texto", null, "",
                    new { idioma = LANTAVIASingleton.Instance.Parametros.Idioma, texto = texto ?? "" });
                return String.IsNullOrEmpty(traduccion) ? texto : traduccion;
            }
            catch (Exception)
            {
                return texto;
            }
        }
        #endregion

        #region Mapeo
        private static object Mapea(Type tipo, Dictionary<string, object> fila)
        {
            var obj = Activator.CreateInstance(tipo, true);
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            foreach (var p in tipo.GetProperties(flags).Where(x => x.CanWrite && x.GetIndexParameters().Length == 0))
            {
                object valor;
                if (Attribute.IsDefined(p, typeof(CompositeKeyAttribute)))
                    p.SetValue(obj, Mapea(p.PropertyType, fila), null);
                else if (fila.TryGetValue(Columna(p), out valor))
                    p.SetValue(obj, Convierte(valor, p.PropertyType), null);
            }
            return obj;
        }

        private static string Columna(MemberInfo m)
        {
            var a = (PropertyAttribute)Attribute.GetCustomAttribute(m, typeof(PropertyAttribute));
            return a != null && a.Column != null ? a.Column : m.Name;
        }

        private static object Convierte(object valor, Type tipo)
        {
            var t = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (valor == null || valor is DBNull) return t == tipo && t.IsValueType ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(valor)) return valor;
            if (t == typeof(string)) return Convert.ToString(valor, CultureInfo.InvariantCulture);
            if (t == typeof(bool)) return ToBoolean(valor);
            if (t == typeof(DateTime) && valor is TimeSpan) return DateTime.MinValue + (TimeSpan)valor;
            if (t.IsEnum) return Enum.ToObject(t, ToInt(valor));
            return Convert.ChangeType(valor, t, CultureInfo.InvariantCulture);
        }

        /// <summary>An IDictionary as it is; any other object as a dictionary of its public properties.</summary>
        public static IDictionary ToDictionary<T>(T param)
        {
            if (param is IDictionary) return (IDictionary)param;
            var d = new Dictionary<string, object>();
            if (param != null)
                foreach (var p in param.GetType().GetProperties())
                    d[p.Name] = p.GetValue(param, null);
            return d;
        }
        #endregion

        #region Conversiones
        public static int ToInt(object valor, int valorDefecto = 0)
        {
            return (int)ToDecimal(valor, valorDefecto);
        }

        public static decimal ToDecimal(object valor, decimal valorDefecto = 0)
        {
            if (valor == null || valor is DBNull) return valorDefecto;
            if (valor is bool) return (bool)valor ? 1 : 0;
            decimal d;
            if (valor is string)
                return decimal.TryParse(((string)valor).Trim().Replace(",", "."), NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : valorDefecto;
            try
            {
                return Convert.ToDecimal(valor, CultureInfo.InvariantCulture);
            }
            catch (Exception)
            {
                return valorDefecto;
            }
        }

        public static float ToFloat(object valor, float valorDefecto = 0)
        {
            return (float)ToDecimal(valor, (decimal)valorDefecto);
        }

        /// <summary>A number typed by the user ("12,5" or "12.5"); with entero only its integer part (quantities).</summary>
        public static decimal ToNumber(object valor, bool entero = false)
        {
            var d = ToDecimal(valor);
            return entero ? decimal.Truncate(d) : d;
        }

        public static bool ToBoolean(object valor, bool valorDefecto = false)
        {
            if (valor == null || valor is DBNull) return valorDefecto;
            if (valor is bool) return (bool)valor;
            var s = Convert.ToString(valor, CultureInfo.InvariantCulture).Trim().ToUpperInvariant();
            if (s == "S" || s == "SI" || s == "TRUE" || s == "Y") return true;
            if (s == "N" || s == "NO" || s == "FALSE" || s == "") return s == "" ? valorDefecto : false;
            return ToDecimal(s, valorDefecto ? 1 : 0) != 0;
        }

        /// <summary>A number with "." as decimal separator, as SQL wants it.</summary>
        public static string ToStringNumber(object valor, string formato = null)
        {
            var d = ToDecimal(valor);
            return formato == null ? d.ToString(CultureInfo.InvariantCulture) : d.ToString(formato, CultureInfo.InvariantCulture).Replace(",", "");
        }

        public static string ToStringDateSQLFormat(DateTime fecha, bool comillas = true, string separador = "")
        {
            var s = fecha.ToString("yyyy" + separador + "MM" + separador + "dd");
            return comillas ? "'" + s + "'" : s;
        }

        public static string ToStringHourSQLFormat(DateTime hora, bool comillas = true)
        {
            var s = hora.ToString("HH:mm:ss");
            return comillas ? "'" + s + "'" : s;
        }
        #endregion
    }

    /// <summary>A row whose columns are read case-insensitively and that takes new members.</summary>
    public class RegistroDinamico : DynamicObject
    {
        public readonly Dictionary<string, object> Valores;

        public RegistroDinamico(IDictionary<string, object> fila)
        {
            Valores = fila == null ? new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase) : new Dictionary<string, object>(fila, StringComparer.OrdinalIgnoreCase);
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            return Valores.TryGetValue(binder.Name, out result);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            Valores[binder.Name] = value;
            return true;
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return Valores.Keys;
        }
    }
}
