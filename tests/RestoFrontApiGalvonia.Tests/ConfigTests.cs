using System;
using System.IO;
using NUnit.Framework;
using Resto.Front.Api;
using Resto.Front.Api.Galvonia.Config;
using Resto.Front.Api.Galvonia.Helpers;
using RestoFrontHost;

namespace RestoFrontApiGalvonia.Tests
{
    /// <summary>
    /// The settings file the WPF dialog writes (it cannot run under Mono) is also edited by hand.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class ConfigTests
    {
        private string _dir;

        [SetUp]
        public void Start()
        {
            _dir = Path.Combine(Path.GetTempPath(), "galvonia-config-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            PluginContext.Log = new HostLog(null);
        }

        [TearDown]
        public void Stop()
        {
            Directory.Delete(_dir, true);
        }

        [Test]
        public void AFirstLoadWritesTheDefaultsAndAHandEditIsReadBack()
        {
            var config = GalvoniaConfig.Load(_dir);
            Assert.AreEqual(LoadState.IsNew, config.LoadState);
            Assert.AreEqual(TimeSpan.FromMinutes(15), config.MenuUpdateInterval);

            var path = Path.Combine(_dir, GalvoniaConfig.FileName);
            File.WriteAllText(path, File.ReadAllText(path)
                .Replace("<MenuUpdateIntervalMs>900000</MenuUpdateIntervalMs>", "<MenuUpdateIntervalMs>0</MenuUpdateIntervalMs>")
                .Replace("<PaymentEnabled>true</PaymentEnabled>", "<PaymentEnabled>false</PaymentEnabled>"));

            config = GalvoniaConfig.Load(_dir);
            Assert.AreEqual(LoadState.Normal, config.LoadState);
            Assert.AreEqual(TimeSpan.Zero, config.MenuUpdateInterval);
            Assert.IsFalse(config.PaymentEnabled);
        }

        [Test]
        public void ACorruptFileGivesTheDefaults()
        {
            File.WriteAllText(Path.Combine(_dir, GalvoniaConfig.FileName), "<GalvoniaConfig><ComPort>");
            var config = GalvoniaConfig.Load(_dir);
            Assert.AreEqual(LoadState.Corrupt, config.LoadState);
            Assert.AreEqual(string.Empty, config.ComPort);
            Assert.IsTrue(config.PaymentEnabled);
        }
    }
}
