/*
 * Shows the modifiers of an order item being edited as one flat Android list. Each modifier takes
 * a header row followed by one row per possible value, so a list position is found by walking the
 * modifiers and subtracting the size of each block. GetItemViewType, GetModifierAtPosition and
 * GetModifierAndValueAtPosition share that walk, and GetView uses them to bind header or value
 * rows through cached view holders. Clicks on value rows go back to the presentation model through
 * ModifierValueClick, and the model's ModifiersChanged event makes the list rebind.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using PmOrderEntry = Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using System;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class OrderEntryEditItemModifiersAdapter : BaseAdapter
	{
		/// <summary>
		/// Used both to inflate row layouts and as the context for SetTextAppearance on value
		/// names.
		/// </summary>
		protected readonly Activity _Context;
		private PmEditOrderItem _Pm;
		private ListView _ListView;

		public OrderEntryEditItemModifiersAdapter(Activity context, PmEditOrderItem pmEditItem, ListView listView) 
			: base()
		{
			_Context = context;
			_Pm = pmEditItem;
			// Each ModifiersChanged raises NotifyDataSetChanged, so the list re-reads Count and
			// rebinds its rows; Dispose removes this subscription.
			_Pm.ModifiersChanged += _Pm_ModifiersChanged;
			_ListView = listView;
			
			_ListView.ItemClick += _ListView_ItemClick;
			_ListView.ItemLongClick += _ListView_ItemLongClick;
		}

		private void _Pm_ModifiersChanged(PmEditOrderItem sender)
		{
			this.NotifyDataSetChanged();
		}

		private void _ListView_ItemLongClick(object sender, AdapterView.ItemLongClickEventArgs e)
		{
		}

		private void _ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// Only value rows carry a ViewHolderValue tag, so clicks on header rows do nothing;
			// the holder's Modifier and Value are the ones set by the latest GetView bind of that
			// row.
			if (e.View.Tag is ViewHolderValue)
			{
				ViewHolderValue vholder = e.View.Tag as ViewHolderValue;
				_Pm.ModifierValueClick(vholder.Modifier, vholder.Value);
			}
		}

		public override int Count
		{
			get
			{
				// One header row per modifier plus one row per possible value; for example,
				// modifiers with 2 and 3 values give 2 + 5 = 7 rows.
				int count = _Pm.Modifiers.Count;
				for (int i = 0; i < _Pm.Modifiers.Count; i++)
					count += _Pm.Modifiers.GetModifierPossibleValueCount(i);
				return count;
			}
		}

		/// <summary>
		/// The position itself serves as both item and id; rows are resolved from the model by
		/// position rather than through these.
		/// </summary>
		public override Java.Lang.Object GetItem(int position)
		{
			return position;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override int GetItemViewType(int position)
		{
			int pos = position;
			// Walks the blocks: pos 0 within the current block is its header, 1..n are its values,
			// and otherwise the block's n + 1 rows are skipped. With blocks of 2 and 3 values,
			// position 4 skips the first block (4 - 3 = 1) and lands on the first value of the
			// second block.
			for (int i = 0; i < _Pm.Modifiers.Count; i++)
			{
				if (pos == 0)
					return (int)ItemType.Header;
				else if (pos - 1 < _Pm.Modifiers.GetModifierPossibleValueCount(i))
					return (int)ItemType.Value;
				else
					pos -= _Pm.Modifiers.GetModifierPossibleValueCount(i) + 1;
			}
			// Reached when position is at or beyond Count.
			throw new Exception("Invalid position, check item count");
		}

		public override int ViewTypeCount
		{
			get
			{
				// Yields 2, which covers both values GetItemViewType can return; the adapter
				// contract requires returned types to be below this count.
				return Enum.GetNames(typeof(ItemType)).Length;
			}
		}

		private enum ItemType
		{
			Header = 0,
			Value = 1
		}

		private class ViewHolderHeader : Java.Lang.Object
		{
			public TextView Name;
			public ImageView MandatoryIndicator;
		}

		private class ViewHolderValue : Java.Lang.Object
		{
			public ImageView CheckSelected;
			public ImageView CheckUnselected;
			public ImageView RadioSelected;
			public ImageView RadioUnselected;
			public TextView Name;

			public PmOrderEntry.Modifier Modifier;
			public PmOrderEntry.Modifier.Value Value;
		}

		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			View view = convertView;

			ItemType type = (ItemType)GetItemViewType(position);
			switch (type)
			{
				case ItemType.Header:
					ViewHolderHeader vholderHeader;
					// A recycled view is reused only if it was built for the same row kind;
					// otherwise a new header layout is inflated and its holder is cached in Tag.
					if ((view == null) || !(view.Tag is ViewHolderHeader))
					{
						view = _Context.LayoutInflater.Inflate(Resource.Layout.list_modifier_header, parent, false);
						vholderHeader = new ViewHolderHeader();
						vholderHeader.Name = view.FindViewById<TextView>(Resource.Id.name);
						vholderHeader.MandatoryIndicator = view.FindViewById<ImageView>(Resource.Id.mandatory_indicator);
						view.Tag = vholderHeader;
					}
					vholderHeader = (ViewHolderHeader)view.Tag;

					var modifierHeader = GetModifierAtPosition(position);
					vholderHeader.Name.Text = modifierHeader.Name;
					vholderHeader.MandatoryIndicator.Visibility = modifierHeader.IsMandatory ? ViewStates.Visible : ViewStates.Gone;

					break;
				case ItemType.Value:
					ViewHolderValue vholderValue;
					if ((view == null) || !(view.Tag is ViewHolderValue))
					{
						view = _Context.LayoutInflater.Inflate(Resource.Layout.list_modifier_value, parent, false);
						vholderValue = new ViewHolderValue();
						vholderValue.CheckSelected = view.FindViewById<ImageView>(Resource.Id.check_selected);
						vholderValue.CheckUnselected = view.FindViewById<ImageView>(Resource.Id.check_unselected);
						vholderValue.RadioSelected = view.FindViewById<ImageView>(Resource.Id.radio_selected);
						vholderValue.RadioUnselected = view.FindViewById<ImageView>(Resource.Id.radio_unselected);

						vholderValue.Name = view.FindViewById<TextView>(Resource.Id.name);

						// The click handler is attached once, when the row is inflated; on reuse
						// it reads whatever Modifier and Value the latest bind stored in the
						// holder.
						view.Click += Value_Click;
						view.Tag = vholderValue;
					}
					vholderValue = (ViewHolderValue)view.Tag;

					PmOrderEntry.Modifier modifier;
					PmOrderEntry.Modifier.Value value;
					double? quantity;
					GetModifierAndValueAtPosition(position, out modifier, out value, out quantity);

					// A quantity prefix appears only when the value allows quantities and the
					// model returns one; 1.5 formats as "1.5 x ", 2 as "2 x " and 0.333 as "0.33 x
					// ".
					if (!value.IsQuantityAllowed || !quantity.HasValue)
						vholderValue.Name.Text = value.Name;
					else
						vholderValue.Name.Text = quantity.Value.ToString("0.##") + " x " + value.Name;
					bool valueSelected = _Pm.Modifiers.IsModifierValueSelected(modifier, value);
					

					// Multiselect modifiers show the checkbox pair and single-select ones the
					// radio pair; within the shown pair, exactly one image is visible, depending
					// on selection.
					if (modifier.IsMultiselect)
					{
						vholderValue.CheckSelected.Visibility = valueSelected ? ViewStates.Visible : ViewStates.Gone;
						vholderValue.CheckUnselected.Visibility = valueSelected ? ViewStates.Gone : ViewStates.Visible;
						vholderValue.RadioSelected.Visibility = ViewStates.Gone;
						vholderValue.RadioUnselected.Visibility = ViewStates.Gone;
					}
					else
					{
						vholderValue.CheckSelected.Visibility = ViewStates.Gone;
						vholderValue.CheckUnselected.Visibility = ViewStates.Gone;
						vholderValue.RadioSelected.Visibility = valueSelected ? ViewStates.Visible : ViewStates.Gone;
						vholderValue.RadioUnselected.Visibility = valueSelected ? ViewStates.Gone : ViewStates.Visible;
					}
					if (valueSelected)
						vholderValue.Name.SetTextAppearance(_Context, Resource.Style.editOrderModifierValue_selectedValue);
					else
						vholderValue.Name.SetTextAppearance(_Context, Resource.Style.editOrderModifierValue_unselectedValue);
					// Stored on every bind so that both click paths act on the value this row
					// currently displays.
					vholderValue.Modifier = modifier;
					vholderValue.Value = value;

					break;

				default:
					throw new Exception("Not implemented yet");
			}

			return view;
		}

		private void Value_Click(object sender, EventArgs e)
		{
			// The tag is a ViewHolderValue because this handler is attached only in the value-row
			// branch of GetView.
			ViewHolderValue vholder = (ViewHolderValue)((View)sender)?.Tag;
			_Pm.ModifierValueClick(vholder.Modifier, vholder.Value);
		}

		/// <summary>
		/// Uses the same block walk as GetItemViewType but throws when the position lands on a
		/// value row or past the end, so callers must pass a header position.
		/// </summary>
		private PmOrderEntry.Modifier GetModifierAtPosition(int position)
		{
			int pos = position;
			for (int i = 0; i < _Pm.Modifiers.Count; i++)
			{
				if (pos == 0)
					return _Pm.GetModifierAt(i);
				else if (pos - 1 < _Pm.Modifiers.GetModifierPossibleValueCount(i))
					throw new Exception("Header expected, value found!");
				else
					pos -= _Pm.Modifiers.GetModifierPossibleValueCount(i) + 1;
			}
			throw new Exception("Header expected, nothing found!");
		}

		/// <summary>
		/// A value row maps to modifier.Values[pos - 1], which relies on that list matching
		/// GetModifierPossibleValueCount for the same index; the quantity comes from the model and
		/// may be null.
		/// </summary>
		private void GetModifierAndValueAtPosition(int position, out PmOrderEntry.Modifier modifier, out Modifier.Value value, out double? quantity)
		{
			int pos = position;
			for (int i = 0; i < _Pm.Modifiers.Count; i++)
			{
				if (pos == 0)
					throw new Exception("Value expected, header found!");
				else if (pos - 1 < _Pm.Modifiers.GetModifierPossibleValueCount(i))
				{
					modifier = _Pm.GetModifierAt(i);
					value = modifier.Values[pos - 1];
					quantity = _Pm.GetModifierValueQuantityFor(i, value.Id);
					return;
				}
				else
					pos -= _Pm.Modifiers.GetModifierPossibleValueCount(i) + 1;
			}
			throw new Exception("Value expected, nothing found!");
		}

		/// <summary>
		/// Rebinds one row in place if it is on screen: the child index is the position minus
		/// FirstVisiblePosition, and GetView updates that child through its existing holder.
		/// Off-screen positions are left alone.
		/// </summary>
		private void UpdateItem(int position)
		{
			int first = _ListView.FirstVisiblePosition;
			int last = _ListView.LastVisiblePosition;
			for (int i = first; i <= last; i++)
			{
				if (i == position)
				{
					View view = _ListView.GetChildAt(i - first);
					var holder = GetView(i, view, _ListView);
					return;
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			if (disposing)
			{
				// Stops the model from calling NotifyDataSetChanged on this adapter after
				// disposal.
				_Pm.ModifiersChanged -= _Pm_ModifiersChanged;
			}
		}
	}
}
