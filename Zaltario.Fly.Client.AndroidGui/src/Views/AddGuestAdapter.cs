using Android.Views;
using Android.Widget;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	/// <summary>
	/// Lists the guests the model's filter leaves (VIP guests, clients, representations) and adds a
	/// tapped row's guest, with its type, to the order.
	/// </summary>
	public class AddGuestAdapter : BaseAdapter
	{
		protected readonly LayoutInflater _LayoutInflater;
		PmAddGuest _Pm;
		ListView _ListView;

		public AddGuestAdapter(LayoutInflater layoutInflater, PmAddGuest pmAddGuest, ListView listView)
		{
			_LayoutInflater = layoutInflater;
			_Pm = pmAddGuest;
			_ListView = listView;
			_ListView.ItemClick += _ListView_ItemClick;
		}

		void _ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			if (e.View.Tag is ViewHolderValue viewHolder)
				_Pm.AddGuest(viewHolder.Id, viewHolder.GuestType);
		}

		public override int Count
		{
			get { return _Pm.FilteredGuests?.Count ?? 0; }
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			ViewHolderValue viewHolder;
			if (convertView == null || !(convertView.Tag is ViewHolderValue))
			{
				convertView = _LayoutInflater.Inflate(Resource.Layout.SelectVipGuestListItem, parent, false);
				viewHolder = new ViewHolderValue();
				viewHolder.Name = convertView.FindViewById<TextView>(Resource.Id.Name);
				convertView.Tag = viewHolder;
			}
			else
			{
				viewHolder = (ViewHolderValue)convertView.Tag;
			}

			// A recycled holder still carries an earlier guest, so every field is set again.
			Guest guest = _Pm.FilteredGuests[position];
			viewHolder.Id = guest.Id;
			viewHolder.GuestType = guest.GuestType;
			viewHolder.Name.Text = guest.Name;
			return convertView;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		private class ViewHolderValue : Java.Lang.Object
		{
			public TextView Name;
			public long Id { get; set; }
			public GuestType GuestType { get; set; }
		}
	}
}
