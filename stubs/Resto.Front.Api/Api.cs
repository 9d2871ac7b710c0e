// Stand-in for the POS front host's plug-in API, root namespace Resto.Front.Api: the plug-in contract,
// the static PluginContext the host fills in, and the services the plug-in calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Print;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors;
using Resto.Front.Api.UI;

namespace Resto.Front.Api
{
	/// <summary>A plug-in: the host creates it with its parameterless constructor and stops it with Dispose.</summary>
	public interface IFrontPlugin : IDisposable
	{
	}

	/// <summary>What the host hands to its plug-ins.</summary>
	public static class PluginContext
	{
		public static IOperationService Operations { get; set; }
		public static ILog Log { get; set; }
		public static INotificationService Notifications { get; set; }
		public static IIntegrationService Integration { get; set; }
	}

	public interface ILog
	{
		void Info(string message);
		void InfoFormat(string format, params object[] args);
		void Warn(string message);
		void WarnFormat(string format, params object[] args);
		void Error(string message);
		void Error(string message, Exception exception);
		void ErrorFormat(string format, params object[] args);
	}

	public interface IIntegrationService
	{
		string GetConfigsDirectoryPath();
		string GetDataStorageDirectoryPath();
	}

	public interface INotificationService
	{
		/// <summary>Each submitted change of an order, as the order after the change.</summary>
		IObservable<IOrder> OrderChanged { get; }
		/// <summary>Culture and UI culture of the host terminal after a change.</summary>
		IObservable<Tuple<CultureInfo, CultureInfo>> CurrentCultureChanged { get; }
	}

	public interface IHostTerminalSettings
	{
		CultureInfo Culture { get; }
		CultureInfo UICulture { get; }
	}

	public interface IHostTerminalsGroup
	{
		int MaxCourseNumber { get; }
		bool ServicePrintOnOrderExit { get; }
	}

	public interface IHierarchicalMenu
	{
		IReadOnlyList<IProduct> Products { get; }
		IReadOnlyList<IProductGroup> ProductGroups { get; }
	}

	public interface IStopListCheckResult
	{
		ProductsSellingPossibility CheckResult { get; }
	}

	public interface IOperationService
	{
		IHostTerminalSettings GetHostTerminalSettings();
		IRestaurant GetHostRestaurant();
		IHostTerminalsGroup GetHostTerminalsGroup();
		IDisposable AddButtonToPluginsMenu(string caption, Action<IViewManager> callback);

		ICredentials AuthenticateByPin(string pin);
		IUser GetUser(ICredentials credentials);

		IEditSession CreateEditSession();
		ISubmittedEntities SubmitChanges(IEditSession editSession, ICredentials credentials);

		IOrder GetOrderById(Guid orderId);
		IOrder TryGetOrderById(Guid orderId);
		IReadOnlyList<IOrder> GetOrders(bool includeDeleted, bool includeClosed);
		IReadOnlyList<IReadOnlyList<IOrderCookingItem>> GetOrderItemProductGroups(IOrder order);
		void DeleteOrder(IOrder order, ICredentials credentials);
		IOrderGuestItem AddOrderGuest(string name, IOrder order, ICredentials credentials);
		void DeleteOrderItem(IOrder order, IOrderItem item, ICredentials credentials);
		void ChangeOrderCookingItemCourse(OrderItemCourse course, IOrderCookingItem item, IOrder order, ICredentials credentials);
		void GroupOrderCookingItems(List<IOrderProductItem> items, IOrder order, ICredentials credentials);
		IOrder RemoveOrderMixItems(List<IOrderProductItem> items, bool deleteItems, bool keepInMix, IOrder order, ICredentials credentials);

		void PrintOrderItems(IOrder order, IReadOnlyList<IOrderProductItem> items, ICredentials credentials);
		void StartCourseCooking(IOrder order, OrderItemCourse course, ICredentials credentials);
		void StartProductsCooking(IOrder order, List<IOrderCookingItem> items, ICredentials credentials);
		IStopListCheckResult CheckStopListProductsSellingRestrictions(IDictionary<ProductAndSize, decimal> productAmounts, ICredentials credentials);

		IReadOnlyList<IPaymentType> GetPaymentTypesToPayOutOnUser();
		void PayOrderAndPayOutOnUser(IOrder order, bool isProcessed, IPaymentType paymentType, decimal sum, ICredentials credentials, IUser userToPayOut);
		string BillOrder(IOrder order, int width, ICredentials credentials);
		void PrintBillCheque(IOrder order, ICredentials credentials, PrinterSelectionMode printerSelectionMode);

		IReadOnlyList<IRestaurantSection> GetRestaurantSections();
		IHierarchicalMenu GetHierarchicalMenu();
		IReadOnlyList<IProduct> GetActiveProducts();
		IReadOnlyList<IProductGroup> GetChildGroupsByProductGroup(IProductGroup group);
		IReadOnlyList<IProduct> GetChildProductsByProductGroup(IProductGroup group);
		IReadOnlyList<IQuickMenuPage> GetQuickMenu(IRestaurantSection section, DayOfWeek day);
		IReadOnlyList<IRestaurantSection> GetIncludedInMenuSectionsByProduct(IProduct product);
		IReadOnlyList<IGroupModifier> GetGroupModifiers(IProduct product, IPriceCategory priceCategory);
		IReadOnlyList<ISimpleModifier> GetSimpleModifiers(IProduct product, IPriceCategory priceCategory);
	}
}

namespace Resto.Front.Api.Attributes
{
	/// <summary>The host's licence module of a plug-in; the host checks it, the plug-in only declares it.</summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
	public sealed class PluginLicenseModuleIdAttribute : Attribute
	{
		public PluginLicenseModuleIdAttribute(int moduleId)
		{
			ModuleId = moduleId;
		}

		public int ModuleId { get; private set; }
	}
}

namespace Resto.Front.Api.UI
{
	/// <summary>Handed to a plug-ins menu button's callback.</summary>
	public interface IViewManager
	{
	}
}
