// Stand-in for AndroidX (Xamarin.AndroidX.AppCompat, .Fragment, .Core, .DrawerLayout, .ViewPager,
// .Activity): the activity classes that MobileFramework.AndroidGUI's activities derive from, fragments
// (run as Android.StandIn.Fragments says), the action bar, drawer and toolbar (as the Support library's
// stand-in runs them), notifications, content URIs of the app's files (FileProvider), the view pager
// (its current page is shown) and activity results.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.StandIn;
using Android.Views;

namespace AndroidX.Fragment.App
{
	[Register ("androidx/fragment/app/FragmentActivity", DoNotGenerateAcw = true)]
	public class FragmentActivity : Android.App.Activity
	{
		FragmentManager supportFragmentManager;

		public FragmentManager SupportFragmentManager => supportFragmentManager ??= new FragmentManager (this);

		readonly Dictionary<int, AndroidX.Activity.Result.IActivityResultCallback> resultCallbacks = new Dictionary<int, AndroidX.Activity.Result.IActivityResultCallback> ();

		/// <summary>A launcher that starts an activity for its result; the result goes to the callback.</summary>
		public AndroidX.Activity.Result.ActivityResultLauncher RegisterForActivityResult (AndroidX.Activity.Result.Contract.ActivityResultContract contract, AndroidX.Activity.Result.IActivityResultCallback callback)
		{
			// Registration is accepted at any time here; AndroidX throws IllegalStateException
			// when an activity registers after it has started.
			int requestCode = 0x10000 + resultCallbacks.Count;
			resultCallbacks [requestCode] = callback;
			return new AndroidX.Activity.Result.ActivityResultLauncher.ForActivity (this, requestCode);
		}

		protected override void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data)
		{
			if (resultCallbacks.TryGetValue (requestCode, out var callback))
				callback.OnActivityResult (new AndroidX.Activity.Result.ActivityResult ((int) resultCode, data));
			else
				base.OnActivityResult (requestCode, resultCode, data);
		}
	}

	[Register ("androidx/fragment/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : HostedFragmentManager
	{
		internal FragmentManager (Android.App.Activity activity) : base (activity) {}

		public Fragment FindFragmentByTag (string tag) => Find (tag) as Fragment;
	}

	[Register ("androidx/fragment/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : HostedFragment
	{
		public FragmentManager FragmentManager => Manager as FragmentManager;
	}

	[Register ("androidx/fragment/app/DialogFragment", DoNotGenerateAcw = true)]
	public class DialogFragment : HostedDialogFragment
	{
		public const int StyleNormal = 0;
		public const int StyleNoTitle = 1;

		public FragmentManager FragmentManager => Manager as FragmentManager;
		/// <summary>
		/// The theme argument is ignored in this stub, while AndroidX applies it to the dialog.
		/// </summary>
		public void SetStyle (int style, int theme) => HostSetStyle (style == StyleNoTitle);
		public void Show (FragmentManager manager, string tag) => HostShow (manager, tag);
	}
}

namespace AndroidX.AppCompat.App
{
	[Register ("androidx/appcompat/app/AppCompatActivity", DoNotGenerateAcw = true)]
	public class AppCompatActivity : AndroidX.Fragment.App.FragmentActivity
	{
		public ActionBar SupportActionBar { get; private set; }

		public void SetSupportActionBar (AndroidX.AppCompat.Widget.Toolbar toolbar)
		{
			SupportActionBar = new ActionBar (this, toolbar);
		}
	}

	[Register ("androidx/appcompat/app/ActionBar", DoNotGenerateAcw = true)]
	public class ActionBar : Android.Support.V7.App.ActionBar
	{
		internal ActionBar (Android.App.Activity activity, AndroidX.AppCompat.Widget.Toolbar toolbar) : base (activity, toolbar) {}
	}

	[Register ("androidx/appcompat/app/ActionBarDrawerToggle", DoNotGenerateAcw = true)]
	public class ActionBarDrawerToggle : Android.Support.V7.App.ActionBarDrawerToggle, AndroidX.DrawerLayout.Widget.DrawerLayout.IDrawerListener
	{
		public ActionBarDrawerToggle (Android.App.Activity activity, AndroidX.DrawerLayout.Widget.DrawerLayout drawerLayout, AndroidX.AppCompat.Widget.Toolbar toolbar, int openDrawerContentDescRes, int closeDrawerContentDescRes)
			: base (activity, drawerLayout, toolbar, openDrawerContentDescRes, closeDrawerContentDescRes) {}
	}
}

namespace AndroidX.AppCompat.Widget
{
	[Register ("androidx/appcompat/widget/Toolbar", DoNotGenerateAcw = true)]
	public class Toolbar : Android.Support.V7.Widget.Toolbar
	{
		public Toolbar (Android.Content.Context context) : base (context) {}
		public Toolbar (Android.Content.Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) {}
	}
}

namespace AndroidX.DrawerLayout.Widget
{
	[Register ("androidx/drawerlayout/widget/DrawerLayout", DoNotGenerateAcw = true)]
	public class DrawerLayout : Android.Support.V4.Widget.DrawerLayout
	{
		public DrawerLayout (Android.Content.Context context) : base (context) {}
		public DrawerLayout (Android.Content.Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) {}

		[Register ("androidx/drawerlayout/widget/DrawerLayout$DrawerListener", "", "AndroidX.DrawerLayout.Widget.DrawerLayout/IDrawerListenerInvoker")]
		public new interface IDrawerListener : Android.Support.V4.Widget.DrawerLayout.IDrawerListener
		{
		}
	}
}

namespace AndroidX.Core.App
{
	[Register ("androidx/core/app/NotificationCompat", DoNotGenerateAcw = true)]
	public class NotificationCompat : Java.Lang.Object
	{
		[Register ("androidx/core/app/NotificationCompat$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly Notification notification = new Notification ();

			public Builder (Android.Content.Context context, string channelId) {}

			public Builder SetContentTitle (string title) { notification.Title = title; return this; }
			public Builder SetContentText (string text) { notification.Text = text; return this; }
			/// <summary>
			/// The icon, vibration, ticker and sound are dropped in this stub; AndroidX keeps them
			/// on the notification it builds.
			/// </summary>
			public Builder SetSmallIcon (int icon) => this;
			public Builder SetVibrate (long [] pattern) => this;
			public Builder SetTicker (string tickerText) => this;
			public Builder SetSound (Android.Net.Uri sound) => this;
			public Builder SetAutoCancel (bool autoCancel) { notification.AutoCancel = autoCancel; return this; }
			public Builder SetContentIntent (PendingIntent intent) { notification.ContentIntent = intent; return this; }
			public Builder SetDeleteIntent (PendingIntent intent) { notification.DeleteIntent = intent; return this; }
			/// <summary>
			/// Every Build call returns the one notification this builder holds; AndroidX makes a
			/// new Notification on each build.
			/// </summary>
			public Notification Build () => notification;
		}
	}
}

namespace AndroidX.Core.Content
{
	[Register ("androidx/core/content/ContextCompat", DoNotGenerateAcw = true)]
	public class ContextCompat : Java.Lang.Object
	{
		/// <summary>
		/// Any id gives a drawable here; AndroidX throws Resources.NotFoundException for an id the
		/// app has no drawable for.
		/// </summary>
		public static Android.Graphics.Drawables.Drawable GetDrawable (Android.Content.Context context, int id) => new ResourceDrawable (id);

		sealed class ResourceDrawable : Android.Graphics.Drawables.Drawable
		{
			internal ResourceDrawable (int id)
			{
				Id = id;
			}

			internal int Id { get; }
		}
	}

	/// <summary>
	/// Content URIs for the app's own files: the roots are the files-path entries of the paths XML
	/// that the manifest's provider of that authority names; a file under none of them is refused,
	/// as on a device.
	/// </summary>
	[Register ("androidx/core/content/FileProvider", DoNotGenerateAcw = true)]
	public class FileProvider : Java.Lang.Object
	{
		public static Android.Net.Uri GetUriForFile (Context context, string authority, Java.IO.File file)
		{
			var app = AppResources.Current;
			var provider = app.Manifest?.Descendants ("provider").FirstOrDefault (p => (string) p.Attribute (AppResources.AndroidNs + "authorities") == authority)
				?? throw new Java.Lang.IllegalArgumentException ("Couldn't find meta-data for provider with authority " + authority);
			var paths = app.File (app.Reference ((string) provider.Element ("meta-data").Attribute (AppResources.AndroidNs + "resource")));
			// Only files-path roots are read: a file under a cache-path, external-path or other
			// root kind that AndroidX's FileProvider supports is refused here.
			foreach (var root in paths.Elements ("files-path")) {
				var folder = System.IO.Path.Combine (context.FilesDir.AbsolutePath, (string) root.Attribute ("path")).TrimEnd ('/') + "/";
				if (file.AbsolutePath.StartsWith (folder, StringComparison.Ordinal))
					return Android.Net.Uri.Parse ("content://" + authority + "/" + (string) root.Attribute ("name") + "/" + file.AbsolutePath.Substring (folder.Length));
			}
			throw new Java.Lang.IllegalArgumentException ("Failed to find configured root that contains " + file.AbsolutePath);
		}
	}
}

namespace AndroidX.ViewPager.Widget
{
	/// <summary>Pages from an adapter, one shown at a time: the current one and those beside it within the
	/// offscreen limit are made (InstantiateItem) and the others destroyed, as a swipe changes the page.
	/// A tap on the pager with a position is a swipe to that page.</summary>
	[Register ("androidx/viewpager/widget/ViewPager", DoNotGenerateAcw = true)]
	public class ViewPager : ViewGroup
	{
		readonly Dictionary<int, Java.Lang.Object> pages = new Dictionary<int, Java.Lang.Object> ();
		PagerAdapter adapter;
		int current;

		public ViewPager (Android.Content.Context context) : base (context) {}
		public ViewPager (Android.Content.Context context, Android.Util.IAttributeSet attrs) : base (context, attrs) {}

		public event EventHandler<PageSelectedEventArgs> PageSelected;
		/// <summary>
		/// A value below 1 is kept as given here; AndroidX's ViewPager raises it to 1.
		/// </summary>
		public int OffscreenPageLimit { get; set; } = 1;
		public int PageMargin { get; set; }
		public void SetPageMarginDrawable (int resId) {}
		public void SetPageMarginDrawable (Android.Graphics.Drawables.Drawable d) {}

		public PagerAdapter Adapter {
			get => adapter;
			set {
				if (adapter != null) {
					foreach (var page in pages.ToList ())
						adapter.DestroyItem (this, page.Key, page.Value);
					pages.Clear ();
					adapter.Pager = null;
				}
				adapter = value;
				current = 0;
				if (adapter != null) {
					adapter.Pager = this;
					Populate ();
				}
			}
		}

		public int CurrentItem {
			get => current;
			set => SetCurrentItem (value, false);
		}

		public void SetCurrentItem (int item, bool smoothScroll)
		{
			if (adapter == null)
				return;
			// With an empty adapter the clamp gives 0 and PageSelected still fires here, while
			// AndroidX's ViewPager returns without selecting when the adapter has no pages.
			item = Math.Max (0, Math.Min (item, adapter.Count - 1));
			if (item == current && pages.ContainsKey (item))
				return;
			current = item;
			Populate ();
			PageSelected?.Invoke (this, new PageSelectedEventArgs (item));
		}

		/// <summary>The adapter's data changed: pages it no longer has (or says are gone) are destroyed.</summary>
		internal void DataSetChanged ()
		{
			foreach (var page in pages.ToList ()) {
				// Only PositionNone is acted on here: a page whose new position differs keeps its
				// old key, where AndroidX's ViewPager moves it to that position.
				int position = adapter.GetItemPosition (page.Value);
				if (position == PagerAdapter.PositionNone || page.Key >= adapter.Count) {
					adapter.DestroyItem (this, page.Key, page.Value);
					pages.Remove (page.Key);
				}
			}
			if (current >= adapter.Count)
				current = Math.Max (0, adapter.Count - 1);
			Populate ();
		}

		void Populate ()
		{
			adapter.StartUpdate (this);
			foreach (var page in pages.ToList ())
				if (Math.Abs (page.Key - current) > OffscreenPageLimit) {
					adapter.DestroyItem (this, page.Key, page.Value);
					pages.Remove (page.Key);
				}
			for (int position = Math.Max (0, current - OffscreenPageLimit); position <= current + OffscreenPageLimit && position < adapter.Count; position++)
				if (!pages.ContainsKey (position))
					pages [position] = adapter.InstantiateItem (this, position);
			adapter.FinishUpdate (this);
		}

		/// <summary>A swipe's touches; a pager that takes none does not turn.</summary>
		public virtual bool OnTouchEvent (MotionEvent e) => true;
		public virtual bool OnInterceptTouchEvent (MotionEvent e) => true;

		internal void HostSelect (int position)
		{
			if (adapter == null || position < 0 || position >= adapter.Count)
				throw new ArgumentException ("No page " + position + ".");
			if (!OnInterceptTouchEvent (new MotionEvent (MotionEventActions.Move, 0, 0)) || !OnTouchEvent (new MotionEvent (MotionEventActions.Move, 0, 0)))
				throw new ArgumentException ("The pager does not turn by swiping now.");
			SetCurrentItem (position, true);
		}

		/// <summary>Only the current page is on the screen.</summary>
		internal override IEnumerable<View> HostChildren => base.HostChildren.Where (v => adapter != null && pages.TryGetValue (current, out var page) && adapter.IsViewFromObject (v, page));

		public class PageSelectedEventArgs : EventArgs
		{
			public PageSelectedEventArgs (int position)
			{
				Position = position;
			}

			public int Position { get; }
		}
	}

	[Register ("androidx/viewpager/widget/PagerAdapter", DoNotGenerateAcw = true)]
	public abstract class PagerAdapter : Java.Lang.Object
	{
		public const int PositionUnchanged = -1;
		public const int PositionNone = -2;

		internal ViewPager Pager;

		public abstract int Count { get; }
		public abstract bool IsViewFromObject (View view, Java.Lang.Object @object);
		public virtual Java.Lang.Object InstantiateItem (ViewGroup container, int position) => throw new Java.Lang.UnsupportedOperationException ("Required method instantiateItem was not overridden");
		public virtual void DestroyItem (ViewGroup container, int position, Java.Lang.Object @object) => throw new Java.Lang.UnsupportedOperationException ("Required method destroyItem was not overridden");
		public virtual int GetItemPosition (Java.Lang.Object @object) => PositionUnchanged;
		public virtual Java.Lang.ICharSequence GetPageTitleFormatted (int position) => null;
		public virtual void StartUpdate (ViewGroup container) {}
		public virtual void FinishUpdate (ViewGroup container) {}
		public virtual void NotifyDataSetChanged () => Pager?.DataSetChanged ();
	}
}

namespace AndroidX.Activity.Result
{
	[Register ("androidx/activity/result/ActivityResult", DoNotGenerateAcw = true)]
	public sealed class ActivityResult : Java.Lang.Object
	{
		public ActivityResult (int resultCode, Intent data)
		{
			ResultCode = resultCode;
			Data = data;
		}

		public int ResultCode { get; }
		public Intent Data { get; }
	}

	[Register ("androidx/activity/result/ActivityResultCallback", "", "AndroidX.Activity.Result.IActivityResultCallbackInvoker")]
	public interface IActivityResultCallback : IJavaObject
	{
		void OnActivityResult (Java.Lang.Object result);
	}

	/// <summary>Starts an activity for its result; the callback gets an ActivityResult when it finishes.</summary>
	[Register ("androidx/activity/result/ActivityResultLauncher", DoNotGenerateAcw = true)]
	public abstract class ActivityResultLauncher : Java.Lang.Object
	{
		public abstract void Launch (Java.Lang.Object input);

		internal sealed class ForActivity : ActivityResultLauncher
		{
			readonly Android.App.Activity activity;
			readonly int requestCode;

			internal ForActivity (Android.App.Activity activity, int requestCode)
			{
				this.activity = activity;
				this.requestCode = requestCode;
			}

			public override void Launch (Java.Lang.Object input) => activity.StartActivityForResult ((Intent) input, requestCode);
		}
	}
}

namespace AndroidX.Activity.Result.Contract
{
	[Register ("androidx/activity/result/contract/ActivityResultContract", DoNotGenerateAcw = true)]
	public abstract class ActivityResultContract : Java.Lang.Object
	{
	}

	public sealed class ActivityResultContracts
	{
		[Register ("androidx/activity/result/contract/ActivityResultContracts$StartActivityForResult", DoNotGenerateAcw = true)]
		public sealed class StartActivityForResult : ActivityResultContract
		{
		}
	}
}
