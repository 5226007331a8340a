// Stand-in for the Android framework (Android.Views): views keep their state (id, tag, visibility,
// layout parameters, children) and raise their events; layouts and menus are built from the app's own
// XML by Android.StandIn.AppResources. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Views
{
	public enum ViewStates
	{
		Visible = 0,
		Invisible = 4,
		Gone = 8,
	}

	public enum WindowFeatures
	{
		NoTitle = 1,
	}

	[Flags]
	public enum GravityFlags
	{
		Left = 3,
		Right = 5,
		Start = 0x800003,
		End = 0x800005,
	}

	[Register ("android/view/ViewParent", "", "Android.Views.IViewParentInvoker")]
	public interface IViewParent : IJavaObject
	{
	}

	[Register ("android/view/View", DoNotGenerateAcw = true)]
	public class View : Java.Lang.Object
	{
		IOnClickListener clickListener;

		public View (Context context)
		{
			Context = context;
		}

		public View (Context context, IAttributeSet attrs) : this (context) {}
		protected View (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public Context Context { get; }
		public virtual int Id { get; set; } = -1;
		public virtual Java.Lang.Object Tag { get; set; }
		public virtual ViewStates Visibility { get; set; }
		public virtual ViewGroup.LayoutParams LayoutParameters { get; set; }
		public virtual bool Enabled { get; set; } = true;
		public virtual bool Selected { get; set; }
		public IViewParent Parent { get; internal set; }
		public Resources Resources => Context?.Resources ?? Resources.App;
		/// <summary>The layout_gravity the layout gave the view (a drawer's side).</summary>
		internal string LayoutGravity;
		/// <summary>The name the host shows a view by when it has no id (a preference's key).</summary>
		internal string HostName;

		public event EventHandler Click;
		public event EventHandler<LongClickEventArgs> LongClick;
		public event EventHandler<TouchEventArgs> Touch;

		public Android.Graphics.Drawables.Drawable Background { get; set; }
		public bool Clickable { get; set; }
		/// <summary>The size the layout gave the view: none, as nothing is laid out, unless its
		/// layout parameters name one in pixels.</summary>
		public int Width => LayoutParameters?.Width > 0 ? LayoutParameters.Width : 0;
		public int Height => LayoutParameters?.Height > 0 ? LayoutParameters.Height : 0;
		public bool HorizontalScrollBarEnabled { get; set; }
		/// <summary>What the view says to accessibility services; the host's screen shows it too.</summary>
		public string ContentDescription { get; set; }
		public ScrollbarStyles ScrollBarStyle { get; set; }
		public ViewTreeObserver ViewTreeObserver => viewTreeObserver ??= new ViewTreeObserver ();
		ViewTreeObserver viewTreeObserver;
		internal Animations.Animation HostAnimation;

		public void StartAnimation (Animations.Animation animation) => HostAnimation = animation;
		public void ClearAnimation () => HostAnimation = null;
		/// <summary>
		/// These do nothing here: ScrollTo keeps no position, where Android would move the view's
		/// content.
		/// </summary>
		public void RefreshDrawableState () {}
		public void ScrollTo (int x, int y) {}
		public void SetOnTouchListener (IOnTouchListener l) => touchListener = l;
		IOnTouchListener touchListener;

		/// <summary>
		/// Returns true whenever a handler is attached, whatever it sets Handled to. On Android the
		/// result follows the handler's Handled.
		/// </summary>
		public virtual bool PerformLongClick ()
		{
			if (!Enabled)
				return false;
			var args = new LongClickEventArgs (true);
			LongClick?.Invoke (this, args);
			return LongClick != null;
		}

		/// <summary>A touch (down, then up) at the view's origin, as the listener and Touch event get it.</summary>
		internal bool HostTouch (MotionEvent e)
		{
			if (touchListener != null && touchListener.OnTouch (this, e))
				return true;
			var args = new TouchEventArgs (true, e);
			Touch?.Invoke (this, args);
			return Touch != null && args.Handled;
		}

		internal bool HostLongClickable => Enabled && LongClick != null;

		public void SetOnClickListener (IOnClickListener l) => clickListener = l;

		/// <summary>
		/// Android keeps one click listener, so the Click event and SetOnClickListener replace each
		/// other, and it calls that listener from PerformClick even on a disabled view. This stub
		/// returns false for a disabled view and calls both the event handlers and the listener.
		/// </summary>
		public virtual bool PerformClick ()
		{
			if (!Enabled)
				return false;
			Click?.Invoke (this, EventArgs.Empty);
			clickListener?.OnClick (this);
			return Click != null || clickListener != null;
		}

		public View FindViewById (int id) => id == -1 ? null : FindViewTraversal (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);
		public View FindViewWithTag (Java.Lang.Object tag) => tag == null ? null : FindViewWithTagTraversal (tag);

		internal virtual View FindViewTraversal (int id) => Id == id ? this : null;
		internal virtual View FindViewWithTagTraversal (Java.Lang.Object tag) => tag.Equals (Tag) ? this : null;

		/// <summary>
		/// Neither call changes Background here, where Android's SetBackgroundColor and
		/// SetBackgroundResource replace the view's background drawable.
		/// </summary>
		public void SetBackgroundColor (Color color) {}
		public void SetBackgroundResource (int resid) {}
		public void Invalidate () {}
		public void RequestLayout () {}

		/// <summary>The text a person reads on the view, if it shows one.</summary>
		internal virtual string HostText => null;
		internal virtual IEnumerable<View> HostChildren => Enumerable.Empty<View> ();
		internal virtual bool HostClickable => Enabled && (Click != null || clickListener != null);

		public class LongClickEventArgs : EventArgs
		{
			public LongClickEventArgs (bool handled)
			{
				Handled = handled;
			}

			public bool Handled { get; set; }
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}

			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}

		[Register ("android/view/View$OnTouchListener", "", "Android.Views.View/IOnTouchListenerInvoker")]
		public interface IOnTouchListener : IJavaObject
		{
			bool OnTouch (View v, MotionEvent e);
		}

		[Register ("android/view/View$OnClickListener", "", "Android.Views.View/IOnClickListenerInvoker")]
		public interface IOnClickListener : IJavaObject
		{
			void OnClick (View v);
		}
	}

	[Register ("android/view/ViewGroup", DoNotGenerateAcw = true)]
	public abstract class ViewGroup : View, IViewParent
	{
		readonly List<View> children = new List<View> ();

		protected ViewGroup (Context context) : base (context) {}
		protected ViewGroup (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public int ChildCount => children.Count;
		public View GetChildAt (int index) => index >= 0 && index < children.Count ? children [index] : null;

		public virtual void AddView (View child) => AddView (child, -1);

		public virtual void AddView (View child, int index)
		{
			if (child.Parent != null)
				throw new Java.Lang.IllegalStateException ("The specified child already has a parent. You must call removeView() on the child's parent first.");
			child.Parent = this;
			children.Insert (index < 0 ? children.Count : index, child);
		}

		public virtual void AddView (View child, LayoutParams @params)
		{
			child.LayoutParameters = @params;
			AddView (child);
		}

		public virtual void RemoveView (View view)
		{
			if (children.Remove (view))
				view.Parent = null;
		}

		public virtual void RemoveAllViews ()
		{
			foreach (var child in children)
				child.Parent = null;
			children.Clear ();
		}

		internal override View FindViewTraversal (int id) => base.FindViewTraversal (id) ?? children.Select (c => c.FindViewTraversal (id)).FirstOrDefault (v => v != null);
		internal override View FindViewWithTagTraversal (Java.Lang.Object tag) => base.FindViewWithTagTraversal (tag) ?? children.Select (c => c.FindViewWithTagTraversal (tag)).FirstOrDefault (v => v != null);
		internal override IEnumerable<View> HostChildren => children;

		[Register ("android/view/ViewGroup$LayoutParams", DoNotGenerateAcw = true)]
		public class LayoutParams : Java.Lang.Object
		{
			public const int MatchParent = -1;
			public const int WrapContent = -2;

			public LayoutParams (int width, int height)
			{
				Width = width;
				Height = height;
			}

			public int Width { get; set; }
			public int Height { get; set; }
		}

		[Register ("android/view/ViewGroup$MarginLayoutParams", DoNotGenerateAcw = true)]
		public class MarginLayoutParams : LayoutParams
		{
			public MarginLayoutParams (int width, int height) : base (width, height) {}

			public int LeftMargin, TopMargin, RightMargin, BottomMargin;

			public void SetMargins (int left, int top, int right, int bottom)
			{
				LeftMargin = left;
				TopMargin = top;
				RightMargin = right;
				BottomMargin = bottom;
			}
		}
	}

	[Register ("android/view/LayoutInflater", DoNotGenerateAcw = true)]
	public class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		internal LayoutInflater (Context context)
		{
			this.context = context;
		}

		public static LayoutInflater From (Context context) => new LayoutInflater (context);

		public View Inflate (int resource, ViewGroup root) => Inflate (resource, root, root != null);

		public View Inflate (int resource, ViewGroup root, bool attachToRoot)
		{
			return (AppResources.Current ?? throw new InvalidOperationException ("No app is running.")).Inflate (context, resource, root, attachToRoot);
		}
	}

	[Register ("android/view/MenuItem", "", "Android.Views.IMenuItemInvoker")]
	public interface IMenuItem : IJavaObject
	{
		int ItemId { get; }
		string TitleFormatted { get; }
		bool IsVisible { get; }
		IMenuItem SetVisible (bool visible);
	}

	[Register ("android/view/Menu", "", "Android.Views.IMenuInvoker")]
	public interface IMenu : IJavaObject
	{
		IMenuItem Add (int groupId, int itemId, int order, string title);
		IMenuItem FindItem (int id);
		int Size ();
	}

	/// <summary>An options menu: its items, as the app's menu XML and code add them.</summary>
	sealed class Menu : Java.Lang.Object, IMenu
	{
		internal readonly List<MenuItem> Items = new List<MenuItem> ();

		/// <summary>
		/// groupId and order are ignored, so items stay in the order they were added, where Android
		/// sorts them by their order.
		/// </summary>
		public IMenuItem Add (int groupId, int itemId, int order, string title)
		{
			var item = new MenuItem (itemId, title);
			Items.Add (item);
			return item;
		}

		public IMenuItem FindItem (int id) => Items.FirstOrDefault (i => i.ItemId == id);
		public int Size () => Items.Count;
	}

	sealed class MenuItem : Java.Lang.Object, IMenuItem
	{
		public MenuItem (int itemId, string title)
		{
			ItemId = itemId;
			TitleFormatted = title;
		}

		public int ItemId { get; }
		public string TitleFormatted { get; }
		public bool IsVisible { get; private set; } = true;

		public IMenuItem SetVisible (bool visible)
		{
			IsVisible = visible;
			return this;
		}
	}

	[Register ("android/view/MenuInflater", DoNotGenerateAcw = true)]
	public class MenuInflater : Java.Lang.Object
	{
		readonly Context context;

		internal MenuInflater (Context context)
		{
			this.context = context;
		}

		public void Inflate (int menuRes, IMenu menu)
		{
			var resources = AppResources.Current;
			// Only items directly under the menu root are read. Items inside group or submenu
			// elements, which Android also adds, are skipped, as are all attributes other than id,
			// title and visible.
			foreach (var item in resources.File (menuRes).Elements ("item")) {
				var id = (string) item.Attribute (AppResources.AndroidNs + "id");
				var added = menu.Add (0, id == null ? 0 : resources.Reference (id), 0, resources.ResolveText ((string) item.Attribute (AppResources.AndroidNs + "title")));
				added.SetVisible ((string) item.Attribute (AppResources.AndroidNs + "visible") != "false");
			}
		}
	}
}

namespace Android.Views
{
	public enum ScrollbarStyles
	{
		InsideOverlay = 0,
		InsideInset = 16777216,
		OutsideOverlay = 33554432,
		OutsideInset = 50331648,
	}

	/// <summary>Layout passes: as nothing is laid out, a listener added hears one, on the main thread's
	/// next turn, as the first layout after a view is shown would tell it.</summary>
	[Register ("android/view/ViewTreeObserver", DoNotGenerateAcw = true)]
	public sealed class ViewTreeObserver : Java.Lang.Object
	{
		EventHandler globalLayout;

		public event EventHandler GlobalLayout {
			add {
				globalLayout += value;
				Host.Post (() => value (this, EventArgs.Empty));
			}
			remove => globalLayout -= value;
		}
	}

	[Flags]
	public enum WindowManagerFlags
	{
		DimBehind = 0x00000002,
		KeepScreenOn = 0x00000080,
	}

	[Flags]
	public enum SoftInput
	{
		StateAlwaysVisible = 5,
		AdjustResize = 16,
	}

	/// <summary>An activity's or dialog's window: its flags are kept.</summary>
	[Register ("android/view/Window", DoNotGenerateAcw = true)]
	public class Window : Java.Lang.Object
	{
		public WindowManagerFlags Flags { get; private set; }
		public SoftInput SoftInputMode { get; private set; }

		public void AddFlags (WindowManagerFlags flags) => Flags |= flags;
		public void ClearFlags (WindowManagerFlags flags) => Flags &= ~flags;
		public void SetSoftInputMode (SoftInput mode) => SoftInputMode = mode;
	}

	public enum SurfaceOrientation
	{
		Rotation0 = 0,
		Rotation90 = 1,
		Rotation180 = 2,
		Rotation270 = 3,
	}

	/// <summary>The stand-in device's one display: a 800x1280 portrait screen, turned when an activity
	/// asks for another orientation.</summary>
	[Register ("android/view/Display", DoNotGenerateAcw = true)]
	public sealed class Display : Java.Lang.Object
	{
		internal static readonly Display Default = new Display ();

		public SurfaceOrientation Rotation { get; private set; }
		public int Width => Rotation == SurfaceOrientation.Rotation0 || Rotation == SurfaceOrientation.Rotation180 ? 800 : 1280;
		public int Height => Rotation == SurfaceOrientation.Rotation0 || Rotation == SurfaceOrientation.Rotation180 ? 1280 : 800;

		internal void Turn (Android.Content.PM.ScreenOrientation orientation)
		{
			switch (orientation) {
			case Android.Content.PM.ScreenOrientation.Portrait: Rotation = SurfaceOrientation.Rotation0; break;
			case Android.Content.PM.ScreenOrientation.Landscape: Rotation = SurfaceOrientation.Rotation90; break;
			case Android.Content.PM.ScreenOrientation.ReversePortrait: Rotation = SurfaceOrientation.Rotation180; break;
			case Android.Content.PM.ScreenOrientation.ReverseLandscape: Rotation = SurfaceOrientation.Rotation270; break;
			}
		}
	}

	[Register ("android/view/WindowManager", "", "Android.Views.IWindowManagerInvoker")]
	public interface IWindowManager : IJavaObject
	{
		Display DefaultDisplay { get; }
	}

	sealed class WindowManager : Java.Lang.Object, IWindowManager
	{
		internal static readonly WindowManager Default = new WindowManager ();

		public Display DefaultDisplay => Display.Default;
	}

	/// <summary>Tells the device's angle; the stand-in device lies still, so it never changes.</summary>
	[Register ("android/view/OrientationEventListener", DoNotGenerateAcw = true)]
	public abstract class OrientationEventListener : Java.Lang.Object
	{
		public const int OrientationUnknown = -1;

		protected OrientationEventListener (Android.Content.Context context) {}

		public bool Enabled { get; private set; }
		public void Enable () => Enabled = true;
		public void Disable () => Enabled = false;
		public abstract void OnOrientationChanged (int orientation);
	}

	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Move = 2,
	}

	[Register ("android/view/MotionEvent", DoNotGenerateAcw = true)]
	public sealed class MotionEvent : Java.Lang.Object
	{
		readonly float x, y;

		internal MotionEvent (MotionEventActions action, float x, float y)
		{
			Action = action;
			this.x = x;
			this.y = y;
		}

		public MotionEventActions Action { get; }
		public float GetX () => x;
		public float GetY () => y;
	}

	/// <summary>Gestures from touches: a touch here is a tap, never a fling.</summary>
	[Register ("android/view/GestureDetector", DoNotGenerateAcw = true)]
	public class GestureDetector : Java.Lang.Object
	{
		readonly IOnGestureListener listener;

		public GestureDetector (Android.Content.Context context, IOnGestureListener listener)
		{
			this.listener = listener;
		}

		/// <summary>
		/// Move events return false, and no scroll, long press or fling is ever reported. Android's
		/// detector also reports those from the same stream of events.
		/// </summary>
		public bool OnTouchEvent (MotionEvent e) => e.Action == MotionEventActions.Down ? listener.OnDown (e) : e.Action == MotionEventActions.Up && listener.OnSingleTapUp (e);

		[Register ("android/view/GestureDetector$OnGestureListener", "", "Android.Views.GestureDetector/IOnGestureListenerInvoker")]
		public interface IOnGestureListener : IJavaObject
		{
			bool OnDown (MotionEvent e);
			bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
			bool OnSingleTapUp (MotionEvent e);
		}

		[Register ("android/view/GestureDetector$SimpleOnGestureListener", DoNotGenerateAcw = true)]
		public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener
		{
			public virtual bool OnDown (MotionEvent e) => false;
			public virtual bool OnFling (MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
			public virtual bool OnSingleTapUp (MotionEvent e) => false;
		}
	}
}

namespace Android.Views.Animations
{
	/// <summary>An animation from the app's anim XML; views keep the one they run, nothing moves.</summary>
	[Register ("android/view/animation/Animation", DoNotGenerateAcw = true)]
	public class Animation : Java.Lang.Object
	{
		internal Animation (int resourceId)
		{
			ResourceId = resourceId;
		}

		internal int ResourceId { get; }
	}

	[Register ("android/view/animation/AnimationUtils", DoNotGenerateAcw = true)]
	public class AnimationUtils : Java.Lang.Object
	{
		public static Animation LoadAnimation (Android.Content.Context context, int id)
		{
			AppResources.Current?.File (id);
			return new Animation (id);
		}
	}
}

namespace Android.Views.InputMethods
{
	public enum ImeAction
	{
		None = 1,
		Go = 2,
		Search = 3,
		Send = 4,
		Next = 5,
		Done = 6,
	}
}
