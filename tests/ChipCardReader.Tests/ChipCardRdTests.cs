using System;
using ChipCardReader;
using ChipCardReader.Utils;
using NUnit.Framework;

namespace ChipCardReader.Tests
{
    [TestFixture]
    public class ChipCardRdTests
    {
        static readonly byte[] Pin = { 0xFF, 0xFF, 0xFF };

        static ChipCardRd Open(ModWinsCard.CardKind kind, ChipCardRd.ChipCardReaderType reader, SmartCardType card)
        {
            ModWinsCard.Card = new ModWinsCard.MemoryCard(kind);
            ChipCardRd rd = new ChipCardRd();
            rd.Initialize();
            rd.Connect(reader, card, "");
            return rd;
        }

        [Test]
        public void InitializeListsTheReaderAndDisconnectReleasesTheContext()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4442, ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542);
            Assert.That(rd.CardReadersList, Is.EqualTo(new[] { ModWinsCard.ReaderName }));
            Assert.That(rd.ConnectionActive, Is.True);

            rd.Disconnect();
            Assert.That(rd.ConnectionActive, Is.False);
            // the context went with the card: a new connection needs a new Initialize
            Assert.Throws<Exception>(() => rd.Connect(ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542, ""));
            rd.Release();
        }

        [Test]
        public void IsCardPresentFollowsTheReader()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4442, ChipCardRd.ChipCardReaderType.EZ100, SmartCardType.SLE_4442_5542);
            Assert.That(rd.IsCardPresent(), Is.True);
            ModWinsCard.Card = null;
            Assert.That(rd.IsCardPresent(), Is.False);
            rd.Release();
        }

        [Test]
        public void ConnectWithoutCardFails()
        {
            ModWinsCard.Card = null;
            ChipCardRd rd = new ChipCardRd();
            rd.Initialize();
            Exception ex = Assert.Throws<Exception>(() => rd.Connect(ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542, "missing reader"));
            StringAssert.Contains("SCardConnect Fail", ex.Message);
            Assert.That(rd.ConnectionActive, Is.False);
            rd.Release();
        }

        [Test]
        public void ConnectAcsSelectsTheCardType()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4432, ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4432);
            rd.Disconnect();

            ChipCardRd wrong = new ChipCardRd();
            wrong.Initialize();
            Exception ex = Assert.Throws<Exception>(() => wrong.Connect(ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542, ""));
            StringAssert.Contains("SCardControl Fail", ex.Message);
            wrong.Release();
        }

        [Test]
        public void VerifyPINAcsRightAndWrong()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4442, ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542);
            rd.VerifyPIN(Pin);

            // a wrong code clears one bit of the card's error counter (07 to 03): the error gives it
            Exception ex = Assert.Throws<Exception>(() => rd.VerifyPIN(new byte[] { 1, 2, 3 }));
            StringAssert.EndsWith("ERRCNT: \u0003", ex.Message);
            rd.Disconnect();
        }

        [Test]
        public void VerifyPINEz100WrongCodeLocksWrites()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4442, ChipCardRd.ChipCardReaderType.EZ100, SmartCardType.SLE_4442_5542);
            Exception ex = Assert.Throws<Exception>(() => rd.VerifyPIN(new byte[] { 9, 9, 9 }));
            StringAssert.Contains(ModWinsCard.SCARD_W_WRONG_CHV.ToString(), ex.Message);
            ex = Assert.Throws<Exception>(() => rd.WriteByte(40, 1));
            StringAssert.StartsWith("Errore durante la scrittura.", ex.Message);
            rd.VerifyPIN(Pin);
            rd.WriteByte(40, 0x41);
            Assert.That(rd.ReadString(40, 1), Is.EqualTo("A"));
            rd.Disconnect();
        }

        [Test]
        public void ChangePINReplacesTheCode()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4442, ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542);
            Assert.Throws<Exception>(() => rd.ChangePIN(new byte[] { 1, 2, 3 }));
            rd.VerifyPIN(Pin);
            rd.ChangePIN(new byte[] { 1, 2, 3 });
            rd.Disconnect();

            rd.Initialize();
            rd.Connect(ChipCardRd.ChipCardReaderType.ACS, SmartCardType.SLE_4442_5542, "");
            Assert.Throws<Exception>(() => rd.VerifyPIN(Pin));
            rd.VerifyPIN(new byte[] { 1, 2, 3 });
            rd.Disconnect();
        }

        [TestCase(ChipCardRd.ChipCardReaderType.ACS)]
        [TestCase(ChipCardRd.ChipCardReaderType.EZ100)]
        public void WriteThenReadBack(ChipCardRd.ChipCardReaderType reader)
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4442, reader, SmartCardType.SLE_4442_5542);
            rd.VerifyPIN(Pin);
            rd.WriteString(32, 5, "Rossi Mario");
            rd.WriteInteger(40, 123456);
            rd.WriteShort(44, -2);
            rd.WriteByte(46, 0x5A);

            Assert.That(rd.ReadString(32, 5), Is.EqualTo("Rossi"));
            Assert.That(rd.ReadInteger(40, 4), Is.EqualTo(123456));
            Assert.That(rd.ReadInteger(44, 2), Is.EqualTo(-2));
            Assert.That(rd.ReadString(46, 1), Is.EqualTo("Z"));
            rd.Disconnect();
        }

        [Test]
        public void Sle4432NeedsNoCode()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.SLE4432, ChipCardRd.ChipCardReaderType.EZ100, SmartCardType.SLE_4432);
            rd.WriteInteger(100, 77);
            Assert.That(rd.ReadInteger(100, 4), Is.EqualTo(77));
            rd.Disconnect();
        }

        [Test]
        public void GemClubMemoWordsAfterTheSecretCode()
        {
            ChipCardRd rd = Open(ModWinsCard.CardKind.GemClubMemo, ChipCardRd.ChipCardReaderType.EZ100, SmartCardType.GEMCLUB_MEMO);
            Assert.Throws<Exception>(() => rd.VerifyPINGemClubMemo(new byte[] { 1, 2, 3, 4 }));
            Assert.Throws<Exception>(() => rd.WriteInteger(5, 1));
            rd.VerifyPINGemClubMemo(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF });
            rd.WriteInteger(5, 0x01020304);

            byte[] word = null;
            CommandResponse response = rd.ReadWordGemClubMemo(5, ref word);
            Assert.That(response.Type, Is.EqualTo(CommandResponseType.Success));
            Assert.That(word, Is.EqualTo(new byte[] { 4, 3, 2, 1 }));
            Assert.That(rd.ReadInteger(5, 4), Is.EqualTo(0x01020304));
            rd.Disconnect();
        }
    }
}
