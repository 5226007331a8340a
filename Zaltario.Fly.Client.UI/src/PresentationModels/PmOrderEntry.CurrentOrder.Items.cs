/*
 * Manages the lines of the current order: it assigns gangs by the Order values in the cached gang
 * table, clears unit-price overrides, and defines the PmItem line model. A PmItem is initialized
 * once, either from a cached Item or from a previous order item. It is then edited through dialogs
 * on ParentOrderEntry, and the dialogs' confirm callbacks run ApplyChanges. Every price
 * recalculation goes through _CalculatePrices, which asks ParentOrderEntry for unit and discounted
 * prices and stores the resulting totals on the item. Quantity and price changes raise the item's
 * ItemChanged with old and new quantity and discounted total, while gang changes raise the parent
 * order's ItemChanged instead.
 */
using System;
using System.Linq;
using Zaltario.Fly.Server.Interface.Types;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmOrders;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmOrders.PmOrderGroup.PmPreviousOrder;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public partial class PmOrderEntry
    {
        public partial class PmOrders
        {

            public partial class PmCurrentOrder
            {
                /// <summary>
                /// Returns the gang Order that follows the highest Order used by any item, stepping
                /// through cached gangs sorted by Order. Example: cached orders 1, 2 and 4 with
                /// items in gangs of order 1 and 2 give a maximum of 2, so the result is 4. If the
                /// maximum were 4, no later gang exists and the result is 5.
                /// </summary>
                public int NextGangOrder()
                {
                    var itemsWithGang = Items.Where(x => x.GangId != null)
                        .ToList();

                    // With no item carrying a gang, or an empty gang cache, numbering starts at
                    // the first gang order.
                    if (itemsWithGang == null || !itemsWithGang.Any() || !ClientCache.Default.Gangovi.Any())
                    {
                        return 1;
                    }
                    
                    // Each item's GangId is looked up in the cached gang table to get that gang's
                    // Order, and the largest Order is kept.
                    var maxItemsGangOrder = itemsWithGang
                        .Select(x => new { Order = ClientCache.Default.Gangovi[(long)x.GangId].Order})
                        .Max(x => x.Order);

                    // SkipWhile drops gangs below the maximum and Skip(1) drops the matching gang,
                    // so FirstOrDefault is the next gang in order. When nothing follows, the null
                    // falls through to maximum plus one.
                    return ClientCache.Default.Gangovi.Values
                        .OrderBy(x => x.Order)
                        .SkipWhile(x => x.Order != maxItemsGangOrder)
                        .Skip(1)
                        .FirstOrDefault()
                        ?.Order ?? maxItemsGangOrder + 1;
                }

                public bool AllItemsHaveGangAssigned
                {
                    get { return Items.All(x => x.GangId != null); }
                }

                /// <summary>
                /// Reports whether nextGangOrder is beyond every cached gang, which is the case
                /// when NextGangOrder fell back to maximum plus one. Example: the highest cached
                /// order is 4 and nextGangOrder is 5, so the result is true.
                /// </summary>
                public bool NewGangNeeded(int nextGangOrder)
                {
                    Gang maxGang = ClientCache.Default.Gangovi.Values
                        .OrderByDescending(gang => gang.Order)
                        .FirstOrDefault();
                    
                    // An empty gang cache means any gang order needs a new gang.
                    if(maxGang == null)
                        return true;

                    return maxGang.Order < nextGangOrder;    
                }

                /// <summary>
                /// Puts the given gang on every item that has none; items that already have a gang
                /// keep it. Each assignment goes through SetGang, so the parent's ItemChanged fires
                /// once per updated item.
                /// </summary>
                public void AddGangToGanglessItems(long? gangId)
                {
                    if (gangId == null)
                    {
                        throw new Exception("Nonexistent gang Id. valid gang Id must be supplied");
                    }
                    
                    for (int i = 0; i < Items.Count; i++)
                    {
                        var item = Items[i];
                        if (item.GangId == null)
                        {
                            item.SetGang(gangId);
                        }
                    }
                }

	            /// <summary>
	            /// Only drops the overrides; prices are not recalculated here, so stored totals
	            /// keep their old values until a price calculation runs.
	            /// </summary>
	            internal void ClearOverrideUnitPrices()
	            {
		            Items.ForEach(item => item.UnitPriceOveride = null);
	            }

                /// <summary>
                /// Two modifier values are equal only when quantity, item quantity, item id and
                /// value id all match; both arguments and their ValueMeta are dereferenced without
                /// checks.
                /// </summary>
                internal static bool AreSelectedModifierValuesEqual(PmSelectedModifier.Value modifier1, PmSelectedModifier.Value modifier2)
                {
                    return modifier1.Quantity == modifier2.Quantity
                        && modifier1.ValueMeta.ItemQuantity == modifier2.ValueMeta.ItemQuantity
                        && modifier1.ValueMeta.ItemId == modifier2.ValueMeta.ItemId
                        && modifier1.ValueMeta.Id == modifier2.ValueMeta.Id;
                }
                
                /// <summary>
                /// One line of the current order. It holds quantity, tax, discount, unit-price
                /// override, gang and modifier selection, computes discounted totals through
                /// ParentOrderEntry, and raises ItemChanged with before and after values whenever
                /// quantity or price changes.
                /// </summary>
                public class PmItem : PmBase
                {
                    public PmCurrentOrder Parent { get; private set; }
                    public PmOrderEntry ParentOrderEntry { get; private set; }
                    public PmModifiersSelection Modifiers { get; private set; }

		            /// <summary>
		            /// Copied from the cached article during initialization.
		            /// </summary>
		            public bool MandatoryPriceChange { get; set; }

		            /// <summary>
		            /// The prices passed are TotalDiscountPriceWithModifiersPrice before and after
		            /// the change, so listeners can apply the difference to running totals.
		            /// </summary>
		            public delegate void ItemChangedEventHandler(PmItem sender, decimal oldQuantity, decimal newQuantity, decimal oldTotalPrice, decimal newTotalPrice, decimal taxPercent);
                    public event ItemChangedEventHandler ItemChanged;

                    public PmItem(PmOrderEntry parentOrderEntry, PmCurrentOrder parent)
                    {
                        // The selection is created empty here; InitializeFromItem fills it, and
                        // InitializeFromPreviousOrderItem replaces it entirely.
                        Modifiers = new PmModifiersSelection(parentOrderEntry);
                        ParentOrderEntry = parentOrderEntry;
                        Parent = parent;
                    }
                    
                    public void Click()
                    {
                        Edit();  
                    }

                    internal void EditBeforeAdding()
                    {
                        // The callback reads ParentOrderEntry.EditOrderItem when it runs, so it
                        // applies whichever edit model is current at confirm time. The true flag
                        // makes ApplyChanges merge into an existing line instead of only
                        // notifying.
                        ParentOrderEntry.EditOrderItem = new PmEditOrderItem(ParentOrderEntry, this, () => { ApplyChanges(ParentOrderEntry.EditOrderItem, true); });
                        ParentOrderEntry.ShowEditOrderItemDialogRequested();
                    }  
                    
                    internal void Edit()
                    {
                        ParentOrderEntry.EditOrderItem = new PmEditOrderItem(ParentOrderEntry, this, () => { ApplyChanges(ParentOrderEntry.EditOrderItem); });
                        ParentOrderEntry.ShowEditOrderItemDialogRequested();
                    }

			        internal void EditFromItemActions(Action updateItemActionsInfoCallback)
			        {
				        // Explicitly throws NullReferenceException, so a null argument fails here
				        // and not later inside the dialog callback.
				        if (updateItemActionsInfoCallback == null)
				        {
					        throw new NullReferenceException("EditFromItemActions action argument updateItemActionsInfoCallback can not be null!");
				        }
				        
				        ParentOrderEntry.EditOrderItem = new PmEditOrderItem(ParentOrderEntry, this, () =>
				        {
					        // ApplyChanges runs first, so the callback sees the item's updated
					        // quantity and prices.
					        ApplyChanges(ParentOrderEntry.EditOrderItem);
					        updateItemActionsInfoCallback();
				        });
				        ParentOrderEntry.ShowEditOrderItemDialogRequested();

			        }
                    
                    public void LongClick()
                    {
                        // A long press opens the item-actions dialog instead of the edit dialog.
                        ParentOrderEntry.ItemActions = new PmItemActions(ParentOrderEntry, this);
                        ParentOrderEntry.ShowItemActionsDialogRequested();
                    }

                    /// <summary>
                    /// Copies the edited values onto this item, recalculates prices, then takes one
                    /// of three outcomes: an item not yet in the order is added; an item already
                    /// there while editing before adding increases the existing line's quantity;
                    /// otherwise ItemChanged reports the change.
                    /// </summary>
                    internal void ApplyChanges(PmEditOrderItem edit, bool editBeforeAdding = false)
                    {
                        Modifiers.InitializeFrom(edit.Modifiers);
                        // The old quantity and discounted total are taken before anything changes
                        // so the final ItemChanged can report the difference.
                        decimal oldQuantity = Quantity;
                        decimal oldTotalPrice = TotalDiscountPriceWithModifiersPrice;
                        Quantity = edit.Quantity;
                        PreparationNote = edit.PreparationNote;
                        IsOnHold = edit.IsOnHold;
                        var item = ClientCache.Default.Artikli[ItemId];
                        CalculatePrices(item);
                        (bool inCurrentTran, PmItem currentItem) = Parent.InCurrentOrderExists(this);
                        //Dodali smo artikl u ovoj smjeni i u tranzakciji
                        if (!inCurrentTran)
                        {
                            // For a newly added item the old values are reset to the new ones
                            // before Parent.AddItem; no ItemChanged is raised on this path.
                            oldQuantity = Quantity;
                            oldTotalPrice = TotalDiscountPriceWithModifiersPrice;
                            Parent.AddItem(this);
                        }  
                        
                        //Artikl vec postoji u tranzakciji i moramo promijeniti kolicinu
                        else if (inCurrentTran && editBeforeAdding)
                        {
                            // The existing line absorbs this item's quantity and raises its own
                            // ItemChanged, while this item is not added. Example: an existing
                            // quantity of 2 plus an edited quantity of 3 gives 5.
                            currentItem.SetQuantityCalcPricesAndNotifyChanges(Quantity + currentItem.Quantity); 
                        } 
                        else
                        {
                            if (ItemChanged != null)
                                ItemChanged(this, oldQuantity, Quantity, oldTotalPrice, TotalDiscountPriceWithModifiersPrice, TaxPercent);
                        }
                    }

                    /// <summary>
                    /// Sets up a fresh item from a cached article: id, wrapped modifiers, name, tax
                    /// and gang. Quantity and prices are not set here. A second call on the same
                    /// item throws.
                    /// </summary>
                    internal void InitializeFromItem(Item item)
                    {
                        if (item == null)
                            throw new ArgumentException("Cannot init from null item");

                        if (_Initialized)
                            throw new Exception("Already initialized");

                        // The flag is set before the fields are filled, so an item whose
                        // initialization throws part way cannot be initialized again.
                        _Initialized = true;

                        ItemId = item.Id;

                        //Modifiers
                        foreach (Item.Modifier clientModifier in item.Modifiers)
                        {
                            Modifier modifier = new Modifier(clientModifier);
                            Modifiers.AddModifier(modifier);
                        }

                        Name = item.Name;
                        TaxPercent = (decimal)item.TaxPercent;
                        TaxRateId = (decimal)item.TaxRateId;
                        
                        GangId = item.GangId;
                        MandatoryPriceChange = item.MandatoryPriceChange;
                    }

                    /// <summary>
                    /// Rebuilds an item from a previous order item. Name and tax are taken from the
                    /// cached article, while note, hold, gang, discounts and quantity come from the
                    /// previous item. Quantity is written through the private setter, so no prices
                    /// are computed here.
                    /// </summary>
                    internal void InitializeFromPreviousOrderItem(PmPreviousOrderItem previousOrderItem)
                    {
                        if (previousOrderItem == null)
                            throw new ArgumentException("Cannot init from null item");

                        if (_Initialized)
                            throw new Exception("Already initialized");

                        _Initialized = true;

                        ItemId = previousOrderItem.ItemId;
                        PreparationNote = previousOrderItem.PreparationNote;
                        IsOnHold = previousOrderItem.IsOnHold;
                        GangId = previousOrderItem.GangId;
                        Discount = previousOrderItem.Discount;
                        DiscountOverride = previousOrderItem.DiscountOverride;

                        Item artikl = ClientCache.Default.Artikli[previousOrderItem.ItemId];
                        Name = artikl.Name;
                        TaxPercent = (decimal)artikl.TaxPercent;
                        TaxRateId = (decimal)artikl.TaxRateId;
                        MandatoryPriceChange = artikl.MandatoryPriceChange;
                        
                        PmModifiersSelection modifiers = new PmModifiersSelection(ParentOrderEntry);
                        modifiers.InitializeFrom(previousOrderItem.ItemId, previousOrderItem.Modifiers);
                        // The old selection created in the constructor is replaced, not merged, so
                        // the new modifiers come only from the previous order item.
                        Modifiers = modifiers;
                        Quantity = previousOrderItem.Quantity;
                    }

                    public void CalculatePricesForCurrentItem()
                    {
                        // Rejects ids below 1, which includes the default 0 of an item that was
                        // never initialized.
                        if (ItemId < 1)
                            throw new ArgumentException("ItemId not valid");

                        CalculatePrices(ClientCache.Default.Artikli[ItemId]);
                    }

                    //set Unit Price to item.Price + item.Modifier.Price

                    public void CalculatePricesSetUnitPrice(Item item)
                    {
                        // Writes the unit price through SetUnitPrice, which touches only the
                        // backing field, so no property notification, ItemChanged or nested
                        // recalculation happens.
                        _CalculatePrices(item, () =>
                        {
                            decimal itemDiscount;
                            var unitPrice = ParentOrderEntry.CalculateUnitPrice(item, UnitPriceOveride, out itemDiscount);
                            SetUnitPrice(unitPrice);
                            return itemDiscount;
                        });
                    }

                    public void CalculatePrices(Item item)
                    {
                        // Assigning the UnitPrice property runs its setter when the value changes;
                        // that setter calls CalculatePrices again, notifies and raises
                        // ItemChanged. The nested call computes the same unit price and stops
                        // there when CalculateUnitPrice returns the same value again.
                        _CalculatePrices(item, () =>
                        {
                            decimal itemDiscount;
                            UnitPrice = ParentOrderEntry.CalculateUnitPrice(item, UnitPriceOveride, out itemDiscount);
                            return itemDiscount;
                        });
                    }
                    
                    /// <summary>
                    /// The delegate must set the unit price and return the item's discount computed
                    /// alongside it. Discount precedence, from strongest: DiscountOverride if
                    /// nonzero, then the active group discount if nonzero, then the item's discount
                    /// that was returned.
                    /// </summary>
                    private void _CalculatePrices(Item item, Func<decimal> setUnitPiceFunc)
                    {
                        // Throws NullReferenceException explicitly for a missing delegate, before
                        // any prices are changed.
                        if (setUnitPiceFunc == null)
                        {
                            throw new NullReferenceException("Set unit price funtion can not be null");
                        }
                        
                        //set item.UnitPrice to item.Price + item.Modifiers.Price
                        decimal itemDiscount = setUnitPiceFunc();
                        
                        decimal discount;
                        // A nonzero group discount replaces the item's own discount. Zero means
                        // the group has none.
                        if (ParentOrderEntry.Orders.ActiveOrderGroup.Discount != 0)
                            discount = ParentOrderEntry.Orders.ActiveOrderGroup.Discount;
                        else
                            discount = itemDiscount;
                        
                        // Example: a group discount of 10 and an item discount of 5 give 10, but a
                        // DiscountOverride of 20 makes it 20.
                        if (DiscountOverride != 0)
                            discount = DiscountOverride;

                        // Accumulates the discounted totals of all selected modifier values, using
                        // the same discount as the item.
                        decimal modifierDiscountPriceTemp = 0;
                        foreach (PmSelectedModifier.Value selectedModifierValue in Modifiers.GetSelectedModifierValues())
                        {
                            Func<Item, decimal> f = modItem =>
                            {
                                // Modifier articles are priced with no override, and their own
                                // discount from CalculateUnitPrice is discarded.
                                return ParentOrderEntry.CalculateUnitPrice(modItem, null, out _);
                            };
                            decimal itemPrice = selectedModifierValue.GetSelectedModifierPrice(f);
                            // The modifier quantity is derived from the item quantity, so changing
                            // Quantity changes every modifier total.
                            decimal selectedModifierValueQuantity = selectedModifierValue.GetSelectedModifierQuantity(Quantity);
                            decimal selectedModifierValueTotalPrice = Utils.GetRoundedDecimal(itemPrice * selectedModifierValueQuantity);

                            decimal modifierDiscountPrice = 0;
                            decimal modifierDiscountPriceTotal = 0;
                            // Only the discounted total is kept from each modifier; the per-unit
                            // result is discarded.
                            ParentOrderEntry.CalculateDiscountUnitPrice(itemPrice, selectedModifierValueTotalPrice, selectedModifierValueQuantity, 
                              discount, out modifierDiscountPrice, out modifierDiscountPriceTotal);

                            modifierDiscountPriceTemp += modifierDiscountPriceTotal;
                        };

                        // The item's own discounted prices use the override unit price when one is
                        // set, matching TotalPrice, which multiplies Quantity by the same price.
                        ParentOrderEntry.CalculateDiscountUnitPrice(UnitPriceOveride ?? UnitPrice, TotalPrice, Quantity, 
                            discount, out decimal resultUnitPrice, out decimal resultTotalPrice); 

                        DiscountPrice = resultUnitPrice;
                        TotalDiscountPrice = resultTotalPrice;
                        // The undiscounted modifier total comes from a separate ParentOrderEntry
                        // call, not from the loop above, while the discounted modifier total is
                        // the loop's sum.
                        TotalModifiersPrice = ParentOrderEntry.CalculateModifiersPrice(Modifiers);
                        TotalModifiersDiscountPrice = modifierDiscountPriceTemp;
                    }
                    
                    /// <summary>
                    /// Checks the discount first; a nonempty result is an error message shown in an
                    /// OK dialog, and the item is then left unchanged.
                    /// </summary>
                    public void SetDiscountOnItem(decimal discount)
                    {
                        string checkResult = Utils.CheckDiscount(discount);

                        if (!string.IsNullOrEmpty(checkResult))
                        {
                            PmApplication.Default.ShowOkDialog(ParentOrderEntry.ContextProxy.Context, checkResult,
                                PmStrings.Default[StringId.Ok]);
                            return;
                        }

                        DiscountOverride = discount;
                       
                        // The event runs after the refresh and reads the same total for both the
                        // old and new price arguments, with the quantity unchanged.
                        Parent.RefreshItems();

                        if (ItemChanged != null)
                            ItemChanged(this, Quantity, Quantity, TotalDiscountPriceWithModifiersPrice, TotalDiscountPriceWithModifiersPrice, TaxPercent);
                    }

			        public void SetUnitPriceRefeshItemsAndNotifieItemChange(decimal newPrice)
			        {
				        // Writing the override as well as the backing field makes later
				        // recalculations pass this price to CalculateUnitPrice. Bypassing the
				        // UnitPrice setter avoids its own recalculation and event, since the
				        // refresh and the event below follow.
				        UnitPriceOveride = _UnitPrice = newPrice;
				        
						Parent.RefreshItems();
						
                        if (ItemChanged != null)
                            ItemChanged(this, Quantity, Quantity, TotalDiscountPriceWithModifiersPrice, TotalDiscountPriceWithModifiersPrice, TaxPercent);
			        }
                    
                                    
                    /// <summary>
                    /// Changes only the backing field, with no recalculation or notification;
                    /// CalculatePricesSetUnitPrice relies on this.
                    /// </summary>
                    public void SetUnitPrice(decimal value)
                    {
                        if (_UnitPrice != value)
                        {
                            _UnitPrice = value;
                        }
                    }
                    
                    
                    public void SetGang(long? gangId)
                    {
                        GangId = gangId;
                        // The parent order's ItemChanged fires, not the item's, since gang changes
                        // do not alter quantity or price.
                        Parent.ItemChanged?.Invoke(Parent, this);
                    }


                    decimal _Quantity = 0;
                    public decimal Quantity
                    {
                        get { return _Quantity; }
                        // The private setter does no recalculation or notification; callers that
                        // need them use SetQuantityCalcPricesAndNotifyChanges.
                        private set
                        {
                            if (_Quantity != value)
                            {
                                _Quantity = value;
                            }
                        }
                    }

                    /// <summary>
                    /// A quantity of zero or less removes the item from the order and returns
                    /// without raising ItemChanged. Otherwise, for example going from 2 to 3, it
                    /// recalculates prices, raises ItemChanged with 2, 3 and the old and new
                    /// totals, and refreshes the quantity and price texts.
                    /// </summary>
                    internal void SetQuantityCalcPricesAndNotifyChanges(decimal quantity)
                    {
                        if (quantity <= 0)
                        {
                            Parent.RemoveItem(this);
                            return;
                        }

                        decimal oldQuantity = _Quantity;
                        decimal oldTotalPrice = TotalDiscountPriceWithModifiersPrice;
                        SetQuntityAndCalcPrices(quantity);

                        if (ItemChanged != null)
                            ItemChanged(this, oldQuantity, _Quantity, oldTotalPrice, TotalDiscountPriceWithModifiersPrice, TaxPercent);

                        NotifyPropertyChanged("QuantityText");
                        NotifyPropertyChanged("TotalPriceText");
                    }
                    
                    /// <summary>
                    /// Writes the field and recalculates without any event, for callers that report
                    /// the change themselves.
                    /// </summary>
                    internal void SetQuntityAndCalcPrices(decimal quantity)
                    {
                        _Quantity = quantity;
                        var item = ClientCache.Default.Artikli[ItemId];
                        CalculatePrices(item);
                    }
                    public string QuantityText
                    {
                        get
                        {
                            // Shows thousands grouping and up to two decimals, dropping trailing
                            // zeros: 1234.5 gives 1,234.5 with separators from the current
                            // culture.
                            return _Quantity.ToString("#,0.##");
                        }
                    }

                    public string TotalPriceText
                    {
                        get
                        {
                            // When modifiers are sold as separate items the line shows its price
                            // without modifier prices; both variants are undiscounted.
                            return string.Format("{0:0.##}", (ClientConfiguration.Default.Configuration.ModifierIsSoldAsItem ? TotalPrice : TotalPriceWithModifiersPrice)); 
                        }
                    }

                    decimal _UnitPrice = 0;
                    public decimal UnitPrice
                    {
                        get { return _UnitPrice; }
                        set
                        {
                            if (_UnitPrice != value)
                            {
                                // The old discounted total is captured before recalculation so
                                // ItemChanged carries the difference; quantity is reported
                                // unchanged.
                                decimal oldTotalPrice = TotalDiscountPriceWithModifiersPrice;
                                _UnitPrice = value;
                                var item = ClientCache.Default.Artikli[ItemId];
                                CalculatePrices(item);
                                NotifyPropertyChanged("UnitPrice");
                                NotifyPropertyChanged("TotalPrice");

                                if (ItemChanged != null)
                                    ItemChanged(this, _Quantity, _Quantity, oldTotalPrice, TotalDiscountPriceWithModifiersPrice, TaxPercent);
                            }
                        }
                    }

                    decimal _DiscountPrice = 0;
                    public decimal DiscountPrice
                    {
                        get { return _DiscountPrice; }
                        set
                        {
                            if (_DiscountPrice != value)
                            {
                                _DiscountPrice = value;
                                NotifyPropertyChanged("DiscountPrice");
                            }
                        }
                    }

                    decimal _TaxPercent = 0;
                    /// <summary>
                    /// Set only during initialization, from the cached article.
                    /// </summary>
                    internal decimal TaxPercent
                    {
                        get { return _TaxPercent; }
                        private set
                        {
                            if (_TaxPercent != value)
                            {
                                _TaxPercent = value;
                                NotifyPropertyChanged("TaxPercent");
                            }
                        }
                    }

                    decimal _TaxRateId = 0;
                    internal decimal TaxRateId
                    {
                        get { return _TaxRateId; }
                        private set
                        {
                            if (_TaxRateId != value)
                            {
                                _TaxRateId = value;
                                NotifyPropertyChanged("TaxRateId");
                            }
                        }
                    }


                    string _PreparationNote = null;
                    public string PreparationNote
                    {
                        get { return _PreparationNote; }
                        set
                        {
                            if (_PreparationNote != value)
                            {
                                _PreparationNote = value;
                                NotifyPropertyChanged("PreparationNote");
                            }
                        }
                    }

                    bool _IsOnHold = false;
                    public bool IsOnHold
                    {
                        get { return _IsOnHold; }
                        set
                        {
                            if (_IsOnHold != value)
                            {
                                _IsOnHold = value;
                                NotifyPropertyChanged("IsOnHold");
                            }
                        }
                    }
                    
                 

                    internal decimal TotalPrice
                    {
                        // Undiscounted line total; the override takes precedence over the unit
                        // price. Example: 3 × 2.50 gives 7.50, and an override of 2 gives 6.
                        get { return Quantity * (UnitPriceOveride ?? UnitPrice); }
                    }
                    
                    internal decimal TotalPriceWithModifiersPrice
                    {
                        // The modifier price is added per unit before multiplying. Example:
                        // quantity 2, unit price 5 and modifiers 1 give 12.
                        get { return Quantity * ((UnitPriceOveride ?? UnitPrice) + TotalModifiersPrice); }
                    }

                    internal decimal TotalDiscountPriceWithModifiersPrice
                    {
                        // This discounted line total is the value passed as old and new price in
                        // ItemChanged.
                        get { return TotalDiscountPrice + TotalModifiersDiscountPrice; }
                    }
                    decimal _TotalDiscountPrice = 0;
                    /// <summary>
                    /// Set by _CalculatePrices from the discounted unit-price calculation of the
                    /// item itself, without modifiers.
                    /// </summary>
                    public decimal TotalDiscountPrice
                    {
                        get { return _TotalDiscountPrice; }
                        set
                        {
                            if (_TotalDiscountPrice != value)
                            {
                                _TotalDiscountPrice = value;
                                NotifyPropertyChanged("TotalDiscountPrice");
                            }
                        }
                    }

                    decimal _TotalModifiersDiscountPrice = 0;
                    public decimal TotalModifiersDiscountPrice
                    {
                        get { return _TotalModifiersDiscountPrice; }
                        set
                        {
                            if (_TotalModifiersDiscountPrice != value)
                            {
                                _TotalModifiersDiscountPrice = value;
                                NotifyPropertyChanged("TotalModifiersDiscountPrice");
                            }
                        }
                    }
                    
                    decimal _TotalModifiersPrice = 0;
                    public decimal TotalModifiersPrice
                    {
                        get { return _TotalModifiersPrice; }
                        set
                        {
                            if (_TotalModifiersPrice != value)
                            {
                                _TotalModifiersPrice = value;
                                NotifyPropertyChanged("TotalModifiersPrice");
                            }
                        }
                    }

                    string _Name = null;
                    public string Name
                    {
                        get { return _Name; }
                        private set
                        {
                            if (_Name != value)
                            {
                                _Name = value;
                                NotifyPropertyChanged("Name");
                            }
                        }
                    }
                    
                    public long ItemId { get; private set; }

                    bool _Initialized = false;
                    decimal _Discount = 0;
                    /// <summary>
                    /// Holds the discount copied from a previous order item; price calculation in
                    /// this file reads DiscountOverride and the calculated item discount instead.
                    /// </summary>
                    public decimal Discount
                    {
                        get { return _Discount; }
                        set
                        {
                            if (_Discount != value)
                            {
                                _Discount = value;
                                NotifyPropertyChanged("Discount");
                            }
                        }
                    }
	                
                    decimal _DiscountOverride = 0;
	                /// <summary>
	                /// Zero means no override; any nonzero value beats both the group and the item
	                /// discount in _CalculatePrices.
	                /// </summary>
	                public decimal DiscountOverride
                    {
                        get { return _DiscountOverride; }
                        set
                        {
                            if (_DiscountOverride != value)
                            {
                                _DiscountOverride = value;
                                NotifyPropertyChanged("DiscountOverride");
                            }
                        }
                    }

                    decimal? _UnitPriceOveride = null;
	                /// <summary>
	                /// Null means no override; when set it is passed to CalculateUnitPrice and used
	                /// by TotalPrice instead of UnitPrice.
	                /// </summary>
	                public decimal? UnitPriceOveride
                    {
                        get { return _UnitPriceOveride; }
                        set
                        {
                            if (_UnitPriceOveride != value)
                            {
                                _UnitPriceOveride = value;
                                NotifyPropertyChanged("UnitPriceOveride");
                            }
                        }
                    }

                    /// <summary>
                    /// Changed only by the initializers and SetGang, so gang changes outside
                    /// initialization always go through the parent order's ItemChanged.
                    /// </summary>
                    public long? GangId { get; private set; }
                }

                /// <summary>
                /// Signatures for the current order's item and order events. The quantity variant
                /// carries the old and new quantity of the item affected.
                /// </summary>
                public delegate void AfterItemRemoveEventHandler(PmCurrentOrder sender, PmItem item);
                public delegate void BeforeItemRemoveEventHandler(PmCurrentOrder sender, PmItem item);
                public delegate void ItemAddedEventHandler(PmCurrentOrder sender, PmItem item);
                public delegate void ItemChangedEventHandler(PmCurrentOrder sender, PmItem item);
                public delegate void ItemQuantityChangedEventHandler(PmCurrentOrder sender, PmItem item, decimal oldQuantity, decimal newQuantity);
                public delegate void OrderChangedEventHandler(PmCurrentOrder sender);
            }

        }

    }
}
