using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using NUnit.Framework;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Galvonia;
using RestoFrontHost;
using Terminal = HermesTerminal.HermesTerminal;

namespace RestoFrontApiGalvonia.Tests
{
    /// <summary>
    /// A waiter logged in on the terminal stand-in works on an order of the host stand-in.
    /// </summary>
    [TestFixture, NonParallelizable]
    public class OrderJobsTests
    {
        private string _dir;
        private FrontHost _host;
        private PluginHost _pluginHost;
        private Terminal _terminal;

        [SetUp]
        public void Start()
        {
            _dir = Path.Combine(Path.GetTempPath(), "galvonia-" + Guid.NewGuid().ToString("N"));
            _host = new FrontHost(Restaurant.CreateDemo(), _dir);
            _pluginHost = new PluginHost(_host);
            _pluginHost.Load(typeof(GalvoniaPlugin));
            _terminal = new Terminal(4712);
            for (int i = 0; ; i++)
            {
                try { _terminal.PowerOn("127.0.0.1", 24999); break; }
                catch (SocketException) { if (i > 50) throw; System.Threading.Thread.Sleep(100); }
            }
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtPin") && _pluginHost.Log.Lines.Any(l => l.Contains("BTServicesReceived")), 20000), Dump());
            System.Threading.Thread.Sleep(300);
            _terminal.Type("txtPin", "1111");
            _terminal.Tap("btnLogin");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstTables") && t.Find("lstTables").Rows.Count == 5), Dump());
        }

        [TearDown]
        public void Stop()
        {
            _pluginHost.Dispose();
            _terminal.Dispose();
            try { Directory.Delete(_dir, true); } catch (IOException) { }
        }

        private string Dump()
        {
            return _terminal.Dump() + string.Join("\n", _pluginHost.Log.Lines);
        }

        private bool IsVisible(string name)
        {
            var screen = _terminal.Screen;
            return screen.Any(w => w.Name == name && w.Visible && screen.Any(f => f.IsForm && f.Id == w.ParentId && f.Visible));
        }

        private HermesTerminal.ScreenWidget Shown(string name)
        {
            var screen = _terminal.Screen;
            return screen.LastOrDefault(w => w.Name == name && w.Visible && screen.Any(f => f.IsForm && f.Id == w.ParentId && f.Visible))
                ?? new HermesTerminal.ScreenWidget();
        }

        private IOrder NewOrder(int tableLine, int guests)
        {
            _terminal.TapCell("lstTables", tableLine, 1);
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtGuestCount")), Dump());
            System.Threading.Thread.Sleep(300);
            _terminal.Type("txtGuestCount", guests.ToString());
            _terminal.Tap("btnOK");
            // the order screen is complete when its last widget has arrived
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstOrders") && IsVisible("btnOK")), Dump());
            return _host.GetOrders(false, false).Last();
        }

        [Test]
        public void ANewOrderOnATableHasTheGuestsAndTheWaiter()
        {
            var order = NewOrder(1, 3);

            Assert.AreEqual("Anna", order.Waiter.Name);
            Assert.AreEqual(2, order.Tables.Single().Number);
            Assert.AreEqual(3, order.Guests.Count);
            Assert.AreEqual("Galvonia", order.OriginName);
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstOrders").Rows.Count == 3), Dump());
            // the quick menu's tabs carry the captions the plug-in sets
            Assert.AreEqual("||Popular|Menu", string.Join("|", Shown("tabItems").Rows), Dump());
        }

        private void TapMenu(int line)
        {
            var rows = string.Join("\n", Shown("lstMenu").Rows);
            _terminal.TapCell("lstMenu", line, 1, 1, 0, 3);
            Assert.IsTrue(_terminal.WaitFor(t => string.Join("\n", Shown("lstMenu").Rows) != rows), Dump());
        }

        private IOrder OrderWithEspresso()
        {
            var order = NewOrder(0, 2);
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstMenu").Rows.Count == 2), Dump());
            TapMenu(1);                       // Bar
            _terminal.TapCell("lstMenu", 2, 1, 1, 0, 3);  // Espresso
            Assert.IsTrue(_terminal.WaitFor(t => _host.GetOrderById(order.Id).Items.Count == 1), Dump());
            return _host.GetOrderById(order.Id);
        }

        [Test]
        public void AProductTappedInTheMenuGoesToTheHostOrderAndPrintSendsItToTheKitchen()
        {
            var order = OrderWithEspresso();
            var item = (IOrderProductItem)order.Items.Single();
            Assert.AreEqual("Espresso", item.Product.Name);
            Assert.AreEqual(OrderItemStatus.Added, item.Status);
            Assert.AreEqual(1m, item.Amount);

            _terminal.Tap("btnPrint");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstTables")), Dump());
            item = (IOrderProductItem)_host.GetOrderById(order.Id).Items.Single();
            Assert.AreEqual(OrderItemStatus.CookingStarted, item.Status);
            Assert.That(_host.PrintedDocuments.Single(), Does.Contain("Espresso"));
        }

        [Test]
        public void ReadyItemsShowWhenTheKitchenCooksThemAndAreServed()
        {
            var order = OrderWithEspresso();
            _terminal.Tap("btnPrint");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstTables")), Dump());
            _terminal.Tap("btnReady");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstReadyOrders")), Dump());
            Assert.AreEqual(0, Shown("lstReadyOrders").Rows.Count);
            Assert.AreEqual("Cancel|OK", Shown("btnCancel").Text + "|" + Shown("btnOk").Text);

            _host.CompleteCooking(order.Id);
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstReadyOrders").Rows.Count == 1), Dump());
            Assert.That(Shown("lstReadyOrders").Rows[0], Does.Contain("Table 1, order 1"));

            _terminal.TapCell("lstReadyOrders", 0, 0);
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstReadyOrders").Rows.Count == 0), Dump());
            Assert.AreEqual(OrderItemStatus.Served, ((IOrderProductItem)_host.GetOrderById(order.Id).Items.Single()).Status);
        }

        [Test]
        public void TheBillIsPrintedOnTheBeltPrinterFromTheHostsBillText()
        {
            var order = OrderWithEspresso();
            _terminal.Tap("btnBill");

            Assert.IsTrue(_terminal.WaitFor(t => t.Printouts.Count == 1, 10000), Dump());
            Assert.That(_terminal.Printouts[0], Does.Contain("Espresso"));
            Assert.That(_terminal.Printouts[0], Does.Contain("TOTAL"));
            Assert.AreEqual(OrderStatus.Bill, _host.GetOrderById(order.Id).Status);
        }

        [Test]
        public void APaymentOnTheBillScreenClosesTheOrderInTheHost()
        {
            var order = OrderWithEspresso();
            _terminal.Tap("btnPay");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtPayIn")), Dump());
            System.Threading.Thread.Sleep(300);
            _terminal.Type("txtPayIn", "5");
            _terminal.Tap("btnNext");
            Assert.IsTrue(_terminal.WaitFor(t => t.MessageBoxVisible), Dump());
            _terminal.AnswerMessageBox(1);

            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstTables")), Dump());
            order = _host.GetOrderById(order.Id);
            Assert.AreEqual(OrderStatus.Closed, order.Status);
            Assert.AreEqual(2m, order.ProcessedPaymentsSum);
        }

        [Test]
        public void AProductWithARequiredModifierAsksForItAndTheHostItemCarriesIt()
        {
            var order = NewOrder(0, 1);
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstMenu").Rows.Count == 2), Dump());
            TapMenu(0);                       // Kitchen
            TapMenu(2);                       // Main courses
            _terminal.TapCell("lstMenu", 1, 1, 1, 0, 3);  // Steak: one sauce required
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstModifiers") && Shown("lstModifiers").Rows.Count == 3), Dump());
            Assert.IsEmpty(_host.GetOrderById(order.Id).Items);

            _terminal.TapCell("lstModifiers", 1, 2);     // Mayonnaise
            // the form's OK goes out enabled, then disabled: the picked amount comes after both
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstModifiers").Rows.Any(r => r.Contains("| 1 |") && r.Contains("Mayonnaise")) && Shown("btnOK").Enabled), Dump());
            _terminal.Tap("btnOK");
            Assert.IsTrue(_terminal.WaitFor(t => _host.GetOrderById(order.Id).Items.Count == 1), Dump());
            var steak = (IOrderProductItem)_host.GetOrderById(order.Id).Items.Single();
            Assert.AreEqual("Steak", steak.Product.Name);
            Assert.AreEqual("Mayonnaise", steak.AssignedModifiers.Single().Product.Name);
            Assert.AreEqual(18.5m, steak.Cost);
        }

        [Test]
        public void AProductFoundBySearchIsAddedToTheOrder()
        {
            var order = NewOrder(0, 1);
            _terminal.Tap("btnSearch");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstProducts") && Shown("lstProducts").Rows.Count == 7), Dump());
            System.Threading.Thread.Sleep(300);

            _terminal.Type("txtFilter", "soup");
            _terminal.Tap("btnSearch");
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstProducts").Rows.Count == 2), Dump());
            Assert.That(Shown("lstProducts").Rows[1], Does.Contain("Tomato soup"));

            _terminal.TapCell("lstProducts", 1, 0);
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstOrders") && _host.GetOrderById(order.Id).Items.Count == 1), Dump());
            Assert.AreEqual("Tomato soup", ((IOrderProductItem)_host.GetOrderById(order.Id).Items.Single()).Product.Name);
        }

        [Test]
        public void AnOrderHeldOnAnotherTerminalShowsTheLockAndARetryAfterwardsAddsTheProduct()
        {
            var order = NewOrder(0, 1);
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstMenu").Rows.Count == 2), Dump());
            TapMenu(1);                       // Bar
            _host.LockOrder(order.Id, "Bar terminal", _host.Restaurant.Users.Single(u => u.Name == "Boris"));

            _terminal.TapCell("lstMenu", 2, 1, 1, 0, 3);  // Espresso
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("btnRetry") && Shown("lblLockInfo").Text == "The order is open on Bar terminal by Boris."), Dump());
            Assert.IsEmpty(_host.GetOrderById(order.Id).Items);

            _host.UnlockOrder(order.Id);
            _terminal.Tap("btnRetry");
            Assert.IsTrue(_terminal.WaitFor(t => !IsVisible("btnRetry") && _host.GetOrderById(order.Id).Items.Count == 1), Dump());
        }

        /// <summary>
        /// The order screen lists the espresso as the first child line of the first guest: a region tap marks it.
        /// </summary>
        private void MarkEspresso()
        {
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstOrders").ChildRows.ContainsKey("0")), Dump());
            Assert.That(Shown("lstOrders").ChildRows["0"][0], Does.Contain("Espresso"));
            _terminal.TapCell("lstOrders", "0.0", 1, 2, 0, 3);
        }

        [Test]
        public void TheQuantityOfAMarkedItemIsChangedOnTheQuantityScreen()
        {
            var order = OrderWithEspresso();
            MarkEspresso();
            _terminal.Tap("btnQuantity");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtQuantity")), Dump());
            System.Threading.Thread.Sleep(300);

            _terminal.Type("txtQuantity", "3");
            _terminal.Tap("btnOk");
            Assert.IsTrue(_terminal.WaitFor(t => ((IOrderProductItem)_host.GetOrderById(order.Id).Items.Single()).Amount == 3m), Dump());
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstOrders")), Dump());
        }

        [Test]
        public void ACommentFromTheMenuOfTheOrderScreenGoesToTheMarkedItem()
        {
            var order = OrderWithEspresso();
            MarkEspresso();
            _terminal.TapMenuItem("ddMenu", 2);
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtComment") && Shown("lblProduct").Text == "Espresso"), Dump());
            System.Threading.Thread.Sleep(300);

            _terminal.Type("txtComment", "no sugar");
            _terminal.Tap("btnOK");
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("lstOrders") && Shown("lstOrders").ChildRows.ContainsKey("0.0")), Dump());
            Assert.AreEqual("no sugar", ((IOrderProductItem)_host.GetOrderById(order.Id).Items.Single()).Comment.Comment);
            Assert.That(Shown("lstOrders").ChildRows["0.0"][0], Does.Contain("no sugar"));
        }

        [Test]
        public void AnItemSwipedToTheRightIsRemovedFromTheHostOrder()
        {
            var order = OrderWithEspresso();
            Assert.IsTrue(_terminal.WaitFor(t => Shown("lstOrders").ChildRows.ContainsKey("0")), Dump());
            _terminal.TapCell("lstOrders", "0.0", 1, 1, 0, 7);
            Assert.IsTrue(_terminal.WaitFor(t => _host.GetOrderById(order.Id).Items.Count == 0), Dump());
            Assert.IsTrue(_terminal.WaitFor(t => !Shown("lstOrders").ChildRows.ContainsKey("0")), Dump());
        }

        [Test]
        public void TwoMarkedItemsOfAGuestAreMixedFromTheMenuOfTheOrderScreen()
        {
            var order = OrderWithEspresso();
            _terminal.TapCell("lstMenu", 3, 1, 1, 0, 3);  // Lemonade
            Assert.IsTrue(_terminal.WaitFor(t => _host.GetOrderById(order.Id).Items.Count == 2
                && Shown("lstOrders").ChildRows.ContainsKey("0") && Shown("lstOrders").ChildRows["0"].Count == 2), Dump());
            MarkEspresso();
            _terminal.TapCell("lstOrders", "0.1", 1, 2, 0, 3);
            _terminal.TapMenuItem("ddMenu", 0);

            Assert.IsTrue(_terminal.WaitFor(t => _host.GetOrderItemProductGroups(_host.GetOrderById(order.Id)).Count == 1), Dump());
            Assert.AreEqual(2, _host.GetOrderItemProductGroups(_host.GetOrderById(order.Id)).Single().Count);
        }

        [Test]
        public void NextCourseFromTheMenuOfTheOrderScreenSendsTheItemsToTheKitchen()
        {
            var order = OrderWithEspresso();
            _terminal.TapMenuItem("ddMenu", 1);
            Assert.IsTrue(_terminal.WaitFor(t => ((IOrderProductItem)_host.GetOrderById(order.Id).Items.Single()).Status == OrderItemStatus.CookingStarted), Dump());
            Assert.That(_host.PrintedDocuments.Single(), Does.Contain("Espresso"));
        }

        [Test]
        public void DisposeSendsTheTerminalBackToTheLogin()
        {
            _pluginHost.Dispose();
            Assert.IsTrue(_terminal.WaitFor(t => IsVisible("txtPin") && !IsVisible("lstTables")), Dump());
        }
    }
}
