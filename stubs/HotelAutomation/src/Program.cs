// Stands in for the registration of the Hotel automation COM server: the coclass that the ProgId
// "Hotel.HotelAutomation" names, and "HotelAutomationServer.exe /regserver" (or /unregserver),
// which writes (or removes) the ProgId and CLSID keys as regasm does for a managed COM server,
// in the registry that Mono keeps (MONO_REGISTRY_PATH, default ~/.mono/registry).
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace HotelAutomationServer
{
    [ServerHotelProxy, ProgId(Program.PROGID), Guid(Program.CLSID)]
    public class HotelAutomation : ContextBoundObject
    {
    }

    public static class Program
    {
        public const string PROGID = "Hotel.HotelAutomation";
        public const string CLSID = "5B1D3C2E-7F4A-4E1B-9C61-2D8E0A4F7B13";

        public static int Main(string[] args)
        {
            string comando = args.Length > 0 ? args[0].ToLowerInvariant().TrimStart('/', '-') : "";
            if (comando == "regserver")
            {
                Registra();
                Console.WriteLine(PROGID + " registrato");
                return 0;
            }
            if (comando == "unregserver")
            {
                Registry.ClassesRoot.DeleteSubKeyTree(PROGID, false);
                Registry.ClassesRoot.DeleteSubKeyTree("CLSID\\{" + CLSID + "}", false);
                Console.WriteLine(PROGID + " rimosso");
                return 0;
            }
            Console.WriteLine("HotelAutomationServer /regserver | /unregserver");
            return 1;
        }

        public static void Registra()
        {
            string clsid = "{" + CLSID + "}";
            using (RegistryKey progId = Registry.ClassesRoot.CreateSubKey(PROGID))
            {
                progId.SetValue("", "Hotel automation (stand-in)");
                using (RegistryKey chiave = progId.CreateSubKey("CLSID"))
                {
                    chiave.SetValue("", clsid);
                }
            }
            using (RegistryKey server = Registry.ClassesRoot.CreateSubKey("CLSID\\" + clsid + "\\InprocServer32"))
            {
                server.SetValue("", "mscoree.dll");
                server.SetValue("ThreadingModel", "Both");
                server.SetValue("Class", typeof(HotelAutomation).FullName);
                server.SetValue("Assembly", typeof(HotelAutomation).Assembly.FullName);
                server.SetValue("CodeBase", new Uri(typeof(HotelAutomation).Assembly.Location).AbsoluteUri);
            }
        }
    }
}
