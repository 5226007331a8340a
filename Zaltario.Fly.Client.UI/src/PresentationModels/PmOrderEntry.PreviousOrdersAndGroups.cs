/*
 * Builds the presentation models behind an order-entry screen. One side holds orders already
 * placed, grouped per order group, with their items, discount label and discount requests. The
 * other side holds the catalog of item groups and subgroups laid out on a button grid. Server item
 * records flow into PmPreviousOrderItem, which copies flags, modifiers and prices and folds
 * sold-as-item modifier prices into per-unit totals; PmOrderGroup.RefreshDiscountText later walks
 * those items together with the current order's items to derive one discount label. The catalog is
 * built eagerly from ClientCache: PmGroups creates a PmGroup per cached group, each PmGroup
 * creates a PmSubgroup per subgroup keyed by ButtonOrder, and input-mode changes cascade from
 * PmGroups to every PmGroup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Types;
using Zaltario.Fly.Client.ServerWrapper.Cache;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public partial class PmOrderEntry : PmAsyncLoaderAppBase
    {
        #region Presentation models

        #region Order holder

        public partial class PmOrders : MobileFramework.UI.PresentationModels.PmBase
        {
            #region Delegates and events

            public delegate void GroupAddedEventHandler(PmOrderEntry.PmOrders.PmOrderGroup group);
            /// <summary>
            /// Saljem kao argument u notify free tabela event, kada ocu da u individualni notify uleti ispravna vrednost
            /// </summary>
            public delegate void NotifyGroupsChangedEventHandler();

            public delegate void PreviousOrdersLoadedEventHandler(PmOrders sender);

            #endregion

            #region Nested presentation models

            /// <summary>
            /// Group of orders tied to that guest.
            ///
            /// When adding previous orders always add exactly previous order.
            /// After all previous orders are ready to be added, add whole group for device.
            /// </summary>
            public partial class PmOrderGroup : MobileFramework.UI.PresentationModels.PmBase
            {
                #region Delegates and events

                public delegate void PreviousOrdersLoadedEventHandler(PmOrderGroup sender);

                #endregion

                #region Nested presentation models

                /// <summary>
                /// An order already placed, held inside a PmOrderGroup. Its header values are fixed
                /// at construction, and its item list is private, so callers reach items only
                /// through AddItem, GetItemAt, IndexOfItem and ItemCount.
                /// </summary>
                public class PmPreviousOrder : MobileFramework.UI.PresentationModels.PmBase
                {
                    #region Fields

                    /// <summary>
                    /// Backing value for Total. A change raises a notification named TotalText, not
                    /// Total, so only a binding on TotalText is refreshed.
                    /// </summary>
                    private decimal _Total;

                    #endregion

                    #region Public presentation model properties

                    public PmOrders.PmOrderGroup Parent { get; private set; }
                    public PmOrderEntry ParentOrderEntry { get; private set; }

                    #endregion

                    #region Lists

                    /// <summary>
                    /// Insertion order is the index order used by GetItemAt and IndexOfItem, and
                    /// the order in which RefreshDiscountText walks items.
                    /// </summary>
                    private List<PmPreviousOrderItem> Items { get; set; }

                    #endregion

                    #region Constructor

                    /// <summary>
                    /// The item list starts empty; items are appended afterwards through AddItem.
                    /// The header values have private setters, so they cannot change after this
                    /// point.
                    /// </summary>
                    public PmPreviousOrder(PmOrderEntry parentOrderEntry, PmOrderGroup parent, long orderId, int orderNumber, DateTime createdAt, long userId)
                    {
                        ParentOrderEntry = parentOrderEntry;
                        Parent = parent;

                        OrderId = orderId;
                        OrderNumber = orderNumber;
                        CreatedAt = createdAt;
                        IssuedUserId = userId;


                        Items = new List<PmPreviousOrderItem>();
                    }

                    #endregion

                    #region Public list methods

                    /// <summary>
                    /// Returns -1 when the item does not belong to this order, as List.IndexOf
                    /// does.
                    /// </summary>
                    public int IndexOfItem(PmPreviousOrderItem item)
                    {
                        return Items.IndexOf(item);
                    }

                    /// <summary>
                    /// True as soon as one item is on hold; an order with no items gives false.
                    /// </summary>
                    internal bool HasHeldItems()
                    {
                        return Items.Any(item => item.IsOnHold);
                    }
                    /// <summary>
                    /// True if at least one item is not cancelled; false for an empty order or one
                    /// whose items are all cancelled.
                    /// </summary>
                    internal bool HasActiveItems()
                    {
                        return Items.Any(item => !item.Cancelled);
                    }

                    public int ItemCount
                    {
                        get { return Items.Count; }
                    }

                    internal decimal Total
                    {
                        get { return _Total; }
                        set
                        {
                            // The equality guard means assigning the same total again raises no
                            // notification.
                            if (_Total != value)
                            {
                                _Total = value;
                                NotifyPropertyChanged("TotalText");
                            }
                        }
                    }

                    #endregion

                    #region Methods

                    /// <summary>
                    /// Items are not checked for duplicates or null; adding the same item twice
                    /// makes it appear at two indexes.
                    /// </summary>
                    internal void AddItem(PmPreviousOrderItem item)
                    {
                        Items.Add(item);
                    }

                    #endregion

                    #region Public properties

                    /// <summary>
                    /// The List indexer throws ArgumentOutOfRangeException for an index outside 0
                    /// to ItemCount - 1.
                    /// </summary>
                    public PmPreviousOrderItem GetItemAt(int index)
                    {
                        return Items[index];
                    }

                    public long OrderId { get; private set; }

                    public int OrderNumber { get; private set; }

                    public DateTime CreatedAt { get; private set; }

                    public long IssuedUserId { get; private set; }

                    #endregion

                    #region Disposing

                    /// <summary>
                    /// Disposes each item but leaves them in the list, so ItemCount is unchanged
                    /// afterwards.
                    /// </summary>
                    public void Dispose()
                    {
                        foreach (PmPreviousOrderItem item in Items)
                            item.Dispose();
                    }

                    #endregion

                    #region Nested presentation models

                    /// <summary>
                    /// One line of a previous order, taken as a snapshot of a server item. The
                    /// display name is passed in separately rather than read from the server item.
                    /// </summary>
                    public class PmPreviousOrderItem : MobileFramework.UI.PresentationModels.PmBase
                    {
                        #region Public presentation model properties

                        public PmPreviousOrder Parent { get; private set; }
                        public PmOrderEntry ParentOrderEntry { get; private set; }

                        #endregion

                        #region Fields

                        /// <summary>
                        /// The list reference is readonly but its contents are not.
                        /// SetDiscountsAndTotalPrices sums prices from this list, so it must be
                        /// filled before prices are computed.
                        /// </summary>
                        public readonly List<Server.Interface.Types.PreviousOrder.Item.Modifier> Modifiers = new List<Server.Interface.Types.PreviousOrder.Item.Modifier>();

                        #endregion

                        #region Constructor

                        /// <summary>
                        /// The server item is dereferenced at once, so it must not be null.
                        /// Quantity and every price go through Convert.ToDecimal.
                        /// </summary>
                        public PmPreviousOrderItem(PmOrderEntry parentOrderEntry, PmPreviousOrder parent, string name, Server.Interface.Types.PreviousOrder.Item item)
                        {
                            ParentOrderEntry = parentOrderEntry;
                            Parent = parent;

                            Id = item.Id;
                            ItemId = item.ItemId;
                            Name = name;
                            Quantity = Convert.ToDecimal(item.Quantity);
                            Cancelled = item.Cancelled;
                            IsOnHold = item.IsOnHold;

                            PreparationNote = item.PreparationNote;

                            GangId = item.GangId;

                            // Must run before SetDiscountsAndTotalPrices. The unit totals add
                            // modifier prices from this list, so computing prices first would
                            // leave the totals without modifiers.
                            Modifiers.AddRange(item.Modifiers);

                            SetDiscountsAndTotalPrices(item);
                        }

                        #endregion

                        #region Methods

                        /// <summary>
                        /// Can be called again to refresh discounts and prices from a newer server
                        /// item. The modifier contribution still comes from the Modifiers list
                        /// filled at construction, not from item.Modifiers. Example: UnitPrice 10
                        /// with one SoldAsItem modifier priced 2.5 and one other modifier priced 1
                        /// gives UnitTotalPrice 12.5.
                        /// </summary>
                        internal void SetDiscountsAndTotalPrices(Server.Interface.Types.PreviousOrder.Item item)
                        {
                            Discount = Convert.ToDecimal(item.Discount);
                            DiscountOverride = Convert.ToDecimal(item.DiscountOverride);

                            UnitPrice = Convert.ToDecimal(item.UnitPrice);
                            UnitDiscountPrice = Convert.ToDecimal(item.UnitDiscountPrice);
                            UnitPriceWithoutTax = Convert.ToDecimal(item.UnitPriceWithoutTax);

                            // The totals are reset to the base unit prices before modifiers are
                            // added. Because of this, repeated calls do not accumulate modifier
                            // prices.
                            UnitTotalPrice = Convert.ToDecimal(item.UnitPrice);
                            UnitTotalDiscountPrice = Convert.ToDecimal(item.UnitDiscountPrice);
                            UnitTotalPriceWithoutTax = Convert.ToDecimal(item.UnitPriceWithoutTax);

                            Modifiers.ForEach(mod => 
                            {
                                // Only modifiers sold as items change the price; all other
                                // modifiers are ignored here.
                                if (mod.SoldAsItem)
                                {
                                    UnitTotalPrice += Convert.ToDecimal(mod.TotalPrice);
                                    UnitTotalDiscountPrice += Convert.ToDecimal(mod.TotalDiscountPrice);
                                    UnitTotalPriceWithoutTax += Convert.ToDecimal(mod.TotalPriceWithoutTax);
                                }
                            });
                        }

                        #endregion

                        #region Public properties

                        public long Id { get; private set; }

                        public long ItemId { get; private set; }

                        public string Name { get; private set; }

                        public decimal Quantity { get; private set; }

                        internal decimal UnitPrice { get; set; }

                        internal decimal UnitDiscountPrice { get; set; }

                        internal decimal UnitPriceWithoutTax { get; set; }

                        internal decimal UnitTotalPrice { get; set; }

                        internal decimal UnitTotalDiscountPrice { get; set; }

                        internal decimal UnitTotalPriceWithoutTax { get; set; }

                        public string PreparationNote { get; private set; }

                        public bool Cancelled { get; private set; }

                        public bool IsOnHold { get; private set; }

                        public decimal Discount { get; set; }

                        public decimal DiscountOverride { get; set; }

                        public long? GangId { get; }

                        /// <summary>
                        /// A non-zero override wins; otherwise the plain discount is used. With
                        /// Discount 10: override 15 gives 15, and override 0 gives 10. An override
                        /// therefore cannot force a discount down to zero.
                        /// </summary>
                        public decimal GetDiscount()
                        {
                            if (DiscountOverride != decimal.Zero)
                                return DiscountOverride;

                            return Discount;
                        }

                        public string QuantityText
                        {
                            // "#,0.##" groups thousands and keeps at most two decimals without
                            // trailing zeros, so 1234.5 shows as 1,234.5 and 2 as 2. The
                            // separators follow the current culture.
                            get { return Quantity.ToString("#,0.##"); }
                        }

                        public string TotalPriceText
                        {
                            get 
                            {
                                // Chooses between the tax-inclusive and tax-exclusive base unit
                                // price, depending on configuration. The value shown excludes
                                // modifiers and is not multiplied by Quantity.
                                if (ClientConfiguration.Default.Configuration.PricesAreWithTax)
                                    return UnitPrice.ToString("#,0.##");
                                else return UnitPriceWithoutTax.ToString("#,0.##");
                            }
                        }

                        public void LongClick()
                        {
                            // The action model is stored on the parent before the dialog is
                            // requested, so the dialog finds PreviousOrderActions already pointing
                            // at this item.
                            ParentOrderEntry.PreviousOrderActions = new PmPreviousOrderActions(ParentOrderEntry, this);
                            ParentOrderEntry.ShowPreviousOrderActionsDialogRequested();
                        }


                        #endregion

                        #region Disposing.

                        public void Dispose()
                        {
                        }

                        #endregion

                        #region Methods

                        //Metoda za postavljanje popusta
                        public void SetDiscountOnPreviousOrderItem(decimal discount)
                        {
                            // Utils.CheckDiscount returns a non-empty message for a rejected
                            // value. In that case only a dialog is shown and no request is sent.
                            string message = Utils.CheckDiscount(discount);

                            if (!string.IsNullOrEmpty(message))
                            {
                                PmApplication.Default.ShowOkDialog(ParentOrderEntry.ContextProxy.Context, message, PmStrings.Default[StringId.Ok]);
                            }
                            else
                            {
                                // Table orders are addressed by TableId, and free or client folio
                                // orders by FolioId. Any other entry mode sends nothing. Both
                                // requests use the active order group's Number and this line's Id,
                                // not the catalog ItemId.
                                if (ParentOrderEntry.OrderEntryMode == EntryMode.TableOrder)
                                {
                                    ParentOrderEntry.ExecuteRequest(ParentOrderEntry.CreateSetDiscountPreviousOrderItemRequest(ParentOrderEntry.TableId, ParentOrderEntry.Orders.ActiveOrderGroup.Number, Id, discount));
                                }
                                else if (ParentOrderEntry.OrderEntryMode == EntryMode.FreeFolioOrder || ParentOrderEntry.OrderEntryMode == EntryMode.ClientFolioOrder)
                                {
                                    ParentOrderEntry.ExecuteRequest(ParentOrderEntry.CreateSetDiscountPreviousFolioOrderItemRequest(ParentOrderEntry.FolioId.Value, ParentOrderEntry.Orders.ActiveOrderGroup.Number, Id, discount));
                                }
                            }
                        }

                        /// <summary>
                        /// Builds the secondary text for an item row. Modifiers come first,
                        /// sold-as-item ones ahead of the rest and then by price descending,
                        /// separated by commas. A quantity prefix appears only above 1, and a price
                        /// suffix only for sold-as-item modifiers. The preparation note is added
                        /// last.
                        /// </summary>
                        public string ViewHolderModifiersText()
                        {
                            StringBuilder resultingText = new StringBuilder();

                            if (this.Modifiers.Any())
                            {
                                bool first = true;
                                string formatProvider = "{0:0.##}  x ";

                                // Example trace: A (sold as item, quantity 2, price 3) and then B
                                // (not sold, quantity 1) gives "2  x A (+ 3) , B".
                                this.Modifiers.OrderByDescending(e=>e.SoldAsItem).ThenByDescending(e=>e.TotalPrice).ToList().ForEach(modifier => 
                                {
                                    if (!first)
                                        resultingText.Append(", ");

                                    first = false;

                                    if (modifier.Quantity > 1)
                                        resultingText.Append(string.Format(formatProvider, modifier.Quantity));

                                    resultingText.Append(modifier.Name);

                                    if (modifier.SoldAsItem)
                                        resultingText.Append(string.Format(" (+ {0:0.##}) ", modifier.TotalPrice));
                                });
                            }

                            if (!string.IsNullOrEmpty(PreparationNote))
                            {
                                // A line break is added only when modifier text already precedes
                                // the note. With no modifiers, the note stands alone.
                                if (resultingText.Length > 1)
                                    resultingText.AppendLine();

                                resultingText.Append(PreparationNote);
                            }

                            return resultingText.ToString();
                        }

                        #endregion
                    }

                    #endregion
                }
                #endregion

                #region Public properties

                /// <summary>
                /// Raises a notification only when the value actually changes.
                /// </summary>
                public bool HasDiscount
                {
                    get { return _HasDiscount; }
                    set
                    {
                        if (_HasDiscount != value)
                        {
                            _HasDiscount = value;
                            NotifyPropertyChanged("HasDiscount");
                        }
                    }
                }

                /// <summary>
                /// A change is reported through ParentOrderEntry.NotifyNumberOfGuestsChanged rather
                /// than through this model's own property notification.
                /// </summary>
                public int NumberOfGuests
                {
                    get { return _NumberOfGuests; }
                    set
                    {
                        if (_NumberOfGuests != value)
                        {
                            _NumberOfGuests = value;

                            ParentOrderEntry.NotifyNumberOfGuestsChanged();
                        }
                    }
                }

                /// <summary>
                /// A value of -1 means not set; HasGuest and RefreshGuestName treat -1 as absent
                /// and any other value as present.
                /// </summary>
                public long IdClana { get; set; }
                public long IdKomitenta { get; set; }
                public long IdReprezenta { get; set; }
                #endregion

                #region Disposing

                /// <summary>
                /// Detaches CurrentOrder_PropertyChanged from Parent.CurrentOrder so that event no
                /// longer references this group. It then disposes each previous order.
                /// </summary>
                public void Dispose()
                {
                    Parent.CurrentOrder.PropertyChanged -= CurrentOrder_PropertyChanged;

                    foreach (PmPreviousOrder pmPreviousOrder in PreviousOrders)
                        pmPreviousOrder.Dispose();
                }

               #endregion

                #region Set discount


                /// <summary>
                /// Works on ParentOrderEntry.Orders.ActiveOrderGroup, which need not be this
                /// instance. After validation it stores the discount as manually set. It then
                /// either sends a server request or refreshes the local state.
                /// </summary>
                public void SetDiscountOnActiveOrderGroup(decimal discount)
                {
                    string message = Utils.CheckDiscount(discount);

                    if (!string.IsNullOrEmpty(message))
                    {
                        PmApplication.Default.ShowOkDialog(ParentOrderEntry.ContextProxy.Context, message, PmStrings.Default[StringId.Ok]);
                    }
                    else
                    {
                        // A Number of -1 means the active group has no number yet. The next number
                        // is then the highest existing group Number plus 1, or 1 when there are no
                        // groups. Example: groups numbered 1, 2 and 4 give 5; an already numbered
                        // group keeps its own Number.
                        var nextOrderGroupNumber = ParentOrderEntry.Orders.ActiveOrderGroup.Number == -1 ? ParentOrderEntry.Orders.OrderGroups.Count > 0 ? ParentOrderEntry.Orders.OrderGroups.Max(x => x.Number) + 1 : 1 : ParentOrderEntry.Orders.ActiveOrderGroup.Number;

                        if (nextOrderGroupNumber != -1)
                        {
                            ParentOrderEntry.Orders.ActiveOrderGroup.Discount = discount;
                            ParentOrderEntry.Orders.ActiveOrderGroup.ManualySetDiscount = true;
                        }

                        // The server is asked only in table mode, with a non-empty group whose
                        // previous orders total more than zero. The sent value comes from
                        // BridgeGroupDiscount.Resolve, given the manual flag, guest presence and
                        // the entered discount.
                        if (ParentOrderEntry.OrderEntryMode == EntryMode.TableOrder
                            && !IsOrderGroupEmpty
                            && PreviousOrdersTotal > decimal.Zero)
                        {

                            ParentOrderEntry.ExecuteRequest(ParentOrderEntry.CreateSetDiscountOnPreviousOrderRequest(ParentOrderEntry.TableId, nextOrderGroupNumber, BridgeGroupDiscount.Resolve(ParentOrderEntry.Orders.ActiveOrderGroup.ManualySetDiscount, ParentOrderEntry.Orders.ActiveOrderGroup.HasGuest, discount).Value));
                        }
                        else
                        {
                            // Otherwise the change stays local. Current items, the guest name, and
                            // the discount flag and text are recomputed from the stored discount.
                            ParentOrderEntry.Orders.CurrentOrder.RefreshItems();
                            ParentOrderEntry.Orders.ActiveOrderGroup.RefreshGuestName();
                            ParentOrderEntry.Orders.ActiveOrderGroup.RefreshHasDiscount();
                        }
                    }
                }

                /// <summary>
                /// Counts only the three ids; a buyer identification alone does not make this true.
                /// </summary>
                internal bool HasGuest
                {
                    get 
                    {
                        return (IdClana != -1 || IdKomitenta != -1 || IdReprezenta != -1);
                    }
                }
                /// <summary>
                /// Runs RefreshDiscountText even when HasDiscount is unchanged, so the text always
                /// reflects the current items.
                /// </summary>
                internal void RefreshHasDiscount()
                {
                    //Ukoliko je rucno setovan discount, ili je setovana polica sa vrednoscu razlicitom od 0, ili postoji neki gost da bi se omogucilo setovanje merkantile na poruceni artikal, orderGroup
                    HasDiscount = ManualySetDiscount || Discount != decimal.Zero || HasGuest;

                    RefreshDiscountText();
                }



                /// <summary>
                /// Checks sources in a fixed order and uses the first one set: IdClana,
                /// IdKomitenta, IdReprezenta, then BuyerIdentification, else an empty name. First
                /// throws InvalidOperationException if a set id has no entry in its cache list.
                /// </summary>
                internal void RefreshGuestName()
                {
                    if (IdClana != -1)
                    {
                        GuestName = ClientCache.Default.VipGosti.First(x => x.Id == IdClana).Name;
                    }
                    else if (IdKomitenta != -1)
                    {
                        GuestName = ClientCache.Default.Komitenti.First(x => x.Id == IdKomitenta).Name;
                    }
                    else if (IdReprezenta != -1)
                    {
                        GuestName = ClientCache.Default.Reprezenti.First(x => x.Id == IdReprezenta).Name;
                    }
                    else if (BuyerIdentification.BuyerIdentification.HasValue)
                    {
                        // A buyer identification is shown as IdType and Id joined by a colon.
                        GuestName = BuyerIdentification.BuyerIdentification.Value.IdType + ":" + BuyerIdentification.BuyerIdentification.Value.Id;
                    }
                    else
                    {
                        GuestName = string.Empty;
                    }
                }

                /// <summary>
                /// Za sada ne racunamo da mozda negde je setovan popust na nivou grupe, nego ispitujemo parcijalno da li je setovan
                /// </summary>
                internal void RefreshDiscountText()
                {
                    // Holds the first discount seen. multipleDiscountsPresent turns true once a
                    // different discount appears and then stays true.
                    bool multipleDiscountsPresent = false;
                    decimal? discount = null;
                    decimal totalDiscountAmount = decimal.Zero;
                    decimal totalPrice = decimal.Zero;

                    // When Orders is null nothing is counted, totalPrice stays zero and the text
                    // ends up empty.
                    if (ParentOrderEntry.Orders != null)
                    {
                        foreach (PmOrders.PmOrderGroup.PmPreviousOrder pmPrevOrder in PreviousOrders)
                        {
                            for (int j = 0; j < pmPrevOrder.ItemCount; j++)
                            {
                                PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem item = pmPrevOrder.GetItemAt(j);

                                // Cancelled previous-order items are skipped. Every current-order
                                // item below is counted.
                                if (!item.Cancelled)
                                {
                                    if (discount == null)
                                        discount = item.GetDiscount();

                                    else if (!multipleDiscountsPresent)
                                        multipleDiscountsPresent = discount != item.GetDiscount();

                                    // Previous-order items add their per-unit totals.
                                    // Current-order items add TotalPriceWithModifiersPrice, and
                                    // the discount amount is the price minus the discounted price.
                                    totalPrice += item.UnitTotalPrice;
                                    totalDiscountAmount = totalDiscountAmount + item.UnitTotalPrice - item.UnitTotalDiscountPrice;
                                }
                            }
                        }

                        for (int i = 0; i < ParentOrderEntry.Orders.CurrentOrder.ItemCount; i++)
                        {

                            PmOrders.PmCurrentOrder.PmItem item = ParentOrderEntry.Orders.CurrentOrder.GetItemAt(i);

                            //ako nije selektovan M, onda je pm.Discount setovan za trenutnu porudzbinu
                            if (discount == null)
                                discount = (item.DiscountOverride != decimal.Zero) ? item.DiscountOverride : item.Discount;

                            else if (!multipleDiscountsPresent)
                                multipleDiscountsPresent = discount != ((item.DiscountOverride != decimal.Zero) ? item.DiscountOverride : item.Discount);

                            totalPrice += item.TotalPriceWithModifiersPrice;
                            totalDiscountAmount = totalDiscountAmount + item.TotalPriceWithModifiersPrice - item.TotalDiscountPriceWithModifiersPrice;
                        }
                    }

                    // Guards the division below and clears the text when nothing priced is
                    // present.
                    if (totalPrice != decimal.Zero)
                    {
                        if (multipleDiscountsPresent)
                        {
                            // Mixed discounts are shown as an effective percentage. Example: 100
                            // at 10% (90 after discount) and 50 at 20% (40) give 20 / 150 * 100,
                            // about 13.33, before Utils.GetRoundedDecimal.
                            decimal calculatedPercentage = (100 * (totalDiscountAmount) / totalPrice);
                            calculatedPercentage = Utils.GetRoundedDecimal(calculatedPercentage);
                            DiscountText = calculatedPercentage.ToString("0.##") + "%";
                        }
                        else
                        {
                            // With one common discount that value is shown directly, so all items
                            // at 10 show "10%". A common discount of zero shows nothing.
                            if (discount != null && discount != decimal.Zero)
                            {
                                decimal calculatedPercentage = discount.Value;
                                DiscountText = calculatedPercentage.ToString("0.##") + "%";
                            }
                            else
                            {
                                DiscountText = string.Empty;
                            }
                        }
                    }
                    else
                    {
                        DiscountText = string.Empty;
                    }

                }

                #endregion
            }
            #endregion
        }
        #endregion

        #region LookUp groups

        public partial class PmGroups : MobileFramework.UI.PresentationModels.PmBase
        {
            #region Fields

            /// <summary>
            /// Order follows enumeration of ClientCache.Default.GrupeArtikala. GetGroupAt and
            /// ActiveGroupIndex index into this list.
            /// </summary>
            internal List<PmGroup> _Groups;
            private PmGroup _ActiveGroup;
            private InputModeType _InputMode;

            #endregion

            #region Public properties

            public PmOrderEntry Parent { get; private set; }

            #endregion

            #region Constructors

            /// <summary>
            /// Parent is assigned before Init because Init passes it to each PmGroup and uses it
            /// for the dialog when no groups exist.
            /// </summary>
            public PmGroups(PmOrderEntry parent)
            {
                this.Parent = parent;
                this.Init();
            }

            #endregion

            #region Helper methods

            /// <summary>
            /// Inicijalizacija grupa, kao i podgrupa.
            /// </summary>
            private void Init()
            {
                _Groups = new List<PmGroup>();
                // Each cached entry's Value becomes one PmGroup; the keys are not used.
                foreach (var item in ClientCache.Default.GrupeArtikala)
                {
                    PmGroup grupa = new PmGroup(this.Parent, this, item.Value);
                    _Groups.Add(grupa);
                }

                // Selecting the first group goes through the ActiveGroup setter, which also resets
                // the command buttons. When there are no groups, a dialog is shown and confirming
                // it closes the parent.
                if (_Groups.Count > 0)
                    ActiveGroup = _Groups[0];

                else //ako nema grupa, obavestiti korisnika o tome
                    PmApplication.Default.ShowOkDialog(Parent.ContextProxy.Context, PmStrings.Default[StringId.NoGroupsDetected], PmStrings.Default[StringId.Ok], () => Parent.RequestClose());
            }

            #endregion

            #region Public list methods

            /// <summary>
            ///  Vraca PmGrupa objekat sa datog indeksa.
            /// </summary>
            public PmGroup GetGroupAt(int position)
            {
                // The List indexer throws for a position outside 0 to GroupCount - 1.
                return _Groups[position];
            }

            #endregion

            #region Public properties

            public int GroupCount
            {
                get { return _Groups.Count; }
            }

            public PmGroup ActiveGroup
            {
                get { return _ActiveGroup; }
                set
                {
                    // Compares by reference, so only a different instance, or null, counts as a
                    // change. Each change resets the command buttons to OrderEntry mode before
                    // notifying.
                    if (!object.ReferenceEquals(_ActiveGroup, value))
                    {
                        _ActiveGroup = value;

                        //promeni prikaz buttona
                        Parent.SetCommandButtonsVisibility(InputModeType.OrderEntry); 

                        NotifyPropertyChanged("ActiveGroup");
                    }
                }
            }

            public int ActiveGroupIndex
            {
                get
                {
                    // Returns -1 when no group is active, and also when the active group is not in
                    // the list.
                    if (_ActiveGroup != null)
                        return _Groups.IndexOf(_ActiveGroup);
                    else
                        return -1;
                }
            }

            public InputModeType InputMode
            {
                get { return _InputMode; }
                internal set
                {
                    if (_InputMode != value)
                    {
                        _InputMode = value;

                        // Every group receives the new mode before this model notifies.
                        foreach (PmGroup grupa in _Groups)
                            grupa.InputMode = value;

                        NotifyPropertyChanged("InputMode");
                    }
                }
            }
            #endregion

            #region Nested classes

            public partial class PmGroup : MobileFramework.UI.PresentationModels.PmBase
            {
                #region Fields

                //redosled podgrupa u prikazu
                Dictionary<int, PmSubgroup> _Subgroups; 

                //indeksi podgrupa
                Dictionary<PmSubgroup, int> _SubgroupPositions;
                /// <summary>
                /// Grid size is the highest ButtonOrder plus 1, so gaps count. Orders 0, 2 and 5
                /// give 6, and positions 1, 3 and 4 return null from GetSubgroupAt.
                /// </summary>
                int _Count;

                PmSubgroup _ActiveSubgroup;
                private InputModeType _InputMode;

                #endregion

                #region Public properties

                public PmGroups Parent { get; private set; }
                public PmOrderEntry ParentOrderEntry { get; private set; }

                #endregion

                #region Constructors

                public PmGroup(PmOrderEntry parentOrderEntry, PmGroups parent, ClientGrupaButton grupa)
                {
                    ParentOrderEntry = parentOrderEntry;
                    Parent = parent;

                    Init(grupa);
                }

                #endregion

                #region Helper methods

                /// <summary>
                /// Each subgroup is stored by its ButtonOrder, and again in the reverse map. If two
                /// subgroups share a ButtonOrder, the later one replaces the earlier in _Subgroups,
                /// while both remain in _SubgroupPositions.
                /// </summary>
                private void Init(ClientGrupaButton grupa)
                {
                    Id = grupa.Id;
                    Text = grupa.Naziv.Trim();
                    Columns = grupa.PodgrupeKolona;
                    Rows = grupa.PodgrupeRedova;
                    _Subgroups = new Dictionary<int, PmSubgroup>();
                    _SubgroupPositions = new Dictionary<PmSubgroup, int>();

                    // Stays int.MaxValue when there are no subgroups, and then no subgroup is made
                    // active. Otherwise the lowest ButtonOrder becomes active.
                    int firstOrderNumber = int.MaxValue;

                    foreach (var podgrupa in grupa.Podgrupe)
                    {
                        PmSubgroup pm = new PmSubgroup(ParentOrderEntry, this, podgrupa);
                        _Count = Math.Max(_Count, podgrupa.ButtonOrder + 1);
                        firstOrderNumber = Math.Min(firstOrderNumber, podgrupa.ButtonOrder);
                        _Subgroups[podgrupa.ButtonOrder] = pm;
                        _SubgroupPositions[pm] = podgrupa.ButtonOrder;
                    }

                    if (firstOrderNumber != int.MaxValue)
                        ActiveSubgroup = _Subgroups[firstOrderNumber];
                }

                #endregion

                #region Public properties

                public long Id { get; set; }
                public string Text { get; set; }

                public int Columns { get; set; }
                public int Rows { get; set; }

                /// <summary>
                /// Compares by reference and notifies only when the instance changes.
                /// </summary>
                public PmSubgroup ActiveSubgroup
                {
                    get { return _ActiveSubgroup; }
                    set
                    {
                        if (!object.ReferenceEquals(_ActiveSubgroup, value))
                        {
                            _ActiveSubgroup = value;
                            NotifyPropertyChanged("ActiveSubgroup");
                        }
                    }
                }

                #endregion

                #region Public list methods

                /// <summary>
                /// Vraca PmSubgroup objekat na datoj poziciji u gridu.
                /// </summary>
                public PmSubgroup GetSubgroupAt(int position)
                {
                    PmSubgroup subgroup;
                    // Returns null for an empty grid cell rather than throwing.
                    if (_Subgroups.TryGetValue(position, out subgroup))
                        return subgroup;
                    return null;
                }

                /// <summary>
                /// Vraca poziciju u gridu za podgrupu
                /// </summary>
                public int GetSubgroupPosition(PmSubgroup subgroup)
                {
                    int position;
                    // Returns -1 for a subgroup that does not belong to this group.
                    if (_SubgroupPositions.TryGetValue(subgroup, out position))
                        return position;
                    return -1;
                }

                public int SubgroupCount
                {
                    get { return _Count; }
                }

                #endregion

                /// <summary>
                /// The getter always reads ParentOrderEntry. Assigning any value only raises a
                /// notification, so bindings re-read the parent's ratio; the landscape property
                /// below works the same way.
                /// </summary>
                public float SubgroupsScreenRatioPortrait
                {
                    get
                    {
                        return ParentOrderEntry.SubgroupsScreenRatioPortrait;
                    }
                    set
                    {
                        NotifyPropertyChanged("SubgroupsScreenRatioPortrait");
                    }
                }
                public float SubgroupsScreenRatioLandscape
                {
                    get
                    {
                        return ParentOrderEntry.SubgroupsScreenRatioLandscape;
                    }
                    set
                    {
                        NotifyPropertyChanged("SubgroupsScreenRatioLandscape");
                    }
                }


                public InputModeType InputMode
                {
                    get { return _InputMode; }
                    // Set from PmGroups.InputMode when the mode cascades down; it notifies only on
                    // change.
                    internal set
                    {
                        if (_InputMode != value)
                        {
                            _InputMode = value;

                            NotifyPropertyChanged("InputMode");
                        }
                    }
                }

                #region Nested classes

                public partial class PmSubgroup : MobileFramework.UI.PresentationModels.PmBase
                {
                    #region Fields

                    //key-value mapiranje
                    Dictionary<int, PmItem> _Items; 

                    /// <summary>
                    /// Reverse of _Items: maps each item to its ButtonOrder grid position.
                    /// </summary>
                    Dictionary<PmItem, int> _ItemPositions;

                    /// <summary>
                    /// Highest item ButtonOrder plus 1, counting gaps, as in PmGroup.
                    /// </summary>
                    int _Count;

                    /// <summary>
                    /// Running sum of quantity changes reported by this subgroup's items.
                    /// </summary>
                    decimal _TotalOrderedQuantity;

                    bool _ContainsOrderedItems;

                    #endregion

                    #region Public presentation model properties

                    public PmGroup Parent { get; private set; }
                    public PmOrderEntry ParentOrderEntry { get; private set; }

                    #endregion

                    #region Constructors

                    public PmSubgroup(PmOrderEntry parentOrderEntry, PmGroup parent, ClientPodgrupaButton podgrupa)
                    {
                        ParentOrderEntry = parentOrderEntry;
                        Parent = parent;
                        Init(podgrupa);
                    }
                    #endregion

                    #region Helper methods

                    /// <summary>
                    /// Items are keyed by ButtonOrder, as in PmGroup. Each item's ItemChanged is
                    /// wired here so quantity changes reach TotalOrderedQuantity.
                    /// </summary>
                    private void Init(ClientPodgrupaButton podgrupa)
                    {
                        Id = podgrupa.Id;
                        Text = podgrupa.ButtonText.Trim();
                        Columns = podgrupa.ArtikliKolona;
                        Rows = podgrupa.ArtikliRedova;
                        _Items = new Dictionary<int, PmItem>();
                        _ItemPositions = new Dictionary<PmItem, int>();

                        foreach (ClientArtiklButton artikl in podgrupa.ArtikliButtons)
                        {
                            PmItem pm = new PmItem(ParentOrderEntry, this, artikl);
                            _Count = Math.Max(_Count, artikl.ButtonOrder + 1);
                            _Items[artikl.ButtonOrder] = pm;
                            _ItemPositions[pm] = artikl.ButtonOrder;

                            pm.ItemChanged += pm_OnItemChanged;
                        }
                    }

                    #endregion

                    #region Events

                    public event OrderStatusChangedEventHandler OrderStatusChanged;

                    /// <summary>
                    /// Adds only the difference. Going from 2 to 5 adds 3, and going from 5 to 0
                    /// subtracts 5.
                    /// </summary>
                    private void pm_OnItemChanged(PmItem sender, decimal oldQuantity, decimal newQuantity)
                    {
                        TotalOrderedQuantity = TotalOrderedQuantity + (newQuantity - oldQuantity);
                    }

                    #endregion

                    #region Public fields/properties

                    /// <summary>
                    /// uzima u obzir i otkazane artikle
                    /// </summary>
                    public decimal TotalOrderedQuantity
                    {
                        get { return _TotalOrderedQuantity; }
                        set
                        {
                            if (_TotalOrderedQuantity != value)
                            {
                                _TotalOrderedQuantity = value;

                                // ContainsOrderedItems is true only while the running total is
                                // above zero, so a zero or negative sum clears it.
                                ContainsOrderedItems = _TotalOrderedQuantity > decimal.Zero;
                                
                                NotifyPropertyChanged("TotalOrderedQuantity");
                            }
                        }
                    }

                    #endregion
                }

                #endregion

            }

            #endregion
        }
        #endregion
        #endregion
    }
}
