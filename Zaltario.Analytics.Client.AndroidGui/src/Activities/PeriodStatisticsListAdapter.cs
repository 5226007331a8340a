/*
 * Shows seven fixed statistics rows taken from the presentation model's statistics on every view
 * request. The rows cover top items, the top waiter, top tables, and the guest count. Each row
 * fills a label, a name and a formatted value chosen by position.
 */
using System;

using Android.App;
using Android.Views;
using Android.Widget;

using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;


namespace Zaltario.Analytics.Client.AndroidGui.Activities
{

	public class PeriodStatisticsListAdapter : BaseAdapter
	{
		protected readonly Activity _Context;
		PmPeriodStatistics _Pm;

		public PeriodStatisticsListAdapter(Activity context, PmPeriodStatistics pm)
		{
			_Context = context;
			this._Pm = pm;
		}

		public override int Count
		{
			get { return 7; }
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		private enum ItemType
		{
			ContentItem,
			SumItem
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			// Reuses a recycled row when given one; the text views are refilled for each position.
			View view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.WidgetStatisticsItem, parent, false)) as RelativeLayout;
			TextView textViewItem = view.FindViewById<TextView>(Resource.Id.textViewStatisticItem);
			TextView textViewStat = view.FindViewById<TextView>(Resource.Id.textViewStatistics);
			TextView textViewValue = view.FindViewById<TextView>(Resource.Id.textViewStatisticValue);
			// Statistics are read afresh for each row, so a redraw after the model updates shows
			// the new figures without rebuilding the adapter.
			PeriodStatisticsData statistics = this._Pm.Statistics;
			switch (position)
			{
				case 0:
					textViewStat.Text = _Context.GetString(Resource.String.TopItemMax);
					textViewItem.Text = statistics.TopItemByAmount.ItemName;
					textViewValue.Text = PmApplication.Default.FormatNumber(statistics.TopItemByAmount.Amount);
					break;
				case 1:
					textViewStat.Text = _Context.GetString(Resource.String.TopItemQta);
					textViewItem.Text = statistics.TopItemByQuantity.ItemName;
					// Quantity is shown with group separators and at most two decimals, then the
					// unit, e.g. 1234.5 with unit kg gives "1,234.5 kg" under a comma-grouping
					// culture.
					textViewValue.Text = statistics.TopItemByQuantity.Quantity.ToString("#,0.##") + " " + statistics.TopItemByQuantity.Um;
					break;
				case 2:
					textViewStat.Text = _Context.GetString(Resource.String.TopWaiterAmount);
					textViewItem.Text =statistics.TopWaiterByTurnover.Name;
					textViewValue.Text = PmApplication.Default.FormatNumber(statistics.TopWaiterByTurnover.Amount);
					break;
				case 3:
					textViewStat.Text = _Context.GetString(Resource.String.TopTableTurnover);
					// Table names get the localized Table word as a prefix.
					textViewItem.Text =  _Context.GetString(Resource.String.Table) + " " + statistics.TopTableByTurnover.Name;
					textViewValue.Text = PmApplication.Default.FormatNumber(statistics.TopTableByTurnover.Amount);
					break;
				case 4:
					textViewStat.Text = _Context.GetString(Resource.String.TopTableUncharged);
					textViewItem.Text = _Context.GetString(Resource.String.Table) + " " + statistics.TopTableByUncharged.Name;
					textViewValue.Text = PmApplication.Default.FormatNumber(statistics.TopTableByUncharged.Amount);
					break;
				case 5:
					textViewStat.Text = _Context.GetString(Resource.String.TopTableOpen);
					textViewItem.Text = _Context.GetString(Resource.String.Table) + " " + statistics.TopTableByCurrentOpenTime.Name;
					// Open time is hours, a colon and two-digit minutes, e.g. 2 and 5 give "2:05".
					textViewValue.Text = statistics.TopTableByCurrentOpenTime.OpenTimeHours.ToString() + ":" + statistics.TopTableByCurrentOpenTime.OpenTimeMinutes.ToString("00");
					break;
				case 6:
					// The guest count row sets only the item and value texts.
					textViewItem.Text = _Context.GetString(Resource.String.ItemType3);
					textViewValue.Text = statistics.GuestCount.GuestCount.ToString();
					break;

			}

			return view;
		}


	}
}
