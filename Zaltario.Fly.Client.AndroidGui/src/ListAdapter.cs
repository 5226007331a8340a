/*
 * Generic list adapter that shows each item's ToString in the TxtText view of the
 * Common_ListItem_String layout. The count is read from the list on every call. GetItem and
 * GetItemId both return the position itself. The adapter never raises change notifications, so
 * changes to the list appear only after NotifyDataSetChanged is called.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using System.Collections.Generic;

namespace Zaltario.Fly.Client.AndroidGui
{
    public class ListAdapter<T> : BaseAdapter
    {
        public ListAdapter(Activity context, IList<T> items)
        {
            _Context = context;
            _Items = items;
        }

        public override int Count
        {
            get { return _Items.Count; }
        }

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

            // A recycled row is reused when the list supplies one; otherwise a new one is
            // inflated, using the parent for layout parameters without attaching to it. The root
            // is handled as a LinearLayout.
            var view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.Common_ListItem_String, parent, false)) as LinearLayout;

            SetTextView(view, Resource.Id.TxtText, item.ToString());

            return view;
        }

        protected void SetTextView(LinearLayout view, int id, string text)
        {
            (view.FindViewById(id) as TextView).SetText(text, TextView.BufferType.Normal);
        }

        protected readonly Activity _Context;
        protected readonly IList<T> _Items;
    }
}
