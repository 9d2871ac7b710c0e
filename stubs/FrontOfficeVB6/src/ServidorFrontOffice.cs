// Stand-in for the VB6 FrontOffice program: a TCP server on 127.0.0.1 that takes the bridge's requests
// (UTF-8 text: "conexion_persistente" followed by a JSON object whose "accion" names the action) and answers each
// with a JSON object computed from the request and its own state: the log it keeps, table locks,
// fiscal and invoice numbering, exported tickets and whether the back-office server can be reached.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FrontOfficeVB6
{
    public class ServidorFrontOffice : IDisposable
    {
        const string PREFIJO = "conexion_persistente";
        readonly TcpListener _listener;
        readonly string _cadenaBackOffice;
        readonly object _lock = new object();
        bool _iniciando = true;
        int _numTicketFiscal, _numFactura;
        readonly Dictionary<string, int> _bloqueos = new Dictionary<string, int>();

        public readonly List<string> Log = new List<string>();
        public readonly List<string> Acciones = new List<string>();
        public readonly HashSet<string> TicketsExportados = new HashSet<string>();
        public readonly List<string> Impresiones = new List<string>();

        public ServidorFrontOffice(int puerto, string cadenaBackOffice)
        {
            _cadenaBackOffice = cadenaBackOffice ?? "";
            _listener = new TcpListener(IPAddress.Loopback, puerto);
            _listener.Start();
            new Thread(Aceptar) { IsBackground = true }.Start();
        }

        public int Puerto { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        void Aceptar()
        {
            try
            {
                while (true)
                {
                    var cliente = _listener.AcceptTcpClient();
                    new Thread(() => Atender(cliente)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }
            catch (ObjectDisposedException) { }
        }

        /// <summary>One persistent connection: requests come one at a time, each answered before the next.</summary>
        void Atender(TcpClient cliente)
        {
            using (cliente)
            {
                var s = cliente.GetStream();
                var buffer = new byte[8192];
                var recibido = new System.IO.MemoryStream();
                try
                {
                    int n;
                    while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        recibido.Write(buffer, 0, n);
                        var t = Encoding.UTF8.GetString(recibido.ToArray());
                        if (t.Length < PREFIJO.Length) continue;
                        if (!t.StartsWith(PREFIJO)) { recibido.SetLength(0); continue; }
                        JObject peticion;
                        try { peticion = JObject.Parse(t.Substring(PREFIJO.Length)); }
                        catch (JsonReaderException) { continue; }
                        recibido.SetLength(0);
                        var respuesta = Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(Responder(peticion)));
                        s.Write(respuesta, 0, respuesta.Length);
                    }
                }
                catch (Exception) { }
            }
        }

        public Dictionary<string, object> Responder(JObject p)
        {
            var accion = (string)p["accion"] ?? "";
            var r = new Dictionary<string, object> { { "ok", true } };
            lock (_lock)
            {
                Acciones.Add(accion);
                switch (accion)
                {
                    case "Ping":
                        _iniciando = false;
                        break;
                    case "FrontOfficeIniciando":
                        r["ok"] = _iniciando;
                        break;
                    case "ComCentral":
                        r["ok"] = BackOfficeAccesible();
                        break;
                    case "GetCadenaConexionBackOffice":
                        r["cadena_conexion"] = _cadenaBackOffice;
                        break;
                    case "AnadirLog":
                        Log.Add("[" + p["idCamarero"] + "] " + p["texto"]);
                        break;
                    case "Log":
                        Log.Add((string)p["Log"]);
                        break;
                    case "error":
                        Log.Add("ERROR " + p["mensaje"] + ": " + p["error"]);
                        break;
                    case "VerifTicketLock":
                        {
                            var mesa = p["idSala"] + "-" + p["idMesa"];
                            int snr = (int?)p["GalvoniaSnr"] ?? 0, bloqueo;
                            if (_bloqueos.TryGetValue(mesa, out bloqueo) && bloqueo != snr)
                            {
                                r["ok"] = false;
                                r["mensaje"] = "La mesa " + p["idMesa"] + " está bloqueada por el terminal " + bloqueo;
                            }
                            else
                            {
                                _bloqueos[mesa] = snr;
                                r["mensaje"] = "";
                            }
                        }
                        break;
                    case "ExportarTicket":
                        TicketsExportados.Add(p["idTPV"] + "-" + p["idTicket"]);
                        if ((string)p["liberar_mesa"] == "S")
                            foreach (var k in _bloqueos.Where(b => b.Value == ((int?)p["GalvoniaSnr"] ?? 0)).Select(b => b.Key).ToList()) _bloqueos.Remove(k);
                        break;
                    case "ImportarTicket":
                    case "BuscaTicketServer":
                        r["ok"] = TicketsExportados.Contains(p["idTPV"] + "-" + p["idTicket"]);
                        r["idTicket"] = p["idTicket"];
                        break;
                    case "EstablecerTipoDocumento":
                        r["TipoDocumento"] = (string)p["TipoDocumento"] ?? "T";
                        break;
                    case "RenumeraTicketFiscal":
                    case "ReasignaNumeracion":
                        r["numTicketFiscal"] = ++_numTicketFiscal;
                        r["strNumTicketFiscal"] = "T" + _numTicketFiscal.ToString("000000");
                        break;
                    case "CrearFactura":
                        r["numFactura"] = ++_numFactura;
                        break;
                    case "ImprimirCocina":
                    case "ImprimirTicketTotal":
                    case "ImprimirTicketCobro":
                    case "ImprimirMensajeACocina":
                        var texto = accion + " " + p["idTPV"] + "-" + p["idTicket"] + (p["mensaje"] != null ? ": " + p["mensaje"] : "");
                        Impresiones.Add(texto);
                        r["Texto"] = texto;
                        break;
                    case "PermitirBorrarLinea":
                        if (((int?)p["idCamarero"] ?? 0) == 0)
                        {
                            r["ok"] = false;
                            r["mensaje_usuario"] = "Debe identificarse un camarero para borrar la línea";
                        }
                        break;
                    case "ActualizaMesaRemoto":
                    case "MarcharArticulosACocina":
                    case "AnadirArtAsociadoModificador":
                    case "GeneraCobroComisiones":
                        break;
                    default:
                        r["ok"] = false;
                        r["errorVB6"] = "Acción desconocida: " + accion;
                        break;
                }
            }
            return r;
        }

        /// <summary>The central server counts as reachable when the back office's server accepts a connection.</summary>
        bool BackOfficeAccesible()
        {
            string host = "127.0.0.1"; int puerto = 3306;
            foreach (var parte in _cadenaBackOffice.Split(';'))
            {
                var kv = parte.Split(new[] { '=' }, 2);
                if (kv.Length < 2) continue;
                var clave = kv[0].Trim().ToLowerInvariant();
                if (clave == "server" || clave == "host" || clave == "data source") host = kv[1].Trim();
                if (clave == "port") puerto = int.Parse(kv[1].Trim());
            }
            if (_cadenaBackOffice == "") return false;
            try
            {
                using (var c = new TcpClient())
                    return c.ConnectAsync(host, puerto).Wait(1000) && c.Connected;
            }
            catch (Exception) { return false; }
        }

        public void Dispose()
        {
            _listener.Stop();
        }
    }

    public static class Program
    {
        /// <summary>FrontOfficeVB6.exe [port] [back-office connection string] [sol [SOL resources path]]</summary>
        public static void Main(string[] args)
        {
            int puerto = args.Length > 0 ? int.Parse(args[0]) : 8088;
            var cadena = args.Length > 1 ? args[1] : "Server=127.0.0.1;Port=3306;Database=lantavia_bo;User ID=lantavia;Password=lantavia";
            using (var servidor = new ServidorFrontOffice(puerto, cadena))
            {
                Console.WriteLine("FrontOffice VB6 stand-in listening on 127.0.0.1:" + servidor.Puerto + " (Ctrl+C to stop)");
                if (args.Length > 2 && args[2] == "sol")
                {
                    var recursos = args.Length > 3 ? args[3] : System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Sol");
                    using (new AnfitrionSol(servidor, recursos))
                    {
                        Console.WriteLine("SOL app started with the resources in " + recursos + ". Enter closes it.");
                        Console.ReadLine();
                    }
                    return;
                }
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
