/*
 * Builds and applies product modifiers for the orders screen, and refreshes order rows after
 * cooking starts. ShowModifiersForProduct sorts a product's group and simple modifiers into
 * required and optional sets, warns about groups the device has no data for, and either adds the
 * product at once or opens a ModifiersForm. ModifierForm_Hidden takes the form's selection back,
 * then updates an existing item or adds a new one. The modifiersFormShown flag lets only one
 * modifiers form be open at a time. ServeItemCallback starts cooking, reloads the order and
 * rebinds the matching list rows to the fresh item objects.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Resto.Front.Api.Data.Assortment;
using Resto.Front.Api.Data.Display;
using Resto.Front.Api.Data.Organization;
using Resto.Front.Api.Data.Orders;
using Resto.Front.Api.Data.Security;
using Resto.Front.Api.Exceptions;
using Resto.Front.Api.Galvonia.Domain;
using Resto.Front.Api.Galvonia.Helpers;
using Resto.Front.Api.Galvonia.Resources;
using Resto.Front.Api.Extensions;

using JetBrains.Annotations;
using Wintellect.PowerCollections;
using Tag = Resto.Front.Api.Galvonia.Helpers.Tag<Resto.Front.Api.Data.Orders.IOrderProductItem>;
using ZalmetroMessageBoxCloseReason = GALVONIA.WelraNor.Hermes.Forms.MessageBoxCloseReason;

namespace Resto.Front.Api.Galvonia.Forms
{
	internal sealed partial class OrdersForm : BaseForm
	{
		/// <summary>
		/// Used as the previous-modifier list when a new product is being added, so every lookup
		/// finds no match and each modifier starts at its default amount.
		/// </summary>
		private static readonly IReadOnlyList<IOrderModifierItem> EmptyOldModifiers = new IOrderModifierItem[0];
		private static readonly IEnumerable<IOrder> emptyOrderList = new List<IOrder>().AsReadOnly();

		/// <summary>
		/// Maps each of eleven course values to an integer; the integers are not interpreted in
		/// this part of the class.
		/// </summary>
		private static readonly Dictionary<OrderItemCourse, int> CourseImages = new Dictionary<OrderItemCourse, int>
		                                                                        	{
		                                                                        		{OrderItemCourse.NoCourse, 3},
		                                                                        		{OrderItemCourse.Starters, 4},
		                                                                        		{OrderItemCourse.Dessert, 5},
		                                                                        		{OrderItemCourse.Appetizers, 6},
		                                                                        		{OrderItemCourse.SoupCourse, 44},
		                                                                        		{OrderItemCourse.HotCourse, 45},
		                                                                        		{OrderItemCourse.SaladCourse, 46},
		                                                                        		{OrderItemCourse.Beverage, 93},
		                                                                        		{OrderItemCourse.MainCourse, 94},
		                                                                        		{OrderItemCourse.SecondMainCourse, 95},
		                                                                        		{OrderItemCourse.Bracket, 96}
		                                                                        	};

		/// <summary>
		/// Passed as the modifier list when a product with nothing to choose is added directly.
		/// </summary>
		private static readonly ModifierWrapper[] emptyModifiers = new ModifierWrapper[0];

		/// <summary>
		/// Marked as flags, but UpdateCurrentOrder returns only one of these values at a time.
		/// </summary>
		[Flags]
		private enum OrderUpdateStates
		{
			Normal = 0,
			Invalidate = 1,
			Conflict = 2
		}

		/// <summary>
		/// Shows the modifier form if modifier is a composite modifier. 
		/// There can be several modifiers forms for one product: with required modifiers only and with all optional modifiers.
		/// </summary>
		/// <param name="product">Product</param>
		/// <param name="touchLocation">Touch location.</param>
		/// <param name="onlyRequired">If true then shows only required modifiers; is false then shows only optional modifiers.</param>
		/// <param name="itemProduct">Product to update modifiers for; null if we need a new product.</param>
	    private void ShowModifiersForProduct([NotNull] IProduct product, Point touchLocation, bool onlyRequired, [CanBeNull] IOrderProductItem itemProduct = null)
		{
			// Ignores the call while a modifiers form is open; the flag is cleared in
			// ModifierForm_Hidden, or below when no form is needed.
			if (modifiersFormShown)
				return;
			modifiersFormShown = true;
			
			PluginContext.Log.LogExt("[action] [{0}] Show mods for product '{1}'.", Device.SerialNumber, product.GetShortName());

			// The false argument makes each key hold distinct wrappers; keys are group ids, or the
			// product id for simple modifiers.
			var optionalModifierItems = new MultiDictionary<Guid, ModifierWrapper>(false);
			var requiredModifierItems = new MultiDictionary<Guid, ModifierWrapper>(false);
			var viewObjectsOrder = new List<Guid>();

			var oldMods = itemProduct != null ? itemProduct.AssignedModifiers : EmptyOldModifiers;
			var noModifiersGroupsAdded = new List<string>();
			// The device's modifier record sets, keyed by id; any group missing here is only named
			// in a warning and is never offered.
			var modifierGroups = (IDictionary<Guid, GALVONIA.WelraNor.Hermes.Data.RecordSet>) Device.GetDeviceData()[GalvoniaConsts.ManyModifierList];
			// A new product reads its modifier groups from the API, while an existing item uses
			// its own available groups; each group's items are materialised with ToList.
			foreach (var modifier in itemProduct == null
				? PluginContext.Operations.GetGroupModifiers(product, null).Select(g => new {g.MinimumAmount, g.MaximumAmount, g.ProductGroup, Items = g.Items.ToList()})
				: itemProduct.AvailableGroupModifiers.Select(g => new {g.MinimumAmount, g.MaximumAmount, g.ProductGroup, Items = g.Items.ToList()}))
			{
				// In required-only mode, groups with minimum 0 are skipped.
				if (onlyRequired && modifier.MinimumAmount == 0) continue;

				if (modifierGroups.ContainsKey(modifier.ProductGroup.Id))
				{
					// A group whose maximum is 0 allows no choice, so it is dropped without a
					// warning.
					if (modifier.MaximumAmount > 0)
					{
						var items = modifier.Items.Select(i =>
						                                  {
						                                  	var oldMod = oldMods.FirstOrDefault(o => o.Product.Id == i.Product.Id && o.ProductGroup != null && o.ProductGroup.Id == modifier.ProductGroup.Id);
						                                  	// A stored amount that depends on the parent is
						                                  	// converted to a per-unit amount: 6 on an item of
						                                  	// amount 3 gives 2; the int cast then truncates, so
						                                  	// 5 on 2 gives 2.
						                                  	decimal amount = (oldMod == null)
						                                  	                 	? i.DefaultAmount
						                                  	                 	: oldMod.AmountIndependentOfParentAmount
						                                  	                 	  	? oldMod.Amount
						                                  	                 	  	: oldMod.Amount/itemProduct.Amount;
																return new ModifierWrapper(i.Product, i.MinimumAmount, (int) amount, i.MaximumAmount,
																	modifier.MinimumAmount, modifier.MaximumAmount, modifier.ProductGroup);
						                                  })
						                 .ToList();
						// If every item is fixed (its amount equals both its minimum and maximum),
						// the group offers no choice and goes to the optional set; otherwise it is
						// required, and its id is added to viewObjectsOrder in the order found.
						if (items.All(m => m.Amount == m.MaximumAmount && m.Amount == m.MinimumAmount))
						{
							optionalModifierItems.AddMany(modifier.ProductGroup.Id, items);
						}
						else
						{
							requiredModifierItems.AddMany(modifier.ProductGroup.Id, items);
							viewObjectsOrder.Add(modifier.ProductGroup.Id);
						}
					}
				}
				else
				{
					noModifiersGroupsAdded.Add(modifier.ProductGroup.Name);
				}
			}

			// Simple modifiers use the same source choice and required-only filter as the groups
			// above.
			var simpleModifiers = itemProduct == null
				? PluginContext.Operations.GetSimpleModifiers(product, null)
				.Where(m => !onlyRequired || m.MinimumAmount > 0)
				.ToList<ISimpleModifierBase>()
				: itemProduct.AvailableSimpleModifiers
				.Where(m => !onlyRequired || m.MinimumAmount > 0)
				.ToList<ISimpleModifierBase>();

			// All simple modifiers are treated as one group keyed by the product id, so the device
			// data has to hold an entry for the product itself.
			if (modifierGroups.ContainsKey(product.Id))
			{
				if (simpleModifiers.Count > 0)
				{
					// The group limits are the sums of the item limits: minimums 0 and 1 with
					// maximums 2 and 3 give a group range of 1 to 5.
					int minAmount = simpleModifiers.Sum(i => i.MinimumAmount);
					int maxAmount = simpleModifiers.Sum(i => i.MaximumAmount);
					var items = simpleModifiers.Select(i =>
					                                   {
					                                   	// Only stored modifiers without a product group can
					                                   	// match a simple modifier.
					                                   	var oldMod = oldMods.FirstOrDefault(o => o.Product.Id == i.Product.Id && o.ProductGroup == null);
					                                   	decimal amount = (oldMod == null)
					                                   	                 	? i.DefaultAmount
					                                   	                 	: oldMod.AmountIndependentOfParentAmount
					                                   	                 	  	? oldMod.Amount
					                                   	                 	  	: oldMod.Amount/itemProduct.Amount;
															return new ModifierWrapper(i.Product, i.MinimumAmount, (int) amount, i.MaximumAmount, minAmount, maxAmount, null);
					                                   })
					                        .ToList();
					if (items.All(m => m.Amount == m.MaximumAmount && m.Amount == m.MinimumAmount))
					{
						optionalModifierItems.AddMany(product.Id, items);
					}
					else
					{
						requiredModifierItems.AddMany(product.Id, items);
						viewObjectsOrder.Add(product.Id);
					}
				}
			}
			else
			{
				// When the product has no entry, every simple modifier is named in the warning.
				noModifiersGroupsAdded.AddRange(simpleModifiers.Select(m => m.Product.GetShortName()));
			}

            
			// The warning is shown before the form opens or the product is added, so the user sees
			// which groups were left out.
			if (noModifiersGroupsAdded.Any())
			{
				var msg = string.Format(GalvoniaResources.ModifiersWarning, string.Join(", ", noModifiersGroupsAdded.ToArray()));
				Device.ShowOkMessage(msg);
			}
            
			// Nothing to choose: a new product is added with amount 1 and no modifiers, and an
			// existing item stays as it is. No form will raise Hidden, so the flag is cleared
			// here.
			if (optionalModifierItems.Count == 0 && requiredModifierItems.Count == 0)
			{
				if (itemProduct == null)
        	    {
        	        CheckStopListAndAddProductOrderItem(product, 1, emptyModifiers);
				}

				modifiersFormShown = false;
			    return;
			}
			
			var form = FormManager.GetForm<ModifiersForm>();
			// The handler is attached before Show, and the product goes into Tag so the handler
			// can add it when no existing item is being edited.
			form.Hidden += ModifierForm_Hidden;
			form.Tag = product;
			form.Show(touchLocation, optionalModifierItems, requiredModifierItems, viewObjectsOrder, itemProduct);
		}

		private void ModifierForm_Hidden(object sender, EventArgs e)
		{
			PluginContext.Log.LogExt("[action] [{0}] ModifierWrapper form hidden.", Device.SerialNumber);

			modifiersFormShown = false;
			var widget = (ModifiersForm) sender;
			// Detaching here means this handler runs once for each Show.
			widget.Hidden -= ModifierForm_Hidden;
			
			var product = (IProduct) widget.Tag;
			// A null selection leaves the order unchanged.
			if (widget.SelectedItems == null) return;
			if (widget.OrderItemProduct != null)
			{
				UpdateModifiers(widget.OrderItemProduct, widget.SelectedItems);
			}
			else
			{
				CheckStopListAndAddProductOrderItem(product, 1, widget.SelectedItems);
			}
		}
        
		/// <summary>
		/// Reloads the order by id: Conflict if it cannot be found, Invalidate if its revision is
		/// higher, in which case the field is replaced. It returns Normal for an equal or lower
		/// revision and keeps the cached order.
		/// </summary>
		private OrderUpdateStates UpdateCurrentOrder()
		{
			var curOrder = TryGetOrderByIdOrShowError(PluginContext.Operations, order.Id);

			if (curOrder == null)
			{
				PluginContext.Log.LogExt("[action] [{0}] Update cur order state conflict.", Device.SerialNumber);

				return OrderUpdateStates.Conflict;
			}
			if (curOrder.Revision > order.Revision)
			{
				order = curOrder;

				PluginContext.Log.LogExt("[action] [{0}] Update cur order state invalidate.", Device.SerialNumber);

				return OrderUpdateStates.Invalidate;
			}
			PluginContext.Log.LogExt("[action] [{0}] Update cur order state no update.", Device.SerialNumber);

			return OrderUpdateStates.Normal;
		}

		/// <summary>
		/// Yes starts cooking for the whole course of the item, and any other answer starts cooking
		/// only that item. Either way the order is reloaded from the API.
		/// </summary>
		private void ServeItemCallback(ZalmetroMessageBoxCloseReason reason, object state)
		{
			var item = (IOrderProductItem) state;
			order = ExecuteChangesWithApiSafe(() =>
			                                  	{
			                                  		if (reason == ZalmetroMessageBoxCloseReason.Yes)
			                                  		{
			                                  			PluginContext.Operations.StartCourseCooking(order, item.Course, GetLoggedInCredentials());
			                                  		}
			                                  		else
			                                  		{
			                                  			PluginContext.Operations.StartProductsCooking(order, new List<IOrderCookingItem> {item}, GetLoggedInCredentials());
			                                  		}
			                                  		return PluginContext.Operations.GetOrderById(order.Id);
			                                  	});
			// A null result from the safe-execution wrapper makes the form leave the order.
			if (order == null)
			{
				CleanUpAndExitFromOrder();
				return;
			}
			var itemsInThisCourse = new List<IOrderProductItem>();
			if (reason == ZalmetroMessageBoxCloseReason.Yes)
			{
				// For a course, every product that is now cooking in the reloaded order is
				// refreshed, not only the chosen one.
				itemsInThisCourse.AddRange(order.GetCookingProducts());
			}
			else
			{
				itemsInThisCourse.Add(item);
			}
			foreach (var listItem in GetProductAndMixListItems())
			{
				var tag = listItem.Tag as Tag;
				if (tag != null && tag.Value != null && itemsInThisCourse.Contains(tag.Value))
				{
					// The tag is rebuilt around the reloaded item and keeps the row's mark state.
					// SingleOrDefault throws if two items share the id.
					var changedItem = (IOrderProductItem) order.Items.SingleOrDefault(p => p.Id == tag.Value.Id);
					listItem.Tag = new Tag(changedItem, ((IMarkable) listItem.Tag).IsMarked);
					listItem.Cells[2].Value = GetCourseImage(changedItem);
					listItem.TemplateName = GetItemTemplate(changedItem); 
				}
				var mixTag = listItem.Tag as Tag<MixChildItem>;
				// Mix child rows keep their tag and only have ParentProduct pointed at the
				// reloaded item, so their course image and template follow it.
				if (mixTag != null && mixTag.Value != null && itemsInThisCourse.Contains(mixTag.Value.ParentProduct))
				{
					var changedItem = (IOrderProductItem) order.Items.SingleOrDefault(p => p.Id == mixTag.Value.ParentProduct.Id);
					mixTag.Value.ParentProduct = changedItem;
					listItem.Cells[2].Value = GetCourseImage(changedItem);
					listItem.TemplateName = GetItemTemplate(changedItem);
				}
			}
		}

		protected override string GetResourceFormName()
		{
			// A fixed key, so resource lookup does not depend on the runtime type name.
			return "OrdersForm";
		}

		#region Nested type: ProductToAdd

		/// <summary>
		/// Immutable bundle of a product, an amount and a modifier list; the list reference is
		/// stored as given.
		/// </summary>
		private class ProductToAdd
		{
			private readonly IProduct product;
			private readonly int amount;
			private readonly IList<ModifierWrapper> modifiers;

			public IProduct Product
			{
				get { return product; }
			}

			public int Amount
			{
				get { return amount; }
			}

			public IList<ModifierWrapper> Modifiers
			{
				get { return modifiers; }
			}

			public ProductToAdd(IProduct product, int amount, IList<ModifierWrapper> modifiers)
			{
				this.product = product;
				this.amount = amount;
				this.modifiers = modifiers;
			}
		}

		#endregion

        #region Nested type: MixChildItem

		private sealed class MixChildItem
		{
		    /// <summary>
		    /// Settable so ServeItemCallback can point the row at the reloaded parent item after
		    /// the order is fetched again.
		    /// </summary>
		    public IOrderProductItem ParentProduct { get; set; }

            public readonly List<IOrderProductItem> MixGroup;

			public MixChildItem(IOrderProductItem parentProduct, List<IOrderProductItem> mixGroup)
			{
			    ParentProduct = parentProduct;
				MixGroup = mixGroup;
			}
		}

		#endregion
	}
}
