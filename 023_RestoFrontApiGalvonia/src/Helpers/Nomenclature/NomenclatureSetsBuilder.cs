/*
 * Builds an in-memory snapshot of tables, modifiers, products, the hierarchical menu and
 * per-section quick menus from PluginContext.Operations, folding hash codes of names, table
 * numbers, section ids and modifier minimums into one int checksum. Init starts a first build on a
 * task and, for a positive interval, an Rx timer that rebuilds on every tick. Update publishes a
 * new snapshot only when its checksum differs and sets Inited, so readers can wait for the first
 * snapshot before reading NomenclatureSets. Dispose stops the timer and resets Inited.
 */
using System;
using System.Reactive;
using System.Reactive.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;

using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Organization.Sections;

namespace Resto.Front.Api.Galvonia.Helpers.Nomenclature
{
    public sealed class NomenclatureSetsBuilder : IDisposable
    {
        private readonly object syncObject = new object();

        public readonly ManualResetEventSlim Inited = new ManualResetEventSlim(false);

        /// <summary>
        /// volatile so readers on other threads see the latest published reference; each build
        /// fills a new object and replaces the reference as a whole.
        /// </summary>
        private volatile NomenclatureSets nomenclatureSets;
        public NomenclatureSets NomenclatureSets => nomenclatureSets;

        private IDisposable timer;

        public void Init(TimeSpan menuUpdateInterval)
        {
            // The first build runs on a task, so Init returns before any snapshot exists.
            Task.Factory.StartNew(Update);
            // With a zero or negative interval only that single build runs; with five minutes the
            // timer fires first after five minutes and then every five minutes.
            if (menuUpdateInterval <= TimeSpan.Zero)
                return;
            timer = Observable.Timer(menuUpdateInterval, menuUpdateInterval)
                              .Subscribe( _ => Update());
        }

        private void Update()
        {
            var _ns = BuildRecordSets();
            // Equal checksums keep the current snapshot object; the first build is always
            // published because no snapshot exists yet.
            if (nomenclatureSets != null && _ns.CheckSum == nomenclatureSets.CheckSum)
                return;
            lock (syncObject) nomenclatureSets = _ns;
            Inited.Set();
        }

        private NomenclatureSets BuildRecordSets()
        {
            PluginContext.Log.Info("Build Record Sets started.");
            // Each step adds to ns.CheckSum, and the int additions wrap on overflow in C#'s
            // default unchecked context.
            var ns = new NomenclatureSets();
            InitTables(ns);
            InitModifiersAndProducts(ns);
            InitMenuItems(ns);

            PluginContext.Log.InfoFormat("Build Record Sets finished. Menu checksum is {0}", ns.CheckSum);
            return ns;
        }

        private void InitTables(NomenclatureSets ns)
        {
            // Each section maps to its tables sorted by Number; ToDictionary throws if a section
            // appears twice.
            ns.Tables.AddRange(PluginContext.Operations.GetRestaurantSections().ToDictionary(s => s, s => s.Tables.OrderBy(t => t.Number).ToList()));
            ns.Tables.SelectMany(t => t.Value).ForEach(t => ns.CheckSum += t.Number.GetHashCode());
        }

        private void InitModifiersAndProducts(NomenclatureSets ns)
        {
            // Group modifiers go in first, keyed by group id; the simple-modifier lists below
            // share the same dictionary, keyed by product id, and skip any id already present.
            InitGroupModifiersList(ns, PluginContext.Operations.GetHierarchicalMenu().ProductGroups);

            // Outer and OuterGroupModifier products and products in no menu section are left out;
            // the rest are sorted by Name.
            ns.FlatProducts.AddRange(PluginContext
                                     .Operations.GetActiveProducts()
                                     .Where(p=> p.Type != ProductType.OuterGroupModifier &&
                                                p.Type != ProductType.Outer &&
                                                ProductFilter(p))
                                     .OrderBy(p=> p.Name));

            foreach (var mp in ns.FlatProducts)
            {
                var modifiers = PluginContext.Operations.GetSimpleModifiers(mp, null);

                // Products without simple modifiers get no entry.
                if (modifiers.Count != 0 && !ns.ModifiersList.ContainsKey(mp.Id))
                {
                    var modList = modifiers.Select(i => i.Product)
                                                    .OrderBy(p => p.Name)
                                                    .ToList();
                    modList.ForEach(p => ns.CheckSum += p.GetShortName().GetHashCode());

                    ns.ModifiersList[mp.Id] = modList;
                }

            }

            ns.FlatProducts.ForEach(p => ns.CheckSum += p.GetShortName().GetHashCode());

        }

        private void InitGroupModifiersList(NomenclatureSets ns, IEnumerable<IProductGroup> productGroups)
        {
            foreach (var mg in productGroups)
            {
                // Child groups are handled before the group itself, so the walk is depth-first and
                // bottom-up.
                InitGroupModifiersList(ns, PluginContext.Operations.GetChildGroupsByProductGroup(mg));
                if (!ns.ModifiersList.ContainsKey(mg.Id))
                {
                    // Only OuterModifier products count; a group with none gets no entry, and
                    // lists are sorted by MenuIndex, then Name.
                    var mgProds = PluginContext.Operations.GetChildProductsByProductGroup(mg).Where(i => i.Type == ProductType.OuterModifier).ToList();
                    if (mgProds.Count != 0)
                    {
                        var mgList = mgProds.OrderBy(p => p.MenuIndex).ThenBy(p => p.Name).ToList();
                        mgList.ForEach(p => ns.CheckSum += p.Name.GetHashCode());

                        ns.ModifiersList[mg.Id] = mgList;
                    }
                }
            }
        }

        private void InitMenuItems(NomenclatureSets ns)
        {
            var hMenu = PluginContext.Operations.GetHierarchicalMenu();

            // The root node has no group, is named "Groups" and is not added to FlatGroups.
            ns.HierarchicalMenu = CreateGroupMenuItem(null, null);

            // Root-level products are filtered here; nested levels are filtered inside
            // FillHierarchicalMenu.
            var rProds = hMenu.Products.Where(ProductFilter);

            int temporaryVariableForEasyReadingCode = 0;

            // The hierarchy pass must run before the quick menus, since it fills FlatGroups, where
            // quick-menu group items are looked up.
            FillHierarchicalMenu(ns.HierarchicalMenu, rProds, hMenu.ProductGroups, ns.FlatGroups, ref temporaryVariableForEasyReadingCode);
            ns.CheckSum += temporaryVariableForEasyReadingCode;

            // The quick menus are those for the day of week at build time, taken once for all
            // sections.
            var day = DateTime.Now.DayOfWeek;
            foreach (var section in PluginContext.Operations.GetRestaurantSections())
            {
                ns.CheckSum += section.Id.GetHashCode();

                var sfm = new List<GroupMenuItem>();

                var qm = PluginContext.Operations.GetQuickMenu(section, day);

                foreach (var p in qm)
                {
                    GroupMenuItem menuPage = new GroupMenuItem(p.Name);

                    foreach (var item in p.Items)
                    {
                        if (item == null) continue;
                        // Item types other than group and product items fall through the switch
                        // and are skipped.
                        switch (item)
                        {
                            case IQuickMenuProductGroupItem qmgItem:
                                // A group item is kept only if its group is in FlatGroups, and the
                                // page then shares the same GroupMenuItem instance as the
                                // hierarchy.
                                if (!ns.FlatGroups.TryGetValue(qmgItem.ProductGroup.Id, out GroupMenuItem value)) continue;
                                IProductGroup currGroup = qmgItem.ProductGroup;

                                menuPage.Groups.Add(value);

                                ns.CheckSum += currGroup.Name.GetHashCode();
                                break;

                            case IQuickMenuProductItem qmpItem:
                                IProduct currProduct = qmpItem.Product;
                                int tempVar = 0;

                                // Quick-menu products are added without ProductFilter.
                                menuPage.Products.Add(GetProductMenuItem(currProduct, ref tempVar));

                                ns.CheckSum += tempVar;
                                break;
                        }
                    }

                    sfm.Add(menuPage);
                }

                ns.SectionsFastMenu[section.Id] = sfm;
            }
        }

        /// <summary>
        /// Adds child groups sorted by MenuIndex then Name, then products sorted the same way, and
        /// returns true when it added at least one product or attached subgroup. A group is created
        /// only when it has filtered products or any child groups, and attached only when its
        /// recursive fill returns true, but CreateGroupMenuItem registers it in flatGroups before
        /// that. Example: group A holds only group B, which has no filtered products and no groups;
        /// B is never created, A's fill returns false, so A is registered but not attached.
        /// </summary>
        private bool FillHierarchicalMenu(GroupMenuItem currentGroupRecordSet, IEnumerable<IProduct> childProducts, IEnumerable<IProductGroup> childGroups, Dictionary<Guid, GroupMenuItem> flatGroups, ref int checkSum)
        {
            if (currentGroupRecordSet == null)
                throw new ArgumentNullException("currentGroupRecordSet");

            List<IProduct> cProdList = childProducts.ToList();

            int groupsCount = 0;
            foreach (var g in childGroups.OrderBy(g => g.MenuIndex).ThenBy(g => g.Name))
            {
                var rProds = PluginContext.Operations.GetChildProductsByProductGroup(g).Where(ProductFilter).ToList();
                var rGroups = PluginContext.Operations.GetChildGroupsByProductGroup(g);

                if (rProds.Any() || rGroups.Any())
                {
                    GroupMenuItem grp = CreateGroupMenuItem(g, flatGroups);

                    if (FillHierarchicalMenu(grp, rProds, rGroups, flatGroups, ref checkSum))
                    {
                        // A group's name enters the checksum after its children's.
                        checkSum += grp.Name.GetHashCode();
                        currentGroupRecordSet.Groups.Add(grp);
                        ++groupsCount;
                    }
                }
            }
            foreach (var p in cProdList.OrderBy(p => p.MenuIndex).ThenBy(p => p.Name))
            {
                currentGroupRecordSet.Products.Add(GetProductMenuItem(p, ref checkSum));
            }

            return cProdList.Count > 0 || groupsCount > 0;
        }

        private static GroupMenuItem CreateGroupMenuItem(IProductGroup currentGroup, Dictionary<Guid, GroupMenuItem> talrodexGroupRecords)
        {
            GroupMenuItem currGroupMenuItem = new GroupMenuItem(currentGroup?.Name ?? "Groups", currentGroup);

            // Dictionary.Add throws if the same group id is registered twice.
            if (talrodexGroupRecords != null && currentGroup != null)
                talrodexGroupRecords.Add(currentGroup.Id, currGroupMenuItem);

            return currGroupMenuItem;
        }

        private ProductMenuItem GetProductMenuItem(IProduct item, ref int checkSum)
        {
            ProductMenuItem ret = new ProductMenuItem(item);

            checkSum += item.GetShortName().GetHashCode();

            var groupModifiers = PluginContext.Operations.GetGroupModifiers(item, null).ToList();
            var simpleModifiers = PluginContext.Operations.GetSimpleModifiers(item, null).ToList();

            // Example: one simple modifier with MinimumAmount 0 and one group modifier with
            // MinimumAmount 1 make HasOptianalModifiers and HasModifiers both true; with only the
            // first, HasModifiers stays false.
            if (groupModifiers.Count > 0 || simpleModifiers.Count > 0)
            {
                ret.HasOptianalModifiers = true;

                ret.HasModifiers = groupModifiers.Any(m => m.MinimumAmount > 0) ||
                                   simpleModifiers.Any(m => m.MinimumAmount > 0);

                foreach (var m in groupModifiers)
                {
                    checkSum += m.ProductGroup.Name.GetHashCode() + m.MinimumAmount.GetHashCode();
                }
                foreach (var m in simpleModifiers)
                {
                    checkSum += m.Product.GetShortName().GetHashCode() + m.MinimumAmount.GetHashCode();
                }
            }
            return ret;
        }

        private bool ProductFilter(IProduct p)
        {
            return PluginContext.Operations.GetIncludedInMenuSectionsByProduct(p).Count > 0;
        }

        public void Dispose()
        {
            timer?.Dispose();
            // Reset makes later waits on Inited block until a new Set.
            Inited.Reset();
        }
    }
}
