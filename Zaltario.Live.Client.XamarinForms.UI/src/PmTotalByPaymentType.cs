/*
 * Loads totals per payment type for a TimeRange from ServerProxy and lays them out as display
 * rows. CreateLoadDataRequest builds a request with three handlers: OnExecute asks the server for
 * the current _TimeRange, OnLoaded refills the raw item list and the row collection and sets the
 * summary totals, and OnError hands failures to PmApplication. Loads start from the constructor
 * when asked, from the TimeRange setter when the range changes, and from Reload, each through the
 * base class's ExecuteRequest. The summary setters notify only on change, and the Total setter
 * also keeps TotalText in step.
 */
using System;
using System.Collections.Generic;
using MobileFramework.UI.PresentationModels;
using MobileFramework.UI;
using System.Collections.ObjectModel;

using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// Presentation model for totals per payment type over a TimeRange, plus the charged,
    /// uncharged, discount and cancellation totals.
    /// </summary>
    public class PmTotalByPaymentType : PmAsyncLoaderBase, IPmBase
    {
        #region members
        /// <summary>
        /// Raw service items from the last load, in the order received; cleared and refilled in
        /// step with the payment rows of _Items.
        /// </summary>
        private List<TotalByPaymentTypeItemData> _TotalByPaymentTypeItems;
        /// <summary>
        /// Display rows bound by the view; the same instance lives as long as the model and is only
        /// cleared and refilled.
        /// </summary>
        private ObservableCollection<PmTotalByPaymentTypeItem> _Items;
        private TimeRange _TimeRange;
        private decimal _Total;

        private decimal _TotalCharged;
        private decimal _TotalUncharged;
        /// <summary>
        /// Formatted form of _Total. Only the Total setter writes it, so it stays null until Total
        /// first changes from 0.
        /// </summary>
        private String _TotalText;
        private decimal _TotalDiscount;
        private decimal _TotalCancelledBills;
        private decimal _TotalCancelledItems;
        #endregion

        #region constructors
        /// <summary>
        /// With loadImmediately false, the first load happens on a TimeRange change or on Reload.
        /// </summary>
        public PmTotalByPaymentType(IContextProxy proxy, TimeRange timeRange, Boolean loadImmediately)
            : base(proxy)
        {
            // Fields are set before the optional first load, because OnExecute reads _TimeRange
            // and OnLoaded clears both collections.
            _TimeRange = timeRange;
            _TotalByPaymentTypeItems = new List<TotalByPaymentTypeItemData>();
            _Items = new ObservableCollection<PmTotalByPaymentTypeItem>();

            if (loadImmediately)
            {
                ExecuteRequest(CreateLoadDataRequest());
            }
        }
        #endregion

        #region props
        #region IPmBase
        public Constants ConstantsValue
        {
            get { return Constants.Default; }
        }

        /// <summary>
        /// Fixed name; the same text is the context label that OnError passes to
        /// ResolveOnErrorAction.
        /// </summary>
        public String ViewName
        {
            get { return "Total by payment type"; }
        }
        #endregion

        /// <summary>
        /// This and the other total setters raise PropertyChanged only when the value actually
        /// changes.
        /// </summary>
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
            set
            {
                if (_Total != value)
                {
                    // _Total starts at 0, so a first load with a Total of 0 neither sets TotalText
                    // nor raises Total; a later load with an equal Total also leaves both
                    // untouched.
                    _Total = value;
                    // TotalText is updated before "Total" is raised, so a Total listener already
                    // sees the matching text.
                    TotalText = PmApplication.Default.FormatNumber(_Total, false);
                    NotifyPropertyChanged("Total");
                }
            }
        }

        public String TotalText
        {
            get
            {
                return _TotalText;
            }
            set
            {
                // String inequality compares contents, so the same text formatted again raises
                // nothing.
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

        public TimeRange TimeRange
        {
            get
            {
                return _TimeRange;
            }

            set
            {
                // Setting the same range again neither notifies nor reloads; a different range
                // starts a new load.
                if (_TimeRange != value)
                {
                    _TimeRange = value;
                    NotifyPropertyChanged("TimeRange");
                    // A new request object is created for each change, so no earlier request is
                    // reused.
                    ExecuteRequest(CreateLoadDataRequest());
                }
            }
        }

        /// <summary>
        /// Returns the live field, which each load clears and refills, so a caller holding it sees
        /// the new items.
        /// </summary>
        public List<TotalByPaymentTypeItemData> TotalByPaymentTypeItems
        {
            get
            {
                return _TotalByPaymentTypeItems;
            }
        }

        public ObservableCollection<PmTotalByPaymentTypeItem> Items
        {
            get
            {
                return _Items;
            }
        }
        #endregion

        #region reqs
        // LoadDataRequest
        private class LoadDataRequest : Request<TotalByPaymentTypeData> { }

        // CreateLoadDataRequest
        private Request CreateLoadDataRequest()
        {
            var request = new LoadDataRequest();

            // _TimeRange is read when this delegate runs, not when the request is built.
            request.OnExecute = delegate()
            {
                ServerProxy.Default.GetTotalByPaymentType(request, _TimeRange, DataLoaded);
            };

            request.OnLoaded = delegate(TotalByPaymentTypeData result)
            {
                // UnavaliableAdapters
                UnavaliableAdapters = result.UnavailableAdapters;

                // Both lists are cleared together so the raw list and the payment rows always come
                // from one load.
                _TotalByPaymentTypeItems.Clear();
                // _Items raises a change for every Clear and Add, so the view sees each step of
                // the rebuild.
                _Items.Clear();

                // Row order is fixed: header, one row per payment type, then total, charged,
                // uncharged, discount, cancelled bills and cancelled items.
                _Items.Add(PmTotalByPaymentTypeItem.GetHeaderItem());

                // result.Items must be non-null, since the loop dereferences it without a check.
                // Each item adds one raw entry and one row, so three payment types give three rows
                // between the header and the summaries.
                foreach (TotalByPaymentTypeItemData item in result.Items)
                {

                    _TotalByPaymentTypeItems.Add(item);
                    _Items.Add(PmTotalByPaymentTypeItem.GetRegularItem(item.PaymentMethod, item.Amount));
                }
                // Totals come from the service as given, not summed from the payment rows. The
                // setters run before the summary rows are built, so those rows show the new
                // values.
                Total = result.Total;
                // Each of these setters notifies only when its value differs from the previous
                // load's.
                TotalCharged = result.TotalCharged;
                TotalUncharged = result.TotalUncharged;
                TotalDiscount = result.TotalDiscount;
                TotalCancelledBills = result.TotalCancelledBills;
                TotalCancelledItems = result.TotalCancelledItems;
                // The rows read the properties just set, so they carry this load's values even
                // when an unchanged setter raised no notification.
                _Items.Add(PmTotalByPaymentTypeItem.GetTotalItem(Total));
                _Items.Add(PmTotalByPaymentTypeItem.GetCharged(TotalCharged));
                _Items.Add(PmTotalByPaymentTypeItem.GetUncharged(TotalUncharged));
                _Items.Add(PmTotalByPaymentTypeItem.GetDiscount(TotalDiscount));
                _Items.Add(PmTotalByPaymentTypeItem.GetCancelledBills(TotalCancelledBills));
                _Items.Add(PmTotalByPaymentTypeItem.GetCancelledItems(TotalCancelledItems));
            };

            // Communication errors and other errors both arrive here; the flag tells
            // ResolveOnErrorAction which kind it is.
            request.OnError = delegate(bool isCommunicationError, Exception error)
            {
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Total by payment type");
            };

            return request;
        }
        #endregion

        #region unavailable adapters
        // UnavaliableAdapters
        private UnavaliableAdapter[] _UnavaliableAdapters;
        public UnavaliableAdapter[] UnavaliableAdapters
        {
            get { return _UnavaliableAdapters; }
            // Every assignment raises UnavaliableAdaptersChanged, even for the same array.
            set
            {
                // Stored before the event fires, so handlers read the new array.
                _UnavaliableAdapters = value;
                if (UnavaliableAdaptersChanged != null)
                {
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }

        // UnavaliableAdaptersChanged
        public event EventHandler UnavaliableAdaptersChanged;

        // ShowUnavaliableAdapterDetails
        public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
        {
            // Forwards to Utils; the model's state is unchanged.
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }
        #endregion

        #region methods
        // Reload
        internal void Reload()
        {
            // Always starts a new load with the current range; unlike the TimeRange setter, there
            // is no equality check.
            ExecuteRequest(CreateLoadDataRequest());
        }
        #endregion
    }
}
