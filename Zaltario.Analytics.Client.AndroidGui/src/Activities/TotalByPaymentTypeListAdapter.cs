/*
 * Shows totals per payment type followed by five fixed summary rows, using two row layouts. With n
 * payment types, positions 0 to n-1 are the payment types. Then come n uncharged, n+1 the overall
 * total, n+2 discount, n+3 cancelled bills and n+4 cancelled items. GetItemViewType picks the
 * layout for a position, and GetView fills it from the presentation model. Both read the model's
 * list on each call.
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

using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
	public class TotalByPaymentTypeListAdapter
		: BaseAdapter
	{
		protected readonly Activity _Context;

		PmTotalByPaymentType _Pm;

		/// <summary>
		/// The values double as view type numbers, which Android expects to run from 0 to
		/// ViewTypeCount - 1.
		/// </summary>
		enum ItemType
		{
			ContentItem = 0,
			SumItem = 1
		}

		public TotalByPaymentTypeListAdapter(Activity context, PmTotalByPaymentType pm)
		{
			_Context = context;

			_Pm = pm;
		}

		public override int Count
		{
			get
			{
				// Example: 3 payment types give 8 rows, positions 0 to 7.
				return _Pm.TotalByPaymentTypeItems.Count + TOTAL_ADD;
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			// Rows are identified by position alone, and no data object is handed out.
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override int GetItemViewType(int position)
		{
			// Position n is the uncharged row and uses the content layout, hence <= rather than <.
			// Only n+1 gets the sum layout.
			if (position <= _Pm.TotalByPaymentTypeItems.Count)
			{
				return (int)ItemType.ContentItem;
			}
			if (position == (_Pm.TotalByPaymentTypeItems.Count + 1))
			{
				return (int)ItemType.SumItem;
			}
			if (position > (_Pm.TotalByPaymentTypeItems.Count + 1))
			{
				return (int)ItemType.ContentItem;
			}

			throw new Exception("Unknown item type");
		}

		public override int ViewTypeCount
		{
			get 
			{ 
				// Follows the enum, so adding a member raises the number of layouts the list keeps
				// for recycling.
				return Enum.GetNames(typeof(ItemType)).Length; 
			}
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if (GetItemViewType(position) == (int)ItemType.ContentItem)
			{
				ViewHolderContentItem vh;

				// A new row keeps its text views in a holder stored in Tag. The list only passes
				// back rows of the same view type, so the cast below finds the matching holder.
				if (convertView == null)
				{
					convertView = _Context.LayoutInflater.Inflate(Resource.Layout.total_by_payment_type_list_item, parent, false);

					vh = new ViewHolderContentItem();
					vh.PaymentType = convertView.FindViewById<TextView>(Resource.Id.ItemName);
					vh.Amount = convertView.FindViewById<TextView>(Resource.Id.Total);

					convertView.Tag = vh;
				}

				vh = convertView.Tag as ViewHolderContentItem;
				// Rows after the payment types are picked by their offset from n. Offset 1 is the
				// sum row and never reaches this branch.
				if (position < _Pm.TotalByPaymentTypeItems.Count)
				{
					vh.PaymentType.Text = _Pm.TotalByPaymentTypeItems[position].PaymentMethod;
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalByPaymentTypeItems[position].Amount);
				}
				else if (position == _Pm.TotalByPaymentTypeItems.Count)
				{
					vh.PaymentType.Text = _Context.Resources.GetString(Resource.String.WaiterSummary_TotalUncharged);
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalUncharged);
				}
				else if (position == (_Pm.TotalByPaymentTypeItems.Count + 2))
				{
					vh.PaymentType.Text = _Context.Resources.GetString(Resource.String.WaiterSummary_TotalDiscount);
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalDiscount);
				}
				else if (position == (_Pm.TotalByPaymentTypeItems.Count + 3))
				{
					vh.PaymentType.Text = _Context.Resources.GetString(Resource.String.WaiterSummary_TotalCancelledBills);
					vh.Amount.Text = PmApplication.Default.FormatNumber(_Pm.TotalCancelledBills);
				}
				else if (position == (_Pm.TotalByPaymentTypeItems.Count + 4))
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
				// The sum row shows the model's Total, not a value added up here from the rows
				// above.
				vh.Total.Text = PmApplication.Default.FormatNumber(_Pm.Total);
			}

			return convertView;
		}

		/// <summary>
		/// Counts the rows after the payment types: uncharged, total, discount, cancelled bills and
		/// cancelled items.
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
