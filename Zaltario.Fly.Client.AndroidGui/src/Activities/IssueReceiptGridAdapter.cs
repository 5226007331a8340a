/*
 * Supplies the grid of payment-type buttons on the receipt screen. Each list entry pairs a payment
 * type with an optional label. GetView inflates the button layout or reuses a recycled one, picks
 * the icon from the payment type, and takes the text from the label or from a string resource.
 * GetView stores the parent view, and GetPaymentTypeString uses that parent's Resources, so the
 * text lookup depends on GetView having run first.
 */
using System.Collections.Generic;
using Android.Media;
using Android.Views;
using Android.Widget;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Server.Interface.Types;
using Java.Lang;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
	public class IssueReceiptGridAdapter : BaseAdapter
	{
		protected readonly LayoutInflater _LayoutInflater;

		/// <summary>
		/// One entry per grid cell, in display order; Count is its length.
		/// </summary>
		private List<KeyValuePair<PaymentTypeEnum, string>> ListPaymentTypes;

		/// <summary>
		/// Set on every GetView call so that GetPaymentTypeString can reach Resources.
		/// </summary>
		private ViewGroup _Parent;

		public IssueReceiptGridAdapter(LayoutInflater inflater, List<KeyValuePair<PaymentTypeEnum, string>> listPaymentTypes)
		{
			this._LayoutInflater = inflater;
			ListPaymentTypes = listPaymentTypes;
		}

		public override int Count { get { return ListPaymentTypes.Count; } }

		public override Object GetItem(int position)
		{
			// Returns the position boxed as a Java Integer, not the payment entry.
			return new Java.Lang.Integer(position);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			_Parent = parent;
			// A recycled view is reused as it is; title and icon are overwritten below.
			if (convertView == null)
				convertView = _LayoutInflater.Inflate(Resource.Layout.d_issue_receipt_button, parent, false);
			// Stays -1 for a payment type that has no case in the switch.
			int drawableResourceId = -1;
			string paymentTypeText = string.Empty;

			paymentTypeText = GetPaymentTypeString(position);
			switch (ListPaymentTypes[position].Key)
			{
				case PaymentTypeEnum.Cash: drawableResourceId = Resource.Drawable.money; break;
				case PaymentTypeEnum.Combined: drawableResourceId = Resource.Drawable.split; break;
				case PaymentTypeEnum.Cheque: drawableResourceId = Resource.Drawable.ticket; break;
				case PaymentTypeEnum.ETransfer: drawableResourceId = Resource.Drawable.ecash; break;
				case PaymentTypeEnum.CreditCard: drawableResourceId = Resource.Drawable.card; break;
				case PaymentTypeEnum.Room: drawableResourceId = Resource.Drawable.room; break;
				case PaymentTypeEnum.InternalCard: drawableResourceId = Resource.Drawable.simecards; break;
				// Invoice (a company account) shares the cash icon.
				case PaymentTypeEnum.Invoice: drawableResourceId = Resource.Drawable.money; break;
			};
			convertView.FindViewById<TextView>(Resource.Id.txt_title).Text = paymentTypeText;
			convertView.FindViewById<ImageView>(Resource.Id.img_icon).SetImageResource(drawableResourceId);
			return convertView;
		}

		private string GetPaymentTypeString(int position)
		{
			var ret = string.Empty;
			// A non-null, non-empty label wins over the resource text. For example, (Cash, "Tips")
			// shows "Tips", while (Cash, "") and (Cash, null) show the cash string.
			if (ListPaymentTypes[position].Value is not null && ListPaymentTypes[position].Value != string.Empty)
			{
				ret = ListPaymentTypes[position].Value;
			}
			else
			{ 
				// A payment type with no case here returns an empty string.
				switch (ListPaymentTypes[position].Key)
				{
					case PaymentTypeEnum.Cash: ret = _Parent.Resources.GetString(Resource.String.cash); break;
					// Combined shows the same text as Cash when no label is given.
					case PaymentTypeEnum.Combined: ret = _Parent.Resources.GetString(Resource.String.cash); break;
					case PaymentTypeEnum.Cheque: ret = _Parent.Resources.GetString(Resource.String.voucher); break;
					case PaymentTypeEnum.ETransfer: ret = _Parent.Resources.GetString(Resource.String.ecash); break;
					case PaymentTypeEnum.CreditCard: ret = _Parent.Resources.GetString(Resource.String.card); break;
					case PaymentTypeEnum.Room: ret = _Parent.Resources.GetString(Resource.String.room); break;
					case PaymentTypeEnum.InternalCard: ret = _Parent.Resources.GetString(Resource.String.tokens); break;
					case PaymentTypeEnum.Invoice: ret = _Parent.Resources.GetString(Resource.String.CompanyAccount); break;
				};
			}
			return ret;

		}

	}
}
