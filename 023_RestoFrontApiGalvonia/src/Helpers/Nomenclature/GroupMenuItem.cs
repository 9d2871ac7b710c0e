/*
 * Node of the menu tree: a display name, the source product group or null, and child group and
 * product lists that are filled after construction.
 */
using System.Collections.Generic;

using Resto.Front.Api.Data.Assortment;

namespace Resto.Front.Api.Galvonia.Helpers.Nomenclature
{

    public sealed class GroupMenuItem
    {
        public readonly string Name;

        public readonly IProductGroup Group;

        public readonly List<GroupMenuItem> Groups = new List<GroupMenuItem>();

        public readonly List<ProductMenuItem> Products = new List<ProductMenuItem>();

        public GroupMenuItem( string name, IProductGroup group = null)
        {
            Name = name;
            Group = group;
        }
    }
}
