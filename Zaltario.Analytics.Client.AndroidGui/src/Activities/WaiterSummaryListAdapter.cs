/*
 * Shows one waiter's totals per payment method followed by five fixed summary rows. It reuses the
 * row layouts of the payment-type totals list. With n items, positions 0 to n-1 are the items.
 * Then come n uncharged, n+1 the overall total in the sum layout, n+2 discount, n+3 cancelled
 * bills and n+4 cancelled items. Count, GetItemViewType and GetView each read WaiterSummaryItems
 * on every call.
 */
using System;
using System.Linq;
using System.Text;

using Android.App;
using Android.Content;
using Android.Util;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Zaltario.Analytics.Client.UI.AnalyticsWS;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
	public class WaiterSummaryListAdapter
		: BaseAdapter
	{
		protected readonly Activity _Context;

		PmWaiterSummary _Pm;

		/// <summary>
		/// These numbers are the view types, which Android expects to run from 0 to ViewTypeCount -
		/// 1.
		/// </summary>
		enum ItemType
		{
			ContentItem = 0,
			SumItem = 1
		}

		public WaiterSummaryListAdapter(Activity context, PmWaiterSummary pm)
		{
			_Context = context;

			_Pm = pm;
		}

		public override int Count
		{
			get
			{
				// Example: 2 items give 7 rows, positions 0 to 6.
				return _Pm.WaiterSummaryItems.Count + TOTAL_ADD;
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Rows are known only by position, so no data object is returned.
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override int GetItemViewType(int position)
		{
			// Position n, the uncharged row, is a content row, hence <=. Only n+1 gets the sum
			// layout.
			if (position <= _Pm.WaiterSummaryItems.Count)
			{
				return (int)ItemType.ContentItem;
			}
			if (position == (_Pm.WaiterSummaryItems.Count + 1))
			{
				return (int)ItemType.SumItem;
			}
			if (position > (_Pm.WaiterSummaryItems.Count + 1))
			{
				return (int)ItemType.ContentItem;
			}

			throw new Exception("Unknown item type");
		}

		public override int ViewTypeCount
		{
			get 
			{ 
				// Tied to the enum, so a new member changes how many layouts are kept for
				// recycling.
				return Enum.GetNames(typeof(ItemType)).Length; 
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if (GetItemViewType(position) == (int)ItemType.ContentItem)
			{
				ViewHolderContentItem vh;

				// A new row stores its text views in a holder in Tag. Recycled rows come back only
				// for the same view type, so the cast below finds the right holder.
				if (convertView == null)
				{
                    convertView = _Context.LayoutInflater.Inflate(Resource.Layout.total_by_payment_type_list_item, parent, false);

					vh = new ViewHolderContentItem();
					vh.PaymentType = convertView.FindViewById<TextView>(Resource.Id.ItemName);
					vh.Amount = convertView.FindViewById<TextView>(Resource.Id.Total);

					convertView.Tag = vh;
				}

				vh = convertView.Tag as ViewHolderContentItem;
				// Rows after the items are chosen by their offset from n. Offset 1 belongs to the
				// sum layout and never reaches this branch.
				if (position < _Pm.WaiterSummaryItems.Count)
				{
					vh.PaymentType.Text = _Pm.WaiterSummaryItems[position].PaymentMethod;
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.WaiterSummaryItems[position].Amount);
				}
				else if (position == _Pm.WaiterSummaryItems.Count)
				{
					vh.PaymentType.Text = _Context.Resources.GetString(Resource.String.WaiterSummary_TotalUncharged);
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalUncharged);
				}
				else if (position == (_Pm.WaiterSummaryItems.Count + 2))
				{
					vh.PaymentType.Text = _Context.Resources.GetString(Resource.String.WaiterSummary_TotalDiscount);
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalDiscount);
				}
				else if (position == (_Pm.WaiterSummaryItems.Count + 3))
				{
					vh.PaymentType.Text = _Context.Resources.GetString(Resource.String.WaiterSummary_TotalCancelledBills);
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalCancelledBills);
				}
				else if (position == (_Pm.WaiterSummaryItems.Count + 4))
				{
					vh.PaymentType.Text = _Context.Resources.GetString(Resource.String.WaiterSummary_TotalCancelledItems);
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalCancelledItems);
				}
			}
			else // sum item
			{
				ViewHolderSumItem vh;

				if (convertView == null)
				{
                    convertView = _Context.LayoutInflater.Inflate(Resource.Layout.total_by_payment_type_list_sum_item, parent, false);

					vh = new ViewHolderSumItem();
					vh.Total = convertView.FindViewById<TextView>(Resource.Id.Total);

					convertView.Tag = vh;
				}

				vh = convertView.Tag as ViewHolderSumItem;
				// Shows the model's Total, not a value added up here from the rows.
				vh.Total.Text = PmApplication.Default.FormatNumber(_Pm.Total);
			}

			return convertView;
		}

		/// <summary>
		/// Rows after the items: uncharged, total, discount, cancelled bills and cancelled items.
		/// </summary>
		private const int TOTAL_ADD = 5;

		private class ViewHolderContentItem
			: Java.Lang.Object
		{
			public TextView PaymentType;
			public TextView Amount;
		}

		private class ViewHolderSumItem 
			: Java.Lang.Object
		{
			public TextView Total;
		}
	}
}
