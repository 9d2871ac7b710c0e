// Stands in for the databases of the Hotel automation server: the configuration database
// (schema hotelcfg) and the database of the current company (schema named after it), on the
// PostgreSQL database "hotel" made by db/setup.sh. HOTEL_DB overrides the connection string.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Npgsql;

namespace HotelAutomationServer
{
    internal sealed class HotelDatabase
    {
        public const string SCHEMA_CONFIG = "hotelcfg";
        private const string DEFAULT_CONNECTION = "Host=127.0.0.1;Port=5432;Username=hotel;Password=hotel;Database=hotel";

        private readonly string _connectionString;

        public HotelDatabase()
        {
            _connectionString = Environment.GetEnvironmentVariable("HOTEL_DB") ?? DEFAULT_CONNECTION;
        }

        private NpgsqlConnection Apri(string schema)
        {
            NpgsqlConnectionStringBuilder builder = new NpgsqlConnectionStringBuilder(_connectionString);
            builder.SearchPath = schema;
            NpgsqlConnection conn = new NpgsqlConnection(builder.ConnectionString);
            conn.Open();
            return conn;
        }

        private static NpgsqlCommand Comando(NpgsqlConnection conn, string sql, object[] valori)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, conn);
            for (int i = 0; i < valori.Length; i++)
            {
                cmd.Parameters.AddWithValue("p" + i, valori[i] ?? DBNull.Value);
            }
            return cmd;
        }

        /// <summary>Esegue l'SQL (valori come @p0, @p1...) e ne restituisce le righe; un errore del database diventa COMException.</summary>
        public Risultato Esegui(string schema, string sql, params object[] valori)
        {
            try
            {
                using (NpgsqlConnection conn = Apri(schema))
                using (NpgsqlCommand cmd = Comando(conn, sql, valori))
                using (NpgsqlDataReader reader = cmd.ExecuteReader())
                {
                    Risultato res = new Risultato();
                    res.Campi = new string[reader.FieldCount];
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        res.Campi[i] = reader.GetName(i);
                    }
                    while (reader.Read())
                    {
                        object[] riga = new object[reader.FieldCount];
                        reader.GetValues(riga);
                        res.Righe.Add(riga);
                    }
                    res.Modificate = reader.RecordsAffected;
                    return res;
                }
            }
            catch (PostgresException ex)
            {
                throw new COMException(ex.MessageText + " (" + sql + ")");
            }
        }

        public object Valore(string schema, string sql, params object[] valori)
        {
            Risultato res = Esegui(schema, sql, valori);
            return res.Righe.Count > 0 ? res.Righe[0][0] : null;
        }
    }

    internal sealed class Risultato
    {
        public string[] Campi = new string[0];
        public List<object[]> Righe = new List<object[]>();
        public int Modificate;
    }
}
