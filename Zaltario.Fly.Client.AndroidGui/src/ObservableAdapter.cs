/*
 * List adapter over an ObservableCollection that renders each item's ToString in the TxtText view
 * of the Common_ListItem_String layout. It works like ListAdapter except that it refreshes itself.
 * The constructor subscribes to CollectionChanged, so every add, remove, replace, move or reset
 * makes the list re-read Count and rebuild the visible rows. GetItem and GetItemId both return the
 * position.
 */
using Android.App;
using Android.Widget;
using Android.Views;
using System.Collections.ObjectModel;

namespace Zaltario.Fly.Client.AndroidGui
{
    public class ObservableAdapter<T> : BaseAdapter
    {
        public ObservableAdapter(Activity context, ObservableCollection<T> items)
        {
            _Context = context;
            _Items = items;
            // The handler is an anonymous delegate, so this adapter has no code that unsubscribes
            // it.
            _Items.CollectionChanged += delegate { this.NotifyDataSetChanged(); };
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

            // A recycled row is reused, otherwise one is inflated without attaching it to the
            // parent.
            var view = (convertView ?? _Context.LayoutInflater.Inflate(Resource.Layout.Common_ListItem_String, parent, false)) as LinearLayout;

            SetTextView(view, Resource.Id.TxtText, item.ToString());

            return view;
        }

        protected void SetTextView(LinearLayout view, int id, string text)
        {
            (view.FindViewById(id)as TextView).SetText(text, TextView.BufferType.Normal);
        }

        protected readonly Activity _Context;
        protected readonly ObservableCollection<T> _Items;
    }
}
