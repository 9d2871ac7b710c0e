using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using NUnit.Framework;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Galvonia;
using RestoFrontHost;
using Terminal = HermesTerminal.HermesTerminal;

namespace RestoFrontApiGalvonia.Tests
{
    /// <summary>
    /// The plug-in loaded in the host stand-in over the demo restaurant, serving one terminal stand-in
    /// connected over Ethernet on 127.0.0.1 (the plug-in's network port).
    /// </summary>
    [TestFixture, NonParallelizable]
    public class PluginJobsTests
    {
        private string _dir;
        private FrontHost _host;
        private PluginHost _pluginHost;
        private Terminal _terminal;

        [SetUp]
        public void Start()
        {
            _dir = Path.Combine(Path.GetTempPath(), "galvonia-" + Guid.NewGuid().ToString("N"));
            _host = new FrontHost(Restaurant.CreateDemo(), _dir);
            _pluginHost = new PluginHost(_host);
            _pluginHost.Load(typeof(GalvoniaPlugin));
            _terminal = new Terminal(4711);
            for (int i = 0; ; i++)
            {
                try { _terminal.PowerOn("127.0.0.1", 24999); break; }
                catch (SocketException) { if (i > 50) throw; System.Threading.Thread.Sleep(100); }
            }
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtPin") && _pluginHost.Log.Lines.Any(l => l.Contains("BTServicesReceived")), 20000),
                "no login screen\n" + _terminal.Dump() + Log());
            // the login screen clears the PIN box as it shows: let that reach the terminal first
            System.Threading.Thread.Sleep(300);
        }

        [TearDown]
        public void Stop()
        {
            _pluginHost.Dispose();
            _terminal.Dispose();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private string Log()
        {
            return string.Join("\n", _pluginHost.Log.Lines);
        }

        private bool IsVisible(string name)
        {
            var screen = _terminal.Screen;
            return screen.Any(w => w.Name == name && w.Visible && screen.Any(f => f.IsForm && f.Id == w.ParentId && f.Visible));
        }

        private void Login(string pin)
        {
            _terminal.Type("txtPin", pin);
            _terminal.Tap("btnLogin");
        }

        [Test]
        public void PowerOnSyncsTheMenuAndShowsTheLogin()
        {
            Assert.That(_terminal.Files.Keys.Any(k => k.StartsWith("res/forms/")), "resources not sent");
            Assert.That(_host.PluginsMenu, Does.Contain("Galvonia settings"));
            Assert.IsTrue(File.Exists(Path.Combine(_host.GetConfigsDirectoryPath(), "Galvonia.config.xml")));
        }

        [Test]
        public void AWrongPinIsRefused()
        {
            Login("9999");
            Assert.IsTrue(_terminal.WaitFor(t => t.MessageBoxVisible), _terminal.Dump());
            Assert.AreEqual("Wrong PIN.", _terminal.MessageBoxText);
            Assert.IsTrue(IsVisible("txtPin"));
        }

        [Test]
        public void AWaiterLogsInToTheTablesOfTheHallAndAFreeTableAsksForTheGuests()
        {
            Login("1111");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstTables") && t.Find("lstTables").Rows.Count == 5), _terminal.Dump() + Log());
            Assert.AreEqual("Tables: Hall", _terminal.Find("lblHeader").Text);

            _terminal.TapCell("lstTables", 1, 1);
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtGuestCount")), _terminal.Dump() + Log());
            Assert.IsEmpty(_host.GetOrders(false, false));
        }
    }
}
