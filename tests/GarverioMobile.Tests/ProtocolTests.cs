using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Encryption;
using Garverio.Mobile.Exceptions;
using Garverio.Mobile.Metadata;
using NUnit.Framework;

namespace GarverioMobile.Tests
{
    [TestFixture]
    public class ProtocolTests
    {
        private HostSession _session;

        [SetUp]
        public void SetUp()
        {
            SerialNumber.Initialize(0, 7);
            _session = new HostSession();
            _session.Connect();
        }

        [TearDown]
        public void TearDown()
        {
            _session.Dispose();
        }

        private GMDataManager LoadLists()
        {
            GMDataManager data = new GMDataManager(_session.Send(new ListsRequest(CommunicationSender.GeriMobile)));
            data.LoadData();
            return data;
        }

        private static OrdersList Orders(params Order[] orders)
        {
            OrdersList list = new OrdersList();
            list.AddRange(orders);
            return list;
        }

        private string SendOrders(int table, string printType, params Order[] orders)
        {
            return _session.Send(new CloseTableRequest(Orders(orders), printType, false, table, 1, 1, 1, -1, ""));
        }

        private TableState State(GMDataManager data, int tableId)
        {
            TablesStateList states = new TablesStateList();
            new TablesStateParser(_session.Send(new TablesStateRequest(data.Tables))).ReadTablesState(ref states);
            Assert.AreEqual(data.Tables.Count, states.Count, "every table asked for is answered");
            return states.Find(delegate(TableState s) { return s.TableId == tableId; });
        }

        [Test]
        public void Connection_ReturnsLastSerialOfTheTerminal()
        {
            Assert.AreEqual("0", ComUtils.ExtractData(_session.Send(new ConnectionRequest(CommunicationSender.GeriMobile))));

            BaseRequest lists = new ListsRequest(CommunicationSender.GeriMobile);
            _session.Send(lists);
            _session.Com.CloseSocket();
            _session.Connect();

            string reply = _session.Send(new ConnectionRequest(CommunicationSender.GeriMobile));
            SerialNumber.Initialize(Convert.ToInt32(ComUtils.ExtractData(reply)), 7);
            Assert.AreEqual(lists.Serial + 1, SerialNumber.GetNext());
        }

        [Test]
        public void Lists_BuildTheRestaurantDataManager()
        {
            GMDataManager data = LoadLists();

            Assert.AreEqual("Mario", data.GetWaiterByName("Mario").Name);
            Assert.AreEqual(1, data.GetWaiterByName("Lucia").PrintDest);
            Assert.IsFalse(data.GetWaiterByName("Lucia").CanFreeTable);
            Assert.AreEqual(6, data.Tables.Count);
            Assert.AreEqual(2, data.MapZones.Count);
            Assert.AreEqual(10.0, data.GetPlateById(201).Price, 0.001);
            Assert.AreEqual(2, data.GetVariationsByCategory(9, 0).Count);
            Assert.AreEqual("Listino sala", data.GetPriceListById(1).Description);
        }

        [Test]
        public void Setup_GivesCompanyAndDate()
        {
            PreSetupParser parser = new PreSetupParser(_session.Send(new PreSetupRequest(CommunicationSender.GeriMobile, "Mario")));
            CompanyInfo company = new CompanyInfo();
            DateTime printDate = DateTime.MinValue;
            parser.ReadCompanyInfo(ref company);
            parser.ReadPrintDate(ref printDate);

            Assert.AreEqual("Trattoria Da Gino", company.Heading);
            Assert.AreEqual("20100", company.ZipCode);
            Assert.AreEqual("Milano", company.Locality);
            Assert.AreEqual(DateTime.Today, printDate.Date);
        }

        [Test]
        public void Table_OpenSendBillAndFree()
        {
            GMDataManager data = LoadLists();
            Assert.AreEqual("", State(data, 2).Prefix);

            OpenTableParser open = new OpenTableParser(_session.Send(new OpenTableRequest(2, 1, 1)));
            string error = "x";
            OrdersList orders = new OrdersList();
            open.ReadError(ref error);
            open.ReadOrdersList(ref orders);
            Assert.AreEqual("", error);
            Assert.AreEqual(0, orders.Count);
            StringAssert.Contains("*", State(data, 2).Prefix, "an opened table is busy");

            string closeError = "";
            new CloseTableResponseParser(SendOrders(2, "", new Order(201, "2", 1, "Spaghetti alla carbonara", 0, 0, 0, "", false),
                new Order(999, "2", 1, "Coperto", 0, 0, 0, "", false))).ReadCloseError(ref closeError);
            Assert.AreEqual("", closeError);

            open = new OpenTableParser(_session.Send(new OpenTableRequest(2, 1, 1)));
            open.ReadOrdersList(ref orders);
            Assert.AreEqual(2, orders.Count, "orders sent are stored");
            Assert.AreEqual("Spaghetti alla carbonara", orders[0].Description);

            // One more plate on the order form, not sent yet: the bill counts it too
            orders.Add(new Order(401, "1", 1, "Acqua minerale", 0, 0, 0, "", false));
            float total = 0, perCover = 0;
            int covers = 0;
            new BillParser(_session.Send(new BillRequest(2, 1, orders))).ReadBill(ref total, ref perCover, ref covers);
            Assert.AreEqual(26.0f, total, 0.001f);
            Assert.AreEqual(2, covers);
            Assert.AreEqual(13.0f, perCover, 0.001f);

            Assert.AreEqual("OK", ComUtils.ExtractData(_session.Send(new FreeTableRequest(2))));
            Assert.AreEqual("", State(data, 2).Prefix);
            Assert.AreNotEqual("OK", ComUtils.ExtractData(_session.Send(new FreeTableRequest(2))), "a free table cannot be freed");
        }

        [Test]
        public void Table_PrintedReceiptClosesIt_PreBillKeepsItBusy()
        {
            GMDataManager data = LoadLists();
            _session.Send(new OpenTableRequest(3, 1, 1));
            SendOrders(3, PrintTypeDesc.PC, new Order(101, "1", 1, "Bruschetta", 0, 0, 0, "", false));
            StringAssert.Contains("*", State(data, 3).Prefix);

            SendOrders(3, PrintTypeDesc.SC);
            Assert.AreEqual("", State(data, 3).Prefix);
            Assert.AreEqual(0, _session.Host.GetTable(3).Orders.Count);
        }

        [Test]
        public void CloseTable_UnknownTableOrPlateIsRefused()
        {
            string closeError = "";
            new CloseTableResponseParser(SendOrders(77, "", new Order(101, "1", 1, "Bruschetta", 0, 0, 0, "", false))).ReadCloseError(ref closeError);
            StringAssert.Contains("inesistente", closeError);

            closeError = "";
            new CloseTableResponseParser(SendOrders(1, "", new Order(5555, "1", 1, "?", 0, 0, 0, "", false))).ReadCloseError(ref closeError);
            StringAssert.Contains("5555", closeError);
            Assert.AreEqual(0, _session.Host.GetTable(1).Orders.Count);
        }

        [Test]
        public void Stock_DecreasesWithOrders_SoldOutOnOpen()
        {
            PlatesStockList stock = new PlatesStockList();
            new PlatesStockParser(_session.Send(new StockRequest(3))).ReadPlatesStock(ref stock);
            Assert.AreEqual(2, stock.Count);
            Assert.AreEqual("8", stock.Find(delegate(PlateStock s) { return s.PlateId == 301; }).Stock);

            SendOrders(4, "", new Order(301, "3", 1, "Tagliata di manzo", 0, 0, 0, "", false));
            new PlatesStockParser(_session.Send(new StockRequest(0))).ReadPlatesStock(ref stock);
            Assert.AreEqual("5", stock.Find(delegate(PlateStock s) { return s.PlateId == 301; }).Stock);

            GMDataManager data = LoadLists();
            PlatesList soldOut = new PlatesList();
            new OpenTableParser(_session.Send(new OpenTableRequest(1, 1, 1))).ReadSoldsOut(ref soldOut, data.Plates);
            Assert.AreEqual(1, soldOut.Count);
            Assert.AreEqual(202, soldOut[0].Id);
        }

        [Test]
        public void Recipients_AndMessage()
        {
            RecipientsList recipients = new RecipientsList();
            new RecipientsParser(_session.Send(new RecipientsRequest(CommunicationSender.GeriMobile))).ReadRecipients(ref recipients);
            Assert.AreEqual(3, recipients.Count);
            Assert.AreEqual("Cucina", recipients[0].Name);

            Assert.AreEqual("OK", ComUtils.ExtractData(_session.Send(new MessageRequest(CommunicationSender.GeriMobile, recipients[0], "Tavolo 2 pronto"))));
            CollectionAssert.Contains(_session.Host.Messages, "Cucina: Tavolo 2 pronto");

            Assert.AreNotEqual("OK", ComUtils.ExtractData(_session.Send(new MessageRequest(CommunicationSender.GeriMobile, new Recipient("", "?", 42), "x"))));
        }

        [Test]
        public void Message_ToATerminalReachesItsListener()
        {
            MessagesServer listener = new MessagesServer(0, CommunicationSender.GeriMobile);
            BlockingCollection<string> received = new BlockingCollection<string>();
            listener.OnDataReceived += delegate(object sender, string data) { received.Add(data); };
            listener.Start();
            try
            {
                Assert.AreEqual("", _session.Host.PushMessage(listener.Port, "Cucina", "Piatti pronti"), "the terminal acknowledges");

                string frame;
                Assert.IsTrue(received.TryTake(out frame, 5000));
                string from = "", time = "", text = "";
                new MessageParser(frame).ReadComponents(ref from, ref time, ref text);
                Assert.AreEqual("Cucina", from);
                Assert.AreEqual("Piatti pronti", text);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Test]
        public void Hotel_ReservationsOpenAndCharge()
        {
            HMDataManager data = new HMDataManager(_session.Send(new ListsRequest(CommunicationSender.HotelMobile)));
            Assert.AreEqual("test", SimpleEncrypter.DecodePassword(data.Users[0].Password));

            ReservationsList reservations = new ReservationsList();
            new ReservationsParser(_session.Send(new ReservationsRequest())).ReadReservations(ref reservations);
            Assert.AreEqual(2, reservations.Count);
            Assert.AreEqual(101, reservations[0].RoomId);
            Assert.AreEqual(5001, reservations[0].ReservationId);
            Assert.IsTrue(reservations[0].HasCardCode("10045"));

            string error = "x";
            new OpenReservationResponseParser(_session.Send(new GenericRequest(BaseRequest.BuildFrame(CommunicationSender.HotelMobile,
                CommunicationType.ReqOpenObject, SerialNumber.GetNext(), "101\u001F5001")))).ReadError(ref error);
            Assert.AreEqual("", error);

            OrdersList extras = Orders(new Order(401, "2", 0, "Acqua minerale", 0, 0, 0, "", false));
            error = "";
            new CloseReservationResponseParser(_session.Send(new CloseReservationRequest(5001, 101, extras, 1, "10045", "", SignaturePrintType.PrintDest)))
                .ReadCloseError(ref error);
            Assert.AreEqual("OK", error);
            Assert.AreEqual(1, _session.Host.Charges.Count);
            Assert.AreEqual(5001, _session.Host.Charges[0].ReservationId);

            new CloseReservationResponseParser(_session.Send(new CloseReservationRequest(5001, 101, extras, 1, "ZZZ", "", SignaturePrintType.PrintDest)))
                .ReadCloseError(ref error);
            StringAssert.Contains("Tessera", error);
            Assert.AreEqual(1, _session.Host.Charges.Count);
        }

        [Test]
        public void Disconnection_IsAnswered()
        {
            string reply = _session.Send(new DisconnectionRequest(CommunicationSender.GeriMobile));
            Assert.AreEqual(CommunicationType.ReqDisconnection, ComUtils.ExtractComType(reply));
        }

        [Test]
        public void Errors_BadCrcWrongTypeAndHostDown()
        {
            // A request whose CRC does not match: the host answers with a host error for that SNR
            GenericRequest request = new GenericRequest(new FreeTableRequest(1).RequestString);
            string frame = request.RequestString;
            char[] chars = frame.ToCharArray();
            chars[chars.Length - 2] = (char)(chars[chars.Length - 2] + 1);
            using (TcpClient raw = new TcpClient())
            {
                raw.Connect(IPAddress.Loopback, _session.Host.Port);
                byte[] bytes = ComCore.FrameEncoding.GetBytes(new string(chars));
                raw.GetStream().Write(bytes, 0, bytes.Length);
                byte[] buffer = new byte[256];
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                string reply = null, next;
                while (reply == null)
                {
                    sb.Append(ComCore.FrameEncoding.GetString(buffer, 0, raw.GetStream().Read(buffer, 0, buffer.Length)));
                    while ((next = ComCore.ExtractFrame(sb)) != null)
                        if (ComUtils.ExtractComType(next) != CommunicationType.ResSocketConnect)
                            reply = next;
                }
                Assert.AreEqual(CommunicationType.ResHostError, ComUtils.ExtractComType(reply));
                Assert.AreEqual(request.Serial, ComUtils.ExtractSerial(reply));
            }

            // A reply parsed with the parser of another type
            Assert.Throws<ComException>(delegate { new BillParser(_session.Send(new StockRequest(0))); });

            // A host that is down
            int port = _session.Host.Port;
            _session.Dispose();
            ComCore com = new ComCore("127.0.0.1", port);
            BlockingCollection<CommunicationError> errors = new BlockingCollection<CommunicationError>();
            com.OnError += delegate(object sender, CommunicationError error, string data) { errors.Add(error); };
            com.ConnectSocket();
            CommunicationError comError;
            Assert.IsTrue(errors.TryTake(out comError, 5000));
            Assert.AreEqual(CommunicationError.Connection, comError);
            Assert.IsFalse(com.SocketConnected);
        }

        [Test]
        public void ComCore_FrameWithBadCrcGivesReceiveError()
        {
            TcpListener fakeHost = new TcpListener(IPAddress.Loopback, 0);
            fakeHost.Start();
            try
            {
                ComCore com = new ComCore("127.0.0.1", ((IPEndPoint)fakeHost.LocalEndpoint).Port);
                BlockingCollection<string> errors = new BlockingCollection<string>();
                com.OnError += delegate(object sender, CommunicationError error, string data) { errors.Add(error + " " + data); };
                com.ConnectSocket();
                using (TcpClient client = fakeHost.AcceptTcpClient())
                {
                    string frame = BaseRequest.BuildFrame(CommunicationSender.GeriHotelHost, CommunicationType.ReqBill, 12, "1,00\u001F0\u001F0");
                    byte[] bytes = ComCore.FrameEncoding.GetBytes(frame.Replace("1,00", "9,00"));
                    client.GetStream().Write(bytes, 0, bytes.Length);

                    string error;
                    Assert.IsTrue(errors.TryTake(out error, 5000));
                    StringAssert.StartsWith("ReceiveResponse", error);
                }
                com.CloseSocket();
            }
            finally
            {
                fakeHost.Stop();
            }
        }
    }
}
