using System.IO;
using Npgsql;
using NUnit.Framework;

namespace Garverio.OLE.Tests
{
    /// <summary>Reloads the stand-in's hotel database (made by stubs/HotelAutomation/db/setup.sh) and registers its ProgId.</summary>
    public static class HotelDb
    {
        public static void Reset()
        {
            string dir = TestContext.CurrentContext.TestDirectory;
            string sql = File.ReadAllText(Path.Combine(dir, "db", "schema.sql")) + File.ReadAllText(Path.Combine(dir, "db", "seed.sql"));
            using (var conn = new NpgsqlConnection("Host=127.0.0.1;Username=hotel;Password=hotel;Database=hotel"))
            {
                conn.Open();
                using (var cmd = new NpgsqlCommand(sql, conn))
                {
                    cmd.ExecuteNonQuery();
                }
                using (var cmd = new NpgsqlCommand("UPDATE demo.PARAMETRI SET VALORE = @dir WHERE NOME = 'HR_CartellaDocClientiDitte'", conn))
                {
                    cmd.Parameters.AddWithValue("dir", Path.Combine(dir, "data"));
                    cmd.ExecuteNonQuery();
                }
            }
            HotelAutomationServer.Program.Registra();
        }
    }
}
