/*
 * Binds time-range values to list rows drawn as horizontal bars, each scaled against the maximum
 * value passed in by the caller.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Views;
using Android.Widget;


using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
	public class ItemSalesTimeChartListAdapter : ListAdapter<TimeRangeValueItemData>
	{ 	decimal _MaxValue, _TotalValue;
		public ItemSalesTimeChartListAdapter(Activity context, IList<TimeRangeValueItemData> items,decimal maxValue, decimal totalValue)
			: base(context, items)
		{	_MaxValue = maxValue;_TotalValue=totalValue;
		}

		public override Android.Views.View GetView(int position, Android.Views.View convertView, ViewGroup parent)
		{
			TimeRangeValueItemData item = _Items[position];

			View view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.ItemSalesTimeChartItem, parent, false)) as LinearLayout;
			// The two bar images share the row by layout weight: filled gets the value, empty gets
			// max minus value, so the filled part covers value/max of the width. For max 200 and
			// value 50 the weights are 50 and 150, filling a quarter.
			float filledLevel = (float)item.Value;
			// normalize emptyLevel according to max value
			float emptyLevel = Convert.ToSingle(_MaxValue- item.Value );
			ImageView imageViewFilledLevel = view.FindViewById<ImageView>(Resource.Id.imageViewFilledLevel);
			// Only the filled bar gets a fixed pixel height from the dimension resource; the empty
			// part matches the row height.
			int barHeight = parent.Resources.GetDimensionPixelSize(Resource.Dimension.turnoverItemHeight);
			imageViewFilledLevel.LayoutParameters = new LinearLayout.LayoutParams (0, barHeight, filledLevel);
			ImageView imageViewEmptyLevel = view.FindViewById<ImageView>(Resource.Id.imageViewEmptyLevel);
			imageViewEmptyLevel.LayoutParameters = new LinearLayout.LayoutParams (0, LinearLayout.LayoutParams.MatchParent, emptyLevel);
			TextView s=view.FindViewById<TextView>(Resource.Id.textViewStatisticValue5);
			// With a zero maximum no text is shown; otherwise the value goes through the app's
			// number formatter.
			if (_MaxValue!=decimal.Zero)
			{
				string content=PmApplication.Default.FormatNumber((double)filledLevel);
				s.Text = content;
			}
			else
			{
				s.Text="";
			}
			return view;
		}
	}
}
