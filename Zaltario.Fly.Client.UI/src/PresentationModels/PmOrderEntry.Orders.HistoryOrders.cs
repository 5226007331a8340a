/*
 * Models one order group of the order entry: its previously placed orders with a running total,
 * customer ids, discount, guest data and buyer identification. The constructor subscribes to the
 * current order's property changes so that TotalText, which adds the current order's total to the
 * previous orders' total, is re-announced when the current total changes. Previous orders are
 * added one at a time through AddPreviousOrder, and Loaded then raises PreviousOrdersLoaded. Clear
 * empties the group and resets customer and discount data.
 */
using System;
using System.Collections.Generic;
using Zaltario.Fly.Server.Interface.Types;
using System.ComponentModel;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmOrders;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public partial class PmOrderEntry
    {
        public partial class PmOrders
        {

            public partial class PmOrderGroup
            {
                /// <summary>
                /// Raised only by Loaded, after previous orders have been added.
                /// </summary>
                public event PreviousOrdersLoadedEventHandler PreviousOrdersLoaded;

                public PmOrders Parent { get; private set; }
                public PmOrderEntry ParentOrderEntry { get; private set; }

                /// <summary>
                /// Counts previous orders only, so a group whose current order has items still
                /// reports empty.
                /// </summary>
                public bool IsOrderGroupEmpty
                {
                    get 
                    { 
                        return PreviousOrders.Count == 0;  
                    }
                }

                List<PmPreviousOrder> PreviousOrders { get; set; }


                /// <summary>
                /// A null discount becomes 0 with ManualySetDiscount false, and any given discount,
                /// even 0, marks it as manually set. A null guest count falls back to the order
                /// entry's default.
                /// </summary>
                public PmOrderGroup(PmOrderEntry parentOrderEntry, PmOrders parent, int groupNumber, long idClana, long idKomitenta, long idReprezenta, bool isNewGroup, decimal? discount, bool hasTableBalanceBeenIssued, bool hasServiceChargeBeenAdded, int? numberOfGuests)
                {
                    ParentOrderEntry = parentOrderEntry;
                    Parent = parent;
                    Number = groupNumber;
                    IdClana = idClana;
                    IdKomitenta = idKomitenta;
                    IdReprezenta = idReprezenta;
                    _IsNewGroup = isNewGroup;
                    Discount = discount ?? 0;
                    ManualySetDiscount = discount != null;
                    HasTableBalanceBeenIssued = hasTableBalanceBeenIssued;
                    HasServiceChargeBeenAdded = hasServiceChargeBeenAdded;
                    NumberOfGuests = numberOfGuests ?? ParentOrderEntry.DefaultNumberOfGuests;
 
                    PreviousOrders = new List<PmPreviousOrder>();

                    // Needed so TotalText, which depends on the current order's total, updates
                    // when that total changes.
                    Parent.CurrentOrder.PropertyChanged += new PropertyChangedEventHandler(CurrentOrder_PropertyChanged);

                    BuyerIdentificationVisible = true;

                    BuyerIdentification = new PmBuyerIdentification(ParentOrderEntry); 

                    // Called after all fields are set, so both refreshes see the constructor's
                    // values.
                    RefreshHasDiscount();
                    RefreshGuestName();

                }

                void CurrentOrder_PropertyChanged(object sender, PropertyChangedEventArgs e)
                {
                    // Only a change of Total matters, since it is the only current-order value
                    // TotalText reads.
                    if (e.PropertyName == "Total")
                    {
                        NotifyPropertyChanged("TotalText");   
                    }
                }


                bool _BuyerIdentificationVisible = false;
                public bool BuyerIdentificationVisible
                {
                    get { return _BuyerIdentificationVisible; }
                    set
                    {
                        if (_BuyerIdentificationVisible != value)
                        {
                            _BuyerIdentificationVisible = value;
                            NotifyPropertyChanged("BuyerIdentificationVisible");
                        }
                    }
                }

                /// <summary>
                /// Returns -1 when the order is not in this group.
                /// </summary>
                public int IndexOfOrder(PmPreviousOrder order)
                {
                    return PreviousOrders.IndexOf(order);
                }

                /// <summary>
                /// True as soon as any previous order has held items; an empty group returns false.
                /// </summary>
                internal bool HasHeldItems()
                {
                    foreach (PmPreviousOrder order in PreviousOrders)
                    {
                        if (order.HasHeldItems())
                        {
                            return true;
                        }
                    }
                    return false;
                }

                /// <summary>
                /// Fixed at construction; no setter exists.
                /// </summary>
                bool _IsNewGroup = false;

                internal bool IsNewGroup
                {
                    get { return _IsNewGroup; }
                }

                public string TotalText
                {
                    // Example: a current total of 12.5 and previous orders of 30 give "42.5"; 1234
                    // gives "1,234".
                    get { return (Parent.CurrentOrder.Total + PreviousOrdersTotal).ToString("#,0.##"); }
                }

                /// <summary>
                /// Customer ids are reset to -1, but the group number, guest count and the balance
                /// and service-charge flags keep their values, and PreviousOrdersLoaded is not
                /// raised.
                /// </summary>
                internal void Clear()
                {
                    PreviousOrders.Clear();
                    PreviousOrdersTotal = 0;
                    ManualySetDiscount = false; 
                    Discount = 0;
                    IdClana = -1;
                    IdKomitenta = -1;
                    IdReprezenta = -1;
                    GuestName = string.Empty;
                    BuyerIdentification.BuyerIdentification = null;
                    RefreshHasDiscount();
                }

                public int Number { get; private set; }

                string _GuestName = null;
                public string GuestName
                {
                    get { return _GuestName; }
                    set
                    {
                        // Unlike the other properties, the setter notifies even when the value is
                        // unchanged.
                        _GuestName = value;
                        NotifyPropertyChanged("GuestName");
                    }
                }


                decimal _PreviousOrdersTotal = 0;
                internal decimal PreviousOrdersTotal
                {
                    get { return _PreviousOrdersTotal; }
                    set
                    {
                        if (_PreviousOrdersTotal != value)
                        {
                            _PreviousOrdersTotal = value;
                            // Announces TotalText instead of its own name, since the combined
                            // total is what displays depend on.
                            NotifyPropertyChanged("TotalText");
                        }
                    }
                }

                decimal _Discount = 0;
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

                string _DiscountText = null;
                public string DiscountText
                {
                    get { return _DiscountText; }
                    set
                    {
                        if (_DiscountText != value)
                        {
                            _DiscountText = value;
                            NotifyPropertyChanged("DiscountText");
                        }
                    }
                }

                bool _ManualySetDiscount = false;
                public bool ManualySetDiscount
                {
                    get { return _ManualySetDiscount; }
                    set
                    {
                        if (_ManualySetDiscount != value)
                        {
                            _ManualySetDiscount = value;
                            NotifyPropertyChanged("ManualySetDiscount");
                        }
                    }
                }
               
                public PmBuyerIdentification BuyerIdentification { get; set; }

                /// <summary>
                /// The order's Total is added once at this point, so PreviousOrdersTotal stays the
                /// sum of the totals as they were when each order was added.
                /// </summary>
                internal void AddPreviousOrder(PmPreviousOrder order)
                {
                    PreviousOrders.Add(order);
                    PreviousOrdersTotal += order.Total;
                    RefreshHasDiscount();
                }

                bool _HasDiscount = false;
                public int OrderCount
                {
                    get { return PreviousOrders.Count; }
                }

                public PmPreviousOrder GetOrderAt(int index)
                {
                    // An index outside 0 to OrderCount - 1 throws, because the list indexer does
                    // not clamp.
                    return PreviousOrders[index];
                }

                internal void Loaded()
                {
                    // Listeners learn that loading finished only when this is called.
                    if (PreviousOrdersLoaded != null)
                        PreviousOrdersLoaded(this);
                }
                public bool HasTableBalanceBeenIssued { get; set; }
                public bool HasServiceChargeBeenAdded { get; set; }
            }

        }

    }
}
