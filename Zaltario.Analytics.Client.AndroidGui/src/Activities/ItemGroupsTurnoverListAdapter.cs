/*
 * Fills one row of the item-group turnover list for each item. Each row shows the group name, its
 * formatted amount, a bar sized against the largest amount and the item's share of the overall
 * total. The rows come from the presentation model's Items list, which is passed to the base
 * adapter. MaxTotal and Total are read from that same model on every bind.
 */
using System;

using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Zaltario.Analytics.Client.UI.AnalyticsWS;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
	public class ItemGroupsTurnoverListAdapter
		: ListAdapter<ItemGroupsTurnoverItemData>
	{
		PmItemGroupsTurnover _Pm;

		public ItemGroupsTurnoverListAdapter(global::Android.App.Activity context, PmItemGroupsTurnover pm)
			: base(context, pm.Items)
		{
			_Pm = pm;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = _Items[position];

			var view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.item_groups_turnover_list_item, parent, false)) as LinearLayout;
            
			// The " >" suffix marks groups that have child groups.
			SetTextView(view, Resource.Id.ItemName, item.GroupName + (item.HasChildGroups ? " >" : ""));
			SetTextView(view, Resource.Id.Total, PmApplication.Default.FormatNumber(item.Amount));

			// Both bars have zero width, so their weights split the row between them. With Amount
			// 30 and MaxTotal 120 the weights are 30 and 90, and the filled bar takes a quarter of
			// the row.
			var d1 = (float)(item.Amount);
			var d2 = System.Convert.ToSingle(_Pm.MaxTotal - item.Amount);
			var barView = view.FindViewById<ImageView>(Resource.Id.Bar);
			var barHeight = parent.Resources.GetDimensionPixelSize(Resource.Dimension.default_min_touch_target_size);
			barView.LayoutParameters = new LinearLayout.LayoutParams(0, barHeight, d1);
			var emptyBarView = view.FindViewById<ImageView>(Resource.Id.EmptyBar);
			emptyBarView.LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.MatchParent, d2);

			var percentageView = view.FindViewById<TextView>(Resource.Id.Percentage);
			// A zero Total clears the text rather than dividing by it.
			if (_Pm.Total != 0)
			{
				// Example: 37.6 of 200 gives 18.8, which rounds to "19%". 0.5 of 100 shows "<1%",
				// and zero shows "-".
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

			return view;
		}
	}
}
