/*
 * Binds a list of items to a ListView, with each row a single button labelled by toStringFunc, or
 * by the item's ToString when no function is given. A button tap passes that row's item to the
 * click action. Row views are recycled through a ViewHolder kept in each row's Tag.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Java.Lang;
using System;
using System.Collections.Generic;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class SelectListItemAdapter<T> : BaseAdapter
	{
		private ListView _ListView;
		private readonly Action<T> _ClickAction;
		private readonly Func<T, string> _ToStringFunc;

		protected readonly LayoutInflater _LayoutInflater;
		private readonly IList<T> _Items;

		public SelectListItemAdapter(ListView ListView, LayoutInflater LayoutInflater, IList<T> items, Action<T> clickAction, Func<T, string> toStringFunc)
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

		public override Java.Lang.Object GetItem(int position)
		{
			// Returns the position rather than the item, which has no Java object form.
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
			if (convertView == null || !(convertView.Tag is ViewHolder))
			{
				convertView = _LayoutInflater.Inflate(Resource.Layout.list_with_select_item, parent, false);
				holder = new ViewHolder();
				holder.Button = convertView.FindViewById<Button>(Resource.Id.list_with_select_item_button);
				// Hooked only when the row is created, so recycling never stacks click handlers.
				holder.Button.Click += Button_Click;
				convertView.Tag = holder;
			}

			holder = (ViewHolder)convertView.Tag;
			// Lets Button_Click reach the holder, and through it the item bound most recently,
			// from the button alone.
			holder.Button.Tag = holder;
			holder.Button.Text = _ToStringFunc != null ? _ToStringFunc(item) : item.ToString(); ;
			holder.Item = item;
			// Each bind resets the label to the normal style, so rows never carry a style over
			// from earlier use.
			holder.Button.SetTypeface(Typeface.Create(holder.Button.Typeface, TypefaceStyle.Normal), TypefaceStyle.Normal);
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
			public Button Button { get; set; }
		}
	}
}
