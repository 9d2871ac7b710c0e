/*
 * Picks a product's display name. It uses KitchenName when the plugin config enables it and that
 * name is not blank; otherwise it uses Name. A null product throws.
 */
using System;

namespace Resto.Front.Api.Galvonia.Helpers
{
	using Resto.Front.Api.Data.Assortment;

	internal static class ProductExtensions
	{
		public static string GetShortName(this IProduct product)
		{
			if (product == null)
			{
				throw new ArgumentNullException("product");
			}
			if (!GalvoniaPlugin.Instance.Config.ShowKitchenName)
			{
				return product.Name;
			}
			if (string.IsNullOrWhiteSpace(product.KitchenName))
			{
				return product.Name;
			}

			return product.KitchenName;
		}
	}
}
