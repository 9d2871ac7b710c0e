using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Definitions;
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
        public void Table_OpenSendAndFree()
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

            Assert.AreEqual("OK", ComUtils.ExtractData(_session.Send(new FreeTableRequest(2))));
            Assert.AreEqual("", State(data, 2).Prefix);
        }

        [Test]
        public void CloseTable_RefusalIsReadAsTheCloseError()
        {
            string closeError = "";
            new CloseTableResponseParser(SendOrders(77, "", new Order(101, "1", 1, "Bruschetta", 0, 0, 0, "", false))).ReadCloseError(ref closeError);
            StringAssert.Contains("inesistente", closeError);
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
        public void Parser_ReplyOfAnotherTypeIsRefused()
        {
            Assert.Throws<ComException>(delegate { new BillParser(_session.Send(new StockRequest(0))); });
        }

        [Test]
        public void Parser_EmptyRecipientsReplyGivesAnEmptyList()
        {
            RecipientsList recipients = new RecipientsList();
            new RecipientsParser(BaseRequest.BuildFrame(CommunicationSender.GeriHotelHost, CommunicationType.ReqRecipients, 12, "")).ReadRecipients(ref recipients);
            Assert.AreEqual(0, recipients.Count);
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
