/*
 * Supplies a fixed list of items to an Android list view and shows each item's ToString text in
 * one inflated row layout. GetItem and GetItemId both return the row position.
 */
using Android.App;
using Android.Views;
using Android.Widget;
using System.Collections.Generic;

namespace Zaltario.Analytics.Client.AndroidGui
{
	public class ListAdapter<T> : BaseAdapter
	{
        protected readonly Activity _Context;
        protected readonly IList<T> _Items;

        public ListAdapter(Activity context, IList<T> items)
        {
            _Context = context;
            _Items = items;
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

            // Reuses a recycled row when the list supplies one and inflates a new row otherwise.
            // Passing false stops the inflater from attaching the row to the parent, since the
            // list adds the returned view itself.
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
