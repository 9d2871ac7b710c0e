// Stand-in for the POS front host: the operation, notification and integration services over the
// seeded Restaurant, with the orders the plug-in makes; plus the host's own controls (the kitchen marks
// items cooked, another terminal holds an order) that the real host gets from its other users.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using System.Text;
using Resto.Front.Api;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Print;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors;
using Resto.Front.Api.Editors.Stubs;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.UI;

namespace RestoFrontHost
{
	public sealed class FrontHost : IOperationService, INotificationService, IIntegrationService, IHierarchicalMenu
	{
		private readonly object sync = new object();
		private readonly Dictionary<Guid, OrderState> orders = new Dictionary<Guid, OrderState>();
		private readonly Dictionary<Guid, Credentials> sessions = new Dictionary<Guid, Credentials>();
		private readonly Dictionary<Guid, Tuple<string, User>> locks = new Dictionary<Guid, Tuple<string, User>>();
		private readonly List<KeyValuePair<string, Action<IViewManager>>> menuButtons = new List<KeyValuePair<string, Action<IViewManager>>>();
		private readonly Subject<IOrder> orderChanged = new Subject<IOrder>();
		private readonly Subject<Tuple<CultureInfo, CultureInfo>> cultureChanged = new Subject<Tuple<CultureInfo, CultureInfo>>();
		private readonly List<string> printedDocuments = new List<string>();
		private int lastOrderNumber;

		public FrontHost(Restaurant restaurant, string dataDirectory)
		{
			Restaurant = restaurant;
			DataDirectory = dataDirectory;
			Directory.CreateDirectory(Path.Combine(dataDirectory, "Configs"));
			Directory.CreateDirectory(Path.Combine(dataDirectory, "Data"));
		}

		public Restaurant Restaurant { get; private set; }
		public string DataDirectory { get; private set; }

		#region Host controls

		/// <summary>Captions of the buttons plug-ins put in the plug-ins menu.</summary>
		public IList<string> PluginsMenu
		{
			get { lock (sync) return menuButtons.Select(b => b.Key).ToList(); }
		}

		/// <summary>The user presses a plug-ins menu button on the host terminal.</summary>
		public void PressPluginsMenuButton(string caption)
		{
			Action<IViewManager> callback;
			lock (sync)
				callback = menuButtons.First(b => b.Key == caption).Value;
			callback(null);
		}

		/// <summary>The host terminal's culture is changed.</summary>
		public void ChangeCulture(CultureInfo culture, CultureInfo uiCulture)
		{
			Restaurant.Culture = culture;
			Restaurant.UICulture = uiCulture;
			cultureChanged.OnNext(Tuple.Create(culture, uiCulture));
		}

		/// <summary>Bills and tickets the host has printed.</summary>
		public IList<string> PrintedDocuments
		{
			get { lock (sync) return printedDocuments.ToList(); }
		}

		/// <summary>The kitchen finishes the items being cooked in an order (all of them when none is named).</summary>
		public void CompleteCooking(Guid orderId, params Guid[] itemIds)
		{
			Apply(null, w =>
			{
				var order = w.Order(OrderRef(orderId));
				foreach (var item in order.Items.Where(i => !i.Deleted && i.Status == OrderItemStatus.CookingStarted && (itemIds.Length == 0 || itemIds.Contains(i.Id))))
				{
					item.Status = OrderItemStatus.CookingCompleted;
					item.CookingFinishTime = DateTime.Now;
				}
			}, false);
		}

		/// <summary>Another terminal opens an order: until Unlock, changes to it fail with EntityAlreadyInUseException.</summary>
		public void LockOrder(Guid orderId, string terminalName, IUser user)
		{
			lock (sync)
				locks[orderId] = Tuple.Create(terminalName, Restaurant.Users.Single(u => u.Id == user.Id));
		}

		public void UnlockOrder(Guid orderId)
		{
			lock (sync)
				locks.Remove(orderId);
		}

		public IOrder FindOrderByNumber(int number)
		{
			lock (sync)
				return orders.Values.Where(o => o.Number == number).Select(o => new OrderSnapshot(o)).FirstOrDefault();
		}

		#endregion

		#region Orders: applying changes

		internal OrderState FindOrderState(Guid id)
		{
			OrderState order;
			return orders.TryGetValue(id, out order) ? order : null;
		}

		internal int NextOrderNumber()
		{
			return ++lastOrderNumber;
		}

		internal void CheckLock(OrderState order)
		{
			Tuple<string, User> holder;
			if (locks.TryGetValue(order.Id, out holder))
				throw new EntityAlreadyInUseException(string.Format("Order {0} is open on {1}.", order.Number, holder.Item1), holder.Item1, holder.Item2);
		}

		private static IOrderStub OrderRef(Guid id)
		{
			return new OrderIdStub(id);
		}

		private sealed class OrderIdStub : Entity, IOrder
		{
			public OrderIdStub(Guid id) : base(id) { }
			public int Number { get { return 0; } }
			public int Revision { get { return 0; } }
			public OrderStatus Status { get { return OrderStatus.New; } }
			public IReadOnlyList<ITable> Tables { get { return null; } }
			public IUser Waiter { get { return null; } }
			public string OriginName { get { return null; } }
			public int EstimatedGuestsCount { get { return 0; } }
			public IReadOnlyList<IOrderItem> Items { get { return null; } }
			public IReadOnlyList<IOrderGuestItem> Guests { get { return null; } }
			public decimal FullSum { get { return 0; } }
			public decimal ResultSum { get { return 0; } }
			public decimal ProcessedPaymentsSum { get { return 0; } }
		}

		private User CheckCredentials(ICredentials credentials)
		{
			Credentials session;
			if (credentials == null || !sessions.TryGetValue(credentials.Id, out session))
				throw new UserSessionInvalidException("The user is not logged in.");
			return session.User;
		}

		/// <summary>Applies changes to copies of the orders; commits them with raised revisions only if all apply.</summary>
		private Work Apply(ICredentials credentials, Action<Work> changes, bool checkCredentials = true)
		{
			Work work;
			List<IOrder> changed;
			lock (sync)
			{
				work = new Work(this, checkCredentials ? CheckCredentials(credentials) : null);
				changes(work);
				foreach (var order in work.Orders.Values)
				{
					order.Revision++;
					orders[order.Id] = order;
				}
				Restaurant.StopListBalances.Clear();
				foreach (var balance in work.StopListBalances)
					Restaurant.StopListBalances.Add(balance.Key, balance.Value);
				changed = work.Orders.Values.Select(o => (IOrder)new OrderSnapshot(o)).ToList();
			}
			foreach (var order in changed)
				orderChanged.OnNext(order);
			return work;
		}

		private IOrder Snapshot(Guid orderId)
		{
			lock (sync)
			{
				var state = FindOrderState(orderId);
				return state == null ? null : new OrderSnapshot(state);
			}
		}

		#endregion

		#region IOperationService

		public IHostTerminalSettings GetHostTerminalSettings()
		{
			return Restaurant;
		}

		public IRestaurant GetHostRestaurant()
		{
			return Restaurant;
		}

		public IHostTerminalsGroup GetHostTerminalsGroup()
		{
			return Restaurant;
		}

		public IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback)
		{
			var button = new KeyValuePair<string, Action<IViewManager>>(caption, callback);
			lock (sync)
				menuButtons.Add(button);
			return new Removal(() => { lock (sync) menuButtons.Remove(button); });
		}

		private sealed class Removal : IDisposable
		{
			private Action action;
			public Removal(Action action) { this.action = action; }
			public void Dispose()
			{
				var a = action;
				action = null;
				if (a != null) a();
			}
		}

		public ICredentials AuthenticateByPin(string pin)
		{
			if (string.IsNullOrEmpty(pin))
				throw new ArgumentException("The PIN is empty.", "pin");
			lock (sync)
			{
				var user = Restaurant.Users.FirstOrDefault(u => u.Pin == pin);
				if (user == null)
					throw new AuthenticationException("No user has this PIN.");
				var credentials = new Credentials(user);
				sessions[credentials.Id] = credentials;
				return credentials;
			}
		}

		public IUser GetUser(ICredentials credentials)
		{
			lock (sync)
				return CheckCredentials(credentials);
		}

		public IEditSession CreateEditSession()
		{
			return new EditSession();
		}

		public ISubmittedEntities SubmitChanges(IEditSession editSession, ICredentials credentials)
		{
			var session = (EditSession)editSession;
			var work = Apply(credentials, w => session.Changes.ForEach(change => change(w)));
			lock (sync)
				return new SubmittedEntities(session.NewStubs, work.Orders.Values.Select(o => new OrderSnapshot(o)).ToList());
		}

		private sealed class SubmittedEntities : ISubmittedEntities
		{
			private readonly List<object> stubs;
			private readonly List<OrderSnapshot> orders;

			public SubmittedEntities(List<object> stubs, List<OrderSnapshot> orders)
			{
				this.stubs = stubs;
				this.orders = orders;
			}

			private void Check(object stub)
			{
				if (!stubs.Contains(stub))
					throw new EntityStubUsingException("The stub was not created by the submitted session.");
			}

			public IOrder Get(INewOrderStub stub)
			{
				Check(stub);
				return orders.Single(o => o.Id == ((NewOrderStub)stub).Id);
			}

			public IOrderGuestItem Get(INewOrderGuestItemStub stub)
			{
				Check(stub);
				return orders.SelectMany(o => o.Guests).Single(g => g.Id == ((NewGuestStub)stub).Id);
			}

			public IOrderProductItem Get(INewOrderProductItemStub stub)
			{
				Check(stub);
				return orders.SelectMany(o => o.Items).OfType<IOrderProductItem>().Single(i => i.Id == ((NewProductItemStub)stub).Id);
			}
		}

		public IOrder GetOrderById(Guid orderId)
		{
			var order = TryGetOrderById(orderId);
			if (order == null)
				throw new EntityNotFoundException(string.Format("Order {0} does not exist.", orderId));
			return order;
		}

		public IOrder TryGetOrderById(Guid orderId)
		{
			return Snapshot(orderId);
		}

		public IReadOnlyList<IOrder> GetOrders(bool includeDeleted, bool includeClosed)
		{
			lock (sync)
				return orders.Values
					.Where(o => (includeDeleted || o.Status != OrderStatus.Deleted) && (includeClosed || o.Status != OrderStatus.Closed))
					.OrderBy(o => o.Number)
					.Select(o => (IOrder)new OrderSnapshot(o))
					.ToList();
		}

		public IReadOnlyList<IReadOnlyList<IOrderCookingItem>> GetOrderItemProductGroups(IOrder order)
		{
			var current = GetOrderById(order.Id);
			lock (sync)
				return FindOrderState(order.Id).Mixes
					.Select(m => (IReadOnlyList<IOrderCookingItem>)m.Select(id => current.Items.OfType<IOrderCookingItem>().Single(i => i.Id == id)).ToList())
					.ToList();
		}

		public void DeleteOrder(IOrder order, ICredentials credentials)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				if (state.Items.Any(i => !i.Deleted))
					throw new ConstraintViolationException(string.Format("Order {0} is not empty.", state.Number));
				state.Status = OrderStatus.Deleted;
			});
		}

		public IOrderGuestItem AddOrderGuest(string name, IOrder order, ICredentials credentials)
		{
			var id = Guid.NewGuid();
			Apply(credentials, w => w.AddGuest(w.Order(order), id, name));
			return GetOrderById(order.Id).Guests.Single(g => g.Id == id);
		}

		public void DeleteOrderItem(IOrder order, IOrderItem item, ICredentials credentials)
		{
			Apply(credentials, w => w.DeleteItem(w.Order(order), item.Id));
		}

		public void ChangeOrderCookingItemCourse(OrderItemCourse course, IOrderCookingItem item, IOrder order, ICredentials credentials)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				var itemState = state.FindItem(item.Id);
				if (itemState.Status != OrderItemStatus.Added && itemState.Status != OrderItemStatus.PrintedNotCooking)
					throw new ConstraintViolationException(string.Format("{0} is already cooking.", itemState.Product.Name));
				itemState.Course = course;
				if (itemState.Status == OrderItemStatus.PrintedNotCooking && state.StartedCourses.Contains(course))
					itemState.Status = OrderItemStatus.CookingStarted;
			});
		}

		public void GroupOrderCookingItems(List<IOrderProductItem> items, IOrder order, ICredentials credentials)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				var itemStates = items.Select(i => state.FindItem(i.Id)).ToList();
				if (itemStates.Count < 2)
					throw new ConstraintViolationException("A mix takes two items or more.");
				if (itemStates.Any(i => i.Status != OrderItemStatus.Added) || itemStates.Select(i => i.GuestId).Distinct().Count() != 1)
					throw new ConstraintViolationException("A mix takes unprinted items of one guest.");
				if (state.Mixes.Any(m => itemStates.Any(i => m.Contains(i.Id))))
					throw new ConstraintViolationException("An item is in a mix already.");
				state.Mixes.Add(itemStates.Select(i => i.Id).ToList());
			});
		}

		public IOrder RemoveOrderMixItems(List<IOrderProductItem> items, bool deleteItems, bool keepInMix, IOrder order, ICredentials credentials)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				var ids = items.Select(i => i.Id).ToList();
				if (!keepInMix)
					state.Mixes.RemoveAll(m => m.Any(ids.Contains));
				if (deleteItems)
					ids.ForEach(id => w.DeleteItem(state, id));
			});
			return GetOrderById(order.Id);
		}

		public void PrintOrderItems(IOrder order, IReadOnlyList<IOrderProductItem> items, ICredentials credentials)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				var section = state.Tables.Count == 0 ? null : Restaurant.FindSection(state.Tables[0]);
				var coursesEnabled = section == null || section.KitchenCoursesEnabled;
				var ticket = new StringBuilder().AppendFormat("Kitchen ticket, order {0}", state.Number).AppendLine();
				foreach (var item in items.Select(i => state.FindItem(i.Id)).Where(i => i.Status == OrderItemStatus.Added))
				{
					item.PrintTime = DateTime.Now;
					// the first course goes to the kitchen at once, later ones wait until their course starts
					var cookNow = !coursesEnabled || item.Course <= OrderItemCourse.Starters || state.StartedCourses.Contains(item.Course);
					item.Status = cookNow ? OrderItemStatus.CookingStarted : OrderItemStatus.PrintedNotCooking;
					ticket.AppendFormat("{0} x {1} course {2}", item.Amount, item.Product.KitchenName ?? item.Product.Name, (int)item.Course).AppendLine();
					item.Modifiers.ForEach(m => ticket.AppendFormat("  + {0} x {1}", m.Amount, m.Product.Name).AppendLine());
					if (item.Comment != null && !item.CommentDeleted)
						ticket.AppendLine("  " + item.Comment);
				}
				printedDocuments.Add(ticket.ToString());
			});
		}

		public void StartCourseCooking(IOrder order, OrderItemCourse course, ICredentials credentials)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				state.StartedCourses.Add(course);
				foreach (var item in state.Items.Where(i => !i.Deleted && i.Course == course && i.Status == OrderItemStatus.PrintedNotCooking))
					item.Status = OrderItemStatus.CookingStarted;
			});
		}

		public void StartProductsCooking(IOrder order, List<IOrderCookingItem> items, ICredentials credentials)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				foreach (var item in items.Select(i => state.FindItem(i.Id)))
				{
					if (item.Status != OrderItemStatus.PrintedNotCooking)
						throw new ConstraintViolationException(string.Format("{0} is not waiting for its course.", item.Product.Name));
					item.Status = OrderItemStatus.CookingStarted;
				}
			});
		}

		public IStopListCheckResult CheckStopListProductsSellingRestrictions(IDictionary<ProductAndSize, decimal> productAmounts, ICredentials credentials)
		{
			lock (sync)
			{
				CheckCredentials(credentials);
				var result = ProductsSellingPossibility.Available;
				foreach (var entry in productAmounts)
				{
					decimal balance;
					if (!Restaurant.StopListBalances.TryGetValue(entry.Key.Product.Id, out balance))
						continue;
					if (balance < entry.Value)
						return new StopListCheckResult(ProductsSellingPossibility.NotAvailable);
					// the last portions: sold, with a warning
					if (balance == entry.Value)
						result = ProductsSellingPossibility.AvailableWithWarning;
				}
				return new StopListCheckResult(result);
			}
		}

		private sealed class StopListCheckResult : IStopListCheckResult
		{
			public StopListCheckResult(ProductsSellingPossibility result) { CheckResult = result; }
			public ProductsSellingPossibility CheckResult { get; private set; }
		}

		public IReadOnlyList<IPaymentType> GetPaymentTypesToPayOutOnUser()
		{
			return Restaurant.PaymentTypes.ToArray();
		}

		public void PayOrderAndPayOutOnUser(IOrder order, bool isProcessed, IPaymentType paymentType, decimal sum, ICredentials credentials, IUser userToPayOut)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				var type = Restaurant.PaymentTypes.SingleOrDefault(t => t.Id == paymentType.Id);
				if (type == null || !type.IsEnabled)
					throw new PaymentTypeConfigurationException(string.Format("Payment type {0} cannot be used.", paymentType.Name));
				var due = state.FullSum - state.Payments.Sum();
				if (sum <= 0)
					throw new PaymentActionFailedException("The sum to pay must be positive.");
				if (sum > due && !type.CanDisplayChange)
					throw new PaymentActionFailedException(string.Format("{0} gives no change: pay {1} at most.", type.Name, due));
				state.Payments.Add(Math.Min(sum, due));
				if (state.Payments.Sum() >= state.FullSum)
					state.Status = OrderStatus.Closed;
			});
		}

		public string BillOrder(IOrder order, int width, ICredentials credentials)
		{
			string text = null;
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				state.Status = OrderStatus.Bill;
				text = FormatBill(state, width);
			});
			return text;
		}

		public void PrintBillCheque(IOrder order, ICredentials credentials, PrinterSelectionMode printerSelectionMode)
		{
			Apply(credentials, w =>
			{
				var state = w.Order(order);
				state.Status = OrderStatus.Bill;
				printedDocuments.Add(FormatBill(state, 40));
			});
		}

		private string FormatBill(OrderState order, int width)
		{
			var culture = Restaurant.Culture;
			var lines = new List<string> { Restaurant.Name, string.Format("Order {0}", order.Number) };
			if (order.Tables.Count > 0)
				lines.Add("Table " + string.Join(", ", order.Tables.Select(t => t.Name)));
			if (order.Waiter != null)
				lines.Add("Waiter " + order.Waiter.Name);
			lines.Add(new string('-', width));
			foreach (var item in order.Items.Where(i => !i.Deleted))
			{
				lines.Add(Columns(item.Product.Name, string.Format(culture, "{0:0.###} x {1:0.00}", item.Amount, item.Product.Price), width));
				lines.AddRange(item.Modifiers.Select(m => Columns(" + " + m.Product.Name, string.Format(culture, "{0:0.00}", m.Product.Price * m.Amount * item.Amount), width)));
			}
			lines.Add(new string('-', width));
			lines.Add(Columns("TOTAL", string.Format(culture, "{0:0.00}", order.FullSum), width));
			return string.Join("\n", lines.Select(l => l.Length > width ? l.Substring(0, width) : l));
		}

		private static string Columns(string left, string right, int width)
		{
			var room = Math.Max(0, width - right.Length - 1);
			if (left.Length > room)
				left = left.Substring(0, room);
			return left.PadRight(width - right.Length) + right;
		}

		public IReadOnlyList<IRestaurantSection> GetRestaurantSections()
		{
			return Restaurant.Sections.ToArray();
		}

		public IHierarchicalMenu GetHierarchicalMenu()
		{
			return this;
		}

		IReadOnlyList<IProduct> IHierarchicalMenu.Products
		{
			get { return Restaurant.Products.Where(p => p.IsActive && p.Group == null).ToArray(); }
		}

		IReadOnlyList<IProductGroup> IHierarchicalMenu.ProductGroups
		{
			get { return Restaurant.Groups.Where(g => g.Parent == null).ToArray(); }
		}

		public IReadOnlyList<IProduct> GetActiveProducts()
		{
			return Restaurant.Products.Where(p => p.IsActive).ToArray();
		}

		public IReadOnlyList<IProductGroup> GetChildGroupsByProductGroup(IProductGroup group)
		{
			return Restaurant.Groups.Where(g => Equals(g.Parent, group)).ToArray();
		}

		public IReadOnlyList<IProduct> GetChildProductsByProductGroup(IProductGroup group)
		{
			return Restaurant.Products.Where(p => p.IsActive && Equals(p.Group, group)).ToArray();
		}

		public IReadOnlyList<IQuickMenuPage> GetQuickMenu(IRestaurantSection section, DayOfWeek day)
		{
			List<QuickMenuPage> pages;
			return Restaurant.QuickMenus.TryGetValue(section.Id, out pages) ? pages.ToArray() : new IQuickMenuPage[0];
		}

		public IReadOnlyList<IRestaurantSection> GetIncludedInMenuSectionsByProduct(IProduct product)
		{
			return ((Product)product).MenuSections.ToArray();
		}

		public IReadOnlyList<IGroupModifier> GetGroupModifiers(IProduct product, IPriceCategory priceCategory)
		{
			return ((Product)product).GroupModifiers.ToArray();
		}

		public IReadOnlyList<ISimpleModifier> GetSimpleModifiers(IProduct product, IPriceCategory priceCategory)
		{
			return ((Product)product).SimpleModifiers.ToArray();
		}

		#endregion

		#region INotificationService, IIntegrationService

		public IObservable<IOrder> OrderChanged
		{
			get { return orderChanged; }
		}

		public IObservable<Tuple<CultureInfo, CultureInfo>> CurrentCultureChanged
		{
			get { return cultureChanged; }
		}

		public string GetConfigsDirectoryPath()
		{
			return Path.Combine(DataDirectory, "Configs");
		}

		public string GetDataStorageDirectoryPath()
		{
			return Path.Combine(DataDirectory, "Data");
		}

		#endregion
	}
}
