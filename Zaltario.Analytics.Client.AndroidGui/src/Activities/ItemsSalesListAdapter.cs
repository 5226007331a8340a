/*
 * Fills one row of the item sales list for each item. Each row shows the name, quantity, amount, a
 * bar sized against the largest amount and the item's share of the overall total. The items list
 * and the presentation model are passed in separately. The rows come from the list, while MaxTotal
 * and Total are read from the model.
 */
using System;
using System.Collections.Generic;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Zaltario.Analytics.Client.UI.AnalyticsWS;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
	public class ItemsSalesListAdapter
		: ListAdapter<ItemSalesItemData>
	{
		PmItemsSales _Pm;

		public ItemsSalesListAdapter(global::Android.App.Activity context, IList<ItemSalesItemData> items, PmItemsSales pm)
			: base(context, items)
		{
			_Pm = pm;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = _Items[position];

			var view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.items_sales_list_item, parent, false)) as LinearLayout;

			SetTextView(view, Resource.Id.ItemName, item.ItemName);
			SetTextView(view, Resource.Id.Quantity, PmApplication.Default.FormatNumber(item.Quantity));
			SetTextView(view, Resource.Id.Total, PmApplication.Default.FormatNumber(item.Amount));

			// The zero-width bars share the row by weight. Amount 50 with MaxTotal 200 gives
			// weights 50 and 150, so the filled bar takes a quarter.
			var d1 = (float)(item.Amount);
			var d2 = System.Convert.ToSingle(_Pm.MaxTotal - item.Amount);
			var barView = view.FindViewById<ImageView>(Resource.Id.Bar);
			var barHeight = parent.Resources.GetDimensionPixelSize(Resource.Dimension.default_min_touch_target_size);
			barView.LayoutParameters = new LinearLayout.LayoutParams(0, barHeight, d1);
			var emptyBarView = view.FindViewById<ImageView>(Resource.Id.EmptyBar);
			emptyBarView.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, d2);

			var percentageView = view.FindViewById<TextView>(Resource.Id.Percentage);
			if (_Pm.Total != 0)
			{
				// Math.Round uses banker's rounding, so 2.5 shows "2%" and 3.5 shows "4%". Values
				// under 1 show "<1%", exactly zero shows "-", and a zero Total leaves the text
				// empty.
				var percentage = ((item.Amount) / _Pm.Total) * 100;
			    var truncated = System.Convert.ToInt32(System.Math.Truncate(System.Math.Round(percentage)));
				var percentageString = percentage == 0 ? "-" 
					: (percentage < 1 ? "<1%" : truncated.ToString() + "%");
				percentageView.Text = percentageString;
			}
			else
			{
				percentageView.Text = "";
			}

            var quantityView = view.FindViewById<TextView>(Resource.Id.Quantity);
            var totalView = view.FindViewById<TextView>(Resource.Id.Total);
		    // The styles are set again on every bind, so recycled rows get them as well. Total
		    // takes the left style and Quantity the right one.
		    totalView.SetTextAppearance(_Context, Resource.Style.AppCompatText_ListItemLeft);
		    quantityView.SetTextAppearance(_Context, Resource.Style.AppCompatText_ListItemRight);

            return view;
		}
	}
}
