/*
 * Binds a presentation model's VIP guests to an Android ListView and sends row taps back to it.
 * The row count comes from VipGuestInfosCount, and row Ids and names come from
 * FilteredVipGuestInfos. Each row keeps a holder in its Tag, and the ItemClick handler hooked in
 * the constructor reads the Id from it to call SelectVipGuest.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class SelectVipGuestAdapter : BaseAdapter
	{
		#region Variables

		protected readonly LayoutInflater _LayoutInflater;
		PmSelectVipGuest _Pm;
		ListView _ListView;

		#endregion

		#region Instantiation

		public SelectVipGuestAdapter (LayoutInflater layoutInflater, PmSelectVipGuest pmSelectVipGuest, ListView listView)
		{
			_LayoutInflater = layoutInflater;
			_Pm = pmSelectVipGuest;
			_ListView = listView;
			_ListView.ItemClick += _ListView_ItemClick;
		}

		/// <summary>
		/// Only rows tagged with a holder react to taps. The Id passed on is the one stored when
		/// the row was last bound.
		/// </summary>
		void _ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e) {
			if (e.View.Tag is ViewHolderValue) {
				ViewHolderValue viewHolder = (e.View.Tag as ViewHolderValue);
				_Pm.SelectVipGuest(viewHolder.Id);
			}


		} 
		#endregion




		#region Adapter Members



		public override int Count
		{
			get
			{
				return _Pm.VipGuestInfosCount;
			}
		}



		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolderValue viewHolder;
			// A recycled view without a holder gets a freshly inflated row. The ListView attaches
			// the row itself, hence attachToRoot false.
			if (convertView == null || !(convertView.Tag is ViewHolderValue)) {
				convertView = _LayoutInflater.Inflate(Resource.Layout.SelectVipGuestListItem, parent, false);
				viewHolder = new ViewHolderValue();
				viewHolder.Name = convertView.FindViewById<TextView>(Resource.Id.Name);
				convertView.Tag = viewHolder;
			} else {
				viewHolder = (ViewHolderValue) convertView.Tag;
			}

		    // Both fields are refreshed on each bind, since a recycled row may have displayed a
		    // different guest.
		    viewHolder.Id = _Pm.FilteredVipGuestInfos[position].Id;
			viewHolder.Name.Text = _Pm.FilteredVipGuestInfos[position].Name;
			return convertView;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		#endregion

		private class ViewHolderValue : Java.Lang.Object 
		{
			public TextView Name;
			public long Id {
				get;
				set;
			}
		}
		enum ItemType {
			Value = 0
		}

	}



}
