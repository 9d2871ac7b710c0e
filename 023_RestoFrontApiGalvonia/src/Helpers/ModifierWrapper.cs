using Resto.Front.Api.Data.Assortment;

namespace Resto.Front.Api.Galvonia.Helpers
{
	/// <summary>
	/// A modifier offered for a product, with the amount chosen on the terminal and the limits of the
	/// modifier and of its group (the sums of all simple modifiers for a product's own ones).
	/// </summary>
	internal sealed class ModifierWrapper
	{
		public ModifierWrapper(IProduct product, int minimumAmount, int amount, int maximumAmount,
			int minimumGroupAmount, int maximumGroupAmount, IProductGroup productGroup)
		{
			Product = product;
			MinimumAmount = minimumAmount;
			Amount = amount;
			MaximumAmount = maximumAmount;
			MinimumGroupAmount = minimumGroupAmount;
			MaximumGroupAmount = maximumGroupAmount;
			ProductGroup = productGroup;
		}

		public IProduct Product { get; private set; }

		/// <summary>Null for a simple modifier.</summary>
		public IProductGroup ProductGroup { get; private set; }

		public int Amount { get; set; }

		public int MinimumAmount { get; private set; }

		public int MaximumAmount { get; private set; }

		public int MinimumGroupAmount { get; private set; }

		public int MaximumGroupAmount { get; private set; }
	}
}
