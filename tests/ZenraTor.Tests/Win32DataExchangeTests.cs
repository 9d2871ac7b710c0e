using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GALVONIA.WelraNor.Special.Interop.Remoting.Client;
using NUnit.Framework;

namespace ZenraTor.Tests
{
    /// <summary>
    /// Win32DataExchange as a VB6 host drives it: its events collected, the XML packages it sends.
    /// </summary>
    internal class VbHost : IDisposable
    {
        public const int Serial = 4711;
        public readonly Win32DataExchange Dx = new Win32DataExchange();
        public readonly List<string> Data = new List<string>();
        public readonly List<int> PowerOns = new List<int>();
        public readonly List<string> Blocks = new List<string>();
        public readonly int Port;

        public VbHost(int port)
        {
            Port = port;
            Dx.LogDirectory = Path.GetTempPath();
            Dx.OnReceivedData += d => { lock (Data) Data.Add(d); };
            Dx.OnHermesPowerOn += (sn, tele) => { lock (PowerOns) PowerOns.Add(sn); };
            Dx.OnReceivedCMDBlock += (sn, service, id, d) =>
            {
                lock (Blocks) Blocks.Add(sn + " " + service + " " + id + " " + BitConverter.ToString(Convert.FromBase64String(d)));
            };
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public void Connect(bool firstOnLink = true)
        {
            Dx.Send("<?xml version=\"1.0\" encoding=\"utf-8\" ?><GALVONIA_COMM_Server_Package version=\"1.0\">"
                + "<packageType>CONNECT_REQUEST</packageType><packageData><rs232Port></rs232Port><baudRate>115200</baudRate>"
                + "<hermesPort>" + Port + "</hermesPort><enableNet175>0</enableNet175></packageData></GALVONIA_COMM_Server_Package>");
            Assert.IsTrue(WaitFor(() => Received("CONNECT_RESPONSE").Any(d => d.Contains("<status>accepted</status>"))), "no CONNECT_RESPONSE");
            // the link's wake-up telegram: from now on it accepts terminals
            if (firstOnLink)
                Assert.IsTrue(WaitFor(() => Received("TELEGRAM_RECEIVED").Any(d => d.Contains("serial=\"60000\""))), "no wake-up telegram");
        }

        public void SendTelegram(int serial, int instruction, byte[] data)
        {
            Dx.Send("<?xml version=\"1.0\" encoding=\"utf-8\" ?><GALVONIA_COMM_Server_Package version=\"1.0\">"
                + "<packageType>SEND_TELEGRAM</packageType><packageData><telegram teleType=\"0\" serial=\"" + serial
                + "\" number=\"5\" instruction=\"" + instruction + "\">" + Convert.ToBase64String(data) + "</telegram></packageData></GALVONIA_COMM_Server_Package>");
        }

        public List<string> Received(string packageType)
        {
            lock (Data) return Data.Where(d => d.Contains(">" + packageType + "<")).ToList();
        }

        public static bool WaitFor(Func<bool> condition, int timeoutMs = 8000)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > timeoutMs) return false;
                Thread.Sleep(50);
            }
            return true;
        }

        public HermesTerminal.HermesTerminal PowerOnTerminal()
        {
            var terminal = new HermesTerminal.HermesTerminal(Serial);
            for (int i = 0; ; i++)
            {
                try
                {
                    terminal.PowerOn("127.0.0.1", Port);
                    return terminal;
                }
                catch (SocketException)
                {
                    if (i > 50) throw;
                    Thread.Sleep(100);
                }
            }
        }

        public void Dispose()
        {
            Dx.DisconnectAll();
        }
    }

    [TestFixture, NonParallelizable]
    public class ThroughTheCommServerTests
    {
        private Process _server;
        private VbHost _host;

        [SetUp]
        public void StartCommServer()
        {
            string exe = Path.Combine(TestContext.CurrentContext.TestDirectory, "GalvoniaCommServer.exe");
            _server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"")
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true
            });
            Assert.IsTrue(VbHost.WaitFor(Factory.IsServerRunning), "the comm server stand-in did not start");
            _host = new VbHost(VbHost.FreePort());
        }

        [TearDown]
        public void StopCommServer()
        {
            try
            {
                if (_host != null)
                    _host.Dispose();
            }
            finally
            {
                if (!_server.HasExited)
                    _server.Kill();
                _server.WaitForExit(5000);
                _server.Dispose();
            }
        }

        [Test]
        public void ConnectsThroughTheCommServer()
        {
            _host.Connect();
            using (_host.PowerOnTerminal())
            {
                // the link to the terminals is the comm server's: it carries telegrams only
                _host.Dx.SendHermesData(VbHost.Serial, 1, 0, "81 00");
                var ex = Assert.Throws<Exception>(() => _host.Dx.TransmitHermesData(VbHost.Serial));
                StringAssert.Contains("No Hermes communication channel", ex.Message);
                CollectionAssert.IsEmpty(_host.PowerOns);
            }
            // the link is up while its listener is: a host connecting after the terminal has left is told so
            Thread.Sleep(1000);
            using (var later = new VbHost(_host.Port))
                later.Connect(false);
        }

        [Test]
        public void SendsATelegramToTheTerminalAndReceivesItsDataThroughTheHostCallback()
        {
            _host.Connect();
            using (_host.PowerOnTerminal())
            {
                // until the link has taken the terminal's connection, telegrams to it are dropped
                Assert.IsTrue(VbHost.WaitFor(() =>
                {
                    _host.SendTelegram(VbHost.Serial, 0x30, new byte[] { 0x10, 0xAB, 0x00, 0x42 });
                    return VbHost.WaitFor(() => _host.Received("TELEGRAM_RECEIVED").Any(d => d.Contains("serial=\"4711\"")), 500);
                }));
                string answer = _host.Received("TELEGRAM_RECEIVED").First(d => d.Contains("serial=\"4711\""));
                StringAssert.Contains("number=\"5\" instruction=\"48\">" + Convert.ToBase64String(new byte[] { 0x10, 0xAB, 0x00, 0x42 }) + "<", answer);
            }
        }
    }

    [TestFixture, NonParallelizable]
    public class DirectChannelTests
    {
        private VbHost _host;

        [SetUp]
        public void NoCommServer()
        {
            Assume.That(!Factory.IsServerRunning(), "a comm server runs on this machine");
            _host = new VbHost(VbHost.FreePort());
        }

        [TearDown]
        public void Disconnect()
        {
            if (_host != null)
                _host.Dispose();
        }

        [Test]
        public void FallsBackToTheDirectChannelWhenNoCommServerRuns()
        {
            _host.Connect();
            using (HermesTerminal.HermesTerminal terminal = _host.PowerOnTerminal())
            {
                Assert.IsTrue(VbHost.WaitFor(() => _host.PowerOns.Contains(VbHost.Serial)), "no OnHermesPowerOn");
                _host.Dx.TransmitHermesData(VbHost.Serial);
                Assert.IsTrue(terminal.WaitFor(t => t.SessionStarted), "the automatic START_SESSION did not reach the terminal");

                // checksum of the terminal's resource folder: file service, command 0x81, "res/"
                _host.Dx.SendHermesData(VbHost.Serial, 1, 0, "81 72 65 73 2F 00");
                _host.Dx.TransmitHermesData(VbHost.Serial);
                Assert.IsTrue(VbHost.WaitFor(() => _host.Blocks.Contains("4711 1 0 81-00-00-00-00")), string.Join("; ", _host.Blocks));
            }
        }

        [Test]
        public void DisconnectAllClosesTheTerminalsLink()
        {
            int port = _host.Port;
            _host.Connect();
            using (_host.PowerOnTerminal())
            {
                Assert.IsTrue(VbHost.WaitFor(() => _host.PowerOns.Count == 1));
                _host.Dx.DisconnectAll();
                _host = null;
            }
            using (var client = new TcpClient())
                Assert.Throws<SocketException>(() => client.Connect(IPAddress.Loopback, port));
        }
    }
}
