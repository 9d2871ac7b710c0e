using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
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
            // the app's log lines go to the test output through its logging hook, not one by one to the FrontOffice
            SOLApp.Instance.Logger = new LogConsola();
            Inicializar();
        }

        static void Inicializar()
        {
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

        /// <summary>A new terminal powers on; the app asks to sync (not on the dock).</summary>
        void EncenderHastaLaPregunta()
        {
            _t = new Terminal(++_snr);
            for (int i = 0; ; i++)
            {
                try { _t.PowerOn("127.0.0.1", _puerto); break; }
                catch (SocketException) { if (i > 50) throw; System.Threading.Thread.Sleep(100); }
            }
            Esperar(t => t.MessageBoxVisible, "no sync question");
        }

        /// <summary>A new terminal powers on; the app asks to sync (not on the dock), Yes downloads and shows the login.</summary>
        Terminal Encender()
        {
            EncenderHastaLaPregunta();
            _t.AnswerMessageBox(4 /* Yes */);
            Esperar(t => Visible("frmLogin"), "no login");
            return _t;
        }

        /// <summary>A widget of the form of that name (forms use the same widget names).</summary>
        static HermesTerminal.ScreenWidget En(Terminal t, string formulario, string nombre)
        {
            var pantalla = t.Screen;
            var f = pantalla.LastOrDefault(w => w.IsForm && w.Name == formulario);
            return f == null ? null : pantalla.LastOrDefault(w => w.ParentId == f.Id && w.Name == nombre);
        }

        static bool Habilitado(Terminal t, string nombre)
        {
            var w = t.Find(nombre);
            return w != null && w.Enabled;
        }

        static string Texto(Terminal t, string nombre)
        {
            var w = t.Find(nombre);
            return w == null ? null : w.Text;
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
            Esperar(t => En(t, "frmLogin", "_tbPIN") != null && En(t, "frmLogin", "_tbPIN").Visible && Habilitado(t, "_btLogin"), "no PIN pad");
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
        public void PowerOn_NoSincronizarEnviaElAvisoDeQueDebeHacerseEnLaBase()
        {
            EncenderHastaLaPregunta();
            _t.AnswerMessageBox(8 /* No */);
            Esperar(t => t.MessageBoxVisible && t.MessageBoxText == "La sincronización del dispositivo debe realizarse en la base.", "no message that the sync is done on the dock");
            Assert.IsFalse(Visible("frmLogin"));
        }

        [Test]
        public void PowerOn_ConMacrogruposSinGruposConstruyeLosRegistrosYMuestraElLogin()
        {
            // the record sets are built once for all terminals, and whether there are macrogroups is asked once: both are built and asked again
            var precargados = typeof(SOLApp).Assembly.GetType("GALVONIA.VO.App.SolFrontend.PowerOn").GetField("_recordsets_precargados", BindingFlags.NonPublic | BindingFlags.Static);
            var verificar = typeof(Lantavia.fo.Tablas.fo_macrogrupos).GetField("verificar_si_hay_macrogrupos", BindingFlags.NonPublic | BindingFlags.Static);
            Action deNuevo = () => { precargados.SetValue(null, new System.Collections.Generic.Dictionary<string, GALVONIA.WelraNor.Hermes.Data.RecordSet>()); verificar.SetValue(null, true); };
            var clave = new { e = LANTAVIASingleton.Instance.Empresa, r = LANTAVIASingleton.Instance.Restaurante, s = AccesoDatos.ToInt(LANTAVIASingleton.Instance.Parametros.idSkin), m = 9021 };
            AccesoDatos.QueryScalar<int>("insert into fo_macrogrupos (idempresa, idrestaurante, idmacrogrupo, descripcion, orden) values (@e, @r, @m, 'Sin grupos', 1); insert into maefrontoffice_skin_macrogrupos values (@e, @r, @s, @m)", 0, "", clave);
            try
            {
                deNuevo();
                Encender();
                Assert.IsTrue(((System.Collections.IDictionary)precargados.GetValue(null)).Contains("Macrogroups"), "record sets built with the macrogroups");
            }
            finally
            {
                AccesoDatos.QueryScalar<int>("delete from maefrontoffice_skin_macrogrupos where idempresa=@e and idrestaurante=@r and idskin=@s and idmacrogrupo=@m; delete from fo_macrogrupos where idempresa=@e and idrestaurante=@r and idmacrogrupo=@m", 0, "", clave);
                deNuevo();
            }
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
            Esperar(t => Visible("frmTeclado") && Texto(t, "_textBox") == "0", "no keyboard for the guests");
            _t.Type("_textBox", paxs);
            _t.Tap("_btOK");
            Esperar(t => Visible("frmOrders") && Texto(t, "_lblHeader").StartsWith("Mesa"), "table not opened");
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

        /// <summary>A list's lines as the waiter reads them: cells joined by |, the text-or-id cell shown as its text.</summary>
        System.Collections.Generic.List<string> Lineas(string lista, int celdaTexto)
        {
            var textos = Textos();
            return Filas(_t, lista).Select(f => f.Split('|').Skip(1).Select(c => c.Trim()).ToArray())
                .Select(c => { if (c.Length > celdaTexto && textos.ContainsKey(c[celdaTexto])) c[celdaTexto] = textos[c[celdaTexto]]; return string.Join("|", c); }).ToList();
        }

        int LineaCon(string lista, string texto, int celdaTexto = 0)
        {
            var lineas = Lineas(lista, celdaTexto);
            int i = lineas.FindIndex(l => l.Split('|').Contains(texto));
            Assert.GreaterOrEqual(i, 0, "'" + texto + "' not in " + lista + ": " + string.Join(" / ", lineas));
            return i;
        }

        static System.Collections.Generic.List<dynamic> LineasTicket(int mesa)
        {
            return AccesoDatos.QueryDynamicList("select l.* from linticket l join cabticket c on c.idTPV=l.idTPV and c.idTicket=l.idTicket where c.idMesa=" + mesa + " order by l.idLinea").ToList();
        }

        /// <summary>Taps an item of the menu card; Cerveza asks its format.</summary>
        void Pedir(string articulo, string formato = null)
        {
            int antes = Filas(_t, "_lstOrders").Count;
            Esperar(t => Filas(t, "_menuCard").Count == 3, "no menu card");
            _t.TapCell("_menuCard", LineaCon("_menuCard", articulo), 0);
            if (formato != null)
            {
                Esperar(t => t.Screen.Any(w => w.Text == formato && w.Visible), "no formats");
                _t.TapText(formato);
            }
            Esperar(t => Filas(t, "_lstOrders").Count == antes + 1, articulo + " not ordered");
        }

        void EnviarComanda()
        {
            _t.Tap("_btOK");
            Esperar(t => Visible("frmTables") && !Visible("frmOrders"), "order not sent");
        }

        [Test]
        public void AbrirMesa_ConElNumeroDeComensales()
        {
            EntrarEnMesas();
            AbrirMesa("Mesa 1", "3");
            Assert.AreEqual("Mesa 1", _t.Find("_lblHeader").Text);
            var ticket = AccesoDatos.QueryDynamic("select * from cabticket where idMesa=1 and cerrado=0");
            Assert.AreEqual(3, ticket.paxs);
            Assert.AreEqual(1, ticket.idcamarero, "Ana");
        }

        [Test]
        public void Mesas_MuestraLasAbiertasYLasLibres()
        {
            EntrarEnMesas();
            AbrirMesa("Mesa 3", "2");
            Pedir("Agua");
            EnviarComanda();
            Esperar(t => Filas(t, "_lstTables")[Linea("_lstTables", "Mesa 3")].StartsWith("Open:"), "Mesa 3 not open");
            Assert.IsTrue(Filas(_t, "_lstTables")[Linea("_lstTables", "Terraza 10")].StartsWith("Default:"), "a free table");
        }

        /// <summary>Opens a group of the groups tab (Entrantes, Menus) from its root list.</summary>
        void AbrirGrupo(string grupo)
        {
            _t.TapTab("_tabItems", 2);
            Esperar(t => Filas(t, "_itemGroups").Any(f => f.Contains("| " + grupo + " |")), "no groups");
            _t.TapCell("_itemGroups", Linea("_itemGroups", grupo), 0);
            Esperar(t => !Filas(t, "_itemGroups").Any(f => f.Contains("| " + grupo + " |")), "group " + grupo + " not opened");
        }

        [Test]
        public void Comanda_ArticulosFormatoModificadorYMenuSeGrabanAlDarOK()
        {
            EntrarEnMesas();
            AbrirMesa("Mesa 2", "2");
            Pedir("Agua");
            Pedir("Cerveza", "Jarra");

            // a dish with its modifiers (the right part of the line asks them)
            AbrirGrupo("Entrantes");
            _t.TapCell("_itemGroups", LineaCon("_itemGroups", "Filete"), 0, 2 /* region click */, 1);
            Esperar(t => Visible("frmModificadores") && En(t, "frmModificadores", "_lstTables") != null && En(t, "frmModificadores", "_lstTables").Rows.Count == 3 && En(t, "frmModificadores", "Button137") != null, "no modifiers");
            _t.TapCell("_lstTables", Linea("_lstTables", "Al punto"), 1);
            Esperar(t => Habilitado(t, "Button137"), "modifier not taken");
            _t.Tap("Button137");
            Esperar(t => Visible("frmOrders") && !Visible("frmModificadores") && Filas(t, "_lstOrders").Count == 3, "Filete not ordered");

            // the set menu: how many, then one dish a course (the menu goes on to the next course by itself)
            AbrirGrupo("Menus");
            _t.TapCell("_itemGroups", 0, 0);
            Esperar(t => Visible("frmTeclado") && Texto(t, "_textBox") == "1", "no quantity of menus");
            _t.Tap("_btOK");
            for (int curso = 0; curso < 3; curso++)
            {
                Esperar(t => Visible("frmMenu") && Texto(t, "_tabs") == curso.ToString() && Filas(t, "_lista").Count > 0 && Filas(t, "_lista")[0].Contains("| 0 |"), "course " + curso + " not shown");
                _t.TapCell("_lista", 0, 1);
            }
            Esperar(t => Filas(t, "_lista")[0].Contains("| 1 |"), "dessert not taken");
            _t.Tap("_btOK");
            Esperar(t => Visible("frmOrders") && !Visible("frmMenu") && Filas(t, "_lstOrders").Count == 4, "menu not ordered");

            Pedir("Ensalada");
            CollectionAssert.AreEqual(new[] { "1|Agua||#32", "1|Cerveza||#32", "1|Filete||#32", "1|Menu del dia||#32", "1|Ensalada||#32" }, Lineas("_lstOrders", 1));
            // the minus of the Ensalada line (quantity 1) removes it
            _t.TapCell("_lstOrders", 4, 0, 1, 0, 11 /* Gesture01 */);
            Esperar(t => Filas(t, "_lstOrders").Count == 4, "line not removed");
            EnviarComanda();

            var lineas = LineasTicket(2);
            CollectionAssert.AreEqual(new[] { 100, 101, 201, 300 }, lineas.Select(l => (int)l.idarticulo).ToList());
            Assert.AreEqual(2, lineas[1].formato, "Jarra");
            Assert.AreEqual("Al punto", AccesoDatos.QueryDynamic("select * from linmodif where idTicket=" + lineas[2].idticket + " and idLinea=" + lineas[2].idlinea).descripcion);
            CollectionAssert.AreEquivalent(new[] { 200, 201, 202 }, ((System.Collections.Generic.IEnumerable<dynamic>)AccesoDatos.QueryDynamicList("select * from linsubticket where idTicket=" + lineas[3].idticket + " and idLinea=" + lineas[3].idlinea)).Select(l => (int)l.idarticulogenerico).ToList());
        }

        [Test]
        public void CambiarMesa_LlevaElTicketAOtraMesa()
        {
            EntrarEnMesas();
            AbrirMesa("Mesa 4", "2");
            Pedir("Agua");
            _t.Tap("_btBill");
            Esperar(t => Visible("frmBill") && Filas(t, "_lstOrders").Count > 0, "no bill");
            _t.Tap("_btTransfer");
            Esperar(t => Visible("dlgSelectTable") && En(t, "dlgSelectTable", "_lstTables") != null && En(t, "dlgSelectTable", "_lstTables").Rows.Count == 10, "no target tables");
            _t.TapCell("_lstTables", Linea("_lstTables", "6"), 1);
            Esperar(t => !Visible("dlgSelectTable") && Texto(t, "_lblHeader").StartsWith("Mesa 6"), "ticket not moved");
            var ticket = AccesoDatos.QueryDynamic("select * from cabticket where idMesa=6 and cerrado=0");
            Assert.IsTrue(ticket.ok, "ticket on table 6");
            Assert.IsFalse(AccesoDatos.QueryDynamic("select * from cabticket where idMesa=4 and cerrado=0").ok);
        }

        [Test]
        public void Cuenta_MuestraLineasYTotalYCobraEnEfectivoConCambio()
        {
            EntrarEnMesas();
            AbrirMesa("Mesa 5", "2");
            Pedir("Agua");
            Pedir("Agua");
            _t.Tap("_btBill");
            Esperar(t => Visible("frmBill") && Texto(t, "_lblTotalVal") != "0,00" && Filas(t, "_lstOrders").Count > 0, "no bill");
            Assert.AreEqual(decimal.Parse(_t.Find("_lblTotalVal").Text), 3.00m);
            _t.Tap("_btNext");
            Esperar(t => Visible("dlgSelectTableGestures") && En(t, "dlgSelectTableGestures", "_lstTables") != null && En(t, "dlgSelectTableGestures", "_lstTables").Rows.Count == 2, "no payment methods");
            _t.TapCell("_lstTables", Linea("_lstTables", "Efectivo"), 1, 1, 0, 8 /* LongTap: an amount */);
            Esperar(t => Visible("frmTeclado") && Texto(t, "_textBox") != "", "no amount asked");
            _t.Type("_textBox", "5");
            _t.Tap("_btOK");
            Esperar(t => t.MessageBoxVisible, "no change shown");
            StringAssert.Contains("Cambio:2", _t.MessageBoxText.Replace(" ", ""));
            _t.AnswerMessageBox(1);
            Esperar(t => !Visible("frmBill"), "bill not closed");
            var ticket = AccesoDatos.QueryDynamic("select * from cabticket where idMesa=5 order by idTicket desc");
            Assert.AreEqual(1, ticket.cerrado);
        }

        [Test]
        public void Bloqueo_BloqueaYDesbloqueaLaPantalla()
        {
            EntrarEnMesas();
            _t.Tap("_btBloqueo");
            Esperar(t => Visible("frmBloqueo") && t.Find("boton") != null, "screen not locked");
            _t.Gesture("boton", 3 /* SingleClick */);
            Esperar(t => !Visible("frmBloqueo") && Visible("frmTables"), "screen not unlocked");
        }

        [Test]
        public void Logout_VuelveAlLoginTrasConfirmar()
        {
            EntrarEnMesas();
            _t.Tap("_btLogout");
            Esperar(t => t.MessageBoxVisible, "no confirmation");
            _t.AnswerMessageBox(4 /* Yes */);
            Esperar(t => !Visible("frmTables") && Visible("frmLogin"), "not logged out");
        }

        [Test]
        public void Close_TerminaLaRedDeTerminales()
        {
            EntrarEnMesas();
            _anfitrion.Dispose();
            _anfitrion = null;
            try
            {
                using (var otro = new Terminal(4999))
                    Assert.Throws<SocketException>(() => otro.PowerOn("127.0.0.1", _puerto), "the host still listens");
            }
            finally
            {
                Inicializar();
            }
        }

    }
}
