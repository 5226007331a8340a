/*
 * Shows item-group turnover for a time range as a drill-down list. Each load fetches the child
 * groups of the current parent group. ProcessItems then sorts them by amount, sums them, and
 * rebuilds the rows (a header, one row per group, a total) along with running sums. ItemClick
 * either opens an item-sales page for a leaf group, or pushes the current parent and its loaded
 * items onto _History and loads the chosen group's children. BackPressed pops that history and
 * redraws from the saved items without a server call. The parent fields are read only when a
 * request executes, so they must be set before ExecuteRequest.
 */
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmItemGroupsTurnover : PmAsyncLoaderBase, IPmBase
    {
        private TimeRange _TimeRange;

        /// <summary>
        /// Identity of the group whose children are shown; these stay null or zero until the first
        /// drill-down, and every one of them is sent with each load request.
        /// </summary>
        private long? _ParentGroupId;
        private long? _ParentBackofficeGroupId;
        private string _ParentGroupExternalKey;
        private string _ParentGroupName;
        private int _ParentGroupLevel;

        /// <summary>
        /// Stack of the parent levels above the current one, newest last; its count drives
        /// BreadcrumbVisible and BackPressed.
        /// </summary>
        private List<HistoryState> _History;
        /// <summary>
        /// Items from the last response or from the level restored by BackPressed; ItemClick saves
        /// them into each HistoryState so that going back needs no request.
        /// </summary>
        private ItemGroupsTurnoverItemData[] _ResultItems;
        private UnavaliableAdapter[] _UnavaliableAdapters;

        public PmItemGroupsTurnover(IContextProxy proxy, TimeRange timeRange, bool loadImmediately)
            : base(proxy)
        {
            _TimeRange = timeRange;
            _History = new List<HistoryState>();
            this.Items = new ObservableCollection<ItemGroupsTurnoverItemData>();
            this.ItemGroupsTurnoverItems = new ObservableCollection<PmItemGroupsTurnoverItem>();

            // When loadImmediately is false, nothing is fetched until TimeRange changes or Reload
            // is called.
            if (loadImmediately)
            {
                this.ExecuteRequest(this.CreateLoadDataRequest());
            }
        }

        public decimal Total { get; private set; }
        public String TotalText
        {
            get
            {
                return PmApplication.Default.FormatNumber(this.Total, false);
            }
        }
        public decimal MaxTotal { get; set; }
        /// <summary>
        /// Stays null until ProcessItems first runs.
        /// </summary>
        public ObservableCollection<decimal> AccumulatedAmounts { get; private set; }
        public ObservableCollection<ItemGroupsTurnoverItemData> Items { get; private set; }
        public ObservableCollection<PmItemGroupsTurnoverItem> ItemGroupsTurnoverItems { get; private set; }
        public TimeRange TimeRange
        {
            get
            {
                return _TimeRange;
            }
            set
            {
                // Assigning the same range does nothing; a new range reloads the current drill
                // level and keeps _History intact.
                if (_TimeRange != value)
                {
                    _TimeRange = value;
                    this.NotifyPropertyChanged("TimeRange");
                    this.ExecuteRequest(this.CreateLoadDataRequest());
                }
            }
        }
        public bool BreadcrumbVisible { get { return _History.Count > 0; } }
        public string BreadcrumbText
        {
            get
            {
                // Joins the saved level names and then the current parent, e.g. history "A", "B"
                // and parent "C" give "A > B > C". With no history it is just the parent name,
                // which is empty at the top level because appending null adds nothing.
                string str = "";
                for (int i = 0; i < _History.Count; i++)
                {
                    str += _History[i].GroupName + " > ";
                }

                str += _ParentGroupName;
                return str;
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

        /// <summary>
        /// With addToItems true, Items is replaced by the input sorted by descending Amount; the
        /// totals come from the input, while the rows and running sums are built from Items.
        /// </summary>
        private void ProcessItems(IEnumerable<ItemGroupsTurnoverItemData> items, bool addToItems)
        {
            decimal maxValue = 0;
            decimal total = 0;

            if (addToItems)
            {
                this.Items.Clear();
            }

            foreach (var item in items.OrderByDescending(x => x.Amount))
            {
                if (addToItems)
                {
                    this.Items.Add(item);
                }

                // A GroupId of -1 marks the row for items sitting directly in the parent group, so
                // it is labelled with the localized text plus the parent's name.
                if (item.GroupId == -1)
                {
                    item.GroupName = PmStrings.Default[StringId.GroupItems] + " (" + _ParentGroupName + ")";
                }

                // MaxTotal starts from 0, so it stays 0 if every amount is zero or negative.
                maxValue = item.Amount > maxValue ? item.Amount : maxValue;
                total += item.Amount;
            }

            this.MaxTotal = maxValue;
            this.Total = total;
            NotifyPropertyChanged("TotalText");

            this.ItemGroupsTurnoverItems.Clear();
            this.ItemGroupsTurnoverItems.Add(PmItemGroupsTurnoverItem.GetHeaderItem());

            // Rows are built only after Total is final because each regular row receives it.
            foreach (var item in this.Items)
            {
                this.ItemGroupsTurnoverItems.Add(PmItemGroupsTurnoverItem.GetRegularItem(item, this.Total));
            }
            this.ItemGroupsTurnoverItems.Add(PmItemGroupsTurnoverItem.GetTotalItem(this.Total));

            // A new collection is assigned on each call; e.g. amounts 50, 30, 20 give 50, 80, 100,
            // and the last value equals Total.
            this.AccumulatedAmounts = new ObservableCollection<decimal>();
            decimal accTotal = 0;
            foreach (ItemGroupsTurnoverItemData item in this.Items)
            {
                accTotal += item.Amount;
                this.AccumulatedAmounts.Add(accTotal);
            }
        }

        public void ItemClick(PmItemGroupsTurnoverItem item)
        {
            // For a leaf group the item-sales page opens; for the -1 row the parent's name and ids
            // are used instead, and a missing id is sent as -1.
            if (item.HasChildGroups == false)
            {
                var groupName = item.GroupId == -1 ? _ParentGroupName : item.GroupName;
                var groupId = item.GroupId == -1 ? _ParentGroupId : item.GroupId;
                var backOfficeGroupId = item.BackOfficeGroupId == -1 ? _ParentBackofficeGroupId : item.BackOfficeGroupId;

                if (!groupId.HasValue)
                {
                    groupId = -1;
                }

                PmApplication.ShowPage(new PmItemsSales(null, this.TimeRange, true, groupName, groupId, backOfficeGroupId));
            }
            else
            {
                // Only real groups can be entered, so a -1 row with child groups does nothing. The
                // current level, including its loaded items, is pushed before the parent fields
                // are overwritten so that BackPressed can restore it.
                if (item.GroupId != -1)
                {
                    _History.Add(new HistoryState()
                    {
                        GroupId = _ParentGroupId,
                        GroupName = _ParentGroupName,
                        BackofficeGroupId = _ParentBackofficeGroupId,
                        GroupExternalKey = _ParentGroupExternalKey,
                        GroupLevel = _ParentGroupLevel,
                        DataItems = this._ResultItems
                    });

                    long newParentId = item.GroupId;
                    String newParentGroupName = item.OriginalGroupName;
                    int newParentGroupLevel = item.GroupHierarchyLevel;

                    _ParentGroupId = newParentId;
                    _ParentBackofficeGroupId = item.BackOfficeGroupId;
                    _ParentGroupName = newParentGroupName;
                    _ParentGroupLevel = newParentGroupLevel;
                    _ParentGroupExternalKey = item.GroupExternalKey;

                    // Items and _ResultItems keep the previous level's data until the new response
                    // arrives.
                    this.ExecuteRequest(this.CreateLoadDataRequest());
                }
            }
        }
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();
            request.OnExecute = () =>
                {
                    ServerProxy.Default.GetItemGroupsTurnover(request, _TimeRange, _ParentGroupId, _ParentBackofficeGroupId,
                        _ParentGroupExternalKey, _ParentGroupName, _ParentGroupLevel, DataLoaded);
                };

            // On success the adapter list is set first, raising UnavaliableAdaptersChanged, and
            // then the items are stored and the rows rebuilt.
            request.OnLoaded = (result) =>
            {
                UnavaliableAdapters = result.UnavailableAdapters;
                this._ResultItems = result.Items;
                ProcessItems(this._ResultItems, true);
            };
            request.OnError = (isCommunicationError, error) =>
                {
                    PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Item groups turnover");
                };

            return request;
        }

        /// <summary>
        /// Returns false when it used the press to restore the previous level, and true when
        /// _History is empty and nothing changed.
        /// </summary>
        public bool BackPressed()
        {
            if (_History.Count > 0)
            {
                // The id, name, back-office id, external key, level and items of the saved level
                // are restored.
                _ParentGroupId = _History[_History.Count - 1].GroupId;
                _ParentGroupName = _History[_History.Count - 1].GroupName;
                _ParentBackofficeGroupId = _History[_History.Count - 1].BackofficeGroupId;
                _ParentGroupExternalKey = _History[_History.Count - 1].GroupExternalKey;
                _ParentGroupLevel = _History[_History.Count - 1].GroupLevel;
                _ResultItems = _History[_History.Count - 1].DataItems;
                _History.RemoveAt(_History.Count - 1);

                // The state goes through Loading and then Loaded so the view redraws even
                // though no request is sent.
                this.LoadState = DataLoadState.Loading;
                ProcessItems(this._ResultItems, true);
                this.LoadState = DataLoadState.Loaded;

                return false;
            }
            else
            {
                return true;
            }
        }

        public void Reload()
        {
            this.ExecuteRequest(this.CreateLoadDataRequest());
        }

        private class LoadDataRequest : Request<ItemGroupsTurnoverData> { }

        /// <summary>
        /// Snapshot of one parent level, including its loaded items, taken by ItemClick and
        /// restored by BackPressed.
        /// </summary>
        private class HistoryState
        {
            public long? GroupId { get; set; }

            public string GroupName { get; set; }

            public long? BackofficeGroupId { get; set; }

            public string GroupExternalKey { get; set; }

            public int GroupLevel { get; set; }

            public ItemGroupsTurnoverItemData[] DataItems { get; set; }
        }
    }
}
