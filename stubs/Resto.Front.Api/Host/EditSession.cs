// Stand-in for the POS front host: an edit session records the plug-in's changes; the host applies them
// all at once, on copies of the orders, when the session is submitted.
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Editors;
using Resto.Front.Api.Editors.Stubs;
using Resto.Front.Api.Exceptions;

namespace RestoFrontHost
{
	internal sealed class NewOrderStub : INewOrderStub
	{
		public readonly Guid Id = Guid.NewGuid();
	}

	internal sealed class NewGuestStub : INewOrderGuestItemStub
	{
		public readonly Guid Id = Guid.NewGuid();
	}

	internal sealed class NewProductItemStub : INewOrderProductItemStub
	{
		public readonly Guid Id = Guid.NewGuid();
	}

	internal sealed class EditSession : IEditSession
	{
		internal readonly List<Action<Work>> Changes = new List<Action<Work>>();
		internal readonly List<object> NewStubs = new List<object>();

		private T Stub<T>(T stub)
		{
			NewStubs.Add(stub);
			return stub;
		}

		public INewOrderStub CreateOrder()
		{
			return CreateOrder(new ITable[0]);
		}

		public INewOrderStub CreateOrder(ITable table)
		{
			return CreateOrder(table == null ? new ITable[0] : new[] { table });
		}

		public INewOrderStub CreateOrder(IReadOnlyList<ITable> tables, IOrderType orderType = null, bool persistImmediately = false, IUser user = null)
		{
			var stub = Stub(new NewOrderStub());
			var tableList = (tables ?? new ITable[0]).ToList();
			Changes.Add(w => w.CreateOrder(stub.Id, tableList, user));
			return stub;
		}

		public void ChangeOrderOriginName(string originName, IOrderStub order)
		{
			Changes.Add(w => w.Order(order).OriginName = originName);
		}

		public void ChangeEstimatedOrderGuestsCount(int count, IOrderStub order)
		{
			if (count < 0)
				throw new ArgumentOutOfRangeException("count");
			Changes.Add(w => w.Order(order).EstimatedGuestsCount = count);
		}

		public INewOrderGuestItemStub AddOrderGuest(string name, IOrderStub order)
		{
			var stub = Stub(new NewGuestStub());
			Changes.Add(w => w.AddGuest(w.Order(order), stub.Id, name));
			return stub;
		}

		public void DeleteOrderGuest(IOrderStub order, IOrderGuestItem guest)
		{
			Changes.Add(w => w.DeleteGuest(w.Order(order), guest.Id));
		}

		public INewOrderProductItemStub AddOrderProductItem(decimal amount, IProduct product, IOrderStub order, IOrderGuestItemStub guest)
		{
			if (amount <= 0)
				throw new ArgumentOutOfRangeException("amount");
			var stub = Stub(new NewProductItemStub());
			Changes.Add(w => w.AddProduct(w.Order(order), stub.Id, w.GuestId(guest), (Product)product, amount));
			return stub;
		}

		public void AddOrderModifierItem(int amount, IProduct product, IProductGroup productGroup, IOrderStub order, IOrderProductItemStub productItem)
		{
			Changes.Add(w => w.AddModifier(w.EditableItem(w.Order(order), w.ItemId(productItem)), (Product)product, (ProductGroup)productGroup, amount));
		}

		public void DeleteOrderModifierItem(IOrderStub order, IOrderProductItemStub productItem, IOrderModifierItem modifier)
		{
			Changes.Add(w =>
			{
				var item = w.EditableItem(w.Order(order), w.ItemId(productItem));
				item.Modifiers.Remove(w.Modifier(item, modifier));
			});
		}

		public void ChangeOrderModifierItemAmount(int amount, IOrderStub order, IOrderProductItemStub productItem, IOrderModifierItem modifier)
		{
			Changes.Add(w => w.SetModifierAmount(w.EditableItem(w.Order(order), w.ItemId(productItem)), modifier, amount));
		}

		public void ChangeOrderCookingItemAmount(decimal amount, IOrderCookingItem item, IOrderStub order)
		{
			if (amount <= 0)
				throw new ArgumentOutOfRangeException("amount");
			Changes.Add(w => w.SetAmount(w.Order(order), item.Id, amount));
		}

		public void DeleteOrderItem(IOrderStub order, IOrderItem item)
		{
			Changes.Add(w => w.DeleteItem(w.Order(order), item.Id));
		}

		public void MoveOrderItemToAnotherOrder(IOrderItem item, IOrder sourceOrder, IOrderGuestItemStub guest, IOrderStub targetOrder)
		{
			Changes.Add(w => w.MoveItem(w.Order(sourceOrder), item.Id, w.Order(targetOrder), w.GuestId(guest)));
		}

		public void ChangeOrderItemComment(string comment, IOrderStub order, IOrderCookingItem item)
		{
			Changes.Add(w => w.SetComment(w.Order(order), item.Id, comment));
		}

		public void DeleteOrderItemComment(IOrderStub order, IOrderCookingItem item)
		{
			Changes.Add(w => w.SetComment(w.Order(order), item.Id, null));
		}

		public void ServeOrderCookingItem(IOrderCookingItem item, IOrderStub order)
		{
			Changes.Add(w => w.Serve(w.Order(order), item.Id));
		}
	}

	/// <summary>One submit: working copies of the orders it touches, committed only if every change applies.</summary>
	internal sealed class Work
	{
		private readonly FrontHost host;
		internal readonly Dictionary<Guid, OrderState> Orders = new Dictionary<Guid, OrderState>();
		internal readonly Dictionary<Guid, decimal> StopListBalances;
		internal readonly User User;

		public Work(FrontHost host, User user)
		{
			this.host = host;
			User = user;
			StopListBalances = new Dictionary<Guid, decimal>(host.Restaurant.StopListBalances);
		}

		private static Guid StubId(object stub)
		{
			var order = stub as IOrder;
			if (order != null) return order.Id;
			var guest = stub as IOrderGuestItem;
			if (guest != null) return guest.Id;
			var item = stub as IOrderProductItem;
			if (item != null) return item.Id;
			var newOrder = stub as NewOrderStub;
			if (newOrder != null) return newOrder.Id;
			var newGuest = stub as NewGuestStub;
			if (newGuest != null) return newGuest.Id;
			var newItem = stub as NewProductItemStub;
			if (newItem != null) return newItem.Id;
			throw new EntityStubUsingException("Unknown entity stub: " + stub);
		}

		/// <summary>The working copy of an order, checked to be open and free of other terminals' locks.</summary>
		public OrderState Order(IOrderStub stub)
		{
			var id = StubId(stub);
			OrderState order;
			if (Orders.TryGetValue(id, out order))
				return order;
			order = host.FindOrderState(id);
			if (order == null)
				throw new EntityNotFoundException(string.Format("Order {0} does not exist.", id));
			if (order.Status == OrderStatus.Closed || order.Status == OrderStatus.Deleted)
				throw new ConstraintViolationException(string.Format("Order {0} is {1}.", order.Number, order.Status));
			host.CheckLock(order);
			return Orders[id] = order.Clone();
		}

		private static void CheckEditable(OrderState order)
		{
			if (order.Status != OrderStatus.New)
				throw new ConstraintViolationException(string.Format("Order {0} has a bill; its items cannot change.", order.Number));
		}

		public Guid GuestId(IOrderGuestItemStub stub)
		{
			return StubId(stub);
		}

		public Guid ItemId(IOrderProductItemStub stub)
		{
			return StubId(stub);
		}

		public ItemState EditableItem(OrderState order, Guid itemId)
		{
			var item = order.FindItem(itemId);
			CheckEditable(order);
			if (item.Status != OrderItemStatus.Added)
				throw new ConstraintViolationException(string.Format("{0} has been printed; it cannot change.", item.Product.Name));
			return item;
		}

		public void CreateOrder(Guid id, List<ITable> tables, IUser user)
		{
			var order = new OrderState
			{
				Id = id,
				Number = host.NextOrderNumber(),
				Status = OrderStatus.New,
				Waiter = user == null ? User : host.Restaurant.Users.Single(u => u.Id == user.Id),
				Tables = tables.Select(t => host.Restaurant.Sections.SelectMany(s => s.TableList).Single(x => x.Id == t.Id)).ToList()
			};
			Orders[id] = order;
		}

		public void AddGuest(OrderState order, Guid id, string name)
		{
			var rank = order.Guests.Count == 0 ? 1 : order.Guests.Max(g => g.Rank) + 1;
			order.Guests.Add(new GuestState { Id = id, Rank = rank, Name = name ?? string.Format("Guest {0}", rank) });
		}

		public void DeleteGuest(OrderState order, Guid guestId)
		{
			var guest = order.FindGuest(guestId);
			if (order.Items.Any(i => i.GuestId == guestId && !i.Deleted))
				throw new ConstraintViolationException(string.Format("{0} still has items.", guest.Name));
			order.Guests.Remove(guest);
		}

		public void AddProduct(OrderState order, Guid id, Guid guestId, Product product, decimal amount)
		{
			CheckEditable(order);
			order.FindGuest(guestId);
			Reserve(product, amount);
			order.Items.Add(new ItemState
			{
				Id = id,
				GuestId = guestId,
				Product = product,
				Amount = amount,
				Status = OrderItemStatus.Added,
				Course = OrderItemCourse.Starters
			});
		}

		private void Reserve(Product product, decimal amount)
		{
			decimal balance;
			if (!StopListBalances.TryGetValue(product.Id, out balance))
				return;
			if (balance < amount)
				throw new ConstraintViolationException(string.Format("{0}: only {1} left.", product.Name, balance));
			StopListBalances[product.Id] = balance - amount;
		}

		public void AddModifier(ItemState item, Product modifier, ProductGroup group, int amount)
		{
			if (amount <= 0)
				throw new ArgumentOutOfRangeException("amount");
			var offered = group == null
				? item.Product.SimpleModifiers.Any(m => Equals(m.Product, modifier))
				: item.Product.GroupModifiers.Any(g => Equals(g.ProductGroup, group) && g.Items.Any(m => Equals(m.Product, modifier)));
			if (!offered)
				throw new ConstraintViolationException(string.Format("{0} is not a modifier of {1}.", modifier.Name, item.Product.Name));
			item.Modifiers.Add(new ModifierState { Id = Guid.NewGuid(), Product = modifier, Group = group, Amount = amount });
		}

		public ModifierState Modifier(ItemState item, IOrderModifierItem modifier)
		{
			var state = item.Modifiers.FirstOrDefault(m => m.Id == modifier.Id);
			if (state == null)
				throw new EntityNotFoundException(string.Format("{0} has no modifier {1}.", item.Product.Name, modifier.Product.Name));
			return state;
		}

		public void SetModifierAmount(ItemState item, IOrderModifierItem modifier, int amount)
		{
			if (amount <= 0)
				throw new ArgumentOutOfRangeException("amount");
			Modifier(item, modifier).Amount = amount;
		}

		public void SetAmount(OrderState order, Guid itemId, decimal amount)
		{
			var item = EditableItem(order, itemId);
			Reserve(item.Product, amount - item.Amount);
			item.Amount = amount;
		}

		public void DeleteItem(OrderState order, Guid itemId)
		{
			CheckEditable(order);
			var item = order.FindItem(itemId);
			foreach (var mix in order.Mixes)
				mix.Remove(itemId);
			order.Mixes.RemoveAll(m => m.Count < 2);
			if (item.Status == OrderItemStatus.Added)
			{
				// never sent to the kitchen: the item goes, its portions go back to the stop list
				Reserve(item.Product, -item.Amount);
				order.Items.Remove(item);
			}
			else
			{
				item.Deleted = true;
			}
		}

		public void MoveItem(OrderState source, Guid itemId, OrderState target, Guid guestId)
		{
			CheckEditable(source);
			CheckEditable(target);
			var item = source.FindItem(itemId);
			target.FindGuest(guestId);
			if (source.Mixes.Any(m => m.Contains(itemId)))
				throw new ConstraintViolationException(string.Format("{0} is in a mix.", item.Product.Name));
			source.Items.Remove(item);
			item.GuestId = guestId;
			target.Items.Add(item);
		}

		public void SetComment(OrderState order, Guid itemId, string comment)
		{
			var item = EditableItem(order, itemId);
			if (comment == null)
			{
				item.CommentDeleted = item.Comment != null;
				return;
			}
			item.Comment = comment;
			item.CommentDeleted = false;
		}

		public void Serve(OrderState order, Guid itemId)
		{
			var item = order.FindItem(itemId);
			if (item.Status != OrderItemStatus.CookingStarted && item.Status != OrderItemStatus.CookingCompleted)
				throw new ConstraintViolationException(string.Format("{0} is not being cooked; it cannot be served.", item.Product.Name));
			item.Status = OrderItemStatus.Served;
			item.ServeTime = DateTime.Now;
		}
	}
}
