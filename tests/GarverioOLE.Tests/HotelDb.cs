using System;
using System.IO;
using Npgsql;
using NUnit.Framework;

namespace Garverio.OLE.Tests
{
    /// <summary>
    /// Gives each test assembly its own copy of the stand-in's hotel database (the server and the
    /// role "hotel" come from stubs/HotelAutomation/db/setup.sh) and its own registration of the ProgId.
    /// </summary>
    public static class HotelDb
    {
        private const string Server = "Host=127.0.0.1;Username=hotel;Password=hotel;Database=";

        public static void Reset()
        {
            string dir = TestContext.CurrentContext.TestDirectory;
            string database = "hotel_" + typeof(HotelDb).Assembly.GetName().Name.Replace(".", "_").ToLowerInvariant();
            using (var conn = new NpgsqlConnection(Server + "hotel"))
            {
                conn.Open();
                if (new NpgsqlCommand("SELECT 1 FROM pg_database WHERE datname = '" + database + "'", conn).ExecuteScalar() == null)
                {
                    new NpgsqlCommand("CREATE DATABASE " + database, conn).ExecuteNonQuery();
                }
            }
            using (var conn = new NpgsqlConnection(Server + database))
            {
                conn.Open();
                string sql = File.ReadAllText(Path.Combine(dir, "db", "schema.sql")) + File.ReadAllText(Path.Combine(dir, "db", "seed.sql"));
                new NpgsqlCommand("SET client_min_messages = warning;" + sql, conn).ExecuteNonQuery();
                var cmd = new NpgsqlCommand("UPDATE demo.PARAMETRI SET VALORE = @dir WHERE NOME = 'HR_CartellaDocClientiDitte'", conn);
                cmd.Parameters.AddWithValue("dir", Path.Combine(dir, "data"));
                cmd.ExecuteNonQuery();
            }
            Environment.SetEnvironmentVariable("HOTEL_DB", Server + database);
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(dir, "registry"));
            HotelAutomationServer.Program.Registra();
        }
    }
}
