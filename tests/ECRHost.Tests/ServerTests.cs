using System.Net;
using System.Net.Sockets;
using FiscalRegisters;
using Garverio.ECR;
using NUnit.Framework;

namespace ECRHost.Tests
{
    [TestFixture]
    public class ServerTests
    {
        private const string US = "\u001F";

        internal static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Test]
        public void CustomDLL_NakComesBackAsErrorTextAndDropsTheQueue()
        {
            using (CustomDLLRegister register = new CustomDLLRegister())
            {
                register.Start(0);
                ECRBaseServer server = new CustomDLLServer("127.0.0.1", 0, true, "127.0.0.1", register.Port, ECRCustomDLLConnectionType.tcp);
                try
                {
                    using (PosClient pos = new PosClient(server.Port))
                        pos.Send("3011" + US + "3013");

                    server.SendCommandQueue("127.0.0.1", "", 0);

                    Assert.AreEqual(CustomDLLRegister.ERR_OPERATION_NOT_POSSIBLE, server.LastError);
                    Assert.AreEqual("[5]Errore durante la comunicazione con il Registratore di Cassa", server.LastReply);
                    CollectionAssert.AreEqual(new[] { "3011" }, register.Received);

                    server.SendCommandQueue("127.0.0.1", "", 0);
                    Assert.AreEqual(1, register.Received.Count, "3013 must have been dropped with the queue");
                }
                finally
                {
                    server.Stop();
                }
            }
        }

        [Test]
        public void CustomDLL_RegisterDownGivesOpenError()
        {
            ECRBaseServer server = new CustomDLLServer("127.0.0.1", 0, true, "127.0.0.1", FreePort(), ECRCustomDLLConnectionType.tcp);
            try
            {
                using (PosClient pos = new PosClient(server.Port))
                    pos.Send("1109");

                server.SendCommandQueue("127.0.0.1", "", 0);

                Assert.AreEqual(-1, server.LastError);
                StringAssert.StartsWith("[-1]Errore durante l'apertura della socket (127.0.0.1, ", server.LastReply);
            }
            finally
            {
                server.Stop();
            }
        }

        [Test]
        public void CustomDLL_SendToECRAddressOverridesTheConfiguredOne()
        {
            using (CustomDLLRegister register = new CustomDLLRegister())
            {
                register.Start(0);
                ECRBaseServer server = new CustomDLLServer("127.0.0.1", 0, true, "127.0.0.1", FreePort(), ECRCustomDLLConnectionType.udp);
                try
                {
                    using (PosClient pos = new PosClient(server.Port))
                        pos.Send("1109");

                    server.SendCommandQueue("127.0.0.1", "127.0.0.1", register.Port);

                    Assert.AreEqual("\x06", server.LastReply);
                    CollectionAssert.AreEqual(new[] { "1109" }, register.Received);
                }
                finally
                {
                    server.Stop();
                }
            }
        }

        [Test]
        public void Micrelec_RegisterDownFailsOnOpen()
        {
            ECRMicrelecServer server = new ECRMicrelecServer("127.0.0.1", 0, false, "127.0.0.1", FreePort());
            ECRException ex = Assert.Throws<ECRException>(() => server.Open());
            Assert.AreEqual(-1, ex.ErrorCode);
        }

        [Test]
        public void Micrelec_OpenAgainOnceTheRegisterIsUpSendsTheSaleLine()
        {
            int port = FreePort();
            ECRMicrelecServer server = new ECRMicrelecServer("127.0.0.1", 0, true, "127.0.0.1", port);
            using (MicrelecRegister register = new MicrelecRegister())
            {
                try
                {
                    Assert.Throws<ECRException>(() => server.Open());
                    register.Start(port);
                    server.Open();
                    using (PosClient pos = new PosClient(server.Port))
                        pos.Send("7/1/1/1 x test linea 1     3,50/");

                    server.SendCommandQueue("127.0.0.1", "", 0);

                    Assert.AreEqual(0, server.LastError);
                    Assert.AreEqual("7/0/", server.LastReply);
                }
                finally
                {
                    server.Close();
                    server.Stop();
                }
            }
        }

        [Test]
        public void EpsonFiscalPrint_WrongPasswordIsRefused()
        {
            using (EpsonFpMateRegister register = new EpsonFpMateRegister("epson", "s3greta"))
            {
                register.Start(0);
                ECRBaseServer server = new ECREpsonFiscalPrintServer("127.0.0.1", 0, true, "127.0.0.1:" + register.Port,
                                                                     Constants.DEF_EPSONFP_ECRPORT, "epson", "sbagliata");
                try
                {
                    using (PosClient pos = new PosClient(server.Port))
                        pos.Send("<printerCommand><queryPrinterStatus operator=\"1\" /></printerCommand>");

                    server.SendCommandQueue("127.0.0.1", "", 0);

                    StringAssert.Contains("401", server.LastReply);
                    Assert.AreEqual(-1, server.LastError, "the refusal is an error, not the printer's answer");
                    Assert.IsEmpty(register.Received);
                }
                finally
                {
                    server.Stop();
                }
            }
        }

        [Test]
        public void EpsonFiscalPrint_AccentedItemDescriptionReachesThePrinterIntact()
        {
            using (EpsonFpMateRegister register = new EpsonFpMateRegister("epson", "s3greta"))
            {
                register.Start(0);
                ECRBaseServer server = new ECREpsonFiscalPrintServer("127.0.0.1", 0, true, "127.0.0.1:" + register.Port,
                                                                     Constants.DEF_EPSONFP_ECRPORT, "epson", "s3greta");
                try
                {
                    using (PosClient pos = new PosClient(server.Port))
                        pos.Send("<printerFiscalReceipt><beginFiscalReceipt /><printRecItem description=\"Caffè Perù\" quantity=\"1\" unitPrice=\"1.20\" />" +
                                 "<endFiscalReceipt /></printerFiscalReceipt>");

                    server.SendCommandQueue("127.0.0.1", "", 0);

                    Assert.AreEqual(1, register.Received.Count);
                    StringAssert.Contains("description=\"Caffè Perù\"", register.Received[0]);
                }
                finally
                {
                    server.Stop();
                }
            }
        }

        [Test]
        public void Ecr3I_ReadCommandsReturnTheRegistersAnswerOthersAreEchoed()
        {
            ECRBaseServer server = new ECR3IDLLServer("127.0.0.1", 0, true, "127.0.0.1");
            try
            {
                using (PosClient pos = new PosClient(server.Port))
                    pos.Send("1000H1R" + US + "300H4T");
                server.SendCommandQueue("127.0.0.1", "", 0);
                Assert.AreEqual("300H4T", server.LastReply);

                using (PosClient pos = new PosClient(server.Port))
                    pos.Send("1000H1R" + US + "89F");
                server.SendCommandQueue("127.0.0.1", "", 0);
                Assert.AreEqual("2/1000H1R", server.LastReply);
            }
            finally
            {
                server.Stop();
            }
        }

        [Test]
        public void Ecr3I_InvalidAddressGivesTheDriversErrorText()
        {
            ECRBaseServer server = new ECR3IDLLServer("127.0.0.1", 0, true, "cassa.invalid");
            try
            {
                using (PosClient pos = new PosClient(server.Port))
                    pos.Send("1000H1R");
                server.SendCommandQueue("127.0.0.1", "", 0);
                Assert.AreEqual(-3, server.LastError);
                StringAssert.StartsWith("[-3]", server.LastReply);
            }
            finally
            {
                server.Stop();
            }
        }

        [Test]
        public void ISwing_CommandIsSentThroughTheVendorLibraryAndEchoed()
        {
            ECRISwingDLLServer server = new ECRISwingDLLServer("127.0.0.1", 0, true);
            try
            {
                server.Open();
                using (PosClient pos = new PosClient(server.Port))
                    pos.Send("=R1/$100");

                server.SendCommandQueue("127.0.0.1", "", 0);

                Assert.AreEqual("=R1/$100", server.LastReply);
            }
            finally
            {
                server.Close();
                server.Stop();
            }
        }
    }
}
