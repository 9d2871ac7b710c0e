using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using Brotli;
using GALVONIA.WelraNor.Devices.Galvonia7;
using GALVONIA.WelraNor.Hermes.Bluetooth;
using GALVONIA.WelraNor.ProtocolLayer;
using GALVONIA.WelraNor.ProtocolLayer.Compression;
using GALVONIA.WelraNor.Utils;
using NUnit.Framework;

namespace GALVONIA.Tests
{
    [TestFixture]
    public class BeltPrinterCommandBuilderTests
    {
        [Test]
        public void TextJobWithFontAndTabs()
        {
            var job = new List<byte>();
            job.AddRange(BeltprinterCommandBuilder.ClearBuffer());
            job.AddRange(BeltprinterCommandBuilder.SelectFont(10, -2, BeltPrinterFontSize.HalfCharacter, BeltPrinterFontSize.FourCharacters,
                BeltPrinterFontType.NormalSizeExternalCharacters, BeltPrinterFontRotation.NoRotation, 3));
            job.AddRange(BeltprinterCommandBuilder.SetTabs(new byte[] { 8, 20 }));
            job.AddRange(BeltprinterCommandBuilder.PrintText("Bier\t2"));
            job.AddRange(BeltprinterCommandBuilder.PaperFeed(300));

            CollectionAssert.AreEqual(new byte[]
            {
                1,
                5, 10, 0, 0xFE, 0xFF, 1, 8, 8, 0, 3,
                0x83, 2, 8, 20,
                3, (byte)'B', (byte)'i', (byte)'e', (byte)'r', 9, (byte)'2', 0,
                27, 0x2C, 0x01
            }, job);
        }

        [Test]
        public void MoreThanTenTabsAreRefused()
        {
            Assert.Throws<ArgumentException>(() => BeltprinterCommandBuilder.SetTabs(new byte[11]));
        }
    }

    [TestFixture]
    public class BrotliCompressorTests
    {
        [Test]
        public void CompressesAndDecompressesSuccessiveMessagesOfOneSession()
        {
            var sender = new BrotliCompressor();
            var receiver = new BrotliCompressor();
            foreach (string text in new[] { "CREATE_FORM frmLogin", "SET_TEXT lblUser Kellner 1 Kellner 1 Kellner 1" })
            {
                byte[] plain = Encoding.UTF8.GetBytes(text);
                byte[] packed = sender.Compress(plain);
                CollectionAssert.AreEqual(plain, receiver.Decompress(packed));
            }
        }
    }

    [TestFixture]
    public class ProtocolFramer20RubiconTests
    {
        private const int Serial = 0x1234;
        private ProtocolFramer20Rubicon _framer;
        private int _port;
        private readonly List<ITelegramType0> _received = new List<ITelegramType0>();
        private readonly AutoResetEvent _receivedSignal = new AutoResetEvent(false);

        [SetUp]
        public void Open()
        {
            _received.Clear();
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            _port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _framer = new ProtocolFramer20Rubicon(new ProtocolHandler(), _port);
            _framer.ReceivedData += (s, e) =>
            {
                if (e.Telegram.Instruction == Type0_Instruction.HERMES_DATA_INSTR)
                {
                    lock (_received) _received.Add(e.Telegram);
                    _receivedSignal.Set();
                }
            };
            _framer.Open();
        }

        [TearDown]
        public void Close()
        {
            _framer.Dispose();
        }

        private TcpClient Connect(byte compressed = 0)
        {
            var client = new TcpClient();
            for (int i = 0; ; i++)
            {
                try
                {
                    client.Connect(IPAddress.Loopback, _port);
                    break;
                }
                catch (SocketException)
                {
                    if (i > 50) throw;
                    Thread.Sleep(100);
                }
            }
            client.ReceiveTimeout = 5000;
            // CON with the serial, uncompressed session unless asked for a compressed one
            client.GetStream().Write(new byte[] { 2, 2, 0, compressed, Serial & 0xFF, Serial >> 8 }, 0, 6);
            for (int i = 0; i < 100 && ClientData() == null; i++) Thread.Sleep(50);
            return client;
        }

        private static byte[] ReadExactly(NetworkStream stream, int count)
        {
            byte[] buffer = new byte[count];
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) throw new EndOfStreamException();
                read += n;
            }
            return buffer;
        }

        private object ClientData()
        {
            var dict = (System.Collections.IDictionary)typeof(ProtocolFramer20Rubicon)
                .GetField("mDictSerialToClientData", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(_framer);
            return dict[Serial];
        }

        [Test]
        public void FramesAndUnframesATelegram()
        {
            using (TcpClient client = Connect())
            {
                NetworkStream stream = client.GetStream();
                // terminal -> host: header (length, ACK, seq 0, ack param 0) and payload (serial, number, instruction, data)
                byte[] payload = { Serial & 0xFF, Serial >> 8, 7, (byte)Type0_Instruction.HERMES_DATA_INSTR, 0x10, 0xAA };
                stream.Write(new byte[] { (byte)payload.Length, 1, 0, 0 }.Concat(payload).ToArray(), 0, payload.Length + 4);
                Assert.IsTrue(_receivedSignal.WaitOne(5000), "telegram not forwarded");
                ITelegramType0 tele = _received.Single();
                Assert.AreEqual(Serial, tele.SerialNumber);
                Assert.AreEqual(7, tele.TelegramNumber);
                CollectionAssert.AreEqual(new byte[] { 0x10, 0xAA }, tele.Data.RawData);

                // host -> terminal: the DLE inside the data travels once, header carries seq 0 and ack 1
                var answer = new CompressibleTelegram(Serial, Type0_Instruction.HERMES_DATA_INSTR) { TelegramNumber = 3 };
                answer.Data.Add(ProtocolFactory.CreateCommand(new byte[] { 0x10, 0x01 }));
                _framer.SendTelegram(answer, 0);
                byte[] header = ReadExactly(stream, 4);
                CollectionAssert.AreEqual(new byte[] { 6, 1, 0, 1 }, header);
                CollectionAssert.AreEqual(new byte[] { Serial & 0xFF, Serial >> 8, 3, (byte)Type0_Instruction.HERMES_DATA_INSTR, 0x10, 0x01 }, ReadExactly(stream, 6));
            }
        }

        [Test]
        public void CompressedTelegramLongerThan1024BytesArrivesWholeAndTheNextUnchanged()
        {
            using (TcpClient client = Connect(1))
            {
                NetworkStream stream = client.GetStream();
                Assert.AreEqual(7, ReadExactly(stream, 4)[1], "compressed session not started");
                var terminalSide = new BrotliCompressor();
                string[] texts = { string.Concat(Enumerable.Repeat("SET_TEXT lblTable Tisch 12 ", 75)), "CREATE_FORM frmLogin" };
                for (int seq = 0; seq < texts.Length; seq++)
                {
                    byte[] data = Encoding.ASCII.GetBytes(texts[seq]);
                    byte[] packed = terminalSide.Compress(new byte[] { Serial & 0xFF, Serial >> 8, (byte)seq, (byte)Type0_Instruction.HERMES_DATA_INSTR }.Concat(data).ToArray());
                    // COMPRESSEDACK header (opcode 8) and the Brotli payload
                    stream.Write(new byte[] { (byte)packed.Length, 8, (byte)seq, 0 }.Concat(packed).ToArray(), 0, packed.Length + 4);
                    Assert.IsTrue(_receivedSignal.WaitOne(5000), "telegram not forwarded");
                    CollectionAssert.AreEqual(data, _received.Last().Data.RawData);
                }
            }
        }

        [Test]
        public void AckAcrossSequenceWrapReleasesTheSentTelegram()
        {
            using (TcpClient client = Connect())
            {
                object data = ClientData();
                data.GetType().GetProperty("MySEQ").SetValue(data, 255);
                _framer.SendTelegram(new CompressibleTelegram(Serial, Type0_Instruction.HERMES_DATA_INSTR), 0);
                NetworkStream stream = client.GetStream();
                Assert.AreEqual(255, ReadExactly(stream, 4)[2]);
                var sent = (System.Collections.ICollection)data.GetType().GetProperty("SentTelegrams").GetValue(data);
                Assert.AreEqual(1, sent.Count);

                // the terminal acknowledges seq 255 with the next expected number, which wraps to 0
                stream.Write(new byte[] { 0, 1, 0, 0 }, 0, 4);
                for (int i = 0; i < 50 && sent.Count > 0; i++) Thread.Sleep(50);
                Assert.AreEqual(0, sent.Count);
            }
        }

        [Test]
        public void BadFrameClosesTheConnection()
        {
            using (var client = new TcpClient())
            {
                Thread.Sleep(1200);
                client.Connect(IPAddress.Loopback, _port);
                client.ReceiveTimeout = 5000;
                // CON whose serial payload has the wrong length
                client.GetStream().Write(new byte[] { 3, 2, 0, 0, 1, 2, 3 }, 0, 7);
                Assert.AreEqual(0, client.GetStream().Read(new byte[8], 0, 8));
            }
        }
    }

    [TestFixture]
    public class Galvonia7UploaderTests
    {
        private string _store;

        [SetUp]
        public void CreateStore()
        {
            _store = Path.Combine(Path.GetTempPath(), "g7store-" + Guid.NewGuid().ToString("N"));
        }

        [TearDown]
        public void RemoveStore()
        {
            if (Directory.Exists(_store)) Directory.Delete(_store, true);
        }

        [Test]
        public void InstallsAFirmwareOnTheTerminal()
        {
            using (var terminal = new Galvonia7Terminal.Galvonia7Terminal(_store, "G7-77"))
            {
                terminal.Start();
                byte[] package = Enumerable.Range(0, RubiconApiModel.ChunkSize + 1000).Select(i => (byte)i).ToArray();
                var uploader = new Galvonia7Uploader(IPAddress.Loopback);
                var progress = new List<int>();
                RubiconUpgradeType? started = null;
                uploader.Started += (s, e) => started = e.UpgradeType;
                uploader.InProgress += (s, e) => progress.Add(e.Progress);

                UploaderEventArgs result = uploader.Upload(new MemoryStream(package), "fw.pkg", RubiconUpgradeType.Firmware);

                Assert.AreEqual(Galvonia7UploaderResult.Success, result.Result, result.Error);
                Assert.AreEqual(RubiconUpgradeType.Firmware, started);
                Assert.AreEqual(100, progress.Last());
                Assert.AreEqual(Galvonia7Uploader.UploadDirectory + "fw.pkg", terminal.InstalledFirmware);
                CollectionAssert.AreEqual(package, File.ReadAllBytes(terminal.LocalPath(terminal.InstalledFirmware)));
            }
        }

        [Test]
        public void TerminalRefusingAnImageIsReportedAsError()
        {
            using (var terminal = new Galvonia7Terminal.Galvonia7Terminal(_store, "G7-78"))
            {
                terminal.Start();
                var result = new Galvonia7Uploader(IPAddress.Loopback).Upload(new MemoryStream(new byte[0]), "logo.bmp", RubiconUpgradeType.BeltprinterImage);
                Assert.AreEqual(Galvonia7UploaderResult.Error, result.Result);
                StringAssert.Contains("logo.bmp", result.Error);
            }
        }

        [Test]
        public void TerminalNotReachableIsReportedAsError()
        {
            var result = new Galvonia7Uploader(IPAddress.Loopback).Upload(new MemoryStream(new byte[] { 1 }), "fw.pkg", RubiconUpgradeType.Firmware);
            Assert.AreEqual(Galvonia7UploaderResult.Error, result.Result);
            Assert.IsNotEmpty(result.Error);
        }
    }
}
