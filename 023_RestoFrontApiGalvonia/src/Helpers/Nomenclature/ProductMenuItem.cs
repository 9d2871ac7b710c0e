/*
 * Menu entry for one product, with flags telling whether it has any modifiers and whether any is
 * required.
 */
using Resto.Front.Api.Data.Assortment;

namespace Resto.Front.Api.Galvonia.Helpers.Nomenclature
{
    public sealed class ProductMenuItem
    {
        public readonly IProduct Product;

        public bool HasModifiers;
        public bool HasOptianalModifiers;

        public ProductMenuItem(IProduct product)
        {
            Product = product;
        }
    }
}
