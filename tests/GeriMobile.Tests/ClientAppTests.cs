using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Garverio.Mobile.ClientApp;
using Garverio.Mobile.Communications;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Device;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.Net;
using MobileHost;
using NUnit.Framework;

namespace GeriMobile.Tests
{
    /// <summary>
    /// The waiter terminal's jobs through 013's forms and classes, against the host stand-in,
    /// with the settings that GeriMobile reads at its start.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class ClientAppTests
    {
        private string _dir;
        private MobileHostServer _host;
        private BlockingCollection<string> _responses;

        [SetUp]
        public void SetUp()
        {
            _host = new MobileHostServer(HostData.Load(Path.Combine(TestContext.CurrentContext.TestDirectory, "hostdata.txt")));
            _host.Start(0);

            _dir = Path.Combine(Path.GetTempPath(), "gerimobile-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            File.WriteAllText(Path.Combine(_dir, "Settings.ini"),
                "ProgClientType=1\nTerminalId=3\nHostIP=127.0.0.1\nHostPort=" + _host.Port + "\nUseEthernet=1\n");
            AppCore.BaseDirectory = _dir;
            AppCore.StartupApplication();

            _responses = new BlockingCollection<string>();
            AppCore.ComCore.OnResponseReceived += delegate(object sender, string data) { _responses.Add(data); };
            AppCore.NetworkMonitor = new NetworkMonitor(AppCore.GetUseEthernet(), AppCore.GetDefaultSSID(), AppCore.GetCheckIntervalDefault());
            AppCore.NetworkMonitor.Prepare();
            AppCore.NetworkMonitor.Update();
            AppCore.BatteryMonitor = new BatteryMonitor();
            AppCore.ConnectionManager = new ConnectionManager();
        }

        [TearDown]
        public void TearDown()
        {
            AppCore.ComCore.CloseSocket();
            _host.Stop();
            AppCore.GMDataSet = null;
            Directory.Delete(_dir, true);
        }

        private string Next(CommunicationType type)
        {
            string frame;
            do
            {
                if (!_responses.TryTake(out frame, 5000))
                    Assert.Fail("No " + type + " response from the host");
            } while (ComUtils.ExtractComType(frame) != type);
            return frame;
        }

        private string Send(BaseRequest request)
        {
            AppCore.ComCore.SendRequestObject(request);
            return Next(request.ComType);
        }

        /// <summary>Connection as GeriMobile does it: socket, connection request, SNR, lists, setup.</summary>
        private void ConnectAndLoad()
        {
            AppCore.ConnectionManager.Update();
            Next(CommunicationType.ResSocketConnect);
            string reply = Send(new ConnectionRequest(AppCore.GetComSender()));
            SerialNumber.Initialize(Convert.ToInt32(ComUtils.ExtractData(reply)), AppCore.TerminalId);
            AppCore.ConnectionManager.Update();
            Assert.IsTrue(AppCore.CheckConnection());

            AppCore.GMDataSet = new GMDataManager(Send(new ListsRequest(AppCore.GetComSender())));
            AppCore.GMDataSet.LoadData();
            AppCore.LoggedOperator = AppCore.GMDataSet.GetWaiterByName("Mario");
        }

        private static object Call(object target, string method, params object[] args)
        {
            foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (m.Name == method && m.GetParameters().Length == args.Length &&
                    (args.Length == 0 || m.GetParameters()[1 % args.Length].ParameterType.IsInstanceOfType(args[1 % args.Length])))
                    return m.Invoke(target, args);
            throw new MissingMethodException(method);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Test]
        public void Settings_ReadAsGeriMobileExpects()
        {
            Assert.IsTrue(AppCore.CheckSettingsFile());
            Assert.AreEqual(ProgramClientType.GeriMobile, AppCore.ProgramClientType);
            Assert.AreEqual(CommunicationSender.GeriMobile, AppCore.GetComSender());
            Assert.AreEqual("it-IT", Thread.CurrentThread.CurrentCulture.Name);
        }

        [Test]
        public void Login_RightPasswordAcceptedWrongRefused()
        {
            ConnectAndLoad();
            using (LoginForm login = new LoginForm())
            {
                ComboBox users = Field<ComboBox>(login, "cmbUser");
                TextBox password = Field<TextBox>(login, "txtPassword");
                users.SelectedIndex = users.FindStringExact("Mario");
                password.Text = "0000";
                Assert.IsFalse((bool)Call(login, "CheckLogin"));
                password.Text = "1234";
                Assert.IsTrue((bool)Call(login, "CheckLogin"));
            }
        }

        [Test]
        public void Orders_AddPlatesAndSendThroughTheQueue_BillTotalsThem()
        {
            ConnectAndLoad();
            Table table = AppCore.GMDataSet.GetTableById(4);
            table.Busy = true; // no cover charge question
            OpenTableParser open = new OpenTableParser(Send(new OpenTableRequest(table.Id, ((Waiter)AppCore.LoggedOperator).Id, AppCore.CurrentPriceList)));
            OrdersList orders = new OrdersList();
            PlatesList soldOut = new PlatesList();
            int stepSeq = 0, progSeq = 0;
            open.ReadOrdersList(ref orders);
            open.ReadSoldsOut(ref soldOut, AppCore.GMDataSet.Plates);
            open.ReadStepSequence(ref stepSeq);
            open.ReadProgSequence(ref progSeq);

            using (OrdersForm form = new OrdersForm())
            {
                form.SetupTableForm(table, "Mario", AppCore.CurrentPriceList, orders, soldOut, stepSeq, progSeq);
                Call(form, "AddPlate", 201, 2, 0, 0);
                Call(form, "AddPlate", 401, 1, 0, 0);
                OrdersList sent = form.GetOrdersList();
                Assert.AreEqual(2, sent.Count);
                Assert.AreEqual("Spaghetti alla carbonara", sent[0].Description);

                // As GeriMobile.OnOrdersUserRequest: the close request goes into the queue
                CloseTableRequest request = new CloseTableRequest(sent, "", form.DoStepSequence, table.Id,
                    ((Waiter)AppCore.LoggedOperator).Id, form.PriceList, form.PrintDest.Id, form.EthECRDest, form.BillRef);
                AppCore.RequestManager.Add(request, false, false, true);
            }

            // As GeriMobile.DoMainTimerTick: the first request to send goes out
            RequestsManagerElement element = AppCore.RequestManager.FirstToSend();
            element.Sent = true;
            string reply = Send(element.Request);
            Assert.AreEqual(element.Request.Serial, ComUtils.ExtractSerial(reply));
            string closeError = "";
            new CloseTableResponseParser(reply).ReadCloseError(ref closeError);
            Assert.AreEqual("", closeError);
            AppCore.RequestManager.DeleteBySerial(element.Request.Serial);
            Assert.AreEqual(0, AppCore.RequestManager.Count);

            Assert.AreEqual(2, _host.GetTable(4).Orders.Count, "the order reached the host");
            float total = 0, perCover = 0;
            int covers = 0;
            new BillParser(Send(new BillRequest(4, 0, new OrdersList()))).ReadBill(ref total, ref perCover, ref covers);
            Assert.AreEqual(22.0f, total, 0.001f);
        }

        [Test]
        public void Offline_QueuedRequestsSurviveARestartAndGoOutWhenTheHostIsBack()
        {
            AppCore.GMDataSet = null;
            OrdersList orders = new OrdersList();
            orders.Add(new Order(101, "1", 1, "Bruschetta", 0, 0, 0, "", false));
            SerialNumber.Initialize(0, AppCore.TerminalId);
            CloseTableRequest request = new CloseTableRequest(orders, "", false, 1, 1, 0, -1, -1, "");
            AppCore.RequestManager.Add(request, false, false, true);
            Assert.IsFalse(AppCore.CheckConnection());

            // The program starts again: the queue is read back from its files
            AppCore.StartupApplication();
            AppCore.ComCore.OnResponseReceived += delegate(object sender, string data) { _responses.Add(data); };
            Assert.AreEqual(1, AppCore.RequestManager.Count);
            RequestsManagerElement element = AppCore.RequestManager.FirstToSend();
            Assert.AreEqual(request.RequestString, element.Request.RequestString);

            AppCore.ConnectionManager = new ConnectionManager();
            AppCore.ConnectionManager.Update();
            Next(CommunicationType.ResSocketConnect);
            AppCore.ConnectionManager.Update();
            Assert.AreEqual(ClientMode.Online, AppCore.ClientAppMode);

            Send(element.Request);
            Assert.AreEqual(1, _host.GetTable(1).Orders.Count);
        }

        [Test]
        public void Queue_DeleteExpiredKeepsRecentRequests()
        {
            SerialNumber.Initialize(0, AppCore.TerminalId);
            AppCore.RequestManager.Add(new FreeTableRequest(1), false, false, true);
            AppCore.RequestManager.DeleteExpired();
            Assert.AreEqual(1, AppCore.RequestManager.Count);
        }

        [Test]
        public void MUPlate_EmptyUnitWeightIsRefused()
        {
            ConnectAndLoad();
            string shown = null;
            using (MUPlatesForm form = new MUPlatesForm(AppCore.GMDataSet.GetPlateById(302)))
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
            {
                // answers the modal message box from inside its loop, as the user's OK
                timer.Interval = 100;
                timer.Tick += delegate
                {
                    foreach (Form box in Application.OpenForms)
                        if (box.GetType().Name == "MessageBoxForm" && box.Visible && shown == null)
                        {
                            shown = Field<string>(box, "msgbox_text");
                            foreach (Control c in box.Controls)
                                if (c is Button && c.Text == "OK")
                                    ((Button)c).PerformClick();
                            return;
                        }
                };
                timer.Start();
                form.Show();
                Field<TextBox>(form, "txtUM").Text = "";

                Call(form, "btnConfirm_Click", null, EventArgs.Empty);

                Assert.AreEqual("Quantità o Peso unitario non specificati correttamente", shown);
                Assert.IsTrue(form.Visible, "the dialog stays open"); // UserAction defaults to Confirm, so it cannot tell
            }
        }

        [Test]
        public void Map_ShowsBusyAndFreeTables_FreeTableClearsIt()
        {
            ConnectAndLoad();
            Send(new OpenTableRequest(2, 1, 0));
            using (MapForm map = new MapForm())
            {
                map.SetupForm(AppCore.GMDataSet.Tables);
                TablesStateList states = new TablesStateList();
                new TablesStateParser(Send(new TablesStateRequest(AppCore.GMDataSet.Tables))).ReadTablesState(ref states);
                map.UpdateTablesState(states);
                Assert.IsTrue(AppCore.GMDataSet.GetTableById(2).Busy);
                Assert.IsFalse(AppCore.GMDataSet.GetTableById(1).Busy);

                Assert.AreEqual("OK", ComUtils.ExtractData(Send(new FreeTableRequest(2))));
                map.SetTableBusy(2, false);
                new TablesStateParser(Send(new TablesStateRequest(AppCore.GMDataSet.Tables))).ReadTablesState(ref states);
                map.UpdateTablesState(states);
                Assert.IsFalse(AppCore.GMDataSet.GetTableById(2).Busy);
            }
        }
    }
}
