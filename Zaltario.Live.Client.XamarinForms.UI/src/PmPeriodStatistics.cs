/*
 * Loads one period's statistics from ServerProxy and turns the reply into a fixed list of seven
 * display rows. Each load is built by CreateLoadDataRequest and started through the base class's
 * ExecuteRequest, from the constructor, from the TimeRange setter when the range changes, or from
 * Reload. OnExecute asks ServerProxy for data for the current _TimeRange, with DataLoaded as the
 * callback. OnLoaded stores the reply, publishes the unavailable adapters and rebuilds Items,
 * while OnError hands failures to PmApplication.
 */
namespace Zaltario.Live.Client.XamarinForms.UI
{
    using System;
    using System.Collections.ObjectModel;

    using MobileFramework.UI;
    using MobileFramework.UI.PresentationModels;

    using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

    /// <summary>
    /// Presentation model of the period statistics screen. It shows one row per top performer for
    /// the chosen time range.
    /// </summary>
    public class PmPeriodStatistics : PmAsyncLoaderBase, IPmBase
    {
        public PmPeriodStatistics(IContextProxy proxy, TimeRange timeRange, bool loadImmediately)
            : base(proxy)
        {
            // Created before any load can start, because OnLoaded clears and refills this same
            // collection rather than replacing it, so views bound to Items keep their binding.
            Items = new ObservableCollection<PmPeriodStatisticsItem>();

            _TimeRange = timeRange;

            // When false, nothing loads until TimeRange changes or Reload is called.
            if (loadImmediately)
                ExecuteRequest(CreateLoadDataRequest());
        }

        /// <summary>
        /// Typed request that fixes the result type to PeriodStatisticsData, matching the signature
        /// ServerProxy.GetPeriodStatistics expects.
        /// </summary>
        private class LoadDataRequest : Request<PeriodStatisticsData>
        {
            public LoadDataRequest() { }
        }

        public PeriodStatisticsData Statistics { get; private set; }

        public ObservableCollection<PmPeriodStatisticsItem> Items { get; private set; }

        private TimeRange _TimeRange;
        public TimeRange TimeRange
        {
            get { return _TimeRange; }
            set
            {
                // Comparison uses TimeRange's equality. Assigning an equal value does not reload.
                if (_TimeRange != value)
                {
                    _TimeRange = value;

                    NotifyPropertyChanged("TimeRange");

                    ExecuteRequest(CreateLoadDataRequest());
                }
            }
        }

        /// <summary>
        /// Each call makes a new request object whose handlers close over it; the handlers read
        /// _TimeRange when they run, not when the request is created.
        /// </summary>
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();

            request.OnExecute = () =>
            {
                LoadState = DataLoadState.Loading;
                // The request itself is passed along so that the Result ServerProxy builds for
                // DataLoaded refers back to it.
                ServerProxy.Default.GetPeriodStatistics(request, _TimeRange, DataLoaded);
            };

            // Replaces all rows on each load. Every Top* member must be non-null, since each one
            // is dereferenced without a check.
            request.OnLoaded = (result) =>
            {
                // Assigned first; the setter raises UnavaliableAdaptersChanged on every
                // assignment, even when the array is the same.
                UnavaliableAdapters = result.UnavailableAdapters;
                Statistics = result;

                Items.Clear();

                // "N2" formats with the current culture's group separator and two decimals, so
                // 1234.5 becomes "1,234.50" under an English culture.
                Items.Add(new PmPeriodStatisticsItem()
                {
                    Type = PeriodStatisticsType.TopItemByAmount,
                    ItemName = Statistics.TopItemByAmount.ItemName,
                    Amount = Statistics.TopItemByAmount.Amount.ToString("N2")
                });

                // Quantity is also formatted with two decimals, so 3 is shown as "3.00".
                Items.Add(new PmPeriodStatisticsItem()
                {
                    Type = PeriodStatisticsType.TopItemByQuantity,
                    ItemName = Statistics.TopItemByQuantity.ItemName,
                    Amount = Statistics.TopItemByQuantity.Quantity.ToString("N2")
                });

                Items.Add(new PmPeriodStatisticsItem()
                {
                    Type = PeriodStatisticsType.TopWaiterByTurnover,
                    ItemName = Statistics.TopWaiterByTurnover.Name,
                    Amount = Statistics.TopWaiterByTurnover.Amount.ToString("N2")
                });

                Items.Add(new PmPeriodStatisticsItem()
                {
                    Type = PeriodStatisticsType.TopTableByTurnover,
                    ItemName = Statistics.TopTableByTurnover.Name,
                    Amount = Statistics.TopTableByTurnover.Amount.ToString("N2")
                });

                Items.Add(new PmPeriodStatisticsItem()
                {
                    Type = PeriodStatisticsType.TopTableByUncharged,
                    ItemName = Statistics.TopTableByUncharged.Name,
                    Amount = Statistics.TopTableByUncharged.Amount.ToString("N2")
                });

                // Hours are written unpadded and minutes padded to two digits, so 2 hours 5
                // minutes shows as "2:05" and 12 hours 40 minutes as "12:40".
                Items.Add(new PmPeriodStatisticsItem()
                {
                    Type = PeriodStatisticsType.TopTableByCurrentOpenTime,
                    ItemName = Statistics.TopTableByCurrentOpenTime.Name,
                    Amount = Statistics.TopTableByCurrentOpenTime.OpenTimeHours + ":" + Statistics.TopTableByCurrentOpenTime.OpenTimeMinutes.ToString("00")
                });

                // The guest count row has no name, only the count.
                Items.Add(new PmPeriodStatisticsItem()
                {
                    Type = PeriodStatisticsType.GuestCount,
                    Amount = Statistics.GuestCount.GuestCount.ToString()
                });
            };

            // Errors go to the application-wide handler with "Period statistics" as the context
            // label.
            request.OnError = (isCommunicationError, error) => PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Period statistics");

            return request;
        }

        public void ItemClick(int position)
        {
        }

        /// <summary>
        /// Unlike the TimeRange setter, this starts a load even when nothing changed, using the
        /// current range.
        /// </summary>
        internal void Reload()
        {
            ExecuteRequest(CreateLoadDataRequest());
        }

        private UnavaliableAdapter[] _UnavaliableAdapters;
        public UnavaliableAdapter[] UnavaliableAdapters
        {
            get { return _UnavaliableAdapters; }
            set
            {
                _UnavaliableAdapters = value;

                // There is no change check, so each load's assignment raises the event.
                if (UnavaliableAdaptersChanged != null)
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
            }
        }
        public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
        {
            // Only forwards to Utils; nothing in this model changes.
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;
    }
}
