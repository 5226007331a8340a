/*
 * Binds a presentation model's cancellation reasons to an Android ListView and sends row taps back
 * to it. Count and row text come from the model's CancellationReasons list. GetView inflates or
 * recycles a row and keeps a holder in its Tag that carries the reason Id. The constructor hooks
 * ItemClick, so a tap reads that Id from the tapped row's holder and passes it to
 * SelectCancellationReason.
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
	public class SelectCancellationReasonsAdapter : BaseAdapter
	{
		#region Variables

		protected readonly LayoutInflater _LayoutInflater;
		PmSelectCancellationReason _Pm;
		ListView _ListView;

		#endregion

		#region Instantiation

		public SelectCancellationReasonsAdapter (LayoutInflater layoutInflater, PmSelectCancellationReason pmSelectCancellationReason, ListView listView)
		{
			_LayoutInflater = layoutInflater;
			_Pm = pmSelectCancellationReason;
			_ListView = listView;
			_ListView.ItemClick += _ListView_ItemClick;
		}

		/// <summary>
		/// Taps on rows whose Tag is not a holder are ignored. The Id was set by the row's last
		/// bind, so it matches the reason the row currently shows.
		/// </summary>
		void _ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e) {
			if (e.View.Tag is ViewHolderValue) {
				ViewHolderValue viewHolder = (e.View.Tag as ViewHolderValue);
				_Pm.SelectCancellationReason(viewHolder.Id);
			}


		} 
		#endregion




		#region Adapter Members



		public override int Count
		{
			get
			{
				return _Pm.CancellationReasonsCount;
			}
		}



		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolderValue viewHolder;
			// A recycled view with no holder in its Tag is treated as no view, and a fresh row is
			// inflated. attachToRoot is false because the ListView adds the row itself.
			if (convertView == null || !(convertView.Tag is ViewHolderValue)) {
				convertView = _LayoutInflater.Inflate(Resource.Layout.SelectCancellationReasonListItem, parent, false);
				viewHolder = new ViewHolderValue();
				viewHolder.Description = convertView.FindViewById<TextView>(Resource.Id.Description);
				convertView.Tag = viewHolder;
			} else {
				viewHolder = (ViewHolderValue) convertView.Tag;
			}

			// The Id is set on every bind, not only on inflate, because a recycled row may have
			// shown another reason before.
			viewHolder.Id = _Pm.CancellationReasons[position].Id;
			viewHolder.Description.Text = _Pm.CancellationReasons[position].Description;
			return convertView;
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose (disposing);
		}

		/// <summary>
		/// Returns the position, not the reason. Click handling uses the Id kept in the row holder
		/// instead.
		/// </summary>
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
			public TextView Description;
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
