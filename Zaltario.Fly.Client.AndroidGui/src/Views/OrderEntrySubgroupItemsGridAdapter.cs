/*
 * Shows a subgroup's items as a grid of buttons in a TableGridView. Count pads the items with
 * blank filler cells so the grid has whole rows and at least NumRows rows. GetView uses
 * GetItemViewType to build either a filler or an item button for each position. Each item button
 * keeps its item in its Tag, so a click or long click is passed on to that item. Each bound item's
 * ItemChanged event redraws its cell when that cell is on screen, and Dispose removes those
 * handlers.
 */
using System;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using Zaltario.Fly.Client.AndroidGui.Controls;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmGroups;
using MobileFramework.AndroidGUI.Utils;
using PmGroup = Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmGroups.PmGroup;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class OrderEntrySubgroupItemsGridAdapter : BaseAdapter
	{
		protected readonly Activity _Context;
		private TableGridView _GridView;
		private PmGroup.PmSubgroup _Pm;

		public OrderEntrySubgroupItemsGridAdapter(Activity context, PmGroup.PmSubgroup pm, TableGridView gridView)
		{
			_Pm = pm;
			_Context = context;
			_GridView = gridView;
		}

		public override int Count
		{
			get
			{
				int count = _Pm.ItemCount;

				// Without a column count no padding can be worked out, so only the real items are
				// counted.
				if (_GridView.NumColumns == 0)
				{
					return count;
				}

				// With 7 items, 3 columns and 4 rows, minCount is 12 and maxCount rounds up to 9,
				// so there are 12 cells; with 14 items maxCount is 15, which is more than 12.
				int minCount = _GridView.NumRows * _GridView.NumColumns;
				int maxCount = _GridView.NumColumns * (count / _GridView.NumColumns);
				if (count % _GridView.NumColumns > 0)
				{
					maxCount += _GridView.NumColumns;
				}
				return Math.Max(count, Math.Max(minCount, maxCount));
			}
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return new Java.Lang.Integer(position);
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		enum ItemViewType
		{
			Visible,
			Invisible,
		}

		public override int GetItemViewType(int position)
		{
			// Positions past the real items are padding and become fillers, as do null items,
			// temporarily unavailable items and items for which CalcActive returns false.
			if (position < _Pm.ItemCount)
			{
				PmGroup.PmSubgroup.PmItem item = _Pm.GetItemAt(position);
				if (item != null && !item.IsTemporarilyUnavailable && item.CalcActive())
				{
					return (int)ItemViewType.Visible;
				}
				return (int)ItemViewType.Invisible;
			}
			else
			{
				return (int)ItemViewType.Invisible;
			}
		}

		public override int ViewTypeCount
		{
			get
			{
				// There are two view types, so the grid hands GetView only a recycled view of the
				// same kind.
				return Enum.GetValues(typeof(ItemViewType)).Length;
			}
		}

		private View GetFillerView(int position, View convertView, ViewGroup parent)
		{
			ViewHolderInvisible holder;
			// A recycled view is reused only when its Tag holds the matching holder.
			if (convertView == null || !(convertView.Tag is ViewHolderInvisible))
			{
				// otherwise create a new one
				convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntryItemsGridButton, parent, false);

				holder = new ViewHolderInvisible();
				holder.Button = convertView.FindViewById<Button>(Resource.Id.button1);
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolderInvisible)convertView.Tag;
			}

			// A filler keeps the button look but shows no text and takes no clicks.
			holder.Button.Text = "";
			holder.Button.Clickable = false; // for accessibility

			convertView.LayoutParameters.Height = GetChildHeight(position);
			return convertView;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			if (GetItemViewType(position) == (int)ItemViewType.Invisible)
			{
				return GetFillerView(position, convertView, parent);
			}
			ViewHolderVisible holder;
			if (convertView == null || !(convertView.Tag is ViewHolderVisible))
			{
				// otherwise create a new one
				convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntrySubgroupItemsGridButton, parent, false);

				holder = new ViewHolderVisible();
				holder.Button = convertView.FindViewById<ButtonSingleClick>(Resource.Id.button1);
				holder.Quantity = convertView.FindViewById<TextView>(Resource.Id.quantity);
				// These handlers are attached only when the holder is created, so a recycled
				// button never gets them twice.
				holder.Button.Click += btn_Click;
				holder.Button.LongClick += btn_LongClick;
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolderVisible)convertView.Tag;
			}

			PmGroup.PmSubgroup.PmItem pmItem = _Pm.GetItemAt(position);
			// On rebinding to another item, the old item's subscription is dropped; removing
			// before adding leaves one subscription per item.
			if (holder.PmItem != pmItem)
			{
				if (holder.PmItem != null)
				{
					holder.PmItem.ItemChanged -= PmItem_OnItemChanged;
				}
				holder.PmItem = pmItem;
				holder.PmItem.ItemChanged -= PmItem_OnItemChanged;
				holder.PmItem.ItemChanged += PmItem_OnItemChanged;
			}

			// View.Tag holds only Java objects, so the item is wrapped here and unwrapped by the
			// click handlers.
			holder.Button.Tag = new JavaHolder<PmGroup.PmSubgroup.PmItem>(pmItem);
			holder.Button.Text = pmItem.Text;
			string orderedQuantityText = pmItem.OrderedQuantityText;
			if (string.IsNullOrEmpty(orderedQuantityText))
			{
				holder.Quantity.Visibility = ViewStates.Gone;
			}
			else
			{
				holder.Quantity.Visibility = ViewStates.Visible;
				holder.Quantity.Text = orderedQuantityText;
			}
			convertView.LayoutParameters.Height = GetChildHeight(position);
			return convertView;
		}

		private void PmItem_OnItemChanged(PmGroup.PmSubgroup.PmItem sender, decimal oldQuantity, decimal newQuantity)
		{
			// An item's index in its parent subgroup is its grid position; -1 means it is gone, so
			// nothing is redrawn.
			int i = sender.Parent.GetItemPosition(sender);
			if (i == -1)
			{
				return;
			}
			UpdateItem(i);
		}

		private void btn_LongClick(object sender, View.LongClickEventArgs e)
		{
			Button btn = (Button)sender;
			PmGroup.PmSubgroup.PmItem pmItem = ((JavaHolder<PmGroup.PmSubgroup.PmItem>)btn.Tag).Value;
			pmItem.LongClick();
		}

		private void btn_Click(object sender, EventArgs e)
		{
			var btn = (Button)sender;
			PmGroup.PmSubgroup.PmItem pmItem = ((JavaHolder<PmGroup.PmSubgroup.PmItem>)btn.Tag).Value;
			pmItem.Click();
		}

		/// <summary>
		/// Spreads ChildHeightRemainder over NumRows rows, one extra unit each to the first rows:
		/// 10 over 4 rows adds 3, 3, 2, 2 to ChildHeight.
		/// </summary>
		private int GetChildHeight(int position)
		{
			int row = position / _GridView.NumColumns;
			int childHeight = _GridView.ChildHeightRemainder / _GridView.NumRows;
			int remainder = _GridView.ChildHeightRemainder % _GridView.NumRows;
			if (remainder > 0 && row < remainder)
			{
				childHeight++;
			}
			return _GridView.ChildHeight + childHeight;
		}

		private class ViewHolderVisible : Java.Lang.Object
		{
			public PmGroup.PmSubgroup.PmItem PmItem;
			public ButtonSingleClick Button;
			public TextView Quantity;
		}

		private class ViewHolderInvisible : Java.Lang.Object
		{
			public Button Button;
		}

		/// <summary>
		/// Redraws only a cell that is on screen, passing its existing child view as convertView so
		/// GetView rebinds it in place.
		/// </summary>
		private void UpdateItem(int position)
		{
			int first = _GridView.FirstVisiblePosition;
			int last = _GridView.LastVisiblePosition;
			for (int i = first; i <= last; i++)
			{
				if (i == position)
				{
					var v = _GridView.GetChildAt(i - first);
					GetView(i, v, _GridView);
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (!disposing)
			{
				return;
			}
			// On explicit disposal, detaches the handler from every item in the subgroup, not only
			// from items bound to cells.
			for (int i = 0; i < _Pm.ItemCount; i++)
			{
				PmGroup.PmSubgroup.PmItem item = _Pm.GetItemAt(i);
				if (item != null)
				{
					item.ItemChanged -= PmItem_OnItemChanged;
				}
			}
		}
	}
}
