/*
 * Loads one waiter's summary for a fixed time range through ServerProxy and exposes its items and
 * totals as change-notifying properties. Each load is a LoadDataRequest built by
 * CreateLoadDataRequest. Its OnExecute asks the server, and its OnLoaded copies the result into
 * the item list and the properties. A load runs at construction when loadImmediately is set, and
 * again on each Reload. The waiter id and time range are set only by the constructor.
 */
namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    using System.Collections.Generic;
    using System.Web;
    using MobileFramework.UI;
    using MobileFramework.UI.PresentationModels;
    using Zaltario.Analytics.Client.UI;
    using Zaltario.Analytics.Client.UI.AnalyticsWS;

    public class PmWaiterSummary : PmAsyncLoaderBase
    {
        /// <summary>
        /// An empty subclass that binds Request to WaiterSummaryData, so OnLoaded receives that
        /// type.
        /// </summary>
        private class LoadDataRequest : Request<WaiterSummaryData>
        {
        }


        /// <summary>
        /// This list instance is kept for the model's whole life and is refilled in place, never
        /// replaced.
        /// </summary>
        private List<WaiterSummaryItemData> _WaiterSummaryItems;
        private TimeRange _TimeRange;
        private decimal _Total;
        private decimal _TotalCharged;
        private decimal _TotalUncharged;
        /// <summary>
        /// Kept in step with Total by the Total setter.
        /// </summary>
        private string _TotalText;
        private string _WaiterName;
        private long _WaiterId;
        private decimal _TotalDiscount;
        private decimal _TotalCancelledBills;
        private decimal _TotalCancelledItems;

        public PmWaiterSummary(IContextProxy proxy, long waiterId, string waiterName, TimeRange timeRange, bool loadImmediately)
            : base(proxy)
        {
            _TimeRange = timeRange;
            _WaiterId = waiterId;
            _WaiterName = waiterName;
            _WaiterSummaryItems = new List<WaiterSummaryItemData>();
            // Without an immediate load, items stay empty and the totals stay zero until Reload is
            // called.
            if (loadImmediately)
            {
                ExecuteRequest(CreateLoadDataRequest());
            }
        }

        public decimal TotalCharged
        {
            get { return _TotalCharged; }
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
            get { return _TotalUncharged; }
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
            get { return _Total; }
            set
            {
                if (_Total != value)
                {
                    _Total = value;
                    // TotalText is updated before Total is announced, so observers of Total see
                    // matching text. Because the setter skips equal values and _Total starts at 0,
                    // a first load whose total is 0 leaves TotalText null.
                    TotalText = PmApplication.Default.FormatNumber(_Total, false);
                    NotifyPropertyChanged("Total");
                }
            }
        }

        public string TotalText
        {
            get { return _TotalText; }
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
                    this.NotifyPropertyChanged("TotalDiscount");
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
                    this.NotifyPropertyChanged("TotalCancelledBills");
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
                    this.NotifyPropertyChanged("TotalCancelledItems");
                }
            }
        }

        public string WaiterName
        {
            get { return _WaiterName; }
            set
            {
                if (_WaiterName != value)
                {
                    _WaiterName = value;
                    NotifyPropertyChanged("WaiterName");
                }
            }
        }

        public List<WaiterSummaryItemData> WaiterSummaryItems
        {
            get { return _WaiterSummaryItems; }
        }

        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();

            // The proxy receives the request itself and DataLoaded; _WaiterId and _TimeRange are
            // read when the request executes.
            request.OnExecute = () => ServerProxy.Default.GetWaiterSummary(request, _WaiterId, _TimeRange, DataLoaded);

            request.OnLoaded = (result) => 
            {
                // Clearing first keeps items from an earlier load from piling up; the list is
                // replaced in full each time.
                _WaiterSummaryItems.Clear();
                foreach (var item in result.WaiterSummaryItems)
                {
                    _WaiterSummaryItems.Add(item);
                }

                // Going through the property setters makes each changed value raise a
                // notification, while unchanged values stay silent.
                WaiterName = result.WaiterName;

                Total = result.Total;
                TotalCharged = result.TotalCharged;
                TotalUncharged = result.TotalUncharged;
                TotalDiscount = result.TotalDiscount;
                TotalCancelledBills = result.TotalCancelledBills;
                TotalCancelledItems = result.TotalCancelledItems;
            };

            return request;
        }

        internal void Reload()
        {
            // Each reload builds a fresh request for the same waiter and range.
            ExecuteRequest(CreateLoadDataRequest());
        }
    }
}
