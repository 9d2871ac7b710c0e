/*
 * Handles the menu and order actions of the order form: editing modifiers, switching menu tabs,
 * moving to the next course and printing items. Each action that changes the order follows the
 * same path. It refreshes the form's order with UpdateCurrentOrder and leaves the order on a
 * conflict. It then runs the API calls inside ExecuteChangesWithApiSafe and reloads the order by
 * id. A null result makes the form exit the order; otherwise the view is invalidated or patched.
 * The shared `order` field is replaced by each reloaded order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Galvonia.Helpers;
using GALVONIA.WelraNor.Hermes.Data;
using GALVONIA.WelraNor.Hermes.Forms;

namespace Resto.Front.Api.Galvonia.Forms
{
  internal sealed partial class OrdersForm : BaseForm
  {
    /// <summary>
    /// Compares the modifiers now on the product with the wanted list, matching them by product.
    /// For example, old {A×1, B×2} and wanted {B×3, C×1} give delete A, add C, and change B to 3.
    /// </summary>
    private void UpdateModifiers(IOrderProductItem product, IList<ModifierWrapper> modifiers)
    {
      // Orders in bill status are not edited, so the request is only logged.
      if (order?.Status == OrderStatus.Bill)
      {
        PluginContext.Log.LogExt("[action] [{0}] Can't change modifiers in bill order.", Device.SerialNumber);
        return;
      }

      PluginContext.Log.LogExt("[action] [{0}] Changing mods '{1}'.", Device.SerialNumber, product.Product.GetShortName());

      // ensure that form model is up to date
      var orderState = UpdateCurrentOrder();
      if (orderState == OrderUpdateStates.Conflict)
      {
        CleanUpAndExitFromOrder();
        return;
      }

      var session = PluginContext.Operations.CreateEditSession();

      // The product is looked up again by Id in the refreshed order. If it is gone or no longer
      // active, the form leaves the order instead of editing a stale item.
      var editableProduct = order.Items.SingleOrDefault(p => p.Id == product.Id) as IOrderProductItem;
      if (editableProduct == null || editableProduct.Status != OrderItemStatus.Active)
      {
        CleanUpAndExitFromOrder();
        return;
      }

      var oldMods = editableProduct.AssignedModifiers;

      var delMods = oldMods.Select(oldMod => new
      {
        oldMod,
        currentMod = modifiers.FirstOrDefault(m => m.Product.Equals(oldMod.Product))
      })
        .Where(e => e.currentMod == null)
        .Select(e => e.oldMod)
        .ToList();

      var newMods = modifiers.Select(currentMod => new
      {
        currentMod,
        oldMod = oldMods.FirstOrDefault(m => m.Product.Equals(currentMod.Product))
      })
        .Where(e => e.oldMod == null)
        .Select(e => e.currentMod)
        .ToList();

      var modif = new Dictionary<IOrderModifierItem, int>();

      foreach (var oldMod in oldMods)
      {
        var currentMod = modifiers.FirstOrDefault(m => m.Product.Equals(oldMod.Product));
        // The wanted amount is converted to decimal to compare it with the item's amount. Only
        // modifiers whose amount differs are queued.
        if (currentMod != null && (decimal) currentMod.Amount != oldMod.Amount)
          modif.Add(oldMod, currentMod.Amount);
      }

      // With nothing to delete, add or change, the session is never submitted.
      if (!delMods.Any() && !newMods.Any() && !modif.Any())
        return;

      // Deletions, additions and amount changes are all queued on the one session and submitted
      // together below.
      foreach (var oldMod in delMods)
      {
        PluginContext.Log.LogExt("[action] [{0}] Deleting modifier '{1}'.", Device.SerialNumber, oldMod.Product.GetShortName());
        session.DeleteOrderModifierItem(order, editableProduct, oldMod);
      }

      foreach (var mod in newMods)
      {
        PluginContext.Log.LogExt("[action] [{0}] Adding modifier '{1}'.", Device.SerialNumber, mod.Product.GetShortName());
        session.AddOrderModifierItem(mod.Amount, mod.Product, mod.ProductGroup, order, editableProduct);
      }

      foreach (var mod in modif)
      {
        PluginContext.Log.LogExt("[action] [{0}] Changing amount modifier '{1}'.", Device.SerialNumber, mod.Key.Product.GetShortName());
        session.ChangeOrderModifierItemAmount(mod.Value, order, editableProduct, mod.Key);
      }

      order = ExecuteChangesWithApiSafe(
        () =>
        {
          PluginContext.Operations.SubmitChanges(session, GetLoggedInCredentials());

          // ensure that form model is up to date
          return PluginContext.Operations.GetOrderById(order.Id);
        }
      );

      // A null reload result means the order can't be shown any more, so the form leaves it.
      if (order == null)
      {
        CleanUpAndExitFromOrder();
        return;
      }

      InvalidateOrder();

      PluginContext.Log.LogExt("[action] [{0}] Modifiers edited  '{1}'.", Device.SerialNumber, product.Product.GetShortName());
    }

    /// <summary>
    /// Copies the selected tab's caption onto the hierarchy button before rebuilding the menu list.
    /// </summary>
    private void TabItems_TabSelected(object sender, EventArgs e)
    {
      btnMenuByHierarchy.Text = tabItems.Pages[tabItems.SelectedIndex].Text;

      PluginContext.Log.LogExt("[action] [{0}] Select tab '{1}'.", Device.SerialNumber, tabItems.Pages[tabItems.SelectedIndex].Text);

      RefillMenuPage();
    }

    private void RefillMenuPage()
    {
      PluginContext.Log.LogExt("[action] [{0}] Refill menu. Select tab index '{1}', is quick menu '{2}'.", Device.SerialNumber, tabItems.SelectedIndex, quickMenu != null);

      // Tab indexes 0 to 2 map to quick-menu pages in reverse: index 0 shows quickMenu[2] and
      // index 2 shows quickMenu[0]. Any index above 2 shows the root group list. With no quick
      // menu and an index of 2 or less, the list is left as it is.
      const int visiblePages = 2;

      if (tabItems.SelectedIndex > visiblePages)
        FillItemGroupsRootList();
      else
        if (quickMenu != null)
          FillItemGroupsWithItems(quickMenu[visiblePages - tabItems.SelectedIndex]);
    }

    private void FillItemGroupsRootList()
    {
      // The "ROOT_LIST" tag marks the list as showing root groups, and FillItemGroupsWithItems
      // resets it to null.
      lstMenu.Tag = "ROOT_LIST";
      lstMenu.Group.Clear();
      lstMenu.Group.Append(Device.GetRecordSets()["Groups"]);
    }

    private void FillItemGroupsWithItems(RecordSet recordSet, bool home)
    {
      // Needs a non-empty record set. When the first record is tagged as an upper folder, its Home
      // flag is set before the set is shown.
      if (recordSet.First().Tag is UpperFolderRecordSet upperFolder)
        upperFolder.Home = home;

      FillItemGroupsWithItems(recordSet);
    }

    private void FillItemGroupsWithItems(RecordSet set)
    {
      lstMenu.Tag = null;
      lstMenu.Group.Clear();
      lstMenu.Group.Append(set);
    }

    /// <summary>
    /// If there are unprinted products, they are printed. Otherwise cooking starts for the lowest
    /// course among printed products that are not cooking yet.
    /// </summary>
    private void BtnNextCourse_Click(object sender, EventArgs<List<ListItem>> eventArgs)
    {
      PluginContext.Log.LogExt("[action] [{0}] Next course click.", Device.SerialNumber);

      if (order.Status == OrderStatus.Bill)
        return;

      var itemsToPrint = order.GetNotPrintedProducts();
      var deferredPrintedItems = order.GetPrintedNotCookingProducts();

      if (itemsToPrint.Count == 0 && deferredPrintedItems.Count == 0)
        return;

      // For example, courses {3, 1, 3} give minCourse 1. Both item lists come from the order as it
      // was before the refresh below.
      var minCourse = deferredPrintedItems.Select(i => i.Course).Distinct().OrderBy(i => i).FirstOrDefault();

      try
      {
        var orderState = UpdateCurrentOrder();
        if (orderState == OrderUpdateStates.Conflict)
        {
          CleanUpAndExitFromOrder();
          return;
        }

        order = ExecuteChangesWithApiSafe(
          () =>
          {
            if (itemsToPrint.Count > 0)
              PluginContext.Operations.PrintOrderItems(order, itemsToPrint.ToList(), GetLoggedInCredentials());
            else if ((int) minCourse >= 0)
              PluginContext.Operations.StartCourseCooking(order, minCourse, GetLoggedInCredentials());
            return PluginContext.Operations.GetOrderById(order.Id);
          }
        );

        if (order == null)
        {
          CleanUpAndExitFromOrder();
          return;
        }

        // When the refresh asks for invalidation, the whole view is redrawn instead of patching
        // single rows.
        if (orderState == OrderUpdateStates.Invalidate)
        {
          InvalidateOrder();
          return;
        }

        // Patches only the rows whose products were printed or started. Each gets a tag with the
        // reloaded item that keeps its mark, plus a new course image in cell 2 and a new template.
        // A mix child row is updated only when its parent was in the deferred list.
        foreach (var item in GetProductAndMixListItems())
        {
          var tag = item.Tag as Tag<IOrderProductItem>;
          if (tag?.Value != null)
            if (deferredPrintedItems.Contains(tag.Value) || itemsToPrint.Contains(tag.Value))
            {
              var updatedItem = order.Items.SingleOrDefault(p => p.Id == tag.Value.Id) as IOrderProductItem;
              item.Tag = new Tag<IOrderProductItem>(updatedItem, ((IMarkable) item.Tag).IsMarked);
              item.Cells[2].Value = GetCourseImage(updatedItem);
              item.TemplateName = GetItemTemplate(updatedItem);
            }

          var mixTag = item.Tag as Tag<MixChildItem>;
          if (mixTag?.Value != null)
          {
            if (deferredPrintedItems.Contains(mixTag.Value.ParentProduct))
            {
              var updatedItem = order.Items.SingleOrDefault(p => p.Id == mixTag.Value.ParentProduct.Id) as IOrderProductItem;
              mixTag.Value.ParentProduct = updatedItem;
              item.Cells[2].Value = GetCourseImage(updatedItem);
              item.TemplateName = GetItemTemplate(updatedItem);
            }
          }
        }
      }
      catch (Exception ex)
      {
        PluginContext.Log.Error("GALVONIA: Next course exception", ex);
      }
    }

    /// <summary>
    /// Flattens the child rows of every group in the order list.
    /// </summary>
    private IEnumerable<ListItem> GetProductAndMixListItems()
    {
      return lstOrders.Group.SelectMany(i => i.ChildGroup);
    }

    private void BtnPrint_Click(object sender, EventArgs e)
    {
      // The disabled check stops a second click while a print is running. The button stays
      // disabled until printing ends.
      if (!btnPrint.Enabled)
        return;

      PluginContext.Log.LogExt("[action] [{0}] Print items.", Device.SerialNumber);
      btnPrint.Enabled = false;

      var selectedItems = GetSelectedOrderItems().Select(i => i.Tag).OfType<Tag<IOrderProductItem>>().Where(t => t.Value != null).Select(t => t.Value).ToList();
      // For each selected product that FindMixListItem links to a mix row, all products of that
      // row's MixGroup are added. The selected products follow, and duplicates are removed.
      var items = selectedItems
        .Select(FindMixListItem)
        .Where(i => i != null)
        .Select(t => t.Tag)
        .Cast<Tag<MixChildItem>>()
        .SelectMany(t => t.Value.MixGroup)
        .Concat(selectedItems)
        .Distinct()
        .ToList();

      bool stayInOrder = true;

      // With nothing selected, all unprinted products are printed and the form leaves the order
      // afterwards.
      if (items.Count == 0)
      {
        stayInOrder = false;
        items.AddRange(order?.GetNotPrintedProducts());
      }

      PluginContext.Log.LogExt("[action] [{0}] Stay in order after print '{1}'.", Device.SerialNumber, stayInOrder);

      var orderState = UpdateCurrentOrder();
      if (orderState == OrderUpdateStates.Conflict)
      {
        CleanUpAndExitFromOrder();
        return;
      }

      if (items.Count > 0)
      {
        order = ExecuteChangesWithApiSafe(
          () =>
          {
            PluginContext.Operations.PrintOrderItems(order, items, GetLoggedInCredentials());
            // When the form is going to leave the order, no reload is done, and the null result
            // leads to exit below.
            if (!stayInOrder)
              return null;

            // ensure that form model is up to date
            return PluginContext.Operations.GetOrderById(order.Id);
          }
        );
      }

      // Staying in the order redraws it and re-enables Print only while unprinted products remain.
      if (stayInOrder && order != null)
      {
        InvalidateOrder();
        btnPrint.Enabled = order.GetNotPrintedProducts().Count > 0;
      }
      else
        CleanUpAndExitFromOrder();

      PluginContext.Log.LogExt("[action] [{0}] Printing complete'.", Device.SerialNumber);
    }
  }
}
