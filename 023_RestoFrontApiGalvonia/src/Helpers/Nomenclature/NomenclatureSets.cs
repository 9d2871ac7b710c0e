/*
 * Holds one snapshot of tables, menus and modifier lists built by NomenclatureSetsBuilder.
 */
using System;
using System.Collections.Generic;

using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Organization.Sections;

namespace Resto.Front.Api.Galvonia.Helpers.Nomenclature
{
    public sealed class NomenclatureSets
    {
        /// <summary>
        /// Sum of hash codes used to decide whether a rebuilt snapshot differs.
        /// </summary>
        public int CheckSum = 0;

        public readonly Dictionary<IRestaurantSection, List<ITable>> Tables = new Dictionary<IRestaurantSection, List<ITable>>();

        public GroupMenuItem HierarchicalMenu;
        public readonly List<IProduct> FlatProducts = new List<IProduct>();
        /// <summary>
        /// Keyed by either a modifier group id or a product id.
        /// </summary>
        public readonly Dictionary<Guid, List<IProduct>> ModifiersList = new Dictionary<Guid, List<IProduct>>();
        /// <summary>
        /// Quick-menu pages per section id.
        /// </summary>
        public readonly Dictionary<Guid, IList<GroupMenuItem>> SectionsFastMenu = new Dictionary<Guid, IList<GroupMenuItem>>();

        public readonly Dictionary<Guid, GroupMenuItem> FlatGroups = new Dictionary<Guid, GroupMenuItem>();


    }
}
