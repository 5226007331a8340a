/*
 * Gives a list view the size of a model list and a per-position id, while derived adapters build
 * the row views. Count reads Items.Count on every call, so a null list throws there.
 */
using System.Collections.Generic;
using Android.App;
using Android.Widget;

namespace MobileFramework.AndroidGUI.List
{
    /// <summary>
    /// An adapter over a list of models; derived adapters make the rows.
    /// </summary>
    public abstract class BaseListAdapter<T> : BaseAdapter
    {
        protected BaseListAdapter(Activity parentActivity, IList<T> items)
        {
            ParentActivity = parentActivity;
            Items = items;
        }

        public Activity ParentActivity { get; private set; }
        public IList<T> Items { get; private set; }

        public override int Count
        {
            get { return Items.Count; }
        }

        /// <summary>
        /// GetItem and GetItemId both return the position itself, not the model.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }
    }
}
