// Stand-in for the "Galvonia Comm Server" Windows service (a host program): hosts 004's CommServer
// as the service would, so that its remoting objects (GALVONIA_Server.rem, GALVONIA_Classic_Server.rem,
// GALVONIA_Hermes_Server.rem) are served on this machine over IPC. The first client's Open builds the
// SDK link to the terminals (TCP on 127.0.0.1, the port the client names) and the server relays
// telegrams between its clients and the terminals.
using System;
using System.Threading;
using GALVONIA.WelraNor.Special.Interop;

namespace GalvoniaCommServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            CommServer server = CommServer.GetInstance();
            server.ErrorProvider += (s, e) => Console.WriteLine("Error: " + e.ErrorMessage);
            server.Init();
            Console.WriteLine("Galvonia Comm Server running (quit to stop).");

            string line;
            while ((line = Console.ReadLine()) != "quit")
            {
                if (line == null)
                    Thread.Sleep(Timeout.Infinite);
            }
            server.Dispose();
        }
    }
}
