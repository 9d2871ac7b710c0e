// Stand-in for the host server of the handheld terminals: console start.
//   MobileHost.exe [--port N] [--data hostdata.txt]
// Commands on standard input: "msg PORT TEXT" pushes a message to the listener of a terminal, "quit" stops.
using System;
using System.IO;
using System.Threading;
using Garverio.Mobile.Definitions;

namespace MobileHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = Constants.DEF_HOSTPORT;
            string dataFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "hostdata.txt");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                    port = int.Parse(args[i + 1]);
                else if (args[i] == "--data")
                    dataFile = args[i + 1];
            }

            MobileHostServer server = new MobileHostServer(HostData.Load(dataFile));
            server.Log = Console.Out;
            server.Start(port);
            Console.WriteLine("MobileHost listening on 127.0.0.1:{0} (data {1})", server.Port, dataFile);

            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string[] parts = line.Trim().Split(new char[] { ' ' }, 3);
                if (parts[0] == "quit")
                    break;
                if (parts[0] == "msg" && parts.Length == 3)
                {
                    string error = server.PushMessage(int.Parse(parts[1]), "Host", parts[2]);
                    Console.WriteLine(error == "" ? "Message delivered" : error);
                }
            }
            if (line == null)
                Thread.Sleep(Timeout.Infinite);

            server.Stop();
            return 0;
        }
    }
}
