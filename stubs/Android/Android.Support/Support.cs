// Stand-in for the Android Support libraries (v4, v7 appcompat, design) that the project calls: the
// activity with a support action bar, the drawer layout and its toggle, the toolbar and the floating
// action button. A drawer's content is shown (and touchable) only while it is open.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Android.Support.V4.App
{
	[Register ("android/support/v4/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Activity
	{
	}
}

namespace Android.Support.V4.Widget
{
	[Register ("android/support/v4/widget/DrawerLayout", DoNotGenerateAcw = true)]
	public class DrawerLayout : ViewGroup
	{
		readonly List<IDrawerListener> listeners = new List<IDrawerListener> ();
		readonly HashSet<View> open = new HashSet<View> ();

		public DrawerLayout (Context context) : base (context) {}
		public DrawerLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public void AddDrawerListener (IDrawerListener listener) => listeners.Add (listener);
		public void RemoveDrawerListener (IDrawerListener listener) => listeners.Remove (listener);

		IEnumerable<View> Drawers => HostAllChildren.Where (c => c.LayoutGravity != null);
		IEnumerable<View> HostAllChildren => base.HostChildren;

		View Drawer (int gravity) => Drawers.FirstOrDefault (d => Side (d.LayoutGravity) == ((gravity & 7) == 5 ? "end" : "start"));
		static string Side (string gravity) => gravity.Contains ("end") || gravity.Contains ("right") ? "end" : "start";

		public bool IsDrawerOpen (View drawer) => open.Contains (drawer);
		public bool IsDrawerOpen (int drawerGravity) => Drawer (drawerGravity) is View drawer && open.Contains (drawer);

		public void OpenDrawer (View drawerView)
		{
			// Opening happens at once: listeners hear one slide to 1 and then opened, and
			// OnDrawerStateChanged is never called. Android's DrawerLayout reports state changes
			// and many slide offsets while it animates.
			if (!open.Add (drawerView))
				return;
			foreach (var listener in listeners.ToList ()) {
				listener.OnDrawerSlide (drawerView, 1);
				listener.OnDrawerOpened (drawerView);
			}
		}

		public void CloseDrawer (View drawerView)
		{
			if (!open.Remove (drawerView))
				return;
			foreach (var listener in listeners.ToList ()) {
				listener.OnDrawerSlide (drawerView, 0);
				listener.OnDrawerClosed (drawerView);
			}
		}

		/// <summary>
		/// A gravity with no matching drawer passes null on and records null as open, where Android
		/// throws IllegalArgumentException.
		/// </summary>
		public void OpenDrawer (int gravity) => OpenDrawer (Drawer (gravity));
		public void CloseDrawer (int gravity) => CloseDrawer (Drawer (gravity));

		internal override IEnumerable<View> HostChildren => HostAllChildren.Where (c => c.LayoutGravity == null || open.Contains (c));

		[Register ("android/support/v4/widget/DrawerLayout$DrawerListener", "", "Android.Support.V4.Widget.DrawerLayout/IDrawerListenerInvoker")]
		public interface IDrawerListener : IJavaObject
		{
			void OnDrawerClosed (View drawerView);
			void OnDrawerOpened (View drawerView);
			void OnDrawerSlide (View drawerView, float slideOffset);
			void OnDrawerStateChanged (int newState);
		}
	}
}

namespace Android.Support.V7.Widget
{
	[Register ("android/support/v7/widget/Toolbar", DoNotGenerateAcw = true)]
	public class Toolbar : ViewGroup
	{
		public Toolbar (Context context) : base (context) {}
		public Toolbar (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public string Title { get; set; }
		internal override string HostText => Title;
	}
}

namespace Android.Support.V7.App
{
	[Register ("android/support/v7/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
	{
		public ActionBar SupportActionBar { get; private set; }

		public void SetSupportActionBar (Android.Support.V7.Widget.Toolbar toolbar)
		{
			SupportActionBar = new ActionBar (this, toolbar);
		}
	}

	/// <summary>The action bar, shown in its toolbar: its title is the toolbar's text.</summary>
	[Register ("android/support/v7/app/ActionBar", DoNotGenerateAcw = true)]
	public class ActionBar : Java.Lang.Object
	{
		readonly Context context;
		readonly Android.Support.V7.Widget.Toolbar toolbar;

		internal ActionBar (Activity activity, Android.Support.V7.Widget.Toolbar toolbar)
		{
			context = activity;
			this.toolbar = toolbar;
			Title ??= activity.GetType ().GetCustomAttribute<ActivityAttribute> (false)?.Label;
		}

		public string Title {
			get => toolbar.Title;
			set => toolbar.Title = value;
		}

		public void SetTitle (int resId) => Title = context.GetString (resId);
		/// <summary>
		/// These setters do nothing here, while in Android they change what the action bar shows.
		/// </summary>
		public void SetHomeButtonEnabled (bool enabled) {}
		public void SetDisplayShowTitleEnabled (bool showTitle) {}
		public void SetDisplayHomeAsUpEnabled (bool showHomeAsUp) {}
	}

	/// <summary>Ties the action bar's home button to a drawer: the button opens or closes the start drawer.</summary>
	[Register ("android/support/v7/app/ActionBarDrawerToggle", DoNotGenerateAcw = true)]
	public class ActionBarDrawerToggle : Java.Lang.Object, Android.Support.V4.Widget.DrawerLayout.IDrawerListener
	{
		readonly Android.Support.V4.Widget.DrawerLayout drawerLayout;

		public ActionBarDrawerToggle (Activity activity, Android.Support.V4.Widget.DrawerLayout drawerLayout, Android.Support.V7.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
		{
			// The toolbar and both description resources are ignored. Android's toggle, given a
			// toolbar, also makes the toolbar's navigation button open and close the drawer.
			this.drawerLayout = drawerLayout;
		}

		public bool DrawerIndicatorEnabled { get; set; } = true;

		public void SyncState () {}
		public void OnConfigurationChanged (Configuration newConfig) {}

		public bool OnOptionsItemSelected (IMenuItem item)
		{
			if (item == null || item.ItemId != Android.Resource.Id.Home || !DrawerIndicatorEnabled)
				return false;
			if (drawerLayout.IsDrawerOpen ((int) GravityFlags.Start))
				drawerLayout.CloseDrawer ((int) GravityFlags.Start);
			else
				drawerLayout.OpenDrawer ((int) GravityFlags.Start);
			return true;
		}

		public virtual void OnDrawerClosed (View drawerView) {}
		public virtual void OnDrawerOpened (View drawerView) {}
		public virtual void OnDrawerSlide (View drawerView, float slideOffset) {}
		public virtual void OnDrawerStateChanged (int newState) {}
	}
}

namespace Android.Support.Design.Widget
{
	[Register ("android/support/design/widget/FloatingActionButton", DoNotGenerateAcw = true)]
	public class FloatingActionButton : ImageButton
	{
		public FloatingActionButton (Context context) : base (context) {}
		public FloatingActionButton (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}
}
