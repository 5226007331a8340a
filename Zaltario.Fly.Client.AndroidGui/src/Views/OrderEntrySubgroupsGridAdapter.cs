/*
 * Shows a group's subgroups as a grid of toggle buttons in a TableGridView, padded with blank
 * fillers to whole rows and at least NumRows rows. GetView binds each visible cell to a subgroup,
 * shows an indicator when it contains ordered items and checks the button for ActiveSubgroup. A
 * change of ActiveSubgroup re-checks every button created so far. A subgroup's OrderStatusChanged
 * redraws its cell if that cell is on screen, and button clicks go to the subgroup. Dispose
 * removes the handlers on the group and its subgroups.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;

using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmGroups;
using Zaltario.Fly.Client.AndroidGui.Controls;
using MobileFramework.AndroidGUI.Utils;
using MobileFramework.UI.PresentationModels;
using PmGroup = Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry.PmGroups.PmGroup;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class OrderEntrySubgroupsGridAdapter : BaseAdapter
	{
		protected readonly Activity _Context;
		private TableGridView _GridView;
		private PmGroup _Pm;
		/// <summary>
		/// Log tag, set in the constructor to the runtime type name.
		/// </summary>
		private string TAG = null;

		public OrderEntrySubgroupsGridAdapter(Activity context, PmGroup pm, TableGridView gridView)
		{
			TAG = this.GetType().Name;
			_Pm = pm;
			// Stays subscribed for the life of the adapter and is removed in Dispose.
			_Pm.PropertyChanged += _Pm_PropertyChanged;
			_Context = context;
			_GridView = gridView;
			_AllButtons = new List<ToggleButton>();
		}

		private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ActiveSubgroup")
			{
				UpdateButtonCheckedStates();
			}
		}

		/// <summary>
		/// Goes through every toggle button created for a visible cell, including buttons now off
		/// screen, and checks only the one whose Tag holds the active subgroup; a failure is logged
		/// and not thrown out of the event.
		/// </summary>
		private void UpdateButtonCheckedStates()
		{
			try
			{
				foreach (ToggleButton btn in _AllButtons)
				{
					PmGroup.PmSubgroup subgroup = ((JavaHolder<PmGroup.PmSubgroup>)btn.Tag).Value;
					btn.Checked = (subgroup == _Pm.ActiveSubgroup);
				}
			}
			catch (Exception error)
			{
				PmLogger.Default.Log(TAG, error.ToString());
			}
		}

		public override int Count
		{
			get
			{
				int count = _Pm.SubgroupCount;

				if (_GridView.NumColumns == 0)
				{
					return count;
				}

				// 5 subgroups in 2 columns and 2 rows give a minCount of 4 and a maxCount of 6, so
				// there are 6 cells.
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
			// Any non-null subgroup inside SubgroupCount is shown; every other position is a
			// filler.
			if (position < _Pm.SubgroupCount)
			{
				PmGroup.PmSubgroup subgorup = _Pm.GetSubgroupAt(position);
				if (subgorup != null)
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
				return Enum.GetValues(typeof(ItemViewType)).Length;
			}
		}

		private View GetFillerView(int position, View convertView, ViewGroup parent)
		{
			ViewHolderInvisible holder;
			if (convertView == null || !(convertView.Tag is ViewHolderInvisible))
			{
				// otherwise create a new one
				convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntrySubgroupGridViewItem, parent, false);

				holder = new ViewHolderInvisible();
				holder.Button = convertView.FindViewById<ToggleButton>(Resource.Id.button1);
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolderInvisible)convertView.Tag;
			}

			//Accessibility
			holder.Button.Clickable = false; // for accessibility
			holder.Button.Text = "";
			// TextOn and TextOff are set to the same blank text so that the toggle state never
			// brings back a label.
			holder.Button.TextOff = holder.Button.Text;
			holder.Button.TextOn = holder.Button.Text;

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
				convertView = _Context.LayoutInflater.Inflate(Resource.Layout.OrderEntrySubgroupGridViewItem, parent, false);

				holder = new ViewHolderVisible();
				holder.Button = convertView.FindViewById<ToggleButton>(Resource.Id.button1);
				holder.ContainsOrderedItemsIndicator = convertView.FindViewById<ImageView>(Resource.Id.indicator);
				// Each newly inflated button and its holder are recorded; rebinding a recycled
				// view adds nothing, and neither list is pruned.
				holder.Button.Click += btn_Click;
				_AllButtons.Add(holder.Button);
				_AllHolders.Add(holder);
				convertView.Tag = holder;
			}
			else
			{
				holder = (ViewHolderVisible)convertView.Tag;
			}

			PmGroup.PmSubgroup pmSubgroup = _Pm.GetSubgroupAt(position);

			if (holder.PmSubgroup != pmSubgroup)
			{
				// Several holders may show the same subgroup, so the old subgroup's handler is
				// removed only when no other holder still points at it; removing before adding
				// keeps one subscription per subgroup.
				if (holder.PmSubgroup != null && !_AllHolders.Any(h => h != holder && h.PmSubgroup == holder.PmSubgroup))
				{
					holder.PmSubgroup.OrderStatusChanged -= PmSubgroup_OnOrderStatusChanged;
				}
				holder.PmSubgroup = pmSubgroup;
				holder.PmSubgroup.OrderStatusChanged -= PmSubgroup_OnOrderStatusChanged;
				holder.PmSubgroup.OrderStatusChanged += PmSubgroup_OnOrderStatusChanged;
			}

			holder.ContainsOrderedItemsIndicator.Visibility = pmSubgroup.ContainsOrderedItems ? ViewStates.Visible : ViewStates.Gone;

			holder.Button.Tag = new JavaHolder<PmGroup.PmSubgroup>(pmSubgroup);
			holder.Button.Text = pmSubgroup.Text;
			// Both toggle labels match the subgroup text so that checking the button leaves its
			// text unchanged.
			holder.Button.TextOff = holder.Button.Text;
			holder.Button.TextOn = holder.Button.Text;
			holder.Button.Checked = (pmSubgroup == _Pm.ActiveSubgroup);

			convertView.LayoutParameters.Height = GetChildHeight(position);
			return convertView;
		}

		private void PmSubgroup_OnOrderStatusChanged(PmGroup.PmSubgroup sender, bool containsOrderedItems)
		{
			// -1 means the subgroup is no longer in its group, so no cell is refreshed.
			int i = sender.Parent.GetSubgroupPosition(sender);
			if (i == -1)
			{ 
				return;
			}
			UpdateItem(i);
		}

		private void UpdateItem(int position)
		{
			// Rebinds the cell's existing child view in place, and only if that cell is on screen.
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

		private void btn_Click(object sender, EventArgs e)
		{
			var btn = (ToggleButton)sender;
			PmGroup.PmSubgroup pmSubgroup = ((JavaHolder<PmGroup.PmSubgroup>)btn.Tag).Value;
			pmSubgroup.Click();
		}

		/// <summary>
		/// Splits ChildHeightRemainder across rows as the items grid does: 5 over 2 rows adds 3 to
		/// row 0 and 2 to row 1.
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
			public PmGroup.PmSubgroup PmSubgroup;
			public ToggleButton Button;
			public ImageView ContainsOrderedItemsIndicator;
		}

		private class ViewHolderInvisible : Java.Lang.Object
		{
			public ToggleButton Button;
		}

		/// <summary>
		/// Filled in GetView and read by UpdateButtonCheckedStates and by the check that decides
		/// when to unsubscribe.
		/// </summary>
		List<ToggleButton> _AllButtons;
		List<ViewHolderVisible> _AllHolders = new List<ViewHolderVisible>();

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (!disposing)
			{
				return;
			}
			// Detaches from the group and then from every subgroup it holds.
			_Pm.PropertyChanged -= _Pm_PropertyChanged;
			for (int i = 0; i < _Pm.SubgroupCount; i++)
			{
				PmGroup.PmSubgroup subgroup = _Pm.GetSubgroupAt(i);
				if (subgroup != null)
				{
					subgroup.OrderStatusChanged -= PmSubgroup_OnOrderStatusChanged;
				}
			}
		}
	}
}
