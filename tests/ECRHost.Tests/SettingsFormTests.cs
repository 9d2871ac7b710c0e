using System.IO;
using System.Windows.Forms;
using Garverio.IO;
using Garverio.IO.Cryptography;
using NUnit.Framework;

namespace ECRHost.Tests
{
    [TestFixture]
    public class SettingsFormTests
    {
        [Test]
        public void Save_WritesTheKeysInitCRServerReadsWithTheEncryptedPassword()
        {
            string ini = Path.GetTempFileName();
            try
            {
                File.WriteAllText(ini, "ECRType=16\nECRIP=127.0.0.1\nECRPassword=" + SimpleEncrypter.EncryptShl("vecchia") + "\n");
                AppCore.Settings = new IniFile(ini);
                using (SettingsForm form = new SettingsForm())
                {
                    Assert.AreEqual(ECRType.ECRCustomDLL, ((ComboBox)form.Controls["cmbECRType"]).SelectedItem);
                    Assert.AreEqual("vecchia", form.Controls["txtECRPassword"].Text);

                    ((ComboBox)form.Controls["cmbECRType"]).SelectedItem = ECRType.ECREpsonFiscalPrint;
                    ((NumericUpDown)form.Controls["numHostPort"]).Value = 9123;
                    form.Controls["txtECRUsername"].Text = "cassa";
                    form.Controls["txtECRPassword"].Text = "s3greta";
                    form.SaveSettings();
                }

                IniFile saved = new IniFile(ini);
                Assert.AreEqual((int)ECRType.ECREpsonFiscalPrint, saved.GetValue("ECRType", 0));
                Assert.AreEqual(9123, saved.GetValue("HostPort", 0));
                Assert.AreEqual("127.0.0.1", saved.GetValue("ECRIP", ""));
                Assert.AreEqual("cassa", saved.GetValue("ECRUsername", ""));
                string password = saved.GetValue("ECRPassword", "");
                Assert.AreNotEqual("s3greta", password);
                Assert.AreEqual("s3greta", SimpleEncrypter.DecryptShl(password));
            }
            finally
            {
                File.Delete(ini);
            }
        }
    }
}
