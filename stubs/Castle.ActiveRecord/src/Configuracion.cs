// Stand-in for Castle.ActiveRecord: the starter, its in-place configuration and the session scope.
using System;
using System.Collections.Generic;
using System.Data.Common;
using Castle.ActiveRecord.Framework;

namespace Castle.ActiveRecord.Framework
{
    public interface IConfigurationSource
    {
        IDictionary<string, string> GetConfiguration(Type type);
    }
}

namespace Castle.ActiveRecord.Framework.Config
{
    public class InPlaceConfigurationSource : IConfigurationSource
    {
        readonly Dictionary<Type, IDictionary<string, string>> _config = new Dictionary<Type, IDictionary<string, string>>();

        public bool VerifyModelsAgainstDBSchema { get; set; }

        public void Add(Type type, IDictionary<string, string> properties)
        {
            _config[type] = properties;
        }

        public IDictionary<string, string> GetConfiguration(Type type)
        {
            IDictionary<string, string> p;
            for (var t = type; t != null; t = t.BaseType)
                if (_config.TryGetValue(t, out p)) return p;
            _config.TryGetValue(typeof(ActiveRecordBase), out p);
            return p;
        }
    }
}

namespace Castle.ActiveRecord
{
    public static class ActiveRecordStarter
    {
        static IConfigurationSource _source;
        static readonly HashSet<Type> _tipos = new HashSet<Type>();

        public static bool IsInitialized { get { return _source != null; } }

        public static void Initialize(IConfigurationSource source, params Type[] types)
        {
            lock (_tipos)
            {
                _source = source;
                foreach (var t in types) _tipos.Add(t);
            }
        }

        /// <summary>Opens a connection with the driver and connection string configured for the type.</summary>
        internal static DbConnection AbrirConexion(Type type)
        {
            if (_source == null || !_tipos.Contains(type))
                throw new ActiveRecordException("An ActiveRecord class (" + type.Name + ") was used but the framework seems not properly initialized. Did you forget about ActiveRecordStarter.Initialize() ?");
            var p = _source.GetConfiguration(type);
            DbProviderFactory factory;
            string driver;
            p.TryGetValue("connection.driver_class", out driver);
            if (driver == "NHibernate.Driver.SqlClientDriver")
                factory = SqlServer.SqlServerFactory.Instance;
            else
                factory = (DbProviderFactory)Type.GetType(driver, true).GetField("Instance").GetValue(null);
            var cn = factory.CreateConnection();
            cn.ConnectionString = p["connection.connection_string"];
            cn.Open();
            return cn;
        }
    }

    public class ActiveRecordException : Exception
    {
        public ActiveRecordException(string message, Exception inner = null) : base(message, inner) { }
    }

    /// <summary>Every call opens its own connection, so a scope only marks a unit of work.</summary>
    public class SessionScope : IDisposable
    {
        public void Dispose() { }
    }
}
