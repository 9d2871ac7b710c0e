using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ChipCardReader;
using ChipCardReader.Utils;
using Garverio.Mobile.ClientApp;
using Garverio.Mobile.Definitions;
using HotelMobile.Tests;
using NUnit.Framework;

namespace MobileConfig.Tests
{
    /// <summary>
    /// MobileConfig on a settings file of its own, with the dialogs answered through Ui.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class MobileConfigTests
    {
        private string _dir;
        private Ui _ui;
        private ConfigForm _form;

        [SetUp]
        public void SetUp()
        {
            _dir = Path.Combine(Path.GetTempPath(), "mobileconfig-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(_dir);
            AppCore.BaseDirectory = _dir;
            _ui = new Ui();
        }

        [TearDown]
        public void TearDown()
        {
            if (_form != null)
                _form.Dispose();
            _ui.Dispose();
            ModWinsCard.Card = new ModWinsCard.MemoryCard(ModWinsCard.CardKind.SLE4442);
            Directory.Delete(_dir, true);
        }

        private void Open(string settings)
        {
            File.WriteAllText(AppCore.GetSettingsFilePath(), settings);
            _form = new ConfigForm();
            _form.Show();
            Application.DoEvents();
        }

        private T Control<T>(string name)
        {
            return Ui.Get<T>(_form, name);
        }

        [Test]
        public void SavedConnectionAndClientType_AreReadByThePrograms()
        {
            Open("ProgClientType=1\r\nHostIP=127.0.0.2\r\nHostPort=9100\r\nUseEthernet=1\r\nEnableMessagesServer=0\r\n");
            Assert.AreEqual("GeriMobile", Control<ComboBox>("cmbProgClientType").Text);
            Assert.AreEqual("127.0.0.2", Control<TextBox>("txtHostIP").Text);

            Control<ComboBox>("cmbProgClientType").SelectedIndex = 1;
            Control<TextBox>("txtHostIP").Text = "127.0.0.1";
            Ui.Click(_form, "btnConfirm_Click");

            // What HotelMobile and GeriMobile do on start
            AppCore.StartupApplication();
            Assert.IsTrue(AppCore.CheckSettingsFile());
            Assert.AreEqual(ProgramClientType.HotelMobile, AppCore.ProgramClientType);
            Assert.AreEqual("127.0.0.1", AppCore.ComCore.HostIP);
            Assert.AreEqual(9100, AppCore.ComCore.HostPort);
        }

        [Test]
        public void Confirm_WithoutHostOrNetwork_SavesNothing()
        {
            const string settings = "ProgClientType=2\r\nHostIP=127.0.0.1\r\nUseEthernet=1\r\n";
            Open(settings);

            Control<TextBox>("txtHostIP").Text = " ";
            Ui.Click(_form, "btnConfirm_Click");
            Control<TextBox>("txtHostIP").Text = "127.0.0.1";
            Control<CheckBox>("chkUseEthernet").Checked = false;
            Ui.Click(_form, "btnConfirm_Click");
            Ui.WaitFor(delegate { return _ui.MessageBoxes.Count == 2; }, "both refusals");

            Assert.AreEqual("Indirizzo IP Host non specificato.", _ui.MessageBoxes[0]);
            StringAssert.StartsWith("Rete WiFi non specificata", _ui.MessageBoxes[1]);
            Assert.AreEqual(settings, File.ReadAllText(AppCore.GetSettingsFilePath()));
        }

        [Test]
        public void CardReadTest_ReadsTheCardInTheReader()
        {
            ChipCardRd reader = new ChipCardRd();
            reader.Initialize();
            reader.Connect(ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542, "");
            reader.VerifyPIN(new byte[] { 0xFF, 0xFF, 0xFF });
            reader.WriteString(32, 5, "10045");
            reader.Disconnect();
            // ACS reader, club card, room card code at 32 (5 characters)
            Open("ProgClientType=2\r\nHostIP=127.0.0.1\r\nUseEthernet=1\r\nSCReaderType=1\r\nSCCardType=3\r\nSCReadOffset=32\r\nSCReadLength=5\r\n");
            Assert.AreEqual("ACS", Control<ComboBox>("cmbCardReaderType").Text);
            Assert.AreEqual("CardShopClub", Control<ComboBox>("cmbTipoCard").Text);

            Ui.Click(_form, "btnCardReadTest_Click");
            StringAssert.EndsWith("] 10045", Control<TextBox>("txtCardReadResult").Text);

            // A GemClub-Memo in the reader does not answer as the club card
            ModWinsCard.Card = new ModWinsCard.MemoryCard(ModWinsCard.CardKind.GemClubMemo);
            Ui.Click(_form, "btnCardReadTest_Click");
            StringAssert.Contains("Errore durante la connessione alla card", Control<TextBox>("txtCardReadResult").Text);
        }

        [Test]
        public void ClearLogs_DeletesTheLogFilesOnceConfirmed()
        {
            Open("ProgClientType=2\r\nHostIP=127.0.0.1\r\nUseEthernet=1\r\nLog=1\r\n");
            AppCore.Log.Add("Avvio");
            File.WriteAllText(Path.Combine(_dir, "Log", "Log.old.txt"), "...");

            Ui.Click(_form, "btnClearLogs_Click");

            Assert.AreEqual("Eliminare i file di log?", _ui.MessageBoxes[0]);
            CollectionAssert.IsEmpty(Directory.GetFiles(Path.Combine(_dir, "Log")));
        }
    }
}
