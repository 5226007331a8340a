/*
 * Feeds a fixed grid of six buttons, each pairing an icon with a label; the position itself serves
 * as both item and id.
 */
using System;
using Android.App;
using Android.Graphics;
using Android.Views;
using Android.Widget;

namespace Zaltario.Analytics.Client.AndroidGui.Activities 
{
	public class MainGridAdapter : BaseAdapter
	{
		protected readonly Activity _Context;

		public MainGridAdapter(Activity context)
		{
			_Context = context;
		}

		/// <summary>
		/// Fixed at six, matching the cases of the switch in GetView.
		/// </summary>
		public override int Count
		{
			get { return 6; }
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
			// Inflates a button layout only when there is no recycled view to reuse.
			if (convertView == null)
			{
				convertView =  _Context.LayoutInflater.Inflate(Resource.Layout.WidgetGridbBtn, parent, false);
			}
			
			int currentIcon=-1;
			int currentText=-1;
			// Positions 0 to 5 each select one icon and one string resource, and Count is 6, so
			// these are the only positions the grid requests. Reused views get both values
			// overwritten, so no stale icon or label survives.
			switch (position)
			{ 
                case 0:
				    currentIcon=Resource.Drawable.hour;
					currentText=Resource.String.TItemName4;
				    break;
                case 1:
				    currentIcon=Resource.Drawable.portatta;
					currentText=Resource.String.TItemName7;
				    break;
                case 2:
				    currentIcon=Resource.Drawable.waiterserv;
					currentText=Resource.String.TItemName5;
				    break;
                case 3:
				    currentIcon=Resource.Drawable.service;
					currentText=Resource.String.TItemName3;
				    break;
                case 4:
				    currentIcon=Resource.Drawable.dinner;
					currentText=Resource.String.TItemName6;
				    break;
                case 5:
				    currentIcon=Resource.Drawable.money;
					currentText=Resource.String.TItemName8;
				    break;
			}
			convertView.FindViewById<TextView>(Resource.Id.gridbtnText).SetText(currentText);
			convertView.FindViewById<ImageView>(Resource.Id.gridbtnImage).SetImageResource(currentIcon);

			return convertView;
		}
	}
}
