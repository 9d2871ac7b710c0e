using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using FiscalRegisters;
using NUnit.Framework;

namespace ECRHost.Tests
{
    /// <summary>ECRHost.exe started as a user would, with its settings on the command line, and a POS client on TCP.</summary>
    [TestFixture]
    public class ProgramTests
    {
        private const string US = "\u001F";
        private Process _host;
        private int _hostPort;

        private void StartHost(string settings)
        {
            string dir = Path.GetDirectoryName(typeof(ECRBaseServer).Assembly.Location);
            File.Delete(Path.Combine(dir, "ECRHost.ini"));
            _hostPort = ServerTests.FreePort();
            ProcessStartInfo psi = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "ECRHost.exe") + "\" HostIP=127.0.0.1 HostPort=" + _hostPort + " " + settings);
            psi.UseShellExecute = false;
            psi.WorkingDirectory = dir;
            _host = Process.Start(psi);
            Stopwatch sw = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    new TcpClient("127.0.0.1", _hostPort).Close();
                    return;
                }
                catch (SocketException)
                {
                    if (sw.ElapsedMilliseconds > 30000 || _host.HasExited)
                        Assert.Fail("ECRHost did not start listening");
                    Thread.Sleep(200);
                }
            }
        }

        [TearDown]
        public void StopHost()
        {
            if (_host == null)
                return;
            if (!_host.HasExited)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", _hostPort))
                        c.GetStream().Write(new byte[] { (byte)'K', (byte)'i', (byte)'l', (byte)'l' }, 0, 4);
                }
                catch (SocketException)
                {
                }
                if (!_host.WaitForExit(10000))
                    _host.Kill();
            }
            _host.Dispose();
            _host = null;
            File.Delete(Path.Combine(Path.GetDirectoryName(typeof(ECRBaseServer).Assembly.Location), "ECRHost.ini"));
        }

        [Test]
        public void CustomDLL_SendToECRReturnsTheRegistersReply_ClearQueueDropsTheQueue()
        {
            using (CustomDLLRegister register = new CustomDLLRegister())
            {
                register.Start(0);
                StartHost("ECRType=16 ECRIP=127.0.0.1 ECRPort=" + register.Port + " CustomDLLConnectionType=0");
                using (PosClient pos = new PosClient(_hostPort))
                {
                    Assert.AreEqual("OK", pos.Send("1109" + US + "3001111Caffè Perù   000000100" + US + "3011"));
                    Assert.AreEqual("\x06", pos.Send(ECRHostCommands.SendToECR));
                    CollectionAssert.AreEqual(new[] { "1.00" }, register.Receipts);
                    Assert.AreEqual("3001111Caffè Perù   000000100", register.Received[1]);

                    Assert.AreEqual("OK", pos.Send("1109"));
                    Assert.AreEqual("OK", pos.Send(ECRHostCommands.ClearQueue));
                    pos.Send(ECRHostCommands.SendToECR);
                    Assert.AreEqual(3, register.Received.Count, "the cleared 1109 is not sent");

                    // the register's error text reaches the POS in the registers' code page
                    Assert.AreEqual("OK", pos.Send("1109" + US + "3001111articolo 0100000010X"));
                    Assert.AreEqual("[3]Uno dei parametri attuali non è ammissibile in questa procedura", pos.Send(ECRHostCommands.SendToECR));
                }
            }
        }

        [Test]
        public void Micrelec_SendToECRUsesTheSocketOpenedAtStart()
        {
            using (MicrelecRegister register = new MicrelecRegister())
            {
                register.Start(0);
                StartHost("ECRType=9 ECRIP=127.0.0.1 ECRPort=" + register.Port);
                using (PosClient pos = new PosClient(_hostPort))
                {
                    pos.Send("7/1/1/1 x test linea 1     3,50/");
                    StringAssert.StartsWith("7/0/", pos.Send(ECRHostCommands.SendToECR));
                }
            }
        }

        [Test]
        public void EpsonFiscalPrint_PasswordFromTheIniIsDecrypted()
        {
            using (EpsonFpMateRegister register = new EpsonFpMateRegister("cassa", "s3greta"))
            {
                register.Start(0);
                StartHost("ECRType=19 ECRIP=127.0.0.1:" + register.Port + " ECRUsername=cassa ECRPassword=" +
                          Garverio.IO.Cryptography.SimpleEncrypter.EncryptShl("s3greta"));
                using (PosClient pos = new PosClient(_hostPort))
                {
                    pos.Send("<printerFiscalReceipt><beginFiscalReceipt /><endFiscalReceipt /></printerFiscalReceipt>");
                    StringAssert.Contains("<fiscalReceiptNumber>1</fiscalReceiptNumber>", pos.Send(ECRHostCommands.SendToECR));
                }
            }
        }

        [Test]
        public void Kill_EndsTheProgram()
        {
            StartHost("ECRType=18");
            using (TcpClient c = new TcpClient("127.0.0.1", _hostPort))
                c.GetStream().Write(new byte[] { (byte)'K', (byte)'i', (byte)'l', (byte)'l' }, 0, 4);
            Assert.IsTrue(_host.WaitForExit(15000), "ECRHost still running after Kill");
            Assert.AreEqual(0, _host.ExitCode);
        }
    }
}
