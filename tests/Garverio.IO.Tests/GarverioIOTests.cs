using System.IO;
using System.Linq;
using Garverio.IO;
using Garverio.IO.Cryptography;
using NUnit.Framework;

namespace Garverio.IO.Tests
{
    [TestFixture]
    public class GarverioIOTests
    {
        private string _dir;

        [SetUp]
        public void SetUp()
        {
            _dir = Path.Combine(Path.GetTempPath(), "gio" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
        }

        [TearDown]
        public void TearDown()
        {
            Directory.Delete(_dir, true);
        }

        [Test]
        public void IniFileReadsWritesAndSaves()
        {
            string file = Path.Combine(_dir, "settings.ini");
            File.WriteAllLines(file, new[] { "Port = 9100", "Url=http://host/a?b=c", "Enabled=True" });
            var ini = new IniFile(file);
            Assert.AreEqual(9100, ini.GetValue("Port", 0));
            Assert.IsTrue(ini.GetValue("Enabled", false));
            Assert.AreEqual("def", ini.GetValue("Missing", "def"));
            Assert.AreEqual("http://host/a?b=c", ini.GetKeyValues().Single(kv => kv.Key == "Url").Value);

            ini.AutoSave = false;
            ini.SetValue("Port", 9200);
            ini.SetValue("Ratio", 1.5f);
            Assert.AreEqual(3, File.ReadAllLines(file).Length, "nothing is written before Save with AutoSave off");
            ini.Save();

            var reread = new IniFile(file);
            Assert.AreEqual(9200, reread.GetValue("Port", 0));
            Assert.AreEqual(1.5f, reread.GetValue("Ratio", 0f));
            Assert.AreEqual(4, File.ReadAllLines(file).Length, "an existing key is replaced, not added again");
        }

        [Test]
        public void LogManagerAddsSavesAndClears()
        {
            string file = Path.Combine(_dir, "logs", "app.log");
            var log = new LogManager(true, false, file);
            string raised = null;
            log.OnLogAdded += (s, line) => raised = line;
            log.Add("first {0}", 1);
            log.Add("second");
            Assert.AreEqual("second", raised);
            CollectionAssert.AreEqual(new[] { "first 1", "second" }, File.ReadAllLines(file));

            log.Clear();
            log.Add("third");
            CollectionAssert.AreEqual(new[] { "third" }, File.ReadAllLines(file));

            log.PrintTimestamp = true;
            log.Add("stamped");
            StringAssert.IsMatch(@"^\[\d\d/\d\d/\d{4} \d\d:\d\d:\d\d\.\d{3}\] stamped$", File.ReadAllLines(file)[1]);

            log.Active = false;
            log.Add("ignored");
            Assert.AreEqual(2, File.ReadAllLines(file).Length);
        }

        [Test]
        public void SimpleEncrypterRoundTrips()
        {
            foreach (string text in new[] { "password", "abcde", "Pa$$w0rd 123", "Una password molto lunga 12345!" })
            {
                string shl = SimpleEncrypter.EncryptShl(text);
                Assert.AreNotEqual(text, shl);
                Assert.AreEqual(text, SimpleEncrypter.DecryptShl(shl));

                string b64 = SimpleEncrypter.EncryptBase64(text);
                Assert.AreNotEqual(text, b64);
                Assert.AreEqual(text, SimpleEncrypter.DecryptBase64(b64));
            }
        }

        [Test]
        public void MD5EncrypterGivesTheKnownDigest()
        {
            Assert.AreEqual("900150983cd24fb0d6963f7d28e17f72", MD5Encrypter.GetHash("abc"));
        }
    }
}
