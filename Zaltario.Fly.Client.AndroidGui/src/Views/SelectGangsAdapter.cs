/*
 * Lists the gangs of a PmSelectGang model in a ListView, with one name per row and the selected
 * gangs shown in bold. Count comes from GangsCount while each row reads Gangs[position], so
 * GangsCount must not exceed the number of entries in Gangs. A row tap reads the gang id stored in
 * that row's ViewHolder and passes it to SelectGang.
 */
using Android.Views;
using Android.Widget;
using static Zaltario.Fly.Client.UI.PresentationModels.PmOrderEntry;
using System;
using Android.Graphics;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
	public class SelectGangsAdapter : BaseAdapter
	{
		private ListView _ListView;
		private PmSelectGang _Pm;

		protected readonly LayoutInflater _LayoutInflater;

		public SelectGangsAdapter(ListView ListView, LayoutInflater LayoutInflater, PmSelectGang pm)
		{
			_Pm = pm;
			// Regulisemo item click
			_ListView = ListView;
			_ListView.ItemClick += _ListView_ItemClick;

			_LayoutInflater = LayoutInflater;
		}

		private void _ListView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			// e.View is the row built by GetView, so its Tag holds the id of the gang bound to
			// that row last.
			if(e.View.Tag is ViewHolder)
			{
				var holder = (ViewHolder)e.View.Tag;
				_Pm.SelectGang(holder.Id);
			}
		}

		public override int Count
		{
			get { return _Pm.GangsCount; }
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
			ViewHolder holder;
			if (convertView == null || !(convertView.Tag is ViewHolder))
			{
				convertView = _LayoutInflater.Inflate(Resource.Layout.activity_order_entry_ganges_mobile_item, parent, false);
				holder = new ViewHolder();
				holder.Name = convertView.FindViewById<TextView>(Resource.Id.lblGangName);
				convertView.Tag = holder;
			}

			holder = (ViewHolder)convertView.Tag;

			holder.Name.Text = _Pm.Gangs[position].Name;
			// The id is rewritten on every bind because a recycled row may have shown a different
			// gang before.
			holder.Id = _Pm.Gangs[position].Id;
			// The typeface is set in both branches because a recycled row can still be bold from a
			// selected gang it showed earlier.
			if(_Pm.Gangs[position].Selected)
			{
				holder.Name.SetTypeface(Typeface.Create(holder.Name.Typeface, TypefaceStyle.Bold), TypefaceStyle.Bold);
			}
			else
			{
				holder.Name.SetTypeface(Typeface.Create(holder.Name.Typeface, TypefaceStyle.Normal), TypefaceStyle.Normal);
			}
			return convertView;
		}

		private class ViewHolder : Java.Lang.Object
		{
			public long Id { get; set; }
			public TextView Name;
		}
	}
}
