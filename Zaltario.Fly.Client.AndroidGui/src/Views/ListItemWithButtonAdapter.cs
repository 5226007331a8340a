/*
 * Binds a list of items to a ListView, showing each one as a text row with a button that carries a
 * fixed label. A tap on that button passes the row's item to the supplied click action. Rows are
 * recycled: each row keeps a ViewHolder in its Tag, and every bind points the holder at the item
 * now shown.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class ListItemWithButtonAdapter<T> : BaseAdapter
	{
		private ListView _ListView;
		private readonly Action<T> _ClickAction;
		private readonly Func<T, string> _ToStringFunc;

		protected readonly LayoutInflater _LayoutInflater;
		private readonly IList<T> _Items;

		public ListItemWithButtonAdapter(ListView ListView, LayoutInflater LayoutInflater, IList<T> items, Action<T> clickAction, Func<T, string> toStringFunc)
		{
			_ClickAction = clickAction;
			_ToStringFunc = toStringFunc;
			_ListView = ListView;
			_LayoutInflater = LayoutInflater;
			_Items = items;
		}

		public override int Count
		{
			get { return _Items.Count; }
		}

		/// <summary>
		/// Returns the position, not the item, because the item type has no Java object form.
		/// </summary>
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
			ViewHolder holder;
			var item = _Items[position];
			// A recycled view is reused only when it carries this adapter's ViewHolder; otherwise
			// a row is inflated without attaching it, since the ListView adds it itself.
			if (convertView == null || !(convertView.Tag is ViewHolder))
			{
				convertView = _LayoutInflater.Inflate(Resource.Layout.list_with_one_button_item, parent, false);
				holder = new ViewHolder();
				holder.Button = convertView.FindViewById<Button>(Resource.Id.list_with_one_button_item_button);
				holder.TextView = convertView.FindViewById<TextView>(Resource.Id.list_with_one_button_item_text);
				// The click handler is attached only when a row is created, so a recycled row
				// never gets a second handler.
				holder.Button.Click += Button_Click;
				convertView.Tag = holder;
			}

			holder = (ViewHolder)convertView.Tag;
			// The button's Tag points at the holder so Button_Click can find the item that was
			// bound last, even after the row is recycled.
			holder.Button.Tag = holder;
			holder.TextView.Text = _ToStringFunc != null ? _ToStringFunc(item) : item.ToString();
			holder.Button.Text = "Storniraj";
			holder.Item = item;

			return convertView;
		}

		private void Button_Click(object sender, EventArgs e)
		{
			var holder = (sender as Button).Tag as ViewHolder;
			_ClickAction?.Invoke(holder.Item);
		}

		private class ViewHolder : Java.Lang.Object
		{
			public T Item;
			public TextView TextView { get; set; }
			public Button Button { get; set; }
		}
	}
}
