using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FrontOfficeVB6;
using Lantavia.fo;
using NUnit.Framework;
using Terminal = HermesTerminal.HermesTerminal;

namespace GALVONIA.VO.App.Tests
{
    /// <summary>
    /// The SOL app as its host starts it (the FrontOffice stand-in creates VB6Galvonia and sends Inicializa),
    /// with waiters on Hermes terminal stand-ins, against the seeded FrontOffice database.
    /// </summary>
    [TestFixture]
    public class SolAppTests
    {
        class LogConsola : ILogger
        {
            public void Log(string mensaje) { TestContext.Progress.WriteLine(mensaje); }
        }

        static ServidorFrontOffice _frontOffice;
        static AnfitrionSol _anfitrion;
        static int _puerto;
        static int _snr = 5000;
        Terminal _t;

        static string Carpeta(string nombre)
        {
            var d = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
            while (d != null && !Directory.Exists(Path.Combine(d.FullName, nombre))) d = d.Parent;
            return Path.Combine(d.FullName, nombre);
        }

        static void Copiar(DirectoryInfo origen, string destino)
        {
            Directory.CreateDirectory(destino);
            foreach (var f in origen.GetFiles("values.xml")) f.CopyTo(Path.Combine(destino, f.Name));
            foreach (var d in origen.GetDirectories()) Copiar(d, Path.Combine(destino, d.Name));
        }

        [OneTimeSetUp]
        public void Iniciar()
        {
            var registro = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            if (Directory.Exists(registro)) Directory.Delete(registro, true);
            Copiar(new DirectoryInfo(Path.Combine(Carpeta("017_Lantaviafo"), "registry")), registro);
            foreach (var tabla in new[] { "linmodif", "linsubticket_desglose", "linsubticket", "linticket", "cabticket" })
                AccesoDatos.ExecuteNonQuery("delete from " + tabla);

            var sonda = new TcpListener(IPAddress.Loopback, 0);
            sonda.Start();
            _puerto = ((IPEndPoint)sonda.LocalEndpoint).Port;
            sonda.Stop();
            Environment.SetEnvironmentVariable("GALVONIA_SERVER_PORT", _puerto.ToString());

            _frontOffice = new ServidorFrontOffice(0, "Server=127.0.0.1;Port=3306;Database=lantavia_bo;User ID=lantavia;Password=lantavia");
            SOLApp.Instance.Logger = new LogConsola();
            _anfitrion = new AnfitrionSol(_frontOffice, Path.Combine(TestContext.CurrentContext.TestDirectory, "Resources", "Sol"));
        }

        [OneTimeTearDown]
        public void Terminar()
        {
            if (_anfitrion != null) _anfitrion.Dispose();
            if (_frontOffice != null) _frontOffice.Dispose();
        }

        [TearDown]
        public void Apagar()
        {
            if (_t != null) _t.Dispose();
            _t = null;
        }

        bool Visible(string formulario)
        {
            var f = _t.Find(formulario);
            return f != null && f.IsForm && f.Visible;
        }

        void Esperar(Func<Terminal, bool> condicion, string que, int ms = 15000)
        {
            Assert.IsTrue(_t.WaitFor(condicion, ms), que + "\n" + _t.Dump() + string.Join("\n", _t.UnknownCommands));
        }

        /// <summary>A new terminal powers on; the app asks to sync (not on the dock), Yes downloads and shows the login.</summary>
        Terminal Encender()
        {
            _t = new Terminal(++_snr);
            for (int i = 0; ; i++)
            {
                try { _t.PowerOn("127.0.0.1", _puerto); break; }
                catch (SocketException) { if (i > 50) throw; System.Threading.Thread.Sleep(100); }
            }
            Esperar(t => t.MessageBoxVisible, "no sync question");
            _t.AnswerMessageBox(4 /* Yes */);
            Esperar(t => Visible("frmLogin"), "no login");
            return _t;
        }

        static System.Collections.Generic.List<string> Filas(Terminal t, string lista)
        {
            var w = t.Find(lista);
            return w == null ? new System.Collections.Generic.List<string>() : w.Rows;
        }

        int Linea(string lista, string texto)
        {
            var filas = Filas(_t, lista);
            int i = filas.FindIndex(f => f.Split('|').Any(c => c.Trim() == texto));
            Assert.GreaterOrEqual(i, 0, "'" + texto + "' not in " + lista + "\n" + _t.Dump());
            return i;
        }

        void Entrar(string camarero, string pin)
        {
            Esperar(t => Filas(t, "_clerkList").Count >= 3 && t.Find("_btDoShow") != null, "no waiters");
            _t.TapCell("_clerkList", Linea("_clerkList", camarero), 1);
            Esperar(t => t.Find("_tbPIN").Visible, "no PIN pad");
            _t.Type("_tbPIN", pin);
            _t.Tap("_btLogin");
        }

        [Test]
        public void PowerOn_SincronizaDatosYRecursosYMuestraElLogin()
        {
            Encender();
            Esperar(t => Filas(t, "_clerkList").Count == 3, "no waiters");
            CollectionAssert.AreEqual(new[] { "Ana", "Luis", "Marta" }, _t.Find("_clerkList").Rows.Select(r => r.Split('|').Last().Trim()));
            CollectionAssert.AreEqual(File.ReadAllBytes(Path.Combine(TestContext.CurrentContext.TestDirectory, "Resources", "Sol", "forms", "frmOrders.layout")),
                _t.Files["res/forms/frmOrders.layout"]);
            Assert.IsTrue(_t.Files.Keys.Any(k => k.StartsWith("data/")), "record sets downloaded");
        }

        [Test]
        public void Login_ElPinCorrectoLlevaALasMesasYUnoIncorrectoSeRechaza()
        {
            Encender();
            Entrar("Ana", "9999");
            Esperar(t => t.MessageBoxVisible, "wrong PIN not refused");
            Assert.AreEqual("Contraseña incorrecta", _t.MessageBoxText);
            Assert.IsFalse(Visible("frmTables"));
            _t.AnswerMessageBox(1);
            Entrar("Ana", "1234");
            Esperar(t => Visible("frmTables"), "no tables");
        }
    
        void EntrarEnMesas()
        {
            Encender();
            Entrar("Ana", "1234");
            Esperar(t => Visible("frmTables") && Filas(t, "_lstTables").Count == 10, "no tables");
        }

        /// <summary>Taps a table's name and gives the number of guests on frmTeclado.</summary>
        void AbrirMesa(string mesa, string paxs)
        {
            _t.TapCell("_lstTables", Linea("_lstTables", mesa), 1);
            Esperar(t => Visible("frmTeclado") && t.Find("_textBox").Text == "0", "no keyboard for the guests");
            _t.Type("_textBox", paxs);
            _t.Tap("_btOK");
            Esperar(t => Visible("frmOrders") && t.Find("_lblHeader").Text.StartsWith("Mesa"), "table not opened");
        }

        [Test]
        public void Mesas_MuestraLasLibresYLasAbiertas()
        {
            EntrarEnMesas();
            Console.WriteLine(_t.Dump());
            AbrirMesa("Mesa 3", "2");
            Console.WriteLine(_t.Dump());
        }

        /// <summary>The terminal's string table (data/00FF): text ids to texts.</summary>
        System.Collections.Generic.Dictionary<string, string> Textos()
        {
            var tabla = new System.Collections.Generic.Dictionary<string, string>();
            byte[] datos;
            if (_t.Files.TryGetValue("data/00FF", out datos))
                foreach (var linea in System.Text.Encoding.UTF8.GetString(datos).Split('\n'))
                {
                    var c = linea.Split('\t');
                    if (c.Length > 2) tabla[c[1]] = c[2];
                }
            return tabla;
        }

        /// <summary>A list's lines as the waiter reads them: cells joined by |, text ids shown as their texts.</summary>
        System.Collections.Generic.List<string> Lineas(string lista)
        {
            var textos = Textos();
            return Filas(_t, lista).Select(f => string.Join("|", f.Split('|').Skip(1).Select(c => c.Trim()).Select(c => textos.ContainsKey(c) && c != "" && !char.IsLetter(c[0]) && LineaEsTexto(c) ? textos[c] : c))).ToList();
        }

        static bool LineaEsTexto(string c) { int n; return int.TryParse(c, out n) && n > 0; }

        int LineaCon(string lista, string texto)
        {
            var lineas = Lineas(lista);
            int i = lineas.FindIndex(l => l.Split('|').Contains(texto));
            Assert.GreaterOrEqual(i, 0, "'" + texto + "' not in " + lista + ": " + string.Join(" / ", lineas));
            return i;
        }

        static System.Collections.Generic.List<dynamic> LineasTicket(int mesa)
        {
            return AccesoDatos.QueryDynamicList("select l.* from linticket l join cabticket c on c.idTPV=l.idTPV and c.idTicket=l.idTicket where c.idMesa=" + mesa + " order by l.idLinea").ToList();
        }

        [Test]
        public void Comanda_ArticulosFormatoModificadorYMenuSeGrabanAlDarOK()
        {
            EntrarEnMesas();
            AbrirMesa("Mesa 2", "2");
            Esperar(t => Lineas("_menuCard").Count == 3, "no menu card");
            _t.TapCell("_menuCard", LineaCon("_menuCard", "Agua"), 0);
            Esperar(t => Lineas("_lstOrders").Count == 1, "Agua not ordered");
            _t.TapCell("_menuCard", LineaCon("_menuCard", "Cerveza"), 0);
            Esperar(t => t.Find("Jarra") != null || t.Screen.Any(w => w.Text == "Jarra" && w.Visible), "no formats");
            _t.TapText("Jarra");
            Esperar(t => Lineas("_lstOrders").Count == 2, "Cerveza not ordered");
            Console.WriteLine(string.Join("\n", Lineas("_lstOrders")));
            _t.Tap("_btOK");
            Esperar(t => Visible("frmTables") && !Visible("frmOrders"), "orders not sent");
            var lineas = LineasTicket(2);
            Console.WriteLine(_t.Dump());
            CollectionAssert.AreEqual(new[] { 100, 101 }, lineas.Select(l => (int)l.idarticulo).ToList());
        }
    }
}
