/*
 * Presentation models that fetch waiter turnover and time-chart figures for a time range from
 * ServerProxy and expose them as bindable properties and collections. Each loader builds a
 * request. Its OnExecute calls a ServerProxy method with the request, the range and DataLoaded.
 * Its OnLoaded rebuilds collections and totals from the typed result, and its OnError hands the
 * failure to PmApplication's error handler. Changing TimeRange or calling Reload sends a fresh
 * request; constructors load only when asked to. PmWaiterPanel hosts a summary and a receipt list
 * for one waiter, forwards their close requests and adapter lists, and reloads whichever tab
 * becomes active.
 */
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// Loads per-waiter turnover for one time range and orders it by descending total. It keeps the
    /// raw rows and also builds display rows with a header and a total row, plus running sums for a
    /// cumulative chart.
    /// </summary>
    public class PmTotalByWaiters : PmAsyncLoaderBase, IPmBase
    {
        private ZaltarioLiveWS.TimeRange _TimeRange;
        /// <summary>
        /// Raw server rows in descending Total order after a load; they are the source for
        /// _AccumulatedAmounts.
        /// </summary>
        private ObservableCollection<ZaltarioLiveWS.WaiterTurnoverData> _WaiterTurnoverItems;
        /// <summary>
        /// Display rows: one header, one row per waiter in the same order as _WaiterTurnoverItems,
        /// then one total row.
        /// </summary>
        private ObservableCollection<PmTotalByWaitersItem> _Items;
        /// <summary>
        /// Null until the first load completes. Each load assigns a new collection without raising
        /// a change notification, so readers must fetch AccumulatedAmounts again after a load to
        /// see the new sums.
        /// </summary>
        private ObservableCollection<decimal> _AccumulatedAmounts;
        private decimal _TotalCharged;
        private decimal _TotalUncharged;
        private decimal _Total;
        private string _TotalText;
        /// <summary>
        /// Largest single waiter total from the last load. It is 0 when there are no rows or every
        /// total is zero or negative.
        /// </summary>
        private decimal _MaxTotal;
        private ZaltarioLiveWS.UnavaliableAdapter[] _UnavaliableAdapters;

        /// <summary>
        /// Creating both collections before any load means Items and WaiterTurnoverItems are never
        /// null; with loadImmediately false nothing is fetched until TimeRange changes or Reload is
        /// called.
        /// </summary>
        public PmTotalByWaiters(IContextProxy proxy, ZaltarioLiveWS.TimeRange timeRange, bool loadImmediately)
            : base(proxy)
        {
            _WaiterTurnoverItems = new ObservableCollection<ZaltarioLiveWS.WaiterTurnoverData>();
            _Items = new ObservableCollection<PmTotalByWaitersItem>();

            _TimeRange = timeRange;
            if (loadImmediately) { this.ExecuteRequest(this.CreateLoadDataRequest()); }
        }

        /// <summary>
        /// Entry i is the sum of the totals of the first i+1 waiters in descending order. For
        /// example, totals 50, 30 and 20 give 50, 80 and 100, so the last entry equals Total.
        /// </summary>
        public ObservableCollection<decimal> AccumulatedAmounts
        {
            get
            {
                return _AccumulatedAmounts;
            }
        }

        public decimal TotalCharged
        {
            get
            {
                return _TotalCharged;
            }
            set
            {
                if (_TotalCharged != value)
                {
                    _TotalCharged = value;
                    NotifyPropertyChanged("TotalCharged");
                }
            }
        }

        public decimal TotalUncharged
        {
            get
            {
                return _TotalUncharged;
            }
            set
            {
                if (_TotalUncharged != value)
                {
                    _TotalUncharged = value;
                    NotifyPropertyChanged("TotalUncharged");
                }
            }
        }

        public decimal Total
        {
            get
            {
                return _Total;
            }
            // A changed value also reformats TotalText, so TotalText's notification is raised
            // before Total's. Assigning the same value raises nothing.
            set
            {
                if (_Total != value)
                {
                    _Total = value;
                    TotalText = PmApplication.Default.FormatNumber(_Total, false);
                    NotifyPropertyChanged("Total");
                }
            }
        }

        public decimal MaxTotal
        {
            get
            {
                return _MaxTotal;
            }
            // Private, so only a load changes it.
            private set
            {
                if (_MaxTotal != value)
                {
                    _MaxTotal = value;
                    NotifyPropertyChanged("MaxTotal");
                }
            }
        }

        public string TotalText
        {
            get
            {
                return _TotalText;
            }
            // Public, but the Total setter overwrites it whenever Total changes.
            set
            {
                if (_TotalText != value)
                {
                    _TotalText = value;
                    NotifyPropertyChanged("TotalText");
                }
            }
        }

        public ObservableCollection<ZaltarioLiveWS.WaiterTurnoverData> WaiterTurnoverItems
        {
            get
            {
                return _WaiterTurnoverItems;
            }
        }

        public ObservableCollection<PmTotalByWaitersItem> Items
        {
            get
            {
                return _Items;
            }
        }

        public ZaltarioLiveWS.TimeRange TimeRange
        {
            get
            {
                return _TimeRange;
            }
            // Only a value that differs by != raises TimeRange and starts a new load. Assigning
            // the current range does nothing, so use Reload to refresh an unchanged range.
            set
            {
                if (_TimeRange != value)
                {
                    _TimeRange = value;
                    NotifyPropertyChanged("TimeRange");

                    this.ExecuteRequest(this.CreateLoadDataRequest());
                }
            }
        }

        #region Data Loading Request

        /// <summary>
        /// A new request is built for every load. The OnExecute lambda reads _TimeRange when it
        /// runs, not when the request is created.
        /// </summary>
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();
            request.OnExecute = () =>
            {
                ServerProxy.Default.GetTotalByWaiters(request, _TimeRange, DataLoaded);
            };
            request.OnLoaded = (result) =>
            {
                // The adapter list is published first, so UnavaliableAdaptersChanged fires before
                // any totals or rows change.
                this.UnavaliableAdapters = result.UnavailableAdapters;

                // Sums are kept in locals and assigned once after the loop, so each total property
                // raises at most one notification per load.
                decimal totalCharged = 0;
                decimal totalUncharged = 0;
                decimal total = 0;
                decimal maxTotal = 0;

                // Both collections are rebuilt from scratch on each load. The header goes in first
                // so it stays at index 0 and waiter row i sits at _Items[i + 1].
                this._WaiterTurnoverItems.Clear();
                this._Items.Clear();
                this._Items.Add(PmTotalByWaitersItem.GetHeaderItem());

                foreach (var item in result.WaiterTurnoverItems.OrderByDescending(x => x.Total))
                {
                    this._WaiterTurnoverItems.Add(item);
                    totalCharged += item.Charged;
                    totalUncharged += item.Uncharged;
                    total += item.Total;
                    // maxTotal starts at 0, so negative totals never win. Totals -5 and -2 leave
                    // MaxTotal at 0, while 50, 30 and 20 give 50.
                    maxTotal = (item.Total > maxTotal) ? item.Total : maxTotal;
                    this._Items.Add(PmTotalByWaitersItem.GetRegularItem(item));
                }
                this.TotalCharged = totalCharged;
                this.TotalUncharged = totalUncharged;
                this.Total = total;
                this.MaxTotal = maxTotal;
                
                // A fresh collection rather than Clear, so a consumer still holding the previous
                // instance keeps the old sums.
                this._AccumulatedAmounts = new ObservableCollection<decimal>();
                decimal accumulatedAmount = 0;
                // A second pass over the already sorted rows. It builds the running sum, for
                // example 50, 80, 100 for totals 50, 30, 20.
                foreach (var item in this._WaiterTurnoverItems)
                {
                    accumulatedAmount += item.Total;
                    this._AccumulatedAmounts.Add(accumulatedAmount);
                }
                // The final running sum adds up the same items as total, so the total row matches
                // Total. With no waiters it shows zero.
                this._Items.Add(PmTotalByWaitersItem.GetTotalItem(accumulatedAmount));
            };
            // OnError leaves the previous rows and totals in place, so the last successful load
            // stays visible.
            request.OnError = (isCommunicationError, error) =>
            {
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Total by waiters");
            };
            return request;
        }

        /// <summary>
        /// An empty subclass that fixes the result type, so OnLoaded receives a TotalByWaitersData.
        /// </summary>
        private class LoadDataRequest : Request<ZaltarioLiveWS.TotalByWaitersData>
        {
        }

        #endregion

        #region IPmWithUnavaliableAdapters

        public ZaltarioLiveWS.UnavaliableAdapter[] UnavaliableAdapters
        {
            get
            {
                return _UnavaliableAdapters;
            }
            // Unlike the other setters there is no equality check. Every assignment, including the
            // same array or null, raises UnavaliableAdaptersChanged, and no PropertyChanged is
            // raised.
            set
            {
                _UnavaliableAdapters = value;

                if (this.UnavaliableAdaptersChanged != null)
                {
                    this.UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }

        public void ShowUnavaliableAdapterDetails(ZaltarioLiveWS.UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;

        #endregion

        #region Commands

        /// <summary>
        /// Opens a waiter panel for the tapped waiter using this model's current TimeRange, passing
        /// null as the proxy.
        /// </summary>
        public void ItemClick(long waiterId, string waiterName, bool loadFirst, bool loadAll)
        {
            PmWaiterPanel.ShowPage(null, TimeRange, waiterId, waiterName, loadFirst, loadAll);
        }

        #endregion

        /// <summary>
        /// Like changing TimeRange but unconditional, so the same range can be fetched again.
        /// </summary>
        internal void Reload()
        {
            this.ExecuteRequest(this.CreateLoadDataRequest());
        }
    }

    /// <summary>
    /// Loads turnover values bucketed by time range and sorts them by bucket start. It builds chart
    /// rows scaled against the largest value, followed by one total row.
    /// </summary>
    public class PmTotalTurnoverTimeChart : PmAsyncLoaderBase, IPmBase
    {
        private ZaltarioLiveWS.TimeRange _TimeRange;
        /// <summary>
        /// This class only ever sets it to false, at the end of a successful load.
        /// </summary>
        private bool _ProgressVisible;

        public PmTotalTurnoverTimeChart(IContextProxy proxy, ZaltarioLiveWS.TimeRange timeRange, bool loadImmediately)
            : base(proxy)
        {
            _TimeRange = timeRange;

            // Both lists exist before any load, so bindings never see null.
            this.Items = new List<ZaltarioLiveWS.TimeRangeValueItemData>();
            this.TimeRangeValueItems = new ObservableCollection<PmTotalTurnoverTimeChartItem>();

            if (loadImmediately) { this.ExecuteRequest(this.CreateLoadDataRequest()); }
        }

        /// <summary>
        /// Total and MaxTotal are plain auto-properties and raise no change notification of their
        /// own.
        /// </summary>
        public decimal Total { get; private set; }
        /// <summary>
        /// Computed on every read; a load tells of it.
        /// </summary>
        public string TotalText { get { return PmApplication.Default.FormatNumber(this.Total, false); } }
        /// <summary>
        /// The load sets this before it builds any rows, because each row is built against it.
        /// </summary>
        public decimal MaxTotal { get; set; }
        /// <summary>
        /// A plain List raises no collection notifications; TimeRangeValueItems is the bindable
        /// copy.
        /// </summary>
        public List<ZaltarioLiveWS.TimeRangeValueItemData> Items { get; private set; }
        public ObservableCollection<PmTotalTurnoverTimeChartItem> TimeRangeValueItems { get; private set; }

        public bool ProgressVisible
        {
            get
            {
                return _ProgressVisible;
            }
            set
            {
                if (_ProgressVisible != value)
                {
                    _ProgressVisible = value;
                    NotifyPropertyChanged("ProgressVisible");
                }
            }
        }

        public ZaltarioLiveWS.TimeRange TimeRange
        {
            get
            {
                return _TimeRange;
            }
            // Same rule as the other TimeRange setters: only a changed value notifies and reloads.
            set
            {
                if (_TimeRange != value)
                {
                    _TimeRange = value;
                    NotifyPropertyChanged("TimeRange");
                    
                    this.ExecuteRequest(CreateLoadDataRequest());
                }
            }
        }

        #region Data Loading Request

        /// <summary>
        /// Builds a new request whose lambdas read _TimeRange and fill Items and
        /// TimeRangeValueItems when the data arrives.
        /// </summary>
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();
            request.OnExecute = () =>
            {
                ServerProxy.Default.GetTotalTurnoverTimeData(request, _TimeRange, DataLoaded);
            };
            request.OnLoaded = (result) =>
            {
                this.UnavaliableAdapters = result.UnavailableAdapters;

                // Items is refilled in server order, and max and sum are gathered in the same
                // pass.
                Items.Clear();
                decimal maxTotal = 0;
                decimal total = 0;

                foreach (var item in result.Items)
                {
                    this.Items.Add(item);
                    // For values 10, 40 and 25 this gives maxTotal 40 and total 75. A negative
                    // value never replaces the starting 0.
                    maxTotal = (item.Value > maxTotal)? item.Value : maxTotal; 
                    total += item.Value;
                }

                // The sort runs after the sums because max and total do not depend on order. It
                // orders by RangeFrom ascending, and List.Sort is not stable, so buckets with
                // equal starts may swap.
                this.Items.Sort(delegate(ZaltarioLiveWS.TimeRangeValueItemData a, ZaltarioLiveWS.TimeRangeValueItemData b)
                {
                    return a.TimeRange.RangeFrom.CompareTo(b.TimeRange.RangeFrom);
                });

                // MaxTotal must be set before the loop below, which passes it to every row.
                this.MaxTotal = maxTotal;
                this.Total = total;
                // Total has no notifying setter, so only the TotalText change is announced.
                NotifyPropertyChanged("TotalText");

                // Rows are rebuilt in chronological order from the sorted Items, with the total
                // row always last.
                this.TimeRangeValueItems.Clear();
                foreach (var item in this.Items)
                {
                    this.TimeRangeValueItems.Add(PmTotalTurnoverTimeChartItem.GetRegularItem(item, this.MaxTotal));
                }
                this.TimeRangeValueItems.Add(PmTotalTurnoverTimeChartItem.GetTotalItem(this.Total));

                // Reached only on success; OnError leaves ProgressVisible unchanged.
                this.ProgressVisible = false;
            };
            request.OnError = (isCommunicationError, error) =>
            {
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Total turnover time chart");
            };
            return request;
        }

        /// <summary>
        /// Fixes the result type to TimeRangeValuesData for OnLoaded.
        /// </summary>
        private class LoadDataRequest : Request<ZaltarioLiveWS.TimeRangeValuesData>
        {
        }

        #endregion

        #region IPmWithUnavaliableAdapters

        private ZaltarioLiveWS.UnavaliableAdapter[] _UnavaliableAdapters;



        public ZaltarioLiveWS.UnavaliableAdapter[] UnavaliableAdapters
        {
            get
            {
                return _UnavaliableAdapters;
            }
            set
            {
                // Raises UnavaliableAdaptersChanged on every assignment, with no equality check.
                _UnavaliableAdapters = value;

                if (this.UnavaliableAdaptersChanged != null)
                {
                    this.UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }

        public void ShowUnavaliableAdapterDetails(ZaltarioLiveWS.UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;

        #endregion

        /// <summary>
        /// Reloads unconditionally with the current range.
        /// </summary>
        internal void Reload()
        {
            this.ExecuteRequest(CreateLoadDataRequest());
        }
    }

    /// <summary>
    /// Hosts one waiter's summary and receipt list as two tabs. It relays their close requests and
    /// unavailable-adapter lists and reloads a child when its tab is selected.
    /// </summary>
    public class PmWaiterPanel : PmContextAwareBase, IPmBase
    {
        public enum PmWaiterPanelTab { Summary, Receipts }

        public PmWaiterSummary PmSummary { get; private set; }
        public PmReceiptList PmReceipts { get; private set; }
        public string WaiterName { get; set; }
        /// <summary>
        /// Starts as Summary, the enum's default. Selecting Summary first therefore changes nothing
        /// and does not reload the summary.
        /// </summary>
        private PmWaiterPanelTab _ActiveView;


        public PmWaiterPanel(IContextProxy proxy, ZaltarioLiveWS.TimeRange timeRange, long waiterId, string waiterName, bool loadFirst, bool loadAll)
            : base(proxy)
        {
            // The summary is created with loadImmediately false, so it stays empty until its
            // Reload is called.
            this.PmSummary = new PmWaiterSummary(proxy, waiterId, waiterName, timeRange, false);
            this.PmReceipts = new PmReceiptList(proxy, waiterId, waiterName, null, "", false);
            // A close request from either child closes the whole panel.
            this.PmSummary.CloseRequested += PmChild_CloseRequested;
            // Each child overwrites the panel's list when it reports, so the panel holds whichever
            // report came last from either child.
            this.PmSummary.UnavaliableAdaptersChanged += (s, e) =>
            {
                this.UnavaliableAdapters = this.PmSummary.UnavaliableAdapters;
            };
            this.PmReceipts.CloseRequested += PmChild_CloseRequested;
            this.PmReceipts.UnavaliableAdaptersChanged += (s, e) =>
            {
                this.UnavaliableAdapters = this.PmReceipts.UnavaliableAdapters;
            };

            // Set only here; the name the summary later receives from the server does not update
            // it.
            this.WaiterName = waiterName;
        }

        private void PmChild_CloseRequested(object sender)
        {
            this.RequestClose();
        }

        public PmWaiterPanelTab ActiveView
        {
            get
            {
                return _ActiveView;
            }
            // Switching to a different tab calls Reload on that tab's child every time, so
            // returning to a tab fetches fresh data. The child reloads before ActiveView is
            // announced, and re-selecting the current tab does nothing.
            set
            {
                if (value != _ActiveView)
                {
                    _ActiveView = value;

                    switch (this._ActiveView)
                    {
                        case PmWaiterPanelTab.Summary:
                            this.PmSummary.Reload();
                            break;
                        case PmWaiterPanelTab.Receipts:
                            this.PmReceipts.Reload();
                            break;
                        default:
                            break;
                    }

                    NotifyPropertyChanged("ActiveView");
                }
            }
        }

        #region IPmWithUnavaliableAdapters

        private ZaltarioLiveWS.UnavaliableAdapter[] _UnavaliableAdapters;

        public ZaltarioLiveWS.UnavaliableAdapter[] UnavaliableAdapters
        {
            get
            {
                return _UnavaliableAdapters;
            }
            set
            {
                // Forwards whatever a child reported and raises UnavaliableAdaptersChanged on
                // every assignment.
                _UnavaliableAdapters = value;

                if (this.UnavaliableAdaptersChanged != null)
                {
                    this.UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }

        public void ShowUnavaliableAdapterDetails(ZaltarioLiveWS.UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;

        #endregion

        /// <summary>
        /// Starts both children regardless of which tab is active; OnStop stops both.
        /// </summary>
        protected override void OnStart()
        {
            this.PmSummary.Start();
            this.PmReceipts.Start();
        }

        protected override void OnStop()
        {
            this.PmSummary.Stop();
            this.PmReceipts.Stop();
        }

        /// <summary>
        /// Builds the panel and hands it to PmApplication.ShowPage; ItemClick calls this with a
        /// null proxy.
        /// </summary>
        public static void ShowPage(IContextProxy proxy, ZaltarioLiveWS.TimeRange timeRange, long waiterId, string waiterName, bool loadFirst, bool loadAll)
        {
            PmApplication.ShowPage(new PmWaiterPanel(proxy, timeRange, waiterId, waiterName, loadFirst, loadAll));
        }
    }

    /// <summary>
    /// Loads one waiter's per-payment-method amounts and totals for a fixed range. It lays them out
    /// as a header, one row per method, then six summary rows. Unlike PmTotalByWaiters, the totals
    /// come from the server rather than being summed here.
    /// </summary>
    public class PmWaiterSummary : PmAsyncLoaderBase
    {
        /// <summary>
        /// Rows after the header are added with AddItem and a false flag, then
        /// TriggerPropertyChanged is called once after the last row.
        /// </summary>
        private ObservableCollectionFast<PmWaiterSummaryItem> _Items;
        ZaltarioLiveWS.TimeRange _TimeRange;
        private decimal _Total;
        private decimal _TotalCharged;
        private decimal _TotalUncharged;
        private decimal _TotalCancelledBills;
        private decimal _TotalCancelledItems;
        private string _TotalText;
        private string _WaiterName;
        /// <summary>
        /// _WaiterId and _TimeRange are set only in the constructor and have no setters, so every
        /// Reload fetches the same waiter and range.
        /// </summary>
        private long _WaiterId;
        private decimal _TotalDiscount;

        public PmWaiterSummary(IContextProxy proxy, long waiterId, string waiterName, ZaltarioLiveWS.TimeRange timeRange, bool loadImmediately)
            : base(proxy)
        {
            _TimeRange = timeRange;
            _WaiterId = waiterId;
            _WaiterName = waiterName;
            _Items = new ObservableCollectionFast<PmWaiterSummaryItem>();
            if (loadImmediately) { this.ExecuteRequest(this.CreateLoadDataRequest()); }
        }

        public decimal TotalCharged
        {
            get
            {
                return _TotalCharged;
            }
            set
            {
                if (_TotalCharged != value)
                {
                    _TotalCharged = value;
                    NotifyPropertyChanged("TotalCharged");
                }
            }
        }

        public decimal TotalUncharged
        {
            get
            {
                return _TotalUncharged;
            }
            set
            {
                if (_TotalUncharged != value)
                {
                    _TotalUncharged = value;
                    NotifyPropertyChanged("TotalUncharged");
                }
            }
        }

        public decimal Total
        {
            get
            {
                return _Total;
            }
            // Like PmTotalByWaiters.Total, a changed value reformats TotalText before raising
            // Total.
            set
            {
                if (_Total != value)
                {
                    _Total = value;
                    TotalText = PmApplication.Default.FormatNumber(_Total, false);
                    NotifyPropertyChanged("Total");
                }
            }
        }

        public string TotalText
        {
            get
            {
                return _TotalText;
            }
            set
            {
                if (_TotalText != value)
                {
                    _TotalText = value;
                    NotifyPropertyChanged("TotalText");
                }
            }
        }

        public decimal TotalDiscount
        {
            get
            {
                return _TotalDiscount;
            }
            set
            {
                if (_TotalDiscount != value)
                {
                    _TotalDiscount = value;
                    NotifyPropertyChanged("TotalDiscount");
                }
            }
        }

        public decimal TotalCancelledBills
        {
            get
            {
                return _TotalCancelledBills;
            }
            set
            {
                if (_TotalCancelledBills != value)
                {
                    _TotalCancelledBills = value;
                    NotifyPropertyChanged("TotalCancelledBills");
                }
            }
        }

        public decimal TotalCancelledItems
        {
            get
            {
                return _TotalCancelledItems;
            }
            set
            {
                if (_TotalCancelledItems != value)
                {
                    _TotalCancelledItems = value;
                    NotifyPropertyChanged("TotalCancelledItems");
                }
            }
        }

        public string WaiterName
        {
            get
            {
                return _WaiterName;
            }
            // Starts with the constructor's name and is replaced by the server's WaiterName on
            // each load.
            set
            {
                if (_WaiterName != value)
                {
                    _WaiterName = value;
                    NotifyPropertyChanged("WaiterName");
                }
            }
        }

        public ObservableCollectionFast<PmWaiterSummaryItem> Items
        {
            get
            {
                return _Items;
            }
        }

        #region Data Loading Request

        /// <summary>
        /// Builds a request for this waiter and range that rebuilds Items from the result.
        /// </summary>
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();
            request.OnExecute = () =>
            {
                ServerProxy.Default.GetWaiterSummary(request, _WaiterId, _TimeRange, DataLoaded);
            };
            request.OnLoaded = (result) =>
            {
                this.UnavaliableAdapters = result.UnavailableAdapters;

                // The header is added with Add, and every other row is added with AddItem.
                this._Items.Clear();
                this._Items.Add(PmWaiterSummaryItem.GetHeaderItem());

                foreach (var item in result.WaiterSummaryItems)
                {
                    // One row per payment method in server order, with no sorting or summing.
                    this._Items.AddItem(PmWaiterSummaryItem.GetRegularItem(item.PaymentMethod, item.Amount), false);
                }

                this.WaiterName = result.WaiterName;

                // The properties are assigned before the summary rows are built, because those
                // rows read the values back from them.
                this.Total = result.Total;
                this.TotalCharged = result.TotalCharged;
                this.TotalUncharged = result.TotalUncharged;
                this.TotalDiscount = result.TotalDiscount;
                this.TotalCancelledBills = result.TotalCancelledBills;
                this.TotalCancelledItems = result.TotalCancelledItems;

                // Six summary rows in this fixed order: total, charged, uncharged, discount,
                // cancelled bills, cancelled items.
                this._Items.AddItem(PmWaiterSummaryItem.GetTotalItem(this.Total), false);
                this._Items.AddItem(PmWaiterSummaryItem.GetCharged(this.TotalCharged), false);
                this._Items.AddItem(PmWaiterSummaryItem.GetUncharged(this.TotalUncharged), false);
                this._Items.AddItem(PmWaiterSummaryItem.GetDiscount(this.TotalDiscount), false);
                this._Items.AddItem(PmWaiterSummaryItem.GetCancelledBills(this.TotalCancelledBills), false);
                this._Items.AddItem(PmWaiterSummaryItem.GetCancelledItems(this.TotalCancelledItems), false);

                // A single trigger after all rows are added.
                this._Items.TriggerPropertyChanged();
            };
            request.OnError = (isCommunicationError, error) =>
            {
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Waiter summary");
            };
            return request;
        }

        /// <summary>
        /// Fixes the result type to WaiterSummaryData for OnLoaded.
        /// </summary>
        private class LoadDataRequest : Request<ZaltarioLiveWS.WaiterSummaryData>
        {
        }

        #endregion

        #region IPmWithUnavaliableAdapters

        private ZaltarioLiveWS.UnavaliableAdapter[] _UnavaliableAdapters;

        public ZaltarioLiveWS.UnavaliableAdapter[] UnavaliableAdapters
        {
            get
            {
                return _UnavaliableAdapters;
            }
            set
            {
                // Raises UnavaliableAdaptersChanged on every assignment, which PmWaiterPanel
                // relays to its own list.
                _UnavaliableAdapters = value;

                if (this.UnavaliableAdaptersChanged != null)
                {
                    this.UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }

        public void ShowUnavaliableAdapterDetails(ZaltarioLiveWS.UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;

        #endregion

        /// <summary>
        /// Public so PmWaiterPanel can call it when the Summary tab becomes active.
        /// </summary>
        public void Reload()
        {
            this.ExecuteRequest(CreateLoadDataRequest());
        }
    }

    /// <summary>
    /// One display row for the waiter table. ItemType says whether it is a header, a waiter row or
    /// the total row, and the amounts are preformatted strings.
    /// </summary>
    public class PmTotalByWaitersItem
    {
        public long WaiterId { get; set; }
        public string Waiter { get; set; }
        public string Charged { get; set; }
        public string Uncharged { get; set; }
        public string Total { get; set; }
        public TotalByWaitersItemType ItemType { get; set; }

        /// <summary>
        /// "N2" formats with the current culture, two decimals and group separators, so 1234.5
        /// becomes "1,234.50" in an en-US culture.
        /// </summary>
        public static PmTotalByWaitersItem GetRegularItem(ZaltarioLiveWS.WaiterTurnoverData item)
        {
            return new PmTotalByWaitersItem { WaiterId = item.WaiterId, Waiter = item.WaiterName, Charged = item.Charged.ToString("N2"), Uncharged = item.Uncharged.ToString("N2"), Total = item.Total.ToString("N2"), ItemType = TotalByWaitersItemType.Regular };
        }

        public static PmTotalByWaitersItem GetHeaderItem()
        {
            // WaiterId -1 marks a row that belongs to no waiter; all text fields stay null.
            return new PmTotalByWaitersItem { WaiterId = -1, ItemType = TotalByWaitersItemType.Header };
        }

        public static PmTotalByWaitersItem GetTotalItem(decimal totalAmount)
        {
            // Only Total is filled; Waiter, Charged and Uncharged stay null.
            return new PmTotalByWaitersItem { WaiterId = -1, Total = totalAmount.ToString("N2"), ItemType = TotalByWaitersItemType.Total };
        }
    }
}
