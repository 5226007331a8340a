/*
 * Shows the sales of single items in one group over a time range as a header row, one row per item
 * and a total row. Each server response goes through DataLoaded into ProcessItems. ProcessItems
 * stores the items, sums amount and quantity, sorts by the current SortField, and rebuilds
 * ItemsSalesItems and the running amount sums. Changing SortField re-runs ProcessItems on the
 * items already held; CalcSortedText then marks which header column is sorted. The group id and
 * back-office id are fixed at construction, while TimeRange, GroupName and SortField can change
 * later.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmItemsSales : PmAsyncLoaderBase, IPmBase
    {
        private TimeRange _TimeRange;
        private long? _GroupId;
        private long? _BackOfficeGroupId;
        private string _GroupName;
        /// <summary>
        /// Defaults to Quantity, the first member of ItemsSortField, so a new page sorts by
        /// quantity until this is changed.
        /// </summary>
        private ItemsSortField _SortField;
        private UnavaliableAdapter[] _UnavaliableAdapters;

        /// <summary>
        /// ItemClick in PmItemGroupsTurnover creates this with a null proxy, and with groupId -1
        /// when the group has no id.
        /// </summary>
        public PmItemsSales(IContextProxy proxy, TimeRange timeRange, bool loadImmediately, string groupName, long? groupId, long? backOfficeGroupId)
            : base(proxy)
        {
            _GroupId = groupId;
            _BackOfficeGroupId = backOfficeGroupId;
            _GroupName = groupName;
            _TimeRange = timeRange;
            this.Items = new List<ItemSalesItemData>();
            this.ItemsSalesItems = new ObservableCollection<PmItemsSalesItem>();

            if (loadImmediately)
            {
                this.ExecuteRequest(this.CreateLoadDataRequest());
            }
        }

        /// <summary>
        /// Row 0 is the header that ProcessItems adds. This must run after each rebuild because the
        /// rebuild replaces that header, and it throws if ItemsSalesItems is empty.
        /// </summary>
        private void CalcSortedText()
        {
            if (SortField == ItemsSortField.Quantity)
            {
                ItemsSalesItems[0].QuantitySortedText = "Bold";
                ItemsSalesItems[0].AmountSortedText = "None";
            }
            else if (SortField == ItemsSortField.Amount)
            {
                ItemsSalesItems[0].QuantitySortedText = "None";
                ItemsSalesItems[0].AmountSortedText = "Bold";
            }
        }

        #region Properties

        public decimal Total { get; private set; }
        public decimal TotalQuantity { get; private set; }
        public String TotalText
        {
            get
            {
                return PmApplication.Default.FormatNumber(this.Total, false);
            }
        }
        public decimal MaxTotal { get; set; }
        /// <summary>
        /// Null until ProcessItems first runs.
        /// </summary>
        public List<decimal> AccumulatedAmounts { get; private set; }
        public List<ItemSalesItemData> Items { get; private set; }
        public ObservableCollection<PmItemsSalesItem> ItemsSalesItems { get; private set; }
        public TimeRange TimeRange
        {
            get
            {
                return _TimeRange;
            }
            set
            {
                if (_TimeRange != value)
                {
                    _TimeRange = value;
                    this.NotifyPropertyChanged("TimeRange");
                    this.ExecuteRequest(this.CreateLoadDataRequest());
                }
            }
        }
        public string GroupName
        {
            get
            {
                return _GroupName;
            }
            set
            {
                // Changes the shown name and what later requests send, but does not reload.
                if (_GroupName != value)
                {
                    _GroupName = value;
                    this.NotifyPropertyChanged("GroupName");
                }
            }
        }
        public bool GroupNameVisible
        {
            get
            {
                return !String.IsNullOrEmpty(_GroupName);
            }
        }

        /// <summary>
        /// Throws for any value other than the two enum members.
        /// </summary>
        public decimal GetSortFieldValue(ItemSalesItemData item)
        {
            switch (_SortField)
            {
                case ItemsSortField.Quantity:
                    return item.Quantity;
                case ItemsSortField.Amount:
                    return item.Amount;
                default:
                    throw new Exception("Unknown field");
            }
        }

        public enum ItemsSortField { Quantity, Amount };
        public ItemsSortField SortField
        {
            get
            {
                return _SortField;
            }
            set
            {
                // Setting the same field does nothing; the new order is applied without a server
                // request.
                if (_SortField != value)
                {
                    _SortField = value;

                    // Re-sorts the loaded Items locally without a new request; the collection
                    // rebuild happens inside the Loading state.
                    this.LoadState = DataLoadState.Loading;
                    ProcessItems(this.Items, false);
                    this.LoadState = DataLoadState.Loaded;

                    this.NotifyPropertyChanged("SortField");
                    CalcSortedText();
                }
            }
        }

        public UnavaliableAdapter[] UnavaliableAdapters
        {
            get { return _UnavaliableAdapters; }
            set
            {
                _UnavaliableAdapters = value;
                if (UnavaliableAdaptersChanged != null)
                {
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }
        public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;

        #endregion

        /// <summary>
        /// Used both as the OnLoaded handler and as the callback handed to GetItemsSales.
        /// </summary>
        private void DataLoaded(ItemsSalesData data)
        {
            this.UnavaliableAdapters = data.UnavailableAdapters;
            this.ProcessItems(data.Items, true);
        }

        /// <summary>
        /// With addToItems true, Items and the rows are replaced by the input. With false, the
        /// input is only summed, which matches here because SortField passes Items itself.
        /// </summary>
        private void ProcessItems(IEnumerable<ItemSalesItemData> items, bool addToItems)
        {
            decimal maxValue = 0;
            decimal total = 0;
            decimal totalQuantity = 0;

            if (addToItems)
            {
                this.Items.Clear();
                this.ItemsSalesItems.Clear();
            }

            foreach (var item in items)
            {
                if (addToItems)
                {
                    this.Items.Add(item);
                }

                // MaxTotal is the largest Amount, but it never goes below 0 because it starts from
                // 0.
                maxValue = item.Amount > maxValue ? item.Amount : maxValue;
                total += item.Amount;
                totalQuantity += item.Quantity;
            }

            this.MaxTotal = maxValue;
            this.Total = total;
            this.TotalQuantity = totalQuantity;
            NotifyPropertyChanged("TotalText");

            // Sorts Items in place, descending by the chosen field with the other field as
            // tie-break. For example, two amounts of 5 with quantities 2 and 3 put the quantity-3
            // item first. The totals are computed before this because they don't depend on order.
            if (_SortField == ItemsSortField.Amount)
            {
                this.Items.Sort((a, b) => {
                    int result = -a.Amount.CompareTo(b.Amount);
                    if (result == 0)
                        return -a.Quantity.CompareTo(b.Quantity);
                    else
                        return result;
                });
            }
            else
            {
                this.Items.Sort((a, b) => {
                    int result = -a.Quantity.CompareTo(b.Quantity);
                    if (result == 0)
                        return -a.Amount.CompareTo(b.Amount);
                    else
                        return result;
                });
            }

            // Rebuilt in full each time: the header, then one row per item carrying both totals
            // and the sort field, then the total row.
            this.ItemsSalesItems.Clear();
            this.ItemsSalesItems.Add(PmItemsSalesItem.GetHeaderItem());

            foreach (var item in this.Items)
            {
                this.ItemsSalesItems.Add(PmItemsSalesItem.GetRegularItem(item, this.Total, this.TotalQuantity, this.SortField));
            }
            this.ItemsSalesItems.Add(PmItemsSalesItem.GetTotalItem(this.Total, this.TotalQuantity));

            // Running amount sums in the current sort order, e.g. 50, 30, 20 give 50, 80, 100.
            this.AccumulatedAmounts = new List<decimal>();

            decimal accTotal = 0;
            foreach (var item in this.Items)
            {
                accTotal += item.Amount;
                this.AccumulatedAmounts.Add(accTotal);
            }
        }

        /// <summary>
        /// Builds a request for the group passed in at construction.
        /// </summary>
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();
            request.OnExecute = () =>
            {
                // Group id, name and time range are read when the request is sent, so a later
                // TimeRange change is picked up.
                ServerProxy.Default.GetItemsSales(request, _TimeRange, DataLoaded, _GroupId, _GroupName, _BackOfficeGroupId);
            };
            request.OnLoaded = (result) =>
            {
                DataLoaded(result);
            };
            request.OnError = (isCommunicationError, error) =>
            {
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Item sales");
            };

            return request;
        }

        /// <summary>
        /// Reloads with the current time range and group and leaves SortField as it is.
        /// </summary>
        internal void Reload()
        {
            this.ExecuteRequest(this.CreateLoadDataRequest());
        }

        private class LoadDataRequest : Request<ItemsSalesData> { }
    }
}
