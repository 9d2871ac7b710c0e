// Stand-in for the POS front host's plug-in API: the data interfaces and enums of Resto.Front.Api.Data.*
// that the plug-in reads. Every entity is a snapshot; two snapshots of one entity are equal (same Id).
using System;
using System.Collections.Generic;
using System.Globalization;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors.Stubs;

namespace Resto.Front.Api.Data.Orders
{
	public enum OrderStatus
	{
		New,
		Bill,
		Closed,
		Deleted
	}

	/// <summary>Added (= New, Active, NotSent): not printed yet; then printed, cooking, cooked, served.</summary>
	public enum OrderItemStatus
	{
		Added = 0,
		New = Added,
		Active = Added,
		NotSent = Added,
		PrintedNotCooking = 1,
		NotCooking = PrintedNotCooking,
		CookingStarted = 2,
		Printed = CookingStarted,
		CookingCompleted = 3,
		Sent = CookingCompleted,
		Served = 4
	}

	public enum OrderItemCourse
	{
		NoCourse = 0,
		Starters = 1,
		Dessert = 2,
		Appetizers = 3,
		SoupCourse = 4,
		HotCourse = 5,
		SaladCourse = 6,
		Beverage = 7,
		MainCourse = 8,
		SecondMainCourse = 9,
		Bracket = 10
	}

	public interface IOrder : IOrderStub
	{
		Guid Id { get; }
		int Number { get; }
		int Revision { get; }
		OrderStatus Status { get; }
		IReadOnlyList<ITable> Tables { get; }
		IUser Waiter { get; }
		string OriginName { get; }
		int EstimatedGuestsCount { get; }
		/// <summary>The product items (modifiers are in their AssignedModifiers).</summary>
		IReadOnlyList<IOrderItem> Items { get; }
		IReadOnlyList<IOrderGuestItem> Guests { get; }
		decimal FullSum { get; }
		decimal ResultSum { get; }
		decimal ProcessedPaymentsSum { get; }
	}

	public interface IDeliveryOrder : IOrder
	{
	}

	public interface IOrderItem
	{
		Guid Id { get; }
		IOrderGuestItem Guest { get; }
		bool Deleted { get; }
	}

	public interface IOrderCookingItem : IOrderItem
	{
		OrderItemStatus Status { get; }
		decimal Amount { get; }
		decimal Cost { get; }
		OrderItemCourse Course { get; }
		IOrderCookingItemComment Comment { get; }
		DateTime? PrintTime { get; }
		DateTime? CookingFinishTime { get; }
		DateTime? ServeTime { get; }
	}

	public interface IOrderProductItem : IOrderCookingItem, IOrderProductItemStub
	{
		IProduct Product { get; }
		IReadOnlyList<IOrderModifierItem> AssignedModifiers { get; }
		IReadOnlyList<IGroupModifier> AvailableGroupModifiers { get; }
		IReadOnlyList<ISimpleModifier> AvailableSimpleModifiers { get; }
	}

	public interface IOrderModifierItem
	{
		Guid Id { get; }
		IProduct Product { get; }
		/// <summary>Null for a simple modifier.</summary>
		IProductGroup ProductGroup { get; }
		/// <summary>Per one parent product unless AmountIndependentOfParentAmount.</summary>
		decimal Amount { get; }
		bool AmountIndependentOfParentAmount { get; }
		decimal Cost { get; }
	}

	public interface IOrderGuestItem : IOrderGuestItemStub
	{
		Guid Id { get; }
		string Name { get; }
		int Rank { get; }
	}

	public interface IOrderCookingItemComment
	{
		string Comment { get; }
		bool Deleted { get; }
	}

	public interface IOrderType
	{
		string Name { get; }
	}
}

namespace Resto.Front.Api.Data.Assortment
{
	public enum ProductType
	{
		Dish,
		Goods,
		Service,
		Modifier,
		Outer,
		OuterModifier,
		OuterGroupModifier
	}

	public enum ProductsSellingPossibility
	{
		Available,
		AvailableWithWarning,
		NotAvailable
	}

	public interface IProduct
	{
		Guid Id { get; }
		string Name { get; }
		string KitchenName { get; }
		int MenuIndex { get; }
		ProductType Type { get; }
		decimal Price { get; }
		IProductScale Scale { get; }
	}

	public interface IProductScale
	{
		IProductSize DefaultSize { get; }
	}

	public interface IProductSize
	{
		Guid Id { get; }
		string Name { get; }
	}

	public interface IProductGroup
	{
		Guid Id { get; }
		string Name { get; }
		int MenuIndex { get; }
	}

	public interface IPriceCategory
	{
	}

	/// <summary>A product with its size: the key of stop-list checks.</summary>
	public sealed class ProductAndSize : IEquatable<ProductAndSize>
	{
		public ProductAndSize(IProduct product, IProductSize size)
		{
			if (product == null)
				throw new ArgumentNullException("product");
			Product = product;
			Size = size;
		}

		public IProduct Product { get; private set; }
		public IProductSize Size { get; private set; }

		public bool Equals(ProductAndSize other)
		{
			return other != null && Product.Equals(other.Product) && Equals(Size, other.Size);
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as ProductAndSize);
		}

		public override int GetHashCode()
		{
			return Product.GetHashCode() ^ (Size == null ? 0 : Size.GetHashCode());
		}
	}

	public interface ISimpleModifierBase
	{
		IProduct Product { get; }
		int DefaultAmount { get; }
		int MinimumAmount { get; }
		int MaximumAmount { get; }
	}

	public interface ISimpleModifier : ISimpleModifierBase
	{
	}

	public interface IChildModifier : ISimpleModifierBase
	{
	}

	public interface IGroupModifier
	{
		IProductGroup ProductGroup { get; }
		int MinimumAmount { get; }
		int MaximumAmount { get; }
		IReadOnlyList<IChildModifier> Items { get; }
	}

	public interface IQuickMenuPage
	{
		string Name { get; }
		/// <summary>Cells of the page: a group, a product or null for an empty cell.</summary>
		IReadOnlyList<IQuickMenuItem> Items { get; }
	}

	public interface IQuickMenuItem
	{
	}

	public interface IQuickMenuProductGroupItem : IQuickMenuItem
	{
		IProductGroup ProductGroup { get; }
	}

	public interface IQuickMenuProductItem : IQuickMenuItem
	{
		IProduct Product { get; }
	}
}

namespace Resto.Front.Api.Data.Organization
{
	public interface IRestaurant
	{
		string Name { get; }
		ICurrencySettings Currency { get; }
	}

	public interface ICurrencySettings
	{
		NumberFormatInfo FormatInfo { get; }
		bool ShowFractionalPart { get; }
		decimal MinimumDenomination { get; }
	}
}

namespace Resto.Front.Api.Data.Organization.Sections
{
	public interface ITable
	{
		Guid Id { get; }
		int Number { get; }
		string Name { get; }
	}

	public interface IRestaurantSection
	{
		Guid Id { get; }
		string Name { get; }
		IReadOnlyList<ITable> Tables { get; }
		bool KitchenCoursesEnabled { get; }
	}
}

namespace Resto.Front.Api.Data.Security
{
	public interface IUser
	{
		Guid Id { get; }
		string Name { get; }
		bool IsSessionOpen { get; }
	}

	public interface ICredentials
	{
		Guid Id { get; }
	}
}

namespace Resto.Front.Api.Data.Payments
{
	public enum PaymentTypeKind
	{
		Cash,
		Card,
		Credit,
		Other
	}

	public interface IPaymentType
	{
		Guid Id { get; }
		string Name { get; }
		bool IsEnabled { get; }
		PaymentTypeKind Kind { get; }
		bool CanDisplayChange { get; }
	}
}

namespace Resto.Front.Api.Data.Print
{
	public enum PrinterSelectionMode
	{
		Default,
		BillPrinter,
		ReportPrinter
	}
}
