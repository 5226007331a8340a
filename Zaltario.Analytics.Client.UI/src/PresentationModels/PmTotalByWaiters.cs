/*
 * Keeps per-waiter turnover for one time range. It works out the charged, uncharged and overall
 * totals, the largest single waiter total, and running sums over the waiters sorted by turnover.
 * Loading runs through a request built by CreateLoadDataRequest, whose OnLoaded rebuilds this
 * state. The load starts at construction, on a TimeRange change, or from Reload. ItemClick opens a
 * waiter summary for the tapped row, passing along the current range.
 */
using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;
using System.Collections.Generic;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
	public partial class PmTotalByWaiters :
		PmAsyncLoaderBase
	{
		private TimeRange _TimeRange;
		private List<WaiterTurnoverData> _WaiterTurnoverItems;
		/// <summary>
		/// Running sums that line up by index with WaiterTurnoverItems after sorting. The field is
		/// null until the first load finishes. Each load replaces it with a new list, so a
		/// reference taken earlier keeps the old values.
		/// </summary>
		private List<decimal> _AccumulatedAmounts;
		private decimal _TotalCharged;
		private decimal _TotalUncharged;
		private decimal _Total;
		private string _TotalText;
		/// <summary>
		/// Largest Total of any single waiter. Only the load sets it, through the private setter.
		/// </summary>
		private decimal _MaxTotal;

		public PmTotalByWaiters (IContextProxy proxy, TimeRange timeRange, bool loadImmediately)
			: base(proxy)
		{
			_WaiterTurnoverItems = new List<WaiterTurnoverData>();
			_TimeRange = timeRange;
			if (loadImmediately) {
				ExecuteRequest(CreateLoadDataRequest ());
			}
		}

		public List<decimal> AccumulatedAmounts {
			get {
				return _AccumulatedAmounts;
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
					TotalText = PmApplication.Default.FormatNumber (_Total, false);
					NotifyPropertyChanged ("Total");
				}
			}
		}

		public decimal MaxTotal {
			get {
				return _MaxTotal;
			}
			private set {
				if (_MaxTotal != value) {
					_MaxTotal = value;
					NotifyPropertyChanged ("MaxTotal");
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

		public List<WaiterTurnoverData> WaiterTurnoverItems {
			get {
				return _WaiterTurnoverItems;
			}
		}
	
		public TimeRange TimeRange {
			get {
				return _TimeRange;
			}
			set {
				if (_TimeRange != value) {
					_TimeRange = value;
					NotifyPropertyChanged ("TimeRange");
					ExecuteRequest(CreateLoadDataRequest());
				}
			}
		}

		private Request CreateLoadDataRequest ()
		{
			var request = new LoadDataRequest ();
			request.OnExecute = () =>
			{
				ServerProxy.Default.GetTotalByWaiters(request, _TimeRange, DataLoaded);
			};
			// The totals are summed from the items themselves rather than taken from totals in the
			// result.
			request.OnLoaded = (TotalByWaitersData result) => {
				decimal charged = 0;
				decimal uncharged = 0;
				decimal total = 0;
				// Because this starts at 0, an empty result, or one where every total is negative,
				// leaves MaxTotal at 0.
				decimal maxTotal = 0;

				_WaiterTurnoverItems.Clear();
				
				foreach (var wt in result.WaiterTurnoverItems) {
					_WaiterTurnoverItems.Add(wt);
					charged += wt.Charged;
					uncharged += wt.Uncharged;
					total += wt.Total;
					maxTotal = wt.Total > maxTotal ? wt.Total : maxTotal;
				}
				
				// These are set before the sort and before the running sums are rebuilt. Handlers
				// for these notifications therefore still see the unsorted list and the previous
				// AccumulatedAmounts.
				TotalCharged = charged;
				TotalUncharged = uncharged;
				Total = total;
				MaxTotal = maxTotal;

				// Negating the comparison sorts by Total in descending order. For example, totals
				// 50, 200 and 120 become 200, 120 and 50.
				_WaiterTurnoverItems.Sort(
					(WaiterTurnoverData d1, WaiterTurnoverData d2) => {
						return -d1.Total.CompareTo(d2.Total);
					});

				// For the sorted totals 200, 120 and 50 this gives 200, 320 and 370. The last
				// entry equals Total.
				_AccumulatedAmounts = new List<decimal>();
				decimal totalSoFar = 0;
				foreach (var wt in _WaiterTurnoverItems) {
					totalSoFar += wt.Total;
					_AccumulatedAmounts.Add(totalSoFar);
				}
			};
			return request;
		}

		public void ItemClick (int position)
		{
			// Positions at or past Count are ignored.
			if (position >= _WaiterTurnoverItems.Count) {
				return;
			}

			string waiterId = _WaiterTurnoverItems [position].WaiterId.ToString ();
			string waiterName = _WaiterTurnoverItems [position].WaiterName;
			
			// Every argument is passed as a string. RangeType goes as the integer value of the
			// enum, and the range bounds use their default ToString form.
			PmApplication.Default.StartActivity (ContextProxy.Context, ActivityId.WaiterSummary,
				new Dictionary<string, string> () {
					{"WaiterId", waiterId},
					{"WaiterName", waiterName},
					{"RangeType", ((int) _TimeRange.RangeType).ToString()},
					{"RangeFrom", _TimeRange.RangeFrom.ToString()},
					{"RangeTo", _TimeRange.RangeTo.ToString()}
				}
			);
		}

		internal void Reload ()
		{
			// Loads the current range again without changing it.
			ExecuteRequest(CreateLoadDataRequest());
		}

		private class LoadDataRequest
			:
			Request<TotalByWaitersData>
		{
		}

	}
}
