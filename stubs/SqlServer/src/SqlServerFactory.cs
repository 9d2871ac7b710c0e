// Stand-in for SQL Server: an ADO.NET provider whose connections and commands take the code's
// SQL Server connection strings and T-SQL, and run them on PostgreSQL through Npgsql.
using System;
using System.Data;
using System.Data.Common;
using Npgsql;

namespace SqlServer
{
    public sealed class SqlServerFactory : DbProviderFactory
    {
        public static readonly SqlServerFactory Instance = new SqlServerFactory();

        public override DbConnection CreateConnection() { return new SqlServerConnection(); }
        public override DbCommand CreateCommand() { return new SqlServerCommand(); }
        public override DbParameter CreateParameter() { return new NpgsqlParameter(); }
    }

    public class SqlServerConnection : DbConnection
    {
        internal readonly NpgsqlConnection Interna = new NpgsqlConnection();
        string _cadena = "";

        /// <summary>
        /// Takes the ODBC form (Driver={SQL Server};Server=..;Database=..;Uid=..;Pwd=..) or the ADO form
        /// (Data Source=..;Initial Catalog=..;User ID=..;Password=..). "Server\Instance" and "(local)" name
        /// the local server; Driver, LANGUAGE and the like mean nothing to PostgreSQL and are left out.
        /// </summary>
        public override string ConnectionString
        {
            get { return _cadena; }
            set
            {
                _cadena = value ?? "";
                var b = new NpgsqlConnectionStringBuilder();
                foreach (var parte in _cadena.Split(';'))
                {
                    int i = parte.IndexOf('=');
                    if (i < 0) continue;
                    string clave = parte.Substring(0, i).Trim().ToLowerInvariant(), valor = parte.Substring(i + 1).Trim();
                    switch (clave)
                    {
                        case "server": case "data source": case "address":
                            var host = valor.Split('\\')[0];
                            int coma = host.IndexOf(',');
                            if (coma > 0) { b.Port = int.Parse(host.Substring(coma + 1)); host = host.Substring(0, coma); }
                            b.Host = host == "(local)" || host == "." || host == "" ? "127.0.0.1" : host;
                            break;
                        case "database": case "initial catalog": b.Database = valor.ToLowerInvariant(); break;
                        case "uid": case "user id": case "user": b.Username = valor; break;
                        case "pwd": case "password": b.Password = valor; break;
                    }
                }
                b.Pooling = false;
                Interna.ConnectionString = b.ConnectionString;
            }
        }

        public override string Database { get { return Interna.Database; } }
        public override string DataSource { get { return Interna.DataSource; } }
        public override string ServerVersion { get { return Interna.ServerVersion; } }
        public override ConnectionState State { get { return Interna.State; } }
        public override void ChangeDatabase(string databaseName) { Interna.ChangeDatabase(databaseName); }
        public override void Close() { Interna.Close(); }
        public override void Open() { Interna.Open(); }
        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel) { return Interna.BeginTransaction(isolationLevel); }
        protected override DbCommand CreateDbCommand() { return new SqlServerCommand { Connection = this }; }
        protected override void Dispose(bool disposing) { if (disposing) Interna.Dispose(); base.Dispose(disposing); }
    }

    public class SqlServerCommand : DbCommand
    {
        readonly NpgsqlCommand _interno = new NpgsqlCommand();
        SqlServerConnection _conexion;

        public override string CommandText { get; set; }
        public override int CommandTimeout { get { return _interno.CommandTimeout; } set { _interno.CommandTimeout = value; } }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection
        {
            get { return _conexion; }
            set { _conexion = (SqlServerConnection)value; _interno.Connection = _conexion == null ? null : _conexion.Interna; }
        }
        protected override DbParameterCollection DbParameterCollection { get { return _interno.Parameters; } }
        protected override DbTransaction DbTransaction { get { return _interno.Transaction; } set { _interno.Transaction = (NpgsqlTransaction)value; } }

        void Preparar()
        {
            _interno.CommandText = CommandType == CommandType.StoredProcedure ? "select * from " + CommandText + "()" : TSql.Traducir(CommandText);
        }

        public override void Cancel() { _interno.Cancel(); }
        public override int ExecuteNonQuery() { Preparar(); return _interno.ExecuteNonQuery(); }
        public override object ExecuteScalar() { Preparar(); return _interno.ExecuteScalar(); }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return _interno.CreateParameter(); }
        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior) { Preparar(); return _interno.ExecuteReader(behavior); }
        protected override void Dispose(bool disposing) { if (disposing) _interno.Dispose(); base.Dispose(disposing); }
    }
}
