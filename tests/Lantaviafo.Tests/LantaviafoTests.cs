using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FrontOfficeVB6;
using Lantavia.fo;
using Lantavia.fo.Tablas;
using NUnit.Framework;

namespace Lantavia.fo.Tests
{
    [TestFixture]
    public class LantaviafoTests
    {
        [Test]
        public void ProgramMain_ListaLasTablasSembradas()
        {
            var salida = new StringWriter();
            var anterior = Console.Out;
            Console.SetOut(salida);
            try { typeof(LANTAVIASingleton).Assembly.EntryPoint.Invoke(null, null); }
            finally { Console.SetOut(anterior); }

            var texto = salida.ToString();
            StringAssert.Contains("Desglose\n0 100\n0 101\n0 200\n1 100", texto.Replace("\r", ""));
            StringAssert.Contains("Camareros:\n1 Ana\n2 Luis\n3 Marta", texto.Replace("\r", ""));
            StringAssert.Contains("Grupos:\n0 Carta\n1 Bebidas", texto.Replace("\r", ""));
            StringAssert.Contains("Articulos del grupo 0\n100 Agua\n101 Cerveza\n200 Ensalada\n", texto.Replace("\r", ""));
            StringAssert.Contains("Camarero 12:\n1 Ana\n", texto.Replace("\r", ""));
        }

        [Test]
        public void Singleton_LeeLaConfiguracionDelRegistro()
        {
            var lantavia = LANTAVIASingleton.Instance;
            Assert.AreEqual(1, lantavia.Empresa);
            Assert.AreEqual(1, lantavia.TPV);
            Assert.AreEqual(new DateTime(2026, 12, 18), lantavia.FechaSesionActual);
            Assert.AreEqual(1, lantavia.SesionActual);
            StringAssert.Contains("Database=lantavia_fo;Uid=lantavia;", lantavia.getConnectionStringFront());
            Assert.IsTrue(lantavia.inicializado);
        }

        [Test]
        public void VB6_EnviaAccionesYLeeLaRespuesta()
        {
            Assert.AreEqual(EntornoFrontOffice.CadenaBackOffice, LANTAVIASingleton.Instance.GetCadenaConexionBackOffice());
            Assert.IsFalse(LANTAVIASingleton.Instance.FrontOfficeIniciando(), "the stand-in has been pinged");
            Assert.IsTrue(LANTAVIASingleton.Instance.ComCentral(), "MariaDB is up");

            LANTAVIASingleton.Instance.AnadirLog("abre mesa", 3);
            CollectionAssert.Contains(EntornoFrontOffice.FrontOffice.Log, "[3] abre mesa");
            Assert.AreEqual("Restaurante Lantavia", LANTAVIASingleton.Instance.GetParametroServidor("NombreRestaurante"));
            Assert.AreEqual("x", LANTAVIASingleton.Instance.GetParametroServidor("NoExiste", "x"));
        }

        [Test]
        public void VB6_LaRespuestaMayorQueElBufferYEnDosTrozosSeLeeEntera()
        {
            var escucha = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            escucha.Start();
            var texto = new string('x', 8000);
            System.Threading.Tasks.Task.Run(() =>
            {
                using (var cliente = escucha.AcceptTcpClient())
                {
                    var s = cliente.GetStream();
                    s.Read(new byte[65536], 0, 65536);
                    var respuesta = System.Text.Encoding.UTF8.GetBytes("{\"ok\":true,\"Texto\":\"" + texto + "\"}");
                    s.Write(respuesta, 0, 100);
                    System.Threading.Thread.Sleep(300);
                    s.Write(respuesta, 100, respuesta.Length - 100);
                    System.Threading.Thread.Sleep(500);
                }
            });
            try
            {
                var vb6 = new SocketsVB6(((System.Net.IPEndPoint)escucha.LocalEndpoint).Port);
                Assert.AreEqual(texto, vb6.EnviaPeticion("ImprimirCocina", new System.Collections.Hashtable())["Texto"]);
            }
            finally { escucha.Stop(); }
        }

        [Test]
        public void ComCentral_AvisaSoloCuandoCambiaLaConexion()
        {
            var avisos = new List<bool>();
            var lantavia = LANTAVIASingleton.Instance;
            lantavia._cambioConexionServidorProvider = c => avisos.Add(c);
            using (var sinServidor = new ServidorFrontOffice(0, "Server=127.0.0.1;Port=1;Database=x"))
            {
                var vb6 = new VB6();
                try
                {
                    Assert.IsTrue(vb6.addSocketVB6(new SocketsVB6(sinServidor.Puerto)));
                    Assert.IsFalse(lantavia.ComCentral());
                    Assert.IsFalse(lantavia.ComCentral());
                }
                finally
                {
                    lantavia.VB6 = EntornoFrontOffice.Vb6;
                }
                Assert.IsTrue(lantavia.ComCentral());
            }
            lantavia._cambioConexionServidorProvider = null;
            CollectionAssert.AreEqual(new[] { false, true }, avisos);
            Assert.AreEqual(EntornoFrontOffice.CadenaBackOffice, AccesoDatos.ConnectionStringBackOffice, "asked again after the loss");
        }

        [Test]
        public void VerifTicketLock_RechazaLaMesaDeOtroTerminal()
        {
            var ticket = new cabticket();
            string mensaje;
            Assert.IsTrue(ticket.VerifTicketLock(1, 3, out mensaje, 1001));
            Assert.IsTrue(ticket.VerifTicketLock(1, 3, out mensaje, 1001));
            Assert.IsFalse(ticket.VerifTicketLock(1, 3, out mensaje, 1002));
            StringAssert.Contains("1001", mensaje);
        }

        [Test]
        public void Consulta_ConCadenaErroneaDaElErrorDelCodigo()
        {
            var errores = new List<Exception>();
            LANTAVIASingleton.Instance._errorProvider = (o, e) => errores.Add(e);
            try
            {
                Assert.Catch(() => AccesoDatos.QueryScalar<int>("select 1", 0, "Server=127.0.0.1;Port=1;Database=x;User ID=x;Password=x;Connection Timeout=2"));
                Assert.AreEqual(1, errores.Count);
                Assert.Catch(() => AccesoDatos.Query<camareros>("select * from no_existe"));
                Assert.AreEqual(2, errores.Count);
            }
            finally
            {
                LANTAVIASingleton.Instance._errorProvider = null;
            }
        }

        [Test]
        public void StoredProcedures_TarifaPorHorarioOPorDefecto()
        {
            Assert.AreEqual(1, StoredProcedures.sp_BuscaTarifa(0, 1, 0));
            var ahora = DateTime.Now;
            int dia = (int)ahora.DayOfWeek == 0 ? 7 : (int)ahora.DayOfWeek;
            AccesoDatos.ExecuteNonQuery("insert into grupotarifashoras (pv, diasemana, horainicio, horafin, grupotarifa) values (4, " + dia + ", 0, 2359, 2)");
            try { Assert.AreEqual(2, StoredProcedures.sp_BuscaTarifa(0, 4, 0)); }
            finally { AccesoDatos.ExecuteNonQuery("delete from grupotarifashoras where pv=4"); }
        }

        [Test]
        public void Traduce_UsaElIdiomaDeLosParametros()
        {
            var p = LANTAVIASingleton.Instance.Parametros;
            Assert.AreEqual("Mesa", AccesoDatos.Traduce("Mesa"));
            p.SetValor("Idioma", "2");
            try
            {
                Assert.AreEqual("Table", AccesoDatos.Traduce("Mesa"));
                Assert.AreEqual("Sin traducir", AccesoDatos.Traduce("Sin traducir"));
            }
            finally { p.SetValor("Idioma", "1"); }
        }
    }
}
