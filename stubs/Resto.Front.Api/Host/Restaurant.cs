// Stand-in for the POS front host: the restaurant the host serves (users with PINs, sections and tables,
// product groups and products with modifiers, quick menus, payment types, stop-list balances), seeded by
// whoever starts the host, and the host's terminal settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Resto.Front.Api;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Organization.Sections;
using Resto.Front.Api.Data.Payments;
using Resto.Front.Api.Data.Security;

namespace RestoFrontHost
{
	/// <summary>An entity of the host: equal to every other object of its type with the same Id.</summary>
	public abstract class Entity
	{
		protected Entity(Guid id)
		{
			Id = id;
		}

		public Guid Id { get; private set; }

		public override bool Equals(object obj)
		{
			var other = obj as Entity;
			return other != null && other.GetType() == GetType() && other.Id == Id;
		}

		public override int GetHashCode()
		{
			return Id.GetHashCode();
		}
	}

	public sealed class User : Entity, IUser
	{
		internal User(string name, string pin) : base(Guid.NewGuid())
		{
			Name = name;
			Pin = pin;
			IsSessionOpen = true;
		}

		public string Name { get; private set; }
		public string Pin { get; private set; }
		/// <summary>Whether the user has opened a personal (shift) session on the host.</summary>
		public bool IsSessionOpen { get; set; }

		public override string ToString()
		{
			return Name;
		}
	}

	internal sealed class Credentials : Entity, ICredentials
	{
		public Credentials(User user) : base(Guid.NewGuid())
		{
			User = user;
		}

		public User User { get; private set; }
	}

	public sealed class Table : Entity, ITable
	{
		internal Table(int number) : base(Guid.NewGuid())
		{
			Number = number;
			Name = number.ToString(CultureInfo.InvariantCulture);
		}

		public int Number { get; private set; }
		public string Name { get; private set; }
	}

	public sealed class Section : Entity, IRestaurantSection
	{
		internal readonly List<Table> TableList = new List<Table>();

		internal Section(string name) : base(Guid.NewGuid())
		{
			Name = name;
			KitchenCoursesEnabled = true;
		}

		public string Name { get; private set; }
		public IReadOnlyList<ITable> Tables { get { return TableList.ToArray(); } }
		public bool KitchenCoursesEnabled { get; set; }
	}

	/// <summary>Products sold by portion: no sizes, so the default size is none.</summary>
	public sealed class ProductScale : IProductScale
	{
		public IProductSize DefaultSize { get { return null; } }
	}

	public sealed class ProductGroup : Entity, IProductGroup
	{
		internal ProductGroup(string name, ProductGroup parent, int menuIndex) : base(Guid.NewGuid())
		{
			Name = name;
			Parent = parent;
			MenuIndex = menuIndex;
		}

		public string Name { get; private set; }
		public int MenuIndex { get; private set; }
		public ProductGroup Parent { get; private set; }
	}

	public sealed class Product : Entity, IProduct
	{
		private static readonly ProductScale NoScale = new ProductScale();

		internal readonly List<SimpleModifier> SimpleModifiers = new List<SimpleModifier>();
		internal readonly List<GroupModifier> GroupModifiers = new List<GroupModifier>();
		internal readonly List<Section> MenuSections = new List<Section>();

		internal Product(string name, ProductGroup group, decimal price, ProductType type, int menuIndex) : base(Guid.NewGuid())
		{
			Name = name;
			Group = group;
			Price = price;
			Type = type;
			MenuIndex = menuIndex;
		}

		public string Name { get; private set; }
		public string KitchenName { get; set; }
		public int MenuIndex { get; private set; }
		public ProductType Type { get; private set; }
		public decimal Price { get; private set; }
		public IProductScale Scale { get { return NoScale; } }
		public ProductGroup Group { get; private set; }
		/// <summary>Whether the host sells it (inactive products stay out of the menu).</summary>
		public bool IsActive { get; set; } = true;
	}

	public class SimpleModifier : ISimpleModifier, IChildModifier
	{
		internal SimpleModifier(Product product, int defaultAmount, int minimumAmount, int maximumAmount)
		{
			Product = product;
			DefaultAmount = defaultAmount;
			MinimumAmount = minimumAmount;
			MaximumAmount = maximumAmount;
		}

		public IProduct Product { get; private set; }
		public int DefaultAmount { get; private set; }
		public int MinimumAmount { get; private set; }
		public int MaximumAmount { get; private set; }
	}

	public sealed class GroupModifier : IGroupModifier
	{
		internal GroupModifier(ProductGroup group, int minimumAmount, int maximumAmount, IEnumerable<SimpleModifier> items)
		{
			ProductGroup = group;
			MinimumAmount = minimumAmount;
			MaximumAmount = maximumAmount;
			Items = items.Cast<IChildModifier>().ToArray();
		}

		public IProductGroup ProductGroup { get; private set; }
		public int MinimumAmount { get; private set; }
		public int MaximumAmount { get; private set; }
		public IReadOnlyList<IChildModifier> Items { get; private set; }
	}

	public sealed class QuickMenuPage : IQuickMenuPage
	{
		internal readonly List<IQuickMenuItem> ItemList = new List<IQuickMenuItem>();

		internal QuickMenuPage(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }
		public IReadOnlyList<IQuickMenuItem> Items { get { return ItemList.ToArray(); } }

		/// <summary>Adds a cell showing a product group, a product, or (null) an empty cell.</summary>
		public QuickMenuPage Add(object groupOrProduct)
		{
			var group = groupOrProduct as ProductGroup;
			var product = groupOrProduct as Product;
			ItemList.Add(group != null ? new QuickMenuGroupItem(group) : product != null ? new QuickMenuProductItem(product) : (IQuickMenuItem)null);
			return this;
		}

		private sealed class QuickMenuGroupItem : IQuickMenuProductGroupItem
		{
			public QuickMenuGroupItem(IProductGroup group) { ProductGroup = group; }
			public IProductGroup ProductGroup { get; private set; }
		}

		private sealed class QuickMenuProductItem : IQuickMenuProductItem
		{
			public QuickMenuProductItem(IProduct product) { Product = product; }
			public IProduct Product { get; private set; }
		}
	}

	public sealed class PaymentType : Entity, IPaymentType
	{
		internal PaymentType(string name, PaymentTypeKind kind, bool canDisplayChange) : base(Guid.NewGuid())
		{
			Name = name;
			Kind = kind;
			CanDisplayChange = canDisplayChange;
			IsEnabled = true;
		}

		public string Name { get; private set; }
		public bool IsEnabled { get; set; }
		public PaymentTypeKind Kind { get; private set; }
		public bool CanDisplayChange { get; private set; }
	}

	internal sealed class CurrencySettings : ICurrencySettings
	{
		private readonly NumberFormatInfo formatInfo;

		public CurrencySettings(NumberFormatInfo formatInfo, bool showFractionalPart, decimal minimumDenomination)
		{
			this.formatInfo = formatInfo;
			ShowFractionalPart = showFractionalPart;
			MinimumDenomination = minimumDenomination;
		}

		// Each caller gets its own copy, free to change.
		public NumberFormatInfo FormatInfo { get { return (NumberFormatInfo)formatInfo.Clone(); } }
		public bool ShowFractionalPart { get; private set; }
		public decimal MinimumDenomination { get; private set; }
	}

	/// <summary>The seeded restaurant. Build it before the host starts; the host then only reads it.</summary>
	public sealed class Restaurant : IRestaurant, IHostTerminalSettings, IHostTerminalsGroup
	{
		public readonly List<User> Users = new List<User>();
		internal readonly List<Section> Sections = new List<Section>();
		internal readonly List<ProductGroup> Groups = new List<ProductGroup>();
		internal readonly List<Product> Products = new List<Product>();
		internal readonly List<PaymentType> PaymentTypes = new List<PaymentType>();
		internal readonly Dictionary<Guid, List<QuickMenuPage>> QuickMenus = new Dictionary<Guid, List<QuickMenuPage>>();
		/// <summary>Portions left of the products on the stop list.</summary>
		internal readonly Dictionary<Guid, decimal> StopListBalances = new Dictionary<Guid, decimal>();

		public Restaurant(string name, CultureInfo culture)
		{
			Name = name;
			Culture = culture;
			UICulture = culture;
			Currency = new CurrencySettings((NumberFormatInfo)culture.NumberFormat.Clone(), true, 0.01m);
			MaxCourseNumber = 4;
		}

		public string Name { get; private set; }
		public ICurrencySettings Currency { get; private set; }
		public CultureInfo Culture { get; set; }
		public CultureInfo UICulture { get; set; }
		public int MaxCourseNumber { get; set; }
		public bool ServicePrintOnOrderExit { get; set; }
		/// <summary>Name of the terminal the host runs on.</summary>
		public string TerminalName { get; set; } = Environment.MachineName;

		public User AddUser(string name, string pin)
		{
			var user = new User(name, pin);
			Users.Add(user);
			return user;
		}

		public Section AddSection(string name, params int[] tableNumbers)
		{
			var section = new Section(name);
			section.TableList.AddRange(tableNumbers.Select(n => new Table(n)));
			Sections.Add(section);
			return section;
		}

		public ProductGroup AddGroup(string name, ProductGroup parent = null)
		{
			var group = new ProductGroup(name, parent, Groups.Count);
			Groups.Add(group);
			return group;
		}

		/// <summary>Adds a product sold in the given sections (all sections when none is named).</summary>
		public Product AddProduct(string name, ProductGroup group, decimal price, params Section[] menuSections)
		{
			var product = new Product(name, group, price, ProductType.Dish, Products.Count);
			product.MenuSections.AddRange(menuSections.Length > 0 ? menuSections : Sections.ToArray());
			Products.Add(product);
			return product;
		}

		/// <summary>Adds a modifier product (kept out of the menu) to a modifier group.</summary>
		public Product AddModifierProduct(string name, ProductGroup group, decimal price)
		{
			var product = new Product(name, group, price, ProductType.OuterModifier, Products.Count);
			Products.Add(product);
			return product;
		}

		public void AddSimpleModifier(Product product, Product modifier, int defaultAmount, int minimumAmount, int maximumAmount)
		{
			product.SimpleModifiers.Add(new SimpleModifier(modifier, defaultAmount, minimumAmount, maximumAmount));
		}

		/// <summary>Offers the modifier products of a group on a product; each may be taken 0..maxEach times.</summary>
		public void AddGroupModifier(Product product, ProductGroup modifierGroup, int minimumAmount, int maximumAmount, int maxEach = 1)
		{
			var items = Products.Where(p => Equals(p.Group, modifierGroup) && p.Type == ProductType.OuterModifier)
				.Select(p => new SimpleModifier(p, 0, 0, maxEach));
			product.GroupModifiers.Add(new GroupModifier(modifierGroup, minimumAmount, maximumAmount, items));
		}

		public QuickMenuPage AddQuickMenuPage(Section section, string name)
		{
			List<QuickMenuPage> pages;
			if (!QuickMenus.TryGetValue(section.Id, out pages))
				QuickMenus[section.Id] = pages = new List<QuickMenuPage>();
			var page = new QuickMenuPage(name);
			pages.Add(page);
			return page;
		}

		public PaymentType AddPaymentType(string name, PaymentTypeKind kind, bool canDisplayChange)
		{
			var paymentType = new PaymentType(name, kind, canDisplayChange);
			PaymentTypes.Add(paymentType);
			return paymentType;
		}

		/// <summary>Puts a product on the stop list with the portions left.</summary>
		public void SetStopListBalance(Product product, decimal balance)
		{
			StopListBalances[product.Id] = balance;
		}

		internal Section FindSection(ITable table)
		{
			return Sections.FirstOrDefault(s => s.TableList.Any(t => t.Id == table.Id));
		}

		/// <summary>A small restaurant to start the host with: two halls, a menu with modifiers, two waiters.</summary>
		public static Restaurant CreateDemo()
		{
			var r = new Restaurant("Demo restaurant", CultureInfo.GetCultureInfo("en-US"));
			r.AddUser("Anna", "1111");
			r.AddUser("Boris", "2222");
			r.AddUser("Clara", "3333").IsSessionOpen = false;
			var hall = r.AddSection("Hall", 1, 2, 3, 4, 5);
			var terrace = r.AddSection("Terrace", 10, 11, 12);

			var sauces = r.AddGroup("Sauces");
			var ketchup = r.AddModifierProduct("Ketchup", sauces, 0.5m);
			var mayo = r.AddModifierProduct("Mayonnaise", sauces, 0.5m);
			var garlic = r.AddModifierProduct("Garlic sauce", sauces, 0.7m);
			var extras = r.AddGroup("Extras");
			var ice = r.AddModifierProduct("Ice", extras, 0m);
			var lemon = r.AddModifierProduct("Lemon", extras, 0.3m);

			var kitchen = r.AddGroup("Kitchen");
			var soups = r.AddGroup("Soups", kitchen);
			var mains = r.AddGroup("Main courses", kitchen);
			var bar = r.AddGroup("Bar");
			var soup = r.AddProduct("Tomato soup", soups, 4.5m);
			r.AddProduct("Onion soup", soups, 5m);
			var steak = r.AddProduct("Steak", mains, 18m);
			r.AddGroupModifier(steak, sauces, 1, 1);
			var fries = r.AddProduct("French fries", mains, 3.5m);
			r.AddGroupModifier(fries, sauces, 0, 2);
			var cola = r.AddProduct("Cola", bar, 2.5m);
			r.AddSimpleModifier(cola, ice, 1, 0, 1);
			r.AddSimpleModifier(cola, lemon, 0, 0, 1);
			r.AddProduct("Espresso", bar, 2m);
			r.AddProduct("Lemonade", bar, 3m, terrace);

			r.AddQuickMenuPage(hall, "Popular").Add(steak).Add(soup).Add(null).Add(bar);
			r.AddQuickMenuPage(terrace, "Drinks").Add(cola).Add(bar);

			r.AddPaymentType("Cash", PaymentTypeKind.Cash, true);
			r.AddPaymentType("Card", PaymentTypeKind.Card, false);
			return r;
		}
	}
}
