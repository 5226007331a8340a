/*
 * Loads turnover per item group for one time range and lets the user drill down into child groups,
 * keeping a stack of the levels above to return to. CreateLoadDataRequest builds a request that
 * asks the server for the current range and parent group; when the result arrives, it is stored
 * and passed to ProcessItems. ProcessItems refills Items, sets Total and MaxTotal, sorts the rows
 * and builds running sums. ItemClick either opens item sales for a leaf group or pushes the
 * current level onto _History and loads the child. BackPressed pops a level and reprocesses its
 * stored rows without a request, or asks to close at the top level.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    public class PmItemGroupsTurnover : PmAsyncLoaderBase
    {
        private TimeRange _TimeRange;

        private long? _ParentGroupId;
        private string _ParentGroupName;

        /// <summary>
        /// Levels above the current one, with the most recent parent last; BackPressed restores
        /// from the end, and the breadcrumb shows only while this holds entries.
        /// </summary>
        private List<HistoryState> _History;

        /// <summary>
        /// Rows of the level being shown, either from the last server result or restored from
        /// history; drilling down saves them so that going back needs no new request.
        /// </summary>
        private ItemGroupsTurnoverItemData[] _ResultItems;

        public PmItemGroupsTurnover(IContextProxy proxy, TimeRange timeRange, long? parentGroupId, string parentGroupName, bool loadImmediately)
            : base(proxy)
        {
            this._ParentGroupId = parentGroupId;
            // With no group id the name is forced to empty, whatever was passed in.
            this._ParentGroupName = parentGroupId.HasValue ? parentGroupName : "";
            _TimeRange = timeRange;
            _History = new List<PmItemGroupsTurnover.HistoryState>();
            Items = new List<ItemGroupsTurnoverItemData>();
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

        /// <summary>
        /// Highest single Amount from the last ProcessItems, for example 12 for amounts 5, 12 and
        /// 3; it starts from 0, so if every amount is negative it stays 0.
        /// </summary>
        public decimal MaxTotal { get; set; }
        /// <summary>
        /// Stays null until the first ProcessItems runs; after that, entry i holds the sum of
        /// Items[0..i] in sorted order.
        /// </summary>
        public List<decimal> AccumulatedAmounts { get; private set; }
        public List<ItemGroupsTurnoverItemData> Items { get; private set; }

        public TimeRange TimeRange
        {
            get
            {
                return _TimeRange;
            }
            set
            {
                // Assigning an equal range does nothing. A new range reloads the current
                // drill-down level, not the root, and _History is kept.
                if (_TimeRange != value)
                {
                    _TimeRange = value;
                    NotifyPropertyChanged("TimeRange");
                    ExecuteRequest(CreateLoadDataRequest());
                }
            }
        }

        public bool BreadcrumbVisible
        {
            get
            {
                return _History.Count > 0;
            }
        }

        public string BreadcrumbText
        {
            get
            {
                string ret = "";

                // Each history name is followed by " > ", and the current name comes last: history
                // "A", "B" with current "C" gives "A > B > C".
                for (int i = 0; i < _History.Count; i++)
                {
                    ret += _History[i].GroupName + " > ";
                }

                ret += _ParentGroupName;
                return ret;
            }
        }

        /// <summary>
        /// When addToItems is false, Items keeps its rows, but the totals still come from items
        /// while sorting and running sums use Items; both callers pass true.
        /// </summary>
        private void ProcessItems(IEnumerable<ItemGroupsTurnoverItemData> items, bool addToItems)
        {
            decimal max = 0, sum = 0;

            if (addToItems)
            {
                Items.Clear();
            }

            foreach (ItemGroupsTurnoverItemData item in items)
            {
                if (addToItems)
                {
                    Items.Add(item);
                }                
                // A GroupId of -1 marks a row that is renamed to carry the current parent's name;
                // ItemClick ignores such rows.
                if (item.GroupId == -1)
                {
                    item.GroupName = "Artikli grupe (" + _ParentGroupName + ")";
                }
                max = item.Amount > max ? item.Amount : max;
                sum += item.Amount;
            }

            MaxTotal = max;
            Total = sum;

            // Negating CompareTo sorts by Amount from high to low, so 5, 12, 3 becomes 12, 5, 3;
            // List.Sort does not keep the order of equal amounts.
            Items.Sort(delegate(ItemGroupsTurnoverItemData a, ItemGroupsTurnoverItemData b)
            {
                return -a.Amount.CompareTo(b.Amount);
            });

            // A new list is built on each call: sorted amounts 12, 5, 3 give 12, 17, 20, and the
            // last entry equals Total.
            AccumulatedAmounts = new List<decimal>();

            decimal accum = 0;
            foreach (ItemGroupsTurnoverItemData item in Items)
            {
                accum += item.Amount;
                AccumulatedAmounts.Add(accum);
            }
        }

        public void ItemClick(int position)
        {
            // A position equal to or past Items.Count returns without acting.
            if (position >= Items.Count)
            {
                return;
            }

            if (Items[position].GroupId == -1)
            {
                return;
            }

            long groupId = Items[position].GroupId;
            string groupName = Items[position].GroupName;

            // A group without children opens the item sales screen, passing its id as a string and
            // its name under PmItemsSalesTabs' keys; the drill-down state is unchanged.
            if (!Items[position].HasChildGroups)
            {
                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.ItemsSalesTabs, new Dictionary<string, string>()
                {
                    {PmItemsSalesTabs.ITEM_GROUP_ID_PARAM_NAME, groupId.ToString()},
                    {PmItemsSalesTabs.ITEM_GROUP_NAME_PARAM_NAME, groupName}
                });
            }
            else
            {
                // The level being left, together with its rows, is pushed before the parent fields
                // are overwritten with the clicked group.
                _History.Add(new HistoryState() { GroupId= _ParentGroupId, GroupName=_ParentGroupName, DataItems=_ResultItems});
                this._ParentGroupId = groupId;
                this._ParentGroupName = groupName;
                ExecuteRequest(CreateLoadDataRequest());
            }
        }

        private Request CreateLoadDataRequest()
        {
            LoadDataRequest request = new LoadDataRequest();
            // The delegate reads _TimeRange and _ParentGroupId when the request runs, not when it
            // is created.
            request.OnExecute = delegate
            {
                ServerProxy.Default.GetItemGroupsTurnover(request, _TimeRange, _ParentGroupId, DataLoaded);
            };

            // The fresh result replaces _ResultItems, so a later drill-down saves these rows into
            // history.
            request.OnLoaded = delegate(ItemGroupsTurnoverData result)
            {
                _ResultItems = result.Items;
                ProcessItems(_ResultItems, true);
            };
            return request;
        }

        public void BackPressed()
        {
            if (_History.Count > 0)
            {
                this._ParentGroupId = _History[_History.Count - 1].GroupId;
                this._ParentGroupName = _History[_History.Count - 1].GroupName;
                _ResultItems = _History[_History.Count - 1].DataItems;
                _History.RemoveAt(_History.Count - 1);
                // The popped level's saved rows are reprocessed, with LoadState set to Loading and
                // then Loaded around the synchronous work. The time range is not stored in
                // history, so the rows are the ones fetched when the level was left.
                LoadState = DataLoadState.Loading;
                ProcessItems(_ResultItems, true);
                LoadState = DataLoadState.Loaded;
            }
            else
            {
                // At the top level, Back asks to close; the tab containers forward this as their
                // own close request.
                RequestClose();
            }
        }

        /// <summary>
        /// The tab containers call this whenever this range becomes active; it reloads the current
        /// level with the current range.
        /// </summary>
        internal void Reload()
        {
            ExecuteRequest(CreateLoadDataRequest());
        }

        /// <summary>
        /// Typed request whose OnLoaded receives the ItemGroupsTurnoverData result.
        /// </summary>
        class LoadDataRequest : Request<ItemGroupsTurnoverData>
        {
            public LoadDataRequest()
            { }
        }

        /// <summary>
        /// Snapshot of one drill-down level: its parent group id, name and the rows shown at it.
        /// </summary>
        class HistoryState
        {
            public long? GroupId { get;set; }
            public string GroupName { get; set; }
            public ItemGroupsTurnoverItemData[] DataItems { get; set; }
        }
    }
}
