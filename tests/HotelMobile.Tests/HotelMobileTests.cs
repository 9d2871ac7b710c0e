using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Garverio.Mobile.ClientApp;
using Garverio.Mobile.Definitions;
using Garverio.Mobile.Metadata;
using Garverio.Mobile.UserInterface;
using MobileHost;
using NUnit.Framework;

namespace HotelMobile.Tests
{
    /// <summary>
    /// HotelMobile as a user runs it: its settings in a folder of its own, the host stand-in on an
    /// ephemeral 127.0.0.1 port, the dialogs answered through Ui.
    /// </summary>
    [TestFixture, Apartment(ApartmentState.STA)]
    public class HotelMobileTests
    {
        private string _dir;
        private MobileHostServer _host;
        private Ui _ui;
        private global::HotelMobile.HotelMobile _program;

        [SetUp]
        public void SetUp()
        {
            _dir = Path.Combine(Path.GetTempPath(), "hotelmobile-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(_dir);
            _host = StartHost(0);
            File.WriteAllText(Path.Combine(_dir, "Settings.ini"), "ProgClientType=2\r\nHostIP=127.0.0.1\r\nHostPort=" + _host.Port +
                "\r\nLog=1\r\nUseEthernet=1\r\nEnableMessagesServer=0\r\nLockPacketOnError=1\r\nAutoRefreshMap=0\r\nTerminalId=1\r\n");
            _ui = new Ui();
            _ui.Dialogs["LoginForm"] = delegate(Form login)
            {
                ComboBox users = Ui.Get<ComboBox>(login, "cmbUser");
                foreach (object user in users.Items)
                    if (user.ToString() == "Reception")
                        users.SelectedItem = user;
                Ui.Get<TextBox>(login, "txtPassword").Text = "test";
                Ui.Get<ComboBox>(login, "cmbDest").SelectedIndex = 0;
                Ui.Click(login, "btnLogin_Click");
            };
        }

        [TearDown]
        public void TearDown()
        {
            Quit();
            _ui.Dispose();
            string log = Path.Combine(_dir, "Log", "Log.txt");
            if (File.Exists(log) && TestContext.CurrentContext.Result.Outcome.Status == NUnit.Framework.Interfaces.TestStatus.Failed)
                TestContext.Out.WriteLine(File.ReadAllText(log) + string.Join("\n", _ui.MessageBoxes.ToArray()));
            if (_host != null)
                _host.Stop();
            Directory.Delete(_dir, true);
        }

        private MobileHostServer StartHost(int port)
        {
            MobileHostServer host = new MobileHostServer(HostData.Load(Path.Combine(TestContext.CurrentContext.TestDirectory, "hostdata.txt")));
            host.Start(port);
            return host;
        }

        private void Start()
        {
            AppCore.BaseDirectory = _dir + Path.DirectorySeparatorChar;
            AppCore.HMDataSet = null;
            AppCore.LoggedOperator = null;
            AppCore.CompanyInfo = null;
            AppCore.UpdateInfo = null;
            _program = new global::HotelMobile.HotelMobile();
            _program.Show();
        }

        private void Quit()
        {
            if (_program == null)
                return;
            AppCore.StartTerminateEvent();
            foreach (string name in new string[] { "_ordersForm", "_mapForm" })
            {
                Form form = Ui.Get<Form>(_program, name);
                if (form != null)
                    form.Dispose();
            }
            _program.Dispose();
            _program = null;
            Application.DoEvents();
        }

        private MapForm Map
        {
            get { return Ui.Get<MapForm>(_program, "_mapForm"); }
        }

        private OrdersForm Orders
        {
            get { return Ui.Get<OrdersForm>(_program, "_ordersForm"); }
        }

        private ListView Reservations
        {
            get { return Ui.Get<ListView>(Map, "lvObjects"); }
        }

        private void LogIn()
        {
            Start();
            Ui.WaitFor(delegate { return Map != null && Map.Visible && Reservations.Items.Count == 2; }, "the reservations map");
        }

        /// <summary>Opens the reservation of the room, adds the articles by code and confirms</summary>
        private void ChargeExtras(string room, params string[] codes)
        {
            foreach (ListViewItem item in Reservations.Items)
                item.Selected = item.Text.Contains(room);
            Ui.Click(Map, "btnOpenObject_Click");
            Ui.WaitFor(delegate { return Orders.Visible; }, "the extras of the reservation");
            Assert.AreEqual(int.Parse(room), ((Reservation)Orders.ReferenceObject).RoomId);

            foreach (string code in codes)
            {
                Ui.Get<TextBox>(Orders, "txtPlateCode").Text = code;
                Ui.Click(Orders, "btnSendPlateCode_Click");
            }
            Ui.Click(Orders, "btnOK_Click");
        }

        [Test]
        public void LogsIn_AndShowsTheReservations()
        {
            LogIn();

            Assert.AreEqual("Reception", ((User)AppCore.LoggedOperator).Name);
            Assert.AreEqual("Cucina", AppCore.PrintDestination.Name);
            Assert.AreEqual(ClientMode.Online, AppCore.ClientAppMode);
            Assert.AreEqual("Trattoria Da Gino", AppCore.CompanyInfo.Heading);
            Assert.AreEqual("Rossi Paolo", ((ListViewReservationItem)Reservations.Items[0]).Reservation.Customer);
            Assert.IsTrue(File.Exists(AppCore.GetListsFilePath()), "lists saved for an offline start");
        }

        [Test]
        public void TypedPrintDestination_IsRefused()
        {
            _ui.Dialogs["LoginForm"] = delegate(Form login)
            {
                Ui.Get<TextBox>(login, "txtPassword").Text = "test";
                Ui.Get<ComboBox>(login, "cmbDest").Text = "Terrazza";
                // posted, so that the refusal's message box is answered by the next tick
                login.BeginInvoke(new MethodInvoker(delegate
                {
                    Ui.Click(login, "btnLogin_Click");
                    Ui.Click(login, "btnCancel_Click");
                }));
            };
            Start();
            Ui.WaitFor(delegate { return _ui.MessageBoxes.Contains("Selezionare una destinazione di stampa"); }, "the refusal");
            Assert.IsNull(AppCore.LoggedOperator);
        }

        [Test]
        public void ChargedExtras_ReachTheHost_AndTheReservationIsFreed()
        {
            LogIn();

            ChargeExtras("101", "401", "402");

            Assert.IsFalse(Orders.Visible, "back to the map");
            Ui.WaitFor(delegate { return _host.Charges.Count == 2 && AppCore.RequestManager.Count == 0; }, "the charge answered by the host");
            Assert.AreEqual(5001, _host.Charges[0].ReservationId);
            Assert.AreEqual(401, _host.Charges[0].PlateId);
            Assert.AreEqual("1", _host.Charges[0].Amount);
            Assert.AreEqual(402, _host.Charges[1].PlateId);
            Assert.IsTrue(Map.Visible);
        }

        [Test]
        public void CancelledExtras_FreeTheReservationWithoutCharges()
        {
            LogIn();
            foreach (ListViewItem item in Reservations.Items)
                item.Selected = item.Text.Contains("102");
            Ui.Click(Map, "btnOpenObject_Click");
            Ui.WaitFor(delegate { return Orders.Visible; }, "the extras of the reservation");
            Ui.Get<TextBox>(Orders, "txtPlateCode").Text = "401";
            Ui.Click(Orders, "btnSendPlateCode_Click");

            Ui.Click(Orders, "btnNo_Click");

            StringAssert.StartsWith("Annullare", _ui.MessageBoxes[0]);
            Assert.IsFalse(Orders.Visible);
            Ui.WaitFor(delegate { return AppCore.RequestManager.Count == 0; }, "the reservation closed on the host");
            Assert.AreEqual(0, _host.Charges.Count);
        }

        [Test]
        public void OpenWithNothingSelected_GivesTheListBackAfterTheMessage()
        {
            LogIn();
            foreach (ListViewItem item in Reservations.Items)
                item.Selected = false;

            Ui.Click(Map, "btnOpenObject_Click");

            CollectionAssert.Contains(_ui.MessageBoxes, "Nessuna prenotazione selezionata.");
            Assert.IsTrue(Reservations.Enabled, "the reservations list given back");
        }

        [Test]
        public void ChargeRefusedByTheHost_StaysLockedInTheQueue()
        {
            LogIn();
            Map.CurrentCardCode = "99999";

            ChargeExtras("101", "401");

            Ui.WaitFor(delegate { return AppCore.RequestManager.LockedCount == 1; }, "the refused charge locked");
            Assert.AreEqual(0, _host.Charges.Count);
        }

        [Test]
        public void Message_ReachesTheRecipientOnTheHost()
        {
            LogIn();
            _ui.Dialogs["MessagesForm"] = delegate(Form form)
            {
                Ui.Get<ComboBox>(form, "cmbRecipients").SelectedIndex = 1;
                Ui.Get<TextBox>(form, "txtMessage").Text = "Camera 101 da rifare";
                Ui.Get<Button>(form, "btnConfirm").PerformClick();
            };

            Ui.Click(Map, "mnuItmMsg_Click");

            Ui.WaitFor(delegate { return _ui.MessageBoxes.Contains("Messaggio inviato correttamente"); }, "the message answered");
            CollectionAssert.AreEqual(new string[] { "Bar: Camera 101 da rifare" }, _host.Messages);
        }

        [Test]
        public void HostDown_StartsOfflineFromTheLastSession()
        {
            LogIn();
            Quit();
            int port = _host.Port;
            _host.Stop();
            _host = null;

            Start();

            Ui.WaitFor(delegate { return Map != null && Map.Visible && Reservations.Items.Count == 2; }, "the map of the last session");
            Assert.AreEqual(ClientMode.Offline, AppCore.ClientAppMode);
            StringAssert.Contains("ultima sessione", _ui.MessageBoxes[0]);

            // Charges made offline wait in the queue
            ChargeExtras("102", "401");
            Assert.AreEqual(1, AppCore.RequestManager.Count);
        }
    }
}
