/*
 * Turns the nomenclature sets (tables grouped by section, flat products, modifier groups, a
 * hierarchical menu and per-section quick menus) into device record sets and publishes them in the
 * device's data. SetRecordSets is the entry point: it builds a helper, runs the build steps in a
 * fixed order, then stores the collected name-to-record-set dictionary under "RecordSets". Every
 * step shares the currentId counter, so each record set gets a new id in build order. Every step
 * also shares recordSetsForDevice, whose Add rejects a repeated name. BuildMenu must finish its
 * tree walk before BuildQuickMenu, because quick-menu groups link to record sets collected during
 * that walk.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GALVONIA.WelraNor.Hermes;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Resources;
using Resto.Front.Api.Data.Organization.Sections;

namespace Resto.Front.Api.Galvonia.Helpers.Nomenclature
{
    /// <summary>
    /// Helper class for convert nomenclature conataining DOM and braratro-types into 
    /// data-contained interpretable by Galvonia module's record sets and devices
    /// </summary>
    internal sealed class DeviceRecordSetsHelper
    {
        private readonly IHermesDevice device;
        private readonly NomenclatureSets nomenclatureSets;

        /// <summary>
        /// Id for the next RecordSet, post-incremented at each creation, so ids run 0, 1, 2 and
        /// onward across all build steps.
        /// </summary>
        private int currentId;

        /// <summary>
        /// Product group id to that group's record set in the full menu. It stays null until
        /// BuildMenu, is filled by FillMenuTree and is read by BuildQuickMenu.
        /// </summary>
        private Dictionary<Guid, RecordSet> flatGroupsRecordSet;

        /// <summary>
        /// Every record set built, keyed by name. Dictionary.Add throws ArgumentException on a
        /// duplicate key, so names must be unique across all build steps.
        /// </summary>
        private readonly Dictionary<string, RecordSet> recordSetsForDevice;

        /// <summary>
        /// Record definitions looked up once by key from the device resources and reused for every
        /// record of that kind.
        /// </summary>
        private readonly RecordDefinition defMods;
        private readonly RecordDefinition defProds;
        private readonly RecordDefinition defItems;

        /// <summary>
        /// One image shared by every group record in both the full menu and the quick menus.
        /// </summary>
        private readonly Image groupImage;

        /// <summary>
        /// Convert nomenclatures sets and sets it in HermesDevice instance with
        /// </summary>
        /// <param name="device">Target device</param>
        /// <param name="nomenclatureSets">Source nomenclatures sets</param>
        public static void SetRecordSets(IHermesDevice device, NomenclatureSets nomenclatureSets)
        {
            // The order matters: BuildMenu fills flatGroupsRecordSet before its own BuildQuickMenu
            // call reads it.
            var helper = new DeviceRecordSetsHelper(device, nomenclatureSets);
            helper.BuildTables();
            helper.BuildFlatModifiersAndProducts();
            helper.BuildGroupModifiersList();
            helper.BuildMenu();
            // Assigned only after all steps succeed; an exception in any step leaves this key
            // untouched.
            device.GetDeviceData()["RecordSets"] = helper.recordSetsForDevice;
        }

        private DeviceRecordSetsHelper(IHermesDevice device, NomenclatureSets nomenclatureSets)
        {
            this.device = device;
            this.nomenclatureSets = nomenclatureSets;
            recordSetsForDevice = new Dictionary<string, RecordSet>();

            defMods = device.Resources.RecordDefinitions["MODIFIERS"];
            defProds = device.Resources.RecordDefinitions["PRODUCTS"];
            defItems = device.Resources.RecordDefinitions["ITEMS"];

            groupImage = device.Resources.Images[32]; //Папка
        }

        /// <summary>
        /// Builds one record set per restaurant section. Each table becomes a record with the image
        /// in cell 0 and the table number as text in cell 1, wrapped in Tag&lt;ITable&gt; so it can
        /// be marked.
        /// </summary>
        private void BuildTables()
        {
            RecordDefinition defTables = device.Resources.RecordDefinitions["TABLES"];
            Image img = device.Resources.Images[92]; //Стол
            foreach (KeyValuePair<IRestaurantSection, List<ITable>> section in nomenclatureSets.Tables)
            {
                // The set name and its dictionary key are the same string, so two sections with
                // the same id would throw at Add.
                var newRec = new RecordSet(currentId++, defTables, string.Format("SectionTables_{0}", section.Key.Id));
                foreach (ITable item in section.Value)
                {
                    var rec = new Record(defTables);
                    rec.Cells[1].Value = item.Number.ToString();
                    rec.Cells[0].Value = img;
                    rec.Tag = new Tag<ITable>(item);
                    newRec.Add(rec);
                }

                recordSetsForDevice.Add(string.Format("SectionTables_{0}", section.Key.Id), newRec);
            }
        }

        private void BuildFlatModifiersAndProducts()
        {
            // All flat products go into one record set. Each record holds only the short name and
            // uses the "Default" template.
            var prodsSet = new RecordSet(currentId++, defProds, "braratroProductsList");
            foreach (var item in nomenclatureSets.FlatProducts)
            {
                var rec = new Record(defProds);
                rec.Cells[0].Value = item.GetShortName();
                rec.Tag = new Tag<Resto.Front.Api.Data.Assortment.IProduct>(item);
                rec.TemplateName = "Default";
                prodsSet.Add(rec);
            }

            recordSetsForDevice.Add("braratroProductsList", prodsSet);
        }

        /// <summary>
        /// Set device data "braratroManyModifierList"
        /// </summary>
        private void BuildGroupModifiersList()
        {
            // Map from modifier group id to its record set, stored as "braratroManyModifierList".
            // Each set is also registered by name among the device record sets.
            var modifiers = new Dictionary<Guid,RecordSet>();

            foreach (KeyValuePair<Guid, List<Resto.Front.Api.Data.Assortment.IProduct>> group in nomenclatureSets.ModifiersList)
            {
                // Empty groups are skipped, so they appear in neither this map nor the device
                // record sets.
                if (group.Value.Count == 0)
                {
                    continue;
                }

                // Name is "MOD_" followed by the Guid in its default string form.
                var grRecSet = new RecordSet(currentId++, defMods, "MOD_" + group.Key);
                recordSetsForDevice.Add(grRecSet.Name, grRecSet);
                foreach (Resto.Front.Api.Data.Assortment.IProduct item in group.Value)
                {
                    Record rec = BuildModifierRecord(item);
                    grRecSet.Add(rec);
                }
                modifiers[group.Key] = grRecSet;
            }
            
            device.GetDeviceData()["braratroManyModifierList"] = modifiers;
        }

        private Record BuildModifierRecord(Resto.Front.Api.Data.Assortment.IProduct item)
        {
            // Four-cell modifier row: an empty cell, a fixed dash, the formatted short name and a
            // fixed plus sign, tagged with Tag<IProduct> so it can be marked.
            var rec = new Record(defMods);
            rec.Cells[0].Value = "";
            rec.Cells[1].Value = " —";
            rec.Cells[2].Value = GalvoniaMessagesHelper.SplitStringWithTrimmingSize(item.GetShortName(), 24, 2, Environment.NewLine);
            rec.Cells[3].Value = "  +";
            rec.Tag = new Tag<Resto.Front.Api.Data.Assortment.IProduct>(item);
            return rec;
        }

        private void BuildMenu()
        {
            // The root record set has no parent, so it gets no "..." entry. The group record
            // returned for the root is not used.
            Pair<RecordSet, Record> root = CreateGroupRecordSet(null, nomenclatureSets.HierarchicalMenu);
            flatGroupsRecordSet = new Dictionary<Guid, RecordSet>();

            FillMenuTree(nomenclatureSets.HierarchicalMenu, root.First);

            device.GetDeviceData()["TableFastMenu"] = BuildQuickMenu();
        }

        /// <summary>
        /// Depth-first walk. Each subgroup's record is added to the parent before recursing, and
        /// products come after all subgroups, so a set lists "..." (except the root), then
        /// subgroups, then products.
        /// </summary>
        private void FillMenuTree(GroupMenuItem currenNode, RecordSet parentGroup)
        {
            foreach (GroupMenuItem item in currenNode.Groups)
            {
                Pair<RecordSet, Record> node = CreateGroupRecordSet(parentGroup, item);
                parentGroup.Add(node.Second);
                if (item.Group != null)
                {
                    // Only items with a real product group are indexed here, so only they can be
                    // reached from the quick menu. A repeated group id throws.
                    flatGroupsRecordSet.Add(item.Group.Id, node.First);
                }

                FillMenuTree(item, node.First);
            }

            foreach (Record prod in currenNode.Products.Select(CreateProductRecord))
            {
                parentGroup.Add(prod);
            }
        }

        private Record CreateProductRecord(ProductMenuItem item)
        {
            var prec = new Record(defItems);
            prec.Cells[1].Value = item.Product.GetShortName();
            // The tag is the product itself rather than a Tag wrapper.
            prec.Tag = item.Product;
            if (item.HasModifiers)
            {
                prec.TemplateName = "Modifier";
            }

            // When both flags are set, "OptionalModifier" wins because it is assigned last. With
            // neither flag, no template is set.
            if (item.HasOptianalModifiers)
            {
                prec.TemplateName = "OptionalModifier";
            }

            return prec;
        }

        private Pair<RecordSet, Record> CreateGroupRecordSet(RecordSet parentGroup, GroupMenuItem currentGroup)
        {
            // The record set takes its id before currentId is incremented.
            var record = new RecordSet(currentId++, defItems, currentGroup.Name);
            if (parentGroup != null)
            {
                var upRec = new Record(defItems);
                upRec.Cells[1].Value = "...";
                // The "..." record points back to the parent record set for upward navigation.
                upRec.Tag = new UpperFolderRecordSet(parentGroup);
                record.Add(upRec);
            }

            // For a real group, the key adds the already-incremented counter. For example,
            // "Drinks" built when currentId was 5 gets id 5 and key "Drinks6". A null-group node
            // keys on its bare name.
            string recName = string.Format("{0}{1}", currentGroup.Name, currentGroup.Group == null ? string.Empty : currentId.ToString());
            recordSetsForDevice.Add(recName, record);

            var groupRecord = new Record(defItems);
            groupRecord.Cells[0].Value = groupImage;
            groupRecord.Cells[1].Value = currentGroup.Name.ToUpper();
            // The group record's tag is the child record set it opens.
            groupRecord.Tag = record;
            groupRecord.TemplateName = "Group";
            return new Pair<RecordSet, Record>(record, groupRecord);
        }

        /// <summary>
        /// Builds, for each section id, a list of record sets, one per quick-menu group, in source
        /// order. The result is stored as "TableFastMenu".
        /// </summary>
        private IDictionary<Guid, IList<RecordSet>> BuildQuickMenu()
        {
            var sectionsQuickRecordSets = new Dictionary<Guid, IList<RecordSet>>();
            foreach (KeyValuePair<Guid, IList<GroupMenuItem>> item in nomenclatureSets.SectionsFastMenu)
            {
                var groupsRecordSets = new List<RecordSet>();
                foreach (GroupMenuItem groupItem in item.Value)
                {
                    // Name is the section Guid text followed by the group name, concatenated
                    // directly with no separator.
                    var rsGroup = new RecordSet(currentId++, defItems, item.Key + groupItem.Name);
                    recordSetsForDevice.Add(rsGroup.Name, rsGroup);
                    foreach (GroupMenuItem child in groupItem.Groups)
                    {
                        // Child groups with no product group, or not found in the full menu, are
                        // silently dropped.
                        if (child.Group != null && flatGroupsRecordSet.ContainsKey(child.Group.Id))
                        {
                            Resto.Front.Api.Data.Assortment.IProductGroup group = child.Group;
                            var upRec = new Record(defItems);
                            upRec.Cells[0].Value = groupImage;
                            upRec.Cells[1].Value = group.Name.ToUpper();
                            upRec.TemplateName = "Group";
                            // Wraps the existing full-menu record set instead of copying it, so
                            // navigation continues into the main tree.
                            upRec.Tag = new QuickMenuRecordSet(flatGroupsRecordSet[group.Id]);
                            rsGroup.Add(upRec);
                        }
                    }
                    foreach (var product in groupItem.Products)
                    {
                        rsGroup.Add(CreateProductRecord(product));
                    }
                    groupsRecordSets.Add(rsGroup);
                }
                sectionsQuickRecordSets[item.Key] = groupsRecordSets;
            }

            return sectionsQuickRecordSets;
        }
    }
}
