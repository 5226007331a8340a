/*
 * Holds the turnover values over a time range, ordered by each item's start, along with their sum
 * and their largest value. The load runs at construction, on a TimeRange change, or from Reload.
 * OnLoaded refills Items and sets MaxTotal and Total. Only TimeRange raises a change notification.
 */
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;
using System.Collections.Generic;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
	public partial class PmTotalTurnoverTimeChart :
		PmAsyncLoaderBase
	{
		private TimeRange _TimeRange;

		public PmTotalTurnoverTimeChart (IContextProxy proxy, TimeRange timeRange, bool loadImmediately)
			: base(proxy)
		{
			_TimeRange = timeRange;
			Items = new List<TimeRangeValueItemData> ();
			if (loadImmediately) {
				ExecuteRequest(CreateLoadDataRequest ());
			}
		}

		public decimal Total { get; private set; }
		/// <summary>
		/// Formatted again on each read, so it always matches Total.
		/// </summary>
		public string TotalText { get { return PmApplication.Default.FormatNumber (Total, false); } }
		public decimal MaxTotal { get; set; }

		public List<TimeRangeValueItemData> Items { get; private set; }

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
				ServerProxy.Default.GetTotalTurnoverTimeData(request, _TimeRange, DataLoaded);
			};
			// Items are added in server order, then sorted. maxTotal starts at 0, so an empty
			// result leaves MaxTotal at 0.
			request.OnLoaded = (TimeRangeValuesData result) => {
				Items.Clear();
				decimal maxTotal = 0;
				decimal total = 0;

				foreach (var trvi in result.Items) {
					
					Items.Add(trvi);
					
					maxTotal = trvi.Value > maxTotal ? trvi.Value : maxTotal;

					total += trvi.Value;
				}

				// Ascending by RangeFrom. For example, items that start at 14:00, 09:00 and 11:00
				// end up in the order 09:00, 11:00 and 14:00.
				Items.Sort((TimeRangeValueItemData a, TimeRangeValueItemData b) => {
					return a.TimeRange.RangeFrom.CompareTo(b.TimeRange.RangeFrom);
				});

				MaxTotal = maxTotal;
				Total = total;
			};
			return request;
		}

		internal void Reload ()
		{
			ExecuteRequest(CreateLoadDataRequest());
		}

		private class LoadDataRequest
			:
			Request<TimeRangeValuesData>
		{
		}
	}
}
