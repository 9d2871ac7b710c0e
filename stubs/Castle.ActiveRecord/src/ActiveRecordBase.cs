// Stand-in for Castle.ActiveRecord: ActiveRecordBase<T> and ActiveRecordMediator, reading and writing
// the mapped members of a table class with plain SQL over the configured ADO.NET connection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;

namespace Castle.ActiveRecord
{
    public abstract class ActiveRecordBase
    {
    }

    [Serializable]
    public abstract class ActiveRecordBase<T> : ActiveRecordBase where T : class
    {
        public static T[] FindAll()
        {
            return (T[])ActiveRecordMediator.FindAll(typeof(T));
        }

        public static T Find(object id)
        {
            return (T)ActiveRecordMediator.FindByPrimaryKey(typeof(T), id, true);
        }

        public static T TryFind(object id)
        {
            return (T)ActiveRecordMediator.FindByPrimaryKey(typeof(T), id, false);
        }

        public virtual void Save()
        {
            ActiveRecordMediator.Save(this);
        }

        public virtual void Delete()
        {
            ActiveRecordMediator.Delete(this);
        }
    }

    public static class ActiveRecordMediator
    {
        public static Array FindAll(Type type)
        {
            var m = Modelo.De(type);
            var lista = Ejecutar(type, "select * from " + m.Tabla, null, m);
            var arr = Array.CreateInstance(type, lista.Count);
            ((ICollection)lista).CopyTo(arr, 0);
            return arr;
        }

        public static object FindByPrimaryKey(Type type, object id, bool throwOnNotFound)
        {
            var m = Modelo.De(type);
            var claves = m.ValoresClave(id);
            var sql = "select * from " + m.Tabla + " where " + string.Join(" and ", claves.Select((c, i) => c.Key + "=@k" + i));
            var lista = Ejecutar(type, sql, claves.Select(c => c.Value).ToArray(), m);
            if (lista.Count == 0)
            {
                if (throwOnNotFound) throw new NotFoundException("Could not find " + type.Name + " with id " + id);
                return null;
            }
            return lista[0];
        }

        /// <summary>Updates the row by its key; when no row has that key, inserts it.</summary>
        public static void Save(object obj)
        {
            var m = Modelo.De(obj.GetType());
            var claves = m.ValoresClave(m.Clave(obj));
            var props = m.Propiedades.Where(p => !claves.Any(c => string.Equals(c.Key, p.Key, StringComparison.OrdinalIgnoreCase)))
                .GroupBy(p => p.Key.ToLowerInvariant()).Select(g => g.First())
                .Select(p => new KeyValuePair<string, object>(p.Key, Leer(p.Value, obj))).ToList();
            var valores = props.Concat(claves).Select(p => p.Value).ToArray();
            int n = 0;
            if (props.Count > 0)
                n = NoQuery(obj.GetType(), "update " + m.Tabla + " set " + string.Join(",", props.Select((p, i) => p.Key + "=@k" + i))
                    + " where " + string.Join(" and ", claves.Select((c, i) => c.Key + "=@k" + (props.Count + i))), valores);
            if (n == 0)
            {
                var todas = claves.Concat(props).ToList();
                NoQuery(obj.GetType(), "insert into " + m.Tabla + " (" + string.Join(",", todas.Select(p => p.Key)) + ") values ("
                    + string.Join(",", todas.Select((p, i) => "@k" + i)) + ")", todas.Select(p => p.Value).ToArray());
            }
        }

        public static void Delete(object obj)
        {
            var m = Modelo.De(obj.GetType());
            var claves = m.ValoresClave(m.Clave(obj));
            NoQuery(obj.GetType(), "delete from " + m.Tabla + " where " + string.Join(" and ", claves.Select((c, i) => c.Key + "=@k" + i)),
                claves.Select(c => c.Value).ToArray());
        }

        static void Parametros(DbCommand cmd, object[] valores)
        {
            for (int i = 0; valores != null && i < valores.Length; i++)
            {
                var p = cmd.CreateParameter();
                p.ParameterName = "@k" + i;
                p.Value = valores[i] ?? DBNull.Value;
                cmd.Parameters.Add(p);
            }
        }

        static int NoQuery(Type type, string sql, object[] valores)
        {
            using (var cn = ActiveRecordStarter.AbrirConexion(type))
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandText = sql;
                Parametros(cmd, valores);
                return cmd.ExecuteNonQuery();
            }
        }

        static IList Ejecutar(Type type, string sql, object[] valores, Modelo m)
        {
            var lista = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(type));
            using (var cn = ActiveRecordStarter.AbrirConexion(type))
            using (var cmd = cn.CreateCommand())
            {
                cmd.CommandText = sql;
                Parametros(cmd, valores);
                using (var rd = cmd.ExecuteReader())
                {
                    var columnas = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                    for (int i = 0; i < rd.FieldCount; i++) columnas[rd.GetName(i)] = i;
                    while (rd.Read())
                        lista.Add(m.Crear(columnas, c => rd.IsDBNull(c) ? null : rd.GetValue(c)));
                }
            }
            return lista;
        }

        internal static object Leer(MemberInfo mi, object obj)
        {
            var p = mi as PropertyInfo;
            return p != null ? p.GetValue(obj, null) : ((FieldInfo)mi).GetValue(obj);
        }
    }

    public class NotFoundException : ActiveRecordException
    {
        public NotFoundException(string message) : base(message) { }
    }

    /// <summary>The mapped members of one table class, read once from its attributes.</summary>
    internal class Modelo
    {
        static readonly Dictionary<Type, Modelo> _modelos = new Dictionary<Type, Modelo>();

        public string Tabla;
        public MemberInfo MiembroClave;          // [PrimaryKey] or [CompositeKey]
        public List<KeyValuePair<string, MemberInfo>> ClaveCompuesta;   // [KeyProperty] members of the key class
        public List<KeyValuePair<string, MemberInfo>> Propiedades = new List<KeyValuePair<string, MemberInfo>>();

        public static Modelo De(Type type)
        {
            lock (_modelos)
            {
                Modelo m;
                if (!_modelos.TryGetValue(type, out m)) _modelos[type] = m = new Modelo(type);
                return m;
            }
        }

        Modelo(Type type)
        {
            var ar = (ActiveRecordAttribute)type.GetCustomAttributes(typeof(ActiveRecordAttribute), true).FirstOrDefault();
            Tabla = ar != null && ar.Table != null ? ar.Table : type.Name;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            foreach (var mi in type.GetProperties(flags).Cast<MemberInfo>().Concat(type.GetFields(flags)))
            {
                var pk = (PrimaryKeyAttribute)Attribute.GetCustomAttribute(mi, typeof(PrimaryKeyAttribute));
                if (pk != null)
                {
                    MiembroClave = mi;
                    ClaveCompuesta = new List<KeyValuePair<string, MemberInfo>> { new KeyValuePair<string, MemberInfo>(pk.Column ?? mi.Name, mi) };
                }
                else if (Attribute.IsDefined(mi, typeof(CompositeKeyAttribute)))
                {
                    MiembroClave = mi;
                    ClaveCompuesta = ((PropertyInfo)mi).PropertyType.GetProperties()
                        .Select(k => new { k, a = (KeyPropertyAttribute)Attribute.GetCustomAttribute(k, typeof(KeyPropertyAttribute)) })
                        .Where(x => x.a != null).Select(x => new KeyValuePair<string, MemberInfo>(x.a.Column ?? x.k.Name, x.k)).ToList();
                }
                var prop = (PropertyAttribute)Attribute.GetCustomAttribute(mi, typeof(PropertyAttribute));
                if (prop != null && pk == null && !Propiedades.Any(p => p.Value.Name == mi.Name))
                    Propiedades.Add(new KeyValuePair<string, MemberInfo>(prop.Column ?? mi.Name, mi));
            }
            if (MiembroClave == null) throw new ActiveRecordException("ActiveRecord class " + type.Name + " has no primary key");
        }

        public object Clave(object obj)
        {
            return ActiveRecordMediator.Leer(MiembroClave, obj);
        }

        /// <summary>Column and value of each key member: the id itself for a simple key, its KeyProperty members for a composite one.</summary>
        public List<KeyValuePair<string, object>> ValoresClave(object id)
        {
            if (MiembroClave is PropertyInfo && Attribute.IsDefined(MiembroClave, typeof(CompositeKeyAttribute)))
                return ClaveCompuesta.Select(k => new KeyValuePair<string, object>(k.Key, ActiveRecordMediator.Leer(k.Value, id))).ToList();
            return new List<KeyValuePair<string, object>> { new KeyValuePair<string, object>(ClaveCompuesta[0].Key, id) };
        }

        public object Crear(Dictionary<string, int> columnas, Func<int, object> valor)
        {
            var tipo = MiembroClave.DeclaringType;
            var obj = Activator.CreateInstance(MiembroClave.ReflectedType, true);
            if (Attribute.IsDefined(MiembroClave, typeof(CompositeKeyAttribute)))
            {
                var pi = (PropertyInfo)MiembroClave;
                var clave = Activator.CreateInstance(pi.PropertyType, true);
                foreach (var k in ClaveCompuesta) Asignar(k.Value, clave, columnas, k.Key, valor);
                pi.SetValue(obj, clave, null);
            }
            else
                Asignar(MiembroClave, obj, columnas, ClaveCompuesta[0].Key, valor);
            foreach (var p in Propiedades) Asignar(p.Value, obj, columnas, p.Key, valor);
            return obj;
        }

        static void Asignar(MemberInfo mi, object obj, Dictionary<string, int> columnas, string columna, Func<int, object> valor)
        {
            int i;
            if (!columnas.TryGetValue(columna, out i)) return;
            var p = mi as PropertyInfo;
            var tipo = p != null ? p.PropertyType : ((FieldInfo)mi).FieldType;
            var v = Convertir(valor(i), tipo);
            if (p != null) { if (p.CanWrite) p.SetValue(obj, v, null); }
            else ((FieldInfo)mi).SetValue(obj, v);
        }

        internal static object Convertir(object v, Type tipo)
        {
            var t = Nullable.GetUnderlyingType(tipo) ?? tipo;
            if (v == null) return t.IsValueType && t == tipo ? Activator.CreateInstance(t) : null;
            if (t.IsInstanceOfType(v)) return v;
            if (t.IsEnum) return Enum.ToObject(t, Convert.ToInt32(v));
            if (t == typeof(bool) && v is string) return (string)v == "1" || ((string)v).ToUpperInvariant() == "S" || ((string)v).ToUpperInvariant() == "TRUE";
            return Convert.ChangeType(v, t, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
