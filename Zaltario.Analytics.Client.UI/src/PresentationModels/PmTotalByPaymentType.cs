/*
 * Keeps the payment-type breakdown and the totals for one time range. CreateLoadDataRequest builds
 * a request. Its OnExecute asks ServerProxy for the data of the current _TimeRange, and its
 * OnLoaded copies the result into the item list and into properties that raise change
 * notifications. The constructor can load at once. After that, each TimeRange change or Reload
 * call runs a fresh request. Every setter returns early when the value is unchanged, so listeners
 * are notified only of real changes.
 */
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;
using System.Collections.Generic;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
	public partial class PmTotalByPaymentType :
		PmAsyncLoaderBase
	{
		/// <summary>
		/// Created once in the constructor and refilled in place by each load, so the reference
		/// that TotalByPaymentTypeItems returns stays the same across reloads and raises no change
		/// notification.
		/// </summary>
		private List<TotalByPaymentTypeItemData> _TotalByPaymentTypeItems;
		private TimeRange _TimeRange;
		private decimal _Total;
		private decimal _TotalCharged;
		private decimal _TotalUncharged;
		private string _TotalText;
		private decimal _TotalDiscount;
		private decimal _TotalCancelledBills;
		private decimal _TotalCancelledItems;

		/// <summary>
		/// With loadImmediately false, the list stays empty and the totals stay at zero until
		/// Reload is called or TimeRange changes.
		/// </summary>
		public PmTotalByPaymentType (IContextProxy proxy, TimeRange timeRange, bool loadImmediately)
			: base(proxy)
		{
			_TimeRange = timeRange;
			_TotalByPaymentTypeItems = new List<TotalByPaymentTypeItemData> ();
			if (loadImmediately) {
				ExecuteRequest(CreateLoadDataRequest ());
			}
		}

		public decimal TotalCharged {
			get {
				return _TotalCharged;
			}
			set {
				if (_TotalCharged != value) {
					_TotalCharged = value;
					NotifyPropertyChanged ("TotalCharged");
				}
			}
		}

		public decimal TotalUncharged {
			get {
				return _TotalUncharged;
			}
			set {
				if (_TotalUncharged != value) {
					_TotalUncharged = value;
					NotifyPropertyChanged ("TotalUncharged");
				}
			}
		}

		public decimal Total {
			get {
				return _Total;
			}
			set {
				if (_Total != value) {
					_Total = value;
					// TotalText is derived here and nowhere else in this class, and only when
					// Total actually changes. If the first load returns 0, Total does not change
					// and TotalText stays null.
					TotalText = PmApplication.Default.FormatNumber (_Total, false);
					NotifyPropertyChanged ("Total");
				}
			}
		}

		public string TotalText {
			get {
				return _TotalText;
			}
			set {
				if (_TotalText != value) {
					_TotalText = value;
					NotifyPropertyChanged ("TotalText");
				}
			}
		}

		public decimal TotalDiscount {
			get {
				return _TotalDiscount;
			}
			set {
				if (_TotalDiscount != value) {
					_TotalDiscount = value;
					NotifyPropertyChanged ("TotalDiscount");
				}
			}
		}

		public decimal TotalCancelledBills {
			get {
				return _TotalCancelledBills;
			}
			set {
				if (_TotalCancelledBills != value) {
					_TotalCancelledBills = value;
					NotifyPropertyChanged ("TotalCancelledBills");
				}
			}
		}

		public decimal TotalCancelledItems {
			get {
				return _TotalCancelledItems;
			}
			set {
				if (_TotalCancelledItems != value) {
					_TotalCancelledItems = value;
					NotifyPropertyChanged ("TotalCancelledItems");
				}
			}
		}
	
		public TimeRange TimeRange {
			get {
				return _TimeRange;
			}
			set {
				// Assigning an equal range does nothing. A new range is announced first and then
				// loaded.
				if (_TimeRange != value) {
					_TimeRange = value;
					NotifyPropertyChanged ("TimeRange");
					ExecuteRequest(CreateLoadDataRequest());
				}
			}
		}

		public List<TotalByPaymentTypeItemData> TotalByPaymentTypeItems {
			get {
				return _TotalByPaymentTypeItems;
			}
		}

		/// <summary>
		/// Each call builds a new request. OnExecute reads _TimeRange when it runs rather than when
		/// the request is created.
		/// </summary>
		private Request CreateLoadDataRequest ()
		{
			var request = new LoadDataRequest ();
			request.OnExecute = () =>
			{
				ServerProxy.Default.GetTotalByPaymentType(request, _TimeRange, DataLoaded);
			};
			request.OnLoaded = (TotalByPaymentTypeData result) => {
				// Clearing first makes each load replace the previous items instead of appending
				// to them.
				_TotalByPaymentTypeItems.Clear();
				foreach (var item in result.Items) {
					_TotalByPaymentTypeItems.Add(item);
				}
				// The totals are assigned after the list is refilled, so handlers for these
				// notifications see the new items.
				Total = result.Total;
				TotalCharged = result.TotalCharged;
				TotalUncharged = result.TotalUncharged;
				TotalDiscount = result.TotalDiscount;
				TotalCancelledBills = result.TotalCancelledBills;
				TotalCancelledItems = result.TotalCancelledItems;
			};
			return request;
		}
			
		/// <summary>
		/// Fetches the current range again without changing it. The tab container calls this
		/// whenever the tab is selected.
		/// </summary>
		internal void Reload ()
		{
			ExecuteRequest(CreateLoadDataRequest());
		}

		/// <summary>
		/// Empty subclass that only fixes the result type for OnLoaded.
		/// </summary>
		private class LoadDataRequest
			:
			Request<TotalByPaymentTypeData>
		{
		}

	}
}
