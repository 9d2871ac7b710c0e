// Stand-in for the POS front host's plug-in API: edit sessions (Resto.Front.Api.Editors) and the stubs
// that stand for entities an edit session creates (Resto.Front.Api.Editors.Stubs). Wherever a stub is
// expected, the existing entity (IOrder, IOrderGuestItem, IOrderProductItem) may be passed as well.
using System.Collections.Generic;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors.Stubs;

namespace Resto.Front.Api.Editors.Stubs
{
	public interface IOrderStub
	{
	}

	public interface INewOrderStub : IOrderStub
	{
	}

	public interface IOrderGuestItemStub
	{
	}

	public interface INewOrderGuestItemStub : IOrderGuestItemStub
	{
	}

	public interface IOrderProductItemStub
	{
	}

	public interface INewOrderProductItemStub : IOrderProductItemStub
	{
	}
}

namespace Resto.Front.Api.Editors
{
	/// <summary>Collects changes; SubmitChanges applies them all at once.</summary>
	public interface IEditSession
	{
		INewOrderStub CreateOrder();
		INewOrderStub CreateOrder(ITable table);
		INewOrderStub CreateOrder(IReadOnlyList<ITable> tables, IOrderType orderType = null, bool persistImmediately = false, IUser user = null);
		void ChangeOrderOriginName(string originName, IOrderStub order);
		void ChangeEstimatedOrderGuestsCount(int count, IOrderStub order);
		INewOrderGuestItemStub AddOrderGuest(string name, IOrderStub order);
		void DeleteOrderGuest(IOrderStub order, IOrderGuestItem guest);
		INewOrderProductItemStub AddOrderProductItem(decimal amount, IProduct product, IOrderStub order, IOrderGuestItemStub guest);
		void AddOrderModifierItem(int amount, IProduct product, IProductGroup productGroup, IOrderStub order, IOrderProductItemStub productItem);
		void DeleteOrderModifierItem(IOrderStub order, IOrderProductItemStub productItem, IOrderModifierItem modifier);
		void ChangeOrderModifierItemAmount(int amount, IOrderStub order, IOrderProductItemStub productItem, IOrderModifierItem modifier);
		void ChangeOrderCookingItemAmount(decimal amount, IOrderCookingItem item, IOrderStub order);
		void DeleteOrderItem(IOrderStub order, IOrderItem item);
		void MoveOrderItemToAnotherOrder(IOrderItem item, IOrder sourceOrder, IOrderGuestItemStub guest, IOrderStub targetOrder);
		void ChangeOrderItemComment(string comment, IOrderStub order, IOrderCookingItem item);
		void DeleteOrderItemComment(IOrderStub order, IOrderCookingItem item);
		void ServeOrderCookingItem(IOrderCookingItem item, IOrderStub order);
	}

	/// <summary>What a submit created: the entity behind each new stub.</summary>
	public interface ISubmittedEntities
	{
		IOrder Get(INewOrderStub stub);
		IOrderGuestItem Get(INewOrderGuestItemStub stub);
		IOrderProductItem Get(INewOrderProductItemStub stub);
	}
}
