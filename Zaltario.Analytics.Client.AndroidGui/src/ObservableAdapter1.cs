/*
 * Works like the plain list adapter but over an observable collection, so changes to the
 * collection refresh the bound list view on their own.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.ObjectModel;

namespace Zaltario.Analytics.Client.AndroidGui
{
	public class ObservableAdapter1<T> : BaseAdapter
	{
		protected readonly Activity _Context;
		protected readonly ObservableCollection<T> _Items;

		public ObservableAdapter1(Activity context, ObservableCollection<T> items)
		{
			_Context = context;
			_Items = items;
			// Any change to the collection calls NotifyDataSetChanged, which makes the list read
			// Count again and rebuild its visible rows. The handler stays subscribed for as long
			// as the collection lives.
			_Items.CollectionChanged += (o, e) => { NotifyDataSetChanged(); };
		}

		public override int Count => _Items.Count;

		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			var item = _Items[position];

			var view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.SimpleTextListItem, parent, false)) as LinearLayout;

			SetTextView(view, Resource.Id.item_name, item.ToString());

			return view;
		}

		protected void SetTextView(LinearLayout view, int id, string text)
		{
			var textView = view.FindViewById(id) as TextView;
			textView.SetText(text, TextView.BufferType.Normal);
		}
	}
}
