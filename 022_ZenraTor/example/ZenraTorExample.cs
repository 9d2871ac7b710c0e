// Example host of the ZenraTor bridge: creates Win32DataExchange as a VB6 host does
// (CreateObject("ZenraTor.Win32DataExchange") WithEvents), connects to the terminals through the
// Galvonia Comm Server when one runs on this machine, else directly, and exchanges data with them.
using System;
using System.IO;
using System.Linq;
using System.Threading;
using ZenraTor;

namespace ZenraTorExample
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int hermesPort = args.Length > 0 ? int.Parse(args[0]) : 24999;
            string logDirectory = args.Length > 1 ? args[1] : Path.GetTempPath();

            Win32DataExchange dx = new Win32DataExchange();
            dx.LogDirectory = logDirectory;
            dx.OnReceivedData += data => Console.WriteLine("OnReceivedData: " + data);
            dx.OnHermesPowerOn += (serialNo, tele) =>
            {
                Console.WriteLine("OnHermesPowerOn: terminal {0}, {1}", serialNo, tele);
                dx.TransmitHermesData(serialNo); // the automatic START_SESSION answer
            };
            dx.OnReceivedCMDBlock += (serialNo, service, id, data) =>
                Console.WriteLine("OnReceivedCMDBlock: terminal {0}, service {1}, id {2}, data {3}", serialNo, service, id,
                    BitConverter.ToString(Convert.FromBase64String(data)));

            dx.Send("<?xml version=\"1.0\" encoding=\"utf-8\" ?><GALVONIA_COMM_Server_Package version=\"1.0\">"
                + "<packageType>CONNECT_REQUEST</packageType><packageData><rs232Port></rs232Port><baudRate>115200</baudRate>"
                + "<hermesPort>" + hermesPort + "</hermesPort><enableNet175>0</enableNet175></packageData></GALVONIA_COMM_Server_Package>");

            Console.WriteLine("Commands: tele SERIAL INSTRUCTION HEX | hermes SERIAL SERVICE ID HEX | sleep MS | quit");
            string line;
            while ((line = Console.ReadLine()) != null && line != "quit")
            {
                string[] p = line.Split(new[] { ' ' }, 5, StringSplitOptions.RemoveEmptyEntries);
                try
                {
                    switch (p.Length > 0 ? p[0] : "")
                    {
                        case "tele":
                            byte[] data = Enumerable.Range(0, p[3].Length / 2).Select(i => Convert.ToByte(p[3].Substring(i * 2, 2), 16)).ToArray();
                            dx.Send("<?xml version=\"1.0\" encoding=\"utf-8\" ?><GALVONIA_COMM_Server_Package version=\"1.0\">"
                                + "<packageType>SEND_TELEGRAM</packageType><packageData><telegram teleType=\"0\" serial=\"" + p[1]
                                + "\" number=\"1\" instruction=\"" + p[2] + "\">" + Convert.ToBase64String(data)
                                + "</telegram></packageData></GALVONIA_COMM_Server_Package>");
                            break;
                        case "hermes":
                            dx.SendHermesData(int.Parse(p[1]), int.Parse(p[2]), int.Parse(p[3]), p[4]);
                            dx.TransmitHermesData(int.Parse(p[1]));
                            break;
                        case "sleep":
                            Thread.Sleep(int.Parse(p[1]));
                            break;
                        default:
                            Console.WriteLine("?");
                            break;
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message);
                }
            }
            dx.DisconnectAll();
        }
    }
}
