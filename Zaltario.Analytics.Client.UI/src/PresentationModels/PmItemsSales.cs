/*
 * Loads item sales for a time range, optionally limited to one item group, and prepares them for a
 * ranked list. A load request is sent from the constructor when loadImmediately is true, on every
 * change of TimeRange and on Reload. Each result goes through ProcessItems, which replaces Items,
 * sorts it, and fills Total, MaxTotal and AccumulatedAmounts. AccumulatedAmounts lines up index by
 * index with the sorted Items. The request reads _TimeRange and _ParentGroupId when it runs, not
 * when it is created.
 */
using System;
using System.Collections.Generic;


using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

using Zaltario.Analytics.Client.UI.AnalyticsWS;


namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    /// <summary>
    /// Item sales for one time range, optionally limited to one item group, ranked by amount.
    /// </summary>
    public class PmItemsSales : PmAsyncLoaderBase
    {
        public enum ItemsSortField
        {
            Quantity, Amount
        };

        private TimeRange _TimeRange;

        /// <summary>
        /// Passed unchanged to the server on every load. It is set only in the constructor, so one
        /// model always shows the same group filter.
        /// </summary>
        private long? _ParentGroupId;

        public PmItemsSales(IContextProxy proxy, TimeRange timeRange, bool loadImmediately, long? parentGroupId)
            : base(proxy)
        {
            this._ParentGroupId = parentGroupId;
            _TimeRange = timeRange;
            Items = new List<ItemSalesItemData>();
            if (loadImmediately)
            {
                ExecuteRequest(CreateLoadDataRequest());
            }
        }

        public decimal Total { get; private set; }
        public string TotalText 
        {
            get { return PmApplication.Default.FormatNumber(Total, false); }
        }

        public decimal MaxTotal { get; set; }
        public List<decimal> AccumulatedAmounts { get; private set; }
        public List<ItemSalesItemData> Items { get; private set; }

        public TimeRange TimeRange
        {
            get
            {
                return _TimeRange;
            }
            set
            {
                // Assigning an equal range does nothing. Any other value notifies listeners first
                // and then starts a new load.
                if (_TimeRange != value)
                {
                    _TimeRange = value;
                    NotifyPropertyChanged("TimeRange");
                    ExecuteRequest(CreateLoadDataRequest());
                }
            }
        }

        /// <summary>
        /// Same totals and running sums as in the group turnover view. Ties in amount are broken by
        /// descending quantity.
        /// </summary>
        private void ProcessItems(IEnumerable<ItemSalesItemData> items, bool addToItems)
        {
            decimal max = 0, sum = 0;

            if (addToItems)
            {
                Items.Clear();
            }

            foreach (ItemSalesItemData item in items)
            {
                if (addToItems)
                {
                    Items.Add(item);
                }
                max = item.Amount > max ? item.Amount : max;
                sum += item.Amount;
            }
            
            // MaxTotal starts at 0, so if every amount is negative it stays at 0.
            MaxTotal = max;
            Total = sum;


            Items.Sort(delegate(ItemSalesItemData a, ItemSalesItemData b)
            {
                // Ties in amount fall through to quantity. Two rows of amount 10 with quantities 3
                // and 5 end up with quantity 5 first.
                int ret = -a.Amount.CompareTo(b.Amount);
                return (ret == 0) ? -a.Quantity.CompareTo(b.Quantity) : ret;
            });

            AccumulatedAmounts = new List<decimal>();

            // Running total per row. Amounts 50, 30 and 20 give 50, 80 and 100.
            decimal accum = 0;
            foreach (ItemSalesItemData item in Items)
            {
                accum += item.Amount;
                AccumulatedAmounts.Add(accum);
            }
        }

        private Request CreateLoadDataRequest()
        {
            LoadDataRequest request = new LoadDataRequest();
            request.OnExecute = delegate
            {
                // Runs when the request executes, so it uses the field values current at that
                // moment.
                ServerProxy.Default.GetItemsSales(request, _TimeRange, _ParentGroupId, DataLoaded);
            };

            request.OnLoaded = delegate(ItemsSalesData result)
            {
                // Each load replaces Items entirely.
                ProcessItems(result.Items, true);
            };
            return request;
        }

        internal void Reload()
        {
            ExecuteRequest(CreateLoadDataRequest());
        }

        /// <summary>
        /// Fixes ItemsSalesData as the type the OnLoaded callback receives. It adds no members.
        /// </summary>
        class LoadDataRequest : Request<ItemsSalesData>
        {
            public LoadDataRequest()
            { }
        }
    }
}
