// Stand-in for the POS front host: the orders it keeps (state) and the read-only snapshots it hands to
// plug-ins. A snapshot never changes; each submitted change raises the order's Revision.
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Security;

namespace RestoFrontHost
{
	internal sealed class GuestState
	{
		public Guid Id;
		public string Name;
		public int Rank;

		public GuestState Clone()
		{
			return (GuestState)MemberwiseClone();
		}
	}

	internal sealed class ModifierState
	{
		public Guid Id;
		public Product Product;
		public ProductGroup Group;
		public int Amount;

		public ModifierState Clone()
		{
			return (ModifierState)MemberwiseClone();
		}
	}

	internal sealed class ItemState
	{
		public Guid Id;
		public Guid GuestId;
		public Product Product;
		public decimal Amount;
		public OrderItemStatus Status;
		public OrderItemCourse Course;
		public string Comment;
		public bool CommentDeleted;
		public DateTime? PrintTime;
		public DateTime? CookingFinishTime;
		public DateTime? ServeTime;
		public bool Deleted;
		public List<ModifierState> Modifiers = new List<ModifierState>();

		public ItemState Clone()
		{
			var copy = (ItemState)MemberwiseClone();
			copy.Modifiers = Modifiers.Select(m => m.Clone()).ToList();
			return copy;
		}

		public decimal Cost
		{
			get
			{
				if (Deleted)
					return 0m;
				return Product.Price * Amount + Modifiers.Sum(m => m.Product.Price * m.Amount * Amount);
			}
		}
	}

	internal sealed class OrderState
	{
		public Guid Id;
		public int Number;
		public int Revision;
		public OrderStatus Status;
		public List<Table> Tables = new List<Table>();
		public User Waiter;
		public string OriginName;
		public int EstimatedGuestsCount;
		public List<GuestState> Guests = new List<GuestState>();
		public List<ItemState> Items = new List<ItemState>();
		public List<decimal> Payments = new List<decimal>();
		/// <summary>Groups of items cooked together (mixes), by item id.</summary>
		public List<List<Guid>> Mixes = new List<List<Guid>>();
		public HashSet<OrderItemCourse> StartedCourses = new HashSet<OrderItemCourse>();

		public OrderState Clone()
		{
			var copy = (OrderState)MemberwiseClone();
			copy.Tables = Tables.ToList();
			copy.Guests = Guests.Select(g => g.Clone()).ToList();
			copy.Items = Items.Select(i => i.Clone()).ToList();
			copy.Payments = Payments.ToList();
			copy.Mixes = Mixes.Select(m => m.ToList()).ToList();
			copy.StartedCourses = new HashSet<OrderItemCourse>(StartedCourses);
			return copy;
		}

		public decimal FullSum
		{
			get { return Items.Sum(i => i.Cost); }
		}

		public ItemState FindItem(Guid id)
		{
			var item = Items.FirstOrDefault(i => i.Id == id && !i.Deleted);
			if (item == null)
				throw new Resto.Front.Api.Exceptions.EntityNotFoundException(string.Format("Order item {0} is not in order {1}.", id, Number));
			return item;
		}

		public GuestState FindGuest(Guid id)
		{
			var guest = Guests.FirstOrDefault(g => g.Id == id);
			if (guest == null)
				throw new Resto.Front.Api.Exceptions.EntityNotFoundException(string.Format("Guest {0} is not in order {1}.", id, Number));
			return guest;
		}
	}

	internal sealed class OrderSnapshot : Entity, IOrder
	{
		public OrderSnapshot(OrderState state) : base(state.Id)
		{
			Number = state.Number;
			Revision = state.Revision;
			Status = state.Status;
			Tables = state.Tables.Cast<ITable>().ToArray();
			Waiter = state.Waiter;
			OriginName = state.OriginName;
			EstimatedGuestsCount = state.EstimatedGuestsCount;
			var guests = state.Guests.ToDictionary(g => g.Id, g => new GuestSnapshot(g));
			Guests = guests.Values.OrderBy(g => g.Rank).Cast<IOrderGuestItem>().ToArray();
			Items = state.Items.Select(i => (IOrderItem)new ProductItemSnapshot(i, guests[i.GuestId])).ToArray();
			FullSum = state.FullSum;
			ResultSum = FullSum;
			ProcessedPaymentsSum = state.Payments.Sum();
		}

		public int Number { get; private set; }
		public int Revision { get; private set; }
		public OrderStatus Status { get; private set; }
		public IReadOnlyList<ITable> Tables { get; private set; }
		public IUser Waiter { get; private set; }
		public string OriginName { get; private set; }
		public int EstimatedGuestsCount { get; private set; }
		public IReadOnlyList<IOrderItem> Items { get; private set; }
		public IReadOnlyList<IOrderGuestItem> Guests { get; private set; }
		public decimal FullSum { get; private set; }
		public decimal ResultSum { get; private set; }
		public decimal ProcessedPaymentsSum { get; private set; }

		public override string ToString()
		{
			return string.Format("Order {0} rev {1} ({2})", Number, Revision, Status);
		}
	}

	internal sealed class GuestSnapshot : Entity, IOrderGuestItem
	{
		public GuestSnapshot(GuestState state) : base(state.Id)
		{
			Name = state.Name;
			Rank = state.Rank;
		}

		public string Name { get; private set; }
		public int Rank { get; private set; }
	}

	internal sealed class CommentSnapshot : IOrderCookingItemComment
	{
		public CommentSnapshot(string comment, bool deleted)
		{
			Comment = comment;
			Deleted = deleted;
		}

		public string Comment { get; private set; }
		public bool Deleted { get; private set; }
	}

	internal sealed class ModifierSnapshot : Entity, IOrderModifierItem
	{
		public ModifierSnapshot(ModifierState state, decimal parentAmount) : base(state.Id)
		{
			Product = state.Product;
			ProductGroup = state.Group;
			Amount = state.Amount;
			Cost = state.Product.Price * state.Amount * parentAmount;
		}

		public IProduct Product { get; private set; }
		public IProductGroup ProductGroup { get; private set; }
		public decimal Amount { get; private set; }
		public bool AmountIndependentOfParentAmount { get { return false; } }
		public decimal Cost { get; private set; }
	}

	internal sealed class ProductItemSnapshot : Entity, IOrderProductItem
	{
		public ProductItemSnapshot(ItemState state, IOrderGuestItem guest) : base(state.Id)
		{
			Guest = guest;
			Deleted = state.Deleted;
			Status = state.Status;
			Amount = state.Amount;
			Cost = state.Cost;
			Course = state.Course;
			Comment = state.Comment == null ? null : new CommentSnapshot(state.Comment, state.CommentDeleted);
			PrintTime = state.PrintTime;
			CookingFinishTime = state.CookingFinishTime;
			ServeTime = state.ServeTime;
			Product = state.Product;
			AssignedModifiers = state.Modifiers.Select(m => (IOrderModifierItem)new ModifierSnapshot(m, state.Amount)).ToArray();
			AvailableGroupModifiers = state.Product.GroupModifiers.Cast<IGroupModifier>().ToArray();
			AvailableSimpleModifiers = state.Product.SimpleModifiers.Cast<ISimpleModifier>().ToArray();
		}

		public IOrderGuestItem Guest { get; private set; }
		public bool Deleted { get; private set; }
		public OrderItemStatus Status { get; private set; }
		public decimal Amount { get; private set; }
		public decimal Cost { get; private set; }
		public OrderItemCourse Course { get; private set; }
		public IOrderCookingItemComment Comment { get; private set; }
		public DateTime? PrintTime { get; private set; }
		public DateTime? CookingFinishTime { get; private set; }
		public DateTime? ServeTime { get; private set; }
		public IProduct Product { get; private set; }
		public IReadOnlyList<IOrderModifierItem> AssignedModifiers { get; private set; }
		public IReadOnlyList<IGroupModifier> AvailableGroupModifiers { get; private set; }
		public IReadOnlyList<ISimpleModifier> AvailableSimpleModifiers { get; private set; }

		public override string ToString()
		{
			return string.Format("{0} x {1} ({2})", Amount, Product.Name, Status);
		}
	}
}
