/*
 * Keeps the lines of the order being entered and its running Total, which is adjusted by price
 * deltas as lines are added, changed or removed. Selling goes through SellItem, SellNewItem,
 * EditBeforeSelling or SellPreviousOrderItem. In each, a line is built from the cached item and is
 * then merged into a matching line by raising its quantity, sent to editing, or added through
 * AddItem. AddItem sets the line's discount from the active order group of Parent, adds its price
 * to Total and subscribes to its ItemChanged, whose handler applies each old-to-new price change.
 * RemoveItem undoes both. The order's add, remove and change events all raise Changed.
 */
using System;
using System.Collections.Generic;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System.Linq;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public partial class PmOrderEntry
    {
        public partial class PmOrders
        {
            public partial class PmCurrentOrder : PmBase
            {
                /// <summary>
                /// ParentOrderEntry supplies the price dialog, the context for toasts and the
                /// per-item discount; Parent supplies the active order group whose discount the
                /// lines take.
                /// </summary>
                public PmOrderEntry ParentOrderEntry { get; private set; }
                public PmOrders Parent { get; private set; }

                /// <summary>
                /// Private; in this class it changes only through AddItem and RemoveItem, which
                /// keep Total and the per-item subscriptions in step with the list.
                /// </summary>
                private List<PmItem> Items { get; set; }

                public PmCurrentOrder(PmOrderEntry parentOrderEntry, PmOrders parent)
                {
                    ParentOrderEntry = parentOrderEntry;
                    Parent = parent;
                    Items = new List<PmItem>();
                    // The order's own add, remove and change events are chained to Changed;
                    // ItemQuantityChanged and BeforeItemRemove do not raise it.
                    ItemAdded += (s, i) => OnOrderChanged();
                    AfterItemRemove += (s, i) => OnOrderChanged();
                    ItemChanged += (s, i) => OnOrderChanged();
                }

                private void OnOrderChanged()
                {
                    Changed?.Invoke(this);
                }

                public event BeforeItemRemoveEventHandler BeforeItemRemove;
                public event AfterItemRemoveEventHandler AfterItemRemove;
                public event ItemAddedEventHandler ItemAdded;
                public event ItemChangedEventHandler ItemChanged;
                public event ItemQuantityChangedEventHandler ItemQuantityChanged;
                public event OrderChangedEventHandler Changed;

                /// <summary>
                /// Returns -1 when the item is not in this order; the list compares items with
                /// Equals.
                /// </summary>
                public int IndexOfItem(PmItem item)
                {
                    return Items.IndexOf(item);
                }

                public void SellNewItem(long itemId, decimal quantity)
                {
                    PmItem item = SetupPmItem(itemId, quantity);

                    // A line whose price must be entered asks ParentOrderEntry for the unit price
                    // dialog before modifiers are considered.
                    if (item.MandatoryPriceChange)
                        ParentOrderEntry.ShowEditUintPriceDialogRequested(item);

                    // With AlwaysShowModifiersSelection on, or when the item has required
                    // modifiers, the line goes to editing and is not added here; only the else
                    // branch puts it into Items.
                    if (Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration
                        .AlwaysShowModifiersSelection || item.Modifiers.HasRequiredModifiers)
                    {
                        item.EditBeforeAdding();
                    }
                    else
                    {
                        AddItem(item);
                    }
                }

                /// <summary>
                /// Always opens editing, with quantity 1, whatever the configuration or the item's
                /// modifiers say.
                /// </summary>
                public void EditBeforeSelling(long itemId)
                {
                    PmItem item = SetupPmItem(itemId, decimal.One);

                    if (item.MandatoryPriceChange)
                        ParentOrderEntry.ShowEditUintPriceDialogRequested(item);

                    item.EditBeforeAdding();
                }

                /// <summary>
                /// Builds a line that is not yet in Items: it is filled from the cached item keyed
                /// by itemId, then setting the quantity recalculates its prices.
                /// </summary>
                private PmItem SetupPmItem(long itemId, decimal quantity)
                {
                    PmItem item = new PmItem(ParentOrderEntry, this);
                    var artikl = Zaltario.Fly.Client.ServerWrapper.Cache.ClientCache.Default.Artikli[itemId];
                    item.InitializeFromItem(artikl);

                    item.SetQuantityCalcPricesAndNotifyChanges(quantity);

                    return item;
                }

                private bool CantBeSold(decimal totalItemPrice)
                {
                    if (totalItemPrice == 0)
                    {
                        PmApplication.Default.Toast(ParentOrderEntry.ContextProxy.Context, "Artikl sa cenom 0 ne moze da se prodaje", false);
                        return true;
                    }
                    return false;
                }

                /// <summary>
                /// A zero quantity is refused with a toast. Otherwise a plain matching line (see
                /// FindExistingEmptyItem) has the quantity added to it, so a negative quantity can
                /// lower it. Without such a line, only a positive quantity starts a new line
                /// through SellNewItem. Example: a plain line of 3 and quantity -1 becomes 2; with
                /// no plain line, -1 does nothing.
                /// </summary>
                public void SellItem(long itemId, decimal quantity)
                {
                    if(quantity == 0)
                    {
                        PmApplication.Default.Toast(ParentOrderEntry.ContextProxy.Context,
                            PmStrings.Default[StringId.QuantityCannotBeZero]);
                        return;
                    }

                    if (FindExistingEmptyItem(itemId, out PmItem item))
                    {//ako postoji stavka vec za ispostavu koja je prazna tj nema uopstene modifiere

                        var newQuantity = item.Quantity + quantity;
                        item.SetQuantityCalcPricesAndNotifyChanges(newQuantity);
                        return;
                    }
                    //ne postoji stavka prazna za ispostavu
                    if (quantity <= 0) return;
                    SellNewItem(itemId, quantity);
                }

                /// <summary>
                /// Copies a line from an earlier order and prices it from the cached item. It then
                /// raises the quantity of the first matching line (see InCurrentOrderExists) or
                /// adds the copy as a new line. Unlike SellNewItem, it opens no price dialog or
                /// modifier editing.
                /// </summary>
                public void SellPreviousOrderItem(PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem previousOrderItem)
                {
                    PmItem newItem = new PmItem(ParentOrderEntry, this);
                    newItem.InitializeFromPreviousOrderItem(previousOrderItem);
                    newItem.CalculatePrices(Zaltario.Fly.Client.ServerWrapper.Cache.ClientCache.Default.Artikli[previousOrderItem.ItemId]);

                    (bool itemAlreadyInOrder, PmItem item) = InCurrentOrderExists(newItem);

                    if (itemAlreadyInOrder)
                    {
                        item.SetQuantityCalcPricesAndNotifyChanges(item.Quantity + newItem.Quantity);
                    }
                    else
                    {
                        AddItem(newItem);
                    }
                }

                /// <summary>
                /// Returns the first line that agrees with searchItem on item id, gang, preparation
                /// note, discount override, hold state and selected modifiers, or (false, null)
                /// when none does.
                /// </summary>
                internal (bool inCurOrder, PmItem existentItem) InCurrentOrderExists(PmItem searchItem)
                {
                    foreach (var loopItem in Items)
                    {
                        if (itemsMatch(loopItem, searchItem))
                        {
                            return (true, loopItem);
                        }
                    }
                    return (false, null);

                    //methods
                    bool itemsMatch(PmItem loopItem, PmItem lookupItem)
                    {
                        return haveSameItemId(loopItem.ItemId, lookupItem.ItemId)
                                    && haveSameGangId(loopItem.GangId, lookupItem.GangId)
                                    && haveSamePreperationNote(loopItem.PreparationNote, lookupItem.PreparationNote)
                                    && haveSameManualDiscount(loopItem.DiscountOverride, lookupItem.DiscountOverride)
                                    && areOnHold(loopItem.IsOnHold, lookupItem.IsOnHold)
                                    && haveSameModifiers(loopItem.Modifiers, lookupItem.Modifiers);
                    }
                    bool haveSameItemId(long firstItemId, long secondItemId)
                    {
                        return firstItemId == secondItemId;
                    }

                    bool haveSameGangId(long? firstGangId, long? secondGangId)
                    {
                        return firstGangId == secondGangId;
                    }

                    // Null and empty notes count as the same; otherwise the notes must be equal by
                    // ordinal string comparison.
                    bool haveSamePreperationNote(string firstPrepartionNote, string secondPrepartionNote)
                    {
                        return (string.IsNullOrEmpty(firstPrepartionNote)
                             && string.IsNullOrEmpty(secondPrepartionNote))
                            || !string.IsNullOrEmpty(firstPrepartionNote) && firstPrepartionNote.Equals(secondPrepartionNote);
                    }

                    bool haveSameManualDiscount(decimal fistDiscount, decimal secondDiscount)
                    {
                        return fistDiscount == secondDiscount;
                    }

                    bool areOnHold(bool first, bool second)
                    {
                        return first == second;
                    }

                    // The counts must agree. Then every selected value of the first must have a
                    // value in the second that AreSelectedModifierValuesEqual accepts.
                    // GetSelectedModifierValues is called again for each comparison.
                    bool haveSameModifiers(PmModifiersSelection firstItemModifiers, PmModifiersSelection secondItemModifiers)
                    {
                        if (firstItemModifiers.GetSelectedModifierValues().Count() != secondItemModifiers.GetSelectedModifierValues().Count())
                            return false;

                        return firstItemModifiers.GetSelectedModifierValues().All(mod1 => secondItemModifiers.GetSelectedModifierValues().Any(mod2 => AreSelectedModifierValuesEqual(mod1, mod2)));
                    }
                }

                /// <summary>
                /// Finds a plain line for itemId that more quantity can be merged into. Such a line
                /// has no selected modifiers, no preparation note, a zero discount override, no
                /// unit price override, and the same gang as the cached item. Example: a line of
                /// the same item with a note is skipped, so the sale goes on to SellNewItem.
                /// </summary>
                private bool FindExistingEmptyItem(long itemId, out PmItem outItem)
                {
                    foreach (var item in Items)
                    {
                        if (itemValid(item))
                        {
                            outItem = item;
                            return true;
                        }
                    }
                    outItem = null;
                    return false;

                    //methods
                    bool itemValid(PmItem item)
                    {
                        return hasSameId(item.ItemId)
                            && hasNoSelectedModifiers(item.Modifiers)
                            && hasNoPreparationNote(item.PreparationNote)
                            && hasNoManualDiscount(item.DiscountOverride)
                            && hasSameGangAsCacheItem(item.GangId)
                            && hasNoUnitPriceOveride(item.UnitPriceOveride);
                    }

                    bool hasSameId(long id)
                    {
                        return id == itemId;
                    }

                    bool hasNoSelectedModifiers(PmModifiersSelection modifiers)
                    {
                        return !modifiers.HasValues;
                    }

                    bool hasNoPreparationNote(string preparationNote)
                    {
                        return string.IsNullOrEmpty(preparationNote);
                    }

                    bool hasNoManualDiscount(decimal discountValue)
                    {
                        return discountValue == 0;
                    }

                    // Compares with the gang the cache gives for itemId, not with another line;
                    // the cache is read once for each line checked.
                    bool hasSameGangAsCacheItem(long? gangId)
                    {
                        return Zaltario.Fly.Client.ServerWrapper.Cache.ClientCache.Default.Artikli[itemId].GangId == gangId;
                    }

                    bool hasNoUnitPriceOveride(decimal? unitPriceOveride)
                    {
                        return unitPriceOveride == null;
                    }
                }

                /// <summary>
                /// BeforeItemRemove fires while the item is still in Items, so handlers can still
                /// find its index. AfterItemRemove fires after Total, the group's discount flag and
                /// the subscription have been updated.
                /// </summary>
                public void RemoveItem(PmItem item)
                {
                    if (BeforeItemRemove != null)
                        BeforeItemRemove(this, item);
                    Items.Remove(item);
                    // Subtracts the line's full price, with service charge and tax, as
                    // GetItemPrice computes it from the line's current discounted price.
                    Total = Utils.GetRoundedDecimal(Total - GetItemPrice(item));
                    Parent.ActiveOrderGroup.RefreshHasDiscount();
                    item.ItemChanged -= item_OnItemChanged;

                    if (AfterItemRemove != null)
                        AfterItemRemove(this, item);
                }

                /// <summary>
                /// Uses the line's discounted price including modifiers and its tax rate.
                /// </summary>
                static decimal GetItemPrice(PmItem item)
                {
                    return GetItemPrice(item.TotalDiscountPriceWithModifiersPrice, item.TaxPercent);
                }

                /// <summary>
                /// The same for a line's price and its item's tax rate; an earlier order's line is
                /// totalled with it too.
                /// </summary>
                internal static decimal GetItemPrice(decimal price, decimal taxPercent)
                {
                    var itemBasePrice = price;
                    var itemServiceCharge = decimal.Zero;
                    if (Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.
                        ServiceChargeActive)
                    {
                        // The service charge is a percent of the price before tax; for example, a
                        // price of 100 at 10% gives 10.
                        itemServiceCharge = itemBasePrice * ((decimal)Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.ServiceChargePercent / 100m);
                    }
                    decimal itemPriceWithTax;
                    // There are three modes. If prices already include tax, only the charge is
                    // added. If tax is calculated first, it is rounded on its own and added.
                    // Otherwise the whole sum times one plus the rate is rounded once. With price
                    // 100, charge 10 and tax 20%, the results are 110, 110 + 22 = 132, and 132.
                    if (
                        Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.
                            PricesAreWithTax)
                    {
                        itemPriceWithTax = price + itemServiceCharge;
                    } else if (Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.
                            FirstCalculateTaxThenRest
                        )
                    {
                        itemPriceWithTax = price + itemServiceCharge + Utils.GetRoundedDecimal((price + itemServiceCharge) * (taxPercent / 100));
                    }
                    else
                    {
                        itemPriceWithTax = Utils.GetRoundedDecimal((price + itemServiceCharge) * (1 + (taxPercent / 100)));
                    }

                    return itemPriceWithTax;
                }

                /// <summary>
                /// Order matters. The line is in Items before SetDiscountForItem prices it, and
                /// CalculateTotal then adds the discounted price as a change from 0. The
                /// ItemChanged subscription comes after pricing, so a change raised while pricing
                /// is not counted a second time.
                /// </summary>
                private void AddItem(PmItem item)
                {
                    Items.Add(item);
                    SetDiscountForItem(item);
                    CalculateTotal(0, item.TotalDiscountPriceWithModifiersPrice, item.TaxPercent);
                    item.ItemChanged += item_OnItemChanged;
                    ItemAdded?.Invoke(this, item);
                }

                /// <summary>
                /// Removes from the end so each RemoveItem gets a valid index; every removal raises
                /// the remove events and lowers Total.
                /// </summary>
                internal void Clear()
                {
                    while (Items.Count > 0)
                    {
                        RemoveItem(Items[Items.Count - 1]);
                    }
                }

                /// <summary>
                /// Applies the price change to Total before raising ItemChanged, so listeners see
                /// the new Total; ItemQuantityChanged fires only when the quantity differs.
                /// </summary>
                void item_OnItemChanged(PmItem sender, decimal oldQuantity, decimal newQuantity, decimal oldTotalPrice, decimal newTotalPrice, decimal taxPercent)
                {
                    CalculateTotal(oldTotalPrice, newTotalPrice, taxPercent);
                    ItemChanged?.Invoke(this, sender);
                    if (oldQuantity != newQuantity)
                        ItemQuantityChanged?.Invoke(this, sender, oldQuantity, newQuantity);
                }

                /// <summary>
                /// Applies one line's price change to Total under the same three tax modes as
                /// GetItemPrice. The service charge is figured on the difference alone and added to
                /// the new price. Example with prices that include tax and a 10% charge: old 10 and
                /// new 30 give a charge of 2 and a new price of 32, and Total rises by 22.
                /// </summary>
                void CalculateTotal(decimal oldItemTotalPrice, decimal newItemTotalPrice, decimal taxPercent)
                {
                    decimal tmpTotal = Total;
                    var oldItemBasePrice = oldItemTotalPrice;
                    var newItemBasePrice = newItemTotalPrice;
                    var newItemServiceCharge = decimal.Zero;

                    if (Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.
                        ServiceChargeActive)
                    {
                        newItemServiceCharge = (newItemBasePrice - oldItemBasePrice) * ((decimal)Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.ServiceChargePercent / 100m);
                    }

                    newItemTotalPrice += newItemServiceCharge;

                    var taxPercentFraction = taxPercent / 100;
                    if (
                        Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.
                            PricesAreWithTax)
                    {
                        tmpTotal -= oldItemTotalPrice;
                        tmpTotal += newItemTotalPrice;
                    } else if (Zaltario.Fly.Client.ServerWrapper.Cache.ClientConfiguration.Default.Configuration.
                            FirstCalculateTaxThenRest
                        )
                    {
                        tmpTotal += newItemTotalPrice + Utils.GetRoundedDecimal(newItemTotalPrice * taxPercentFraction) - (oldItemTotalPrice + Utils.GetRoundedDecimal(oldItemTotalPrice * taxPercentFraction));
                    }
                    else
                    {
                        tmpTotal += Utils.GetRoundedDecimal(newItemTotalPrice * (1 + taxPercentFraction)) - Utils.GetRoundedDecimal(oldItemTotalPrice * (1 + taxPercentFraction));
                    }


                    // Rounded once more; the active group's discount flag is then refreshed
                    // through Parent.
                    Total = Utils.GetRoundedDecimal(tmpTotal);
                    Parent.ActiveOrderGroup.RefreshHasDiscount();
                }

                decimal _Total;

                /// <summary>
                /// The setter raises PropertyChanged only when the value actually differs.
                /// </summary>
                public decimal Total
                {
                    get => _Total;
                    set
                    {
                        if (_Total != value)
                        {
                            _Total = value;
                            NotifyPropertyChanged(nameof(Total));
                        }
                    }
                }

                public int ItemCount => Items.Count;

                /// <summary>
                /// An index outside 0 to ItemCount - 1 throws ArgumentOutOfRangeException from the
                /// list.
                /// </summary>
                public PmItem GetItemAt(int index)
                {
                    return Items[index];
                }

                /// <summary>
                /// Passing true makes SetDiscountForItem price lines with
                /// CalculatePricesSetUnitPrice; RefreshItems without it uses CalculatePrices.
                /// </summary>
                internal void RefreshItemsForActiveGroup()
                {
                    RefreshItems(true);
                }

                internal void RefreshItems()
                {
                    RefreshItems(false);
                }


                /// <summary>
                /// Totals every line again from the start, each with its service charge and tax as
                /// CalculateTotal adds them.
                /// </summary>
                private void RefreshItems(bool fromActiveGroupProp = false)
                {
                    // Total is replaced, not adjusted: ItemChanged is raised for each line once
                    // its discount and prices are recomputed, but Total is set only after the
                    // loop.
                    decimal itemTotalPriceWithoutServiceCharge = new decimal();
                    for (int i = 0; i < Items.Count; i++)
                    {
                        PmItem item = GetItemAt(i);
                        SetDiscountForItem(item, fromActiveGroupProp);
                        // GetItemPrice includes the service charge and tax of each line.
                        itemTotalPriceWithoutServiceCharge += GetItemPrice(item);
                        ItemChanged?.Invoke(this, item);
                    }

                    Total = Utils.GetRoundedDecimal(itemTotalPriceWithoutServiceCharge);
                }

                /// <summary>
                /// Discount precedence: a nonzero DiscountOverride on the line wins, then a nonzero
                /// discount of Parent's active group, then what ParentOrderEntry gives for the
                /// cached item. Example: override 0 and group discount 10 gives 10.
                /// </summary>
                private void SetDiscountForItem(PmItem pmItem, bool calcPricesAndSetItem = false)
                {
                    var artikl = Zaltario.Fly.Client.ServerWrapper.Cache.ClientCache.Default.Artikli[pmItem.ItemId];
                    if (pmItem.DiscountOverride != decimal.Zero)
                    {
                        pmItem.Discount = pmItem.DiscountOverride;
                    }
                    else
                    {
                        if (Parent.ActiveOrderGroup.Discount != decimal.Zero)
                        {
                            pmItem.Discount = Parent.ActiveOrderGroup.Discount;
                        }

                        if (Parent.ActiveOrderGroup.Discount == decimal.Zero &&
                            pmItem.DiscountOverride == decimal.Zero)
                        {
                            pmItem.Discount = ParentOrderEntry.GetDiscountPercentForItem(artikl);
                        }
                    }


                    (calcPricesAndSetItem ? (Action<Zaltario.Fly.Server.Interface.Types.Item>)(i => { pmItem.CalculatePricesSetUnitPrice(i); }) : (i => { pmItem.CalculatePrices(i); })).Invoke(artikl);
                    // The prices have just been recomputed with the chosen method; the active
                    // group's discount text is then refreshed.
                    Parent.ActiveOrderGroup.RefreshDiscountText();
                }
            }
        }
    }
}
