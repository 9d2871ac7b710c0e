using System;
using System.IO;
using FrontOfficeVB6;
using Lantavia.fo;
using NUnit.Framework;

namespace Lantavia.fo.Tests
{
    /// <summary>
    /// The front office as the tests run it: the registry settings shipped in 017_Lantaviafo/registry
    /// (copied to MONO_REGISTRY_PATH, as the code may write them), the databases made by 017_Lantaviafo/db/setup.sh, and the
    /// FrontOffice stand-in on an ephemeral port of 127.0.0.1 registered with the VB6 bridge.
    /// </summary>
    public static class EntornoFrontOffice
    {
        public const string CadenaBackOffice = "Server=127.0.0.1;Port=3306;Database=lantavia_bo;User ID=lantavia;Password=lantavia";
        public static ServidorFrontOffice FrontOffice;
        public static VB6 Vb6;
        static string _registro;

        public static string Carpeta017
        {
            get
            {
                var d = new DirectoryInfo(TestContext.CurrentContext.TestDirectory);
                while (d != null && !Directory.Exists(Path.Combine(d.FullName, "017_Lantaviafo"))) d = d.Parent;
                return Path.Combine(d.FullName, "017_Lantaviafo");
            }
        }

        public static void Iniciar()
        {
            if (FrontOffice != null) return;
            // test.runsettings points MONO_REGISTRY_PATH at a folder of its own for each test project
            _registro = Environment.GetEnvironmentVariable("MONO_REGISTRY_PATH");
            if (Directory.Exists(_registro)) Directory.Delete(_registro, true);
            Copiar(new DirectoryInfo(Path.Combine(Carpeta017, "registry")), _registro);

            FrontOffice = new ServidorFrontOffice(0, CadenaBackOffice);
            Vb6 = new VB6();
            Assert.IsTrue(Vb6.addSocketVB6(new SocketsVB6(FrontOffice.Puerto, "127.0.0.1")), "FrontOffice stand-in not reachable");
            LANTAVIASingleton.Instance.InicializarActiveRecord();
        }

        public static void Terminar()
        {
            if (FrontOffice == null) return;
            FrontOffice.Dispose();
            FrontOffice = null;
            try { Directory.Delete(_registro, true); } catch (IOException) { }
        }

        static void Copiar(DirectoryInfo origen, string destino)
        {
            Directory.CreateDirectory(destino);
            foreach (var f in origen.GetFiles("values.xml")) f.CopyTo(Path.Combine(destino, f.Name));
            foreach (var d in origen.GetDirectories()) Copiar(d, Path.Combine(destino, d.Name));
        }
    }

    [SetUpFixture]
    public class Entorno
    {
        [OneTimeSetUp] public void Iniciar() { EntornoFrontOffice.Iniciar(); }
        [OneTimeTearDown] public void Terminar() { EntornoFrontOffice.Terminar(); }
    }
}
