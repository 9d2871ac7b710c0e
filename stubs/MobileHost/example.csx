// Runs a few requests of Garverio.Mobile (012) against the terminal host stand-in (see stubs/MobileHost).
// From 012_GarverioMobile/bin/Debug:  csharp -r:Garverio.Mobile.dll ../../../stubs/MobileHost/example.csx
using System.Threading; using System.Collections.Concurrent;
using Garverio.Mobile.Communications; using Garverio.Mobile.Definitions; using Garverio.Mobile.Metadata;
Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("it-IT");
var replies = new BlockingCollection<string>();
var com = new ComCore("127.0.0.1", 9100);
com.OnResponseReceived += (s, d) => replies.Add(d);
com.ConnectSocket();
var connected = replies.Take();
Func<BaseRequest, string> send = r => { com.SendRequestObject(r); return replies.Take(); };
SerialNumber.Initialize(Convert.ToInt32(ComUtils.ExtractData(send(new ConnectionRequest(CommunicationSender.GeriMobile)))), 1);
var data = new GMDataManager(send(new ListsRequest(CommunicationSender.GeriMobile))); data.LoadData();
Console.WriteLine("Tables: " + data.Tables.Count + ", plates: " + data.Plates.Count);
var opened = send(new OpenTableRequest(1, 1, 0));
var orders = new OrdersList(); orders.Add(new Order(201, "2", 1, "Spaghetti alla carbonara", 0, 0, 0, "", false));
var closed = send(new CloseTableRequest(orders, "", false, 1, 1, 0, -1, -1, ""));
float total = 0, perCover = 0; int covers = 0;
new BillParser(send(new BillRequest(1, 0, new OrdersList()))).ReadBill(ref total, ref perCover, ref covers);
Console.WriteLine("Bill of table 1: " + total.ToString("F2"));
Console.WriteLine("Free table 1: " + ComUtils.ExtractData(send(new FreeTableRequest(1))));
com.CloseSocket();
