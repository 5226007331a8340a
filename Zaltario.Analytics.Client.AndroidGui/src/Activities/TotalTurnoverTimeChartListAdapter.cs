/*
 * Binds total-turnover values per time range to chart rows. Each row shows the range label, a bar
 * scaled against the model's maximum total, and the formatted value. For day or week ranges, the
 * row background also marks weekend days.
 */
using System;

using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;


using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
	public class TotalTurnoverTimeChartListAdapter : ListAdapter<TimeRangeValueItemData>
	{
		PmTotalTurnoverTimeChart _Pm;
		public TotalTurnoverTimeChartListAdapter(Activity context, IList<TimeRangeValueItemData> items, PmTotalTurnoverTimeChart pm)
			: base(context, items)
		{
			_Pm = pm;
		}

		public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
		{
			TimeRangeValueItemData item = _Items[position];

			LinearLayout view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.TotalTurnoverTimeChartItem, parent, false)) as LinearLayout;
			
			SetTextView(view,Resource.Id.textViewItem5, UI.TimeRangeHelper.GetRangeChartDisplayLabel( item.TimeRange));
			// Filled and empty images split the row by layout weight, value versus MaxTotal minus
			// value; with MaxTotal 1000 and value 250 the weights are 250 and 750, so the bar
			// fills a quarter.
			float filledLevel = (float)item.Value;
			// normalize emptyLevel according to max value
			float emptyLevel = Convert.ToSingle(_Pm.MaxTotal- item.Value );
			ImageView imageViewFilledLevel = view.FindViewById<ImageView>(Resource.Id.imageViewFilledLevel);
			int barHeight = parent.Resources.GetDimensionPixelSize(Resource.Dimension.turnoverItemHeight);
			imageViewFilledLevel.LayoutParameters = new LinearLayout.LayoutParams (0, barHeight, filledLevel);
			ImageView imageViewEmptyLevel = view.FindViewById<ImageView>(Resource.Id.imageViewEmptyLevel);
			imageViewEmptyLevel.LayoutParameters = new LinearLayout.LayoutParams (0, LinearLayout.LayoutParams.MatchParent, emptyLevel);
			// Unlike the item sales adapter, the value text is always set, even when the maximum
			// is zero.
			view.FindViewById<TextView>(Resource.Id.textViewStatisticValue5).Text = PmApplication.Default.FormatNumber(item.Value);

			// paint days in table background with different colors in case of time ranges by week or by day
			if (_Pm.TimeRange.RangeType == TimeRangeType.Week ||_Pm.TimeRange.RangeType == TimeRangeType.Day)
			{
				// A range counts as weekend when its start falls on Saturday or Sunday.
				bool isWeekEnd = item.TimeRange.RangeFrom.DayOfWeek == DayOfWeek.Saturday || item.TimeRange.RangeFrom.DayOfWeek == DayOfWeek.Sunday;
				view.SetBackgroundColor(isWeekEnd?_Context.Resources.GetColor(Resource.Color.weekEnd):_Context.Resources.GetColor(Resource.Color.weekDay));
			}

			return view;
			
		}
	}
}
