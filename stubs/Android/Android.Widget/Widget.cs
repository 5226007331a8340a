// Stand-in for the Android framework (Android.Widget): widgets keep their state and raise their events;
// lists make their rows through their adapter when the host shows or touches them; a TabHost shows the
// content of its current tab. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.StandIn;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	[Register ("android/widget/TextView", DoNotGenerateAcw = true)]
	public class TextView : View
	{
		string text = "";

		public TextView (Context context) : base (context) {}
		public TextView (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public virtual string Text {
			get => text;
			set {
				var before = text;
				text = value ?? "";
				// Setting the same text again raises no events in this stub, whereas Android's
				// TextView notifies its text watchers on every SetText.
				if (before == text)
					return;
				TextChanged?.Invoke (this, new Android.Text.TextChangedEventArgs (text, 0, before.Length, text.Length));
				AfterTextChanged?.Invoke (this, new Android.Text.AfterTextChangedEventArgs (text));
			}
		}

		public string Hint { get; set; }
		public Android.Text.InputTypes InputType { get; set; }
		public Android.Graphics.Typeface Typeface { get; private set; }
		public Android.Graphics.PaintFlags PaintFlags { get; set; }
		public Android.Content.Res.ColorStateList TextColors { get; private set; } = new Android.Content.Res.ColorStateList (unchecked ((int) 0xff000000));

		public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
		public event EventHandler<Android.Text.AfterTextChangedEventArgs> AfterTextChanged;
		public event EventHandler<EditorActionEventArgs> EditorAction;

		/// <summary>
		/// The style argument is ignored here; Android derives a typeface with that style from tf.
		/// </summary>
		public void SetTypeface (Android.Graphics.Typeface tf, Android.Graphics.TypefaceStyle style) => Typeface = tf;
		public void SetTextColor (Android.Graphics.Color color) => TextColors = new Android.Content.Res.ColorStateList (color.Argb);

		/// <summary>The keyboard's action key (Done), as a person presses it after typing.</summary>
		internal bool HostEditorAction (Android.Views.InputMethods.ImeAction action)
		{
			var args = new EditorActionEventArgs (true, action);
			EditorAction?.Invoke (this, args);
			return EditorAction != null && args.Handled;
		}

		public class EditorActionEventArgs : EventArgs
		{
			public EditorActionEventArgs (bool handled, Android.Views.InputMethods.ImeAction actionId)
			{
				Handled = handled;
				ActionId = actionId;
			}

			public bool Handled { get; set; }
			public Android.Views.InputMethods.ImeAction ActionId { get; }
		}

		public void SetText (int resid) => Text = Context.GetString (resid);
		public void SetText (string text, BufferType type) => Text = text;
		/// <summary>
		/// Does nothing in this stub; Android applies the appearance's text color, size and style
		/// to the view.
		/// </summary>
		public void SetTextAppearance (Context context, int resId) {}

		internal override string HostText => Text;

		public enum BufferType
		{
			Normal = 0,
			Spannable = 1,
			Editable = 2,
		}
	}

	[Register ("android/widget/EditText", DoNotGenerateAcw = true)]
	public class EditText : TextView
	{
		public EditText (Context context) : base (context) {}
		public EditText (Context context, IAttributeSet attrs) : base (context, attrs) {}

		/// <summary>
		/// Does nothing in this stub; Android moves the cursor there and throws when the index is
		/// past the end of the text.
		/// </summary>
		public void SetSelection (int index) {}
	}

	[Register ("android/widget/Button", DoNotGenerateAcw = true)]
	public class Button : TextView
	{
		public Button (Context context) : base (context) {}
		public Button (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}

	[Register ("android/widget/CompoundButton", DoNotGenerateAcw = true)]
	public abstract class CompoundButton : Button
	{
		protected CompoundButton (Context context) : base (context) {}
		protected CompoundButton (Context context, IAttributeSet attrs) : base (context, attrs) {}

		/// <summary>
		/// Setting Checked raises no event in this stub, unlike Android, where a change calls the
		/// CheckedChange listeners.
		/// </summary>
		public bool Checked { get; set; }

		public override bool PerformClick ()
		{
			if (Enabled)
				Checked = !Checked;
			return base.PerformClick ();
		}

		internal override bool HostClickable => Enabled;
		internal override string HostText => (Checked ? "[x] " : "[ ] ") + Text;
	}

	[Register ("android/widget/ToggleButton", DoNotGenerateAcw = true)]
	public class ToggleButton : CompoundButton
	{
		public ToggleButton (Context context) : base (context) {}
		public ToggleButton (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public string TextOn { get; set; }
		public string TextOff { get; set; }

		public override bool PerformClick ()
		{
			var done = base.PerformClick ();
			// Here the text follows the state only after a click; in Android, setting Checked
			// directly also switches the text to TextOn or TextOff.
			if ((Checked ? TextOn : TextOff) is string shown)
				Text = shown;
			return done;
		}
	}

	[Register ("android/widget/CheckBox", DoNotGenerateAcw = true)]
	public class CheckBox : CompoundButton
	{
		public CheckBox (Context context) : base (context) {}
		public CheckBox (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}

	[Register ("android/widget/ImageView", DoNotGenerateAcw = true)]
	public class ImageView : View
	{
		public ImageView (Context context) : base (context) {}
		public ImageView (Context context, IAttributeSet attrs) : base (context, attrs) {}

		/// <summary>
		/// Does nothing in this stub, unlike Android, which loads the drawable and shows it; only
		/// SetImageBitmap keeps an image here.
		/// </summary>
		public void SetImageResource (int resId) {}
		public void SetImageBitmap (Android.Graphics.Bitmap bm) => Bitmap = bm;
		public Android.Graphics.Matrix ImageMatrix { get; set; }
		internal Android.Graphics.Bitmap Bitmap;
	}

	[Register ("android/widget/ImageButton", DoNotGenerateAcw = true)]
	public class ImageButton : ImageView
	{
		public ImageButton (Context context) : base (context) {}
		public ImageButton (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}

	[Register ("android/widget/ProgressBar", DoNotGenerateAcw = true)]
	public class ProgressBar : View
	{
		public ProgressBar (Context context) : base (context) {}
		public ProgressBar (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}

	[Register ("android/widget/FrameLayout", DoNotGenerateAcw = true)]
	public class FrameLayout : ViewGroup
	{
		public FrameLayout (Context context) : base (context) {}
		public FrameLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}

	[Register ("android/widget/ScrollView", DoNotGenerateAcw = true)]
	public class ScrollView : FrameLayout
	{
		public ScrollView (Context context) : base (context) {}
		public ScrollView (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}

	[Register ("android/widget/LinearLayout", DoNotGenerateAcw = true)]
	public class LinearLayout : ViewGroup
	{
		public LinearLayout (Context context) : base (context) {}
		public LinearLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}

		[Register ("android/widget/LinearLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) {}

			public LayoutParams (int width, int height, float weight) : base (width, height)
			{
				Weight = weight;
			}

			public float Weight { get; set; }
		}
	}

	public enum LayoutRules
	{
		AlignParentLeft = 9,
		AlignParentTop = 10,
		AlignParentRight = 11,
		AlignParentBottom = 12,
		CenterInParent = 13,
		CenterHorizontal = 14,
		CenterVertical = 15,
	}

	[Register ("android/widget/RelativeLayout", DoNotGenerateAcw = true)]
	public class RelativeLayout : ViewGroup
	{
		public RelativeLayout (Context context) : base (context) {}
		public RelativeLayout (Context context, IAttributeSet attrs) : base (context, attrs) {}

		[Register ("android/widget/RelativeLayout$LayoutParams", DoNotGenerateAcw = true)]
		public new class LayoutParams : MarginLayoutParams
		{
			public LayoutParams (int width, int height) : base (width, height) {}

			public List<LayoutRules> Rules { get; } = new List<LayoutRules> ();

			public void AddRule (LayoutRules verb) => Rules.Add (verb);
		}
	}

	[Register ("android/widget/Adapter", "", "Android.Widget.IAdapterInvoker")]
	public interface IAdapter : IJavaObject
	{
		int Count { get; }
		Java.Lang.Object GetItem (int position);
		long GetItemId (int position);
		int GetItemViewType (int position);
		View GetView (int position, View convertView, ViewGroup parent);
		int ViewTypeCount { get; }
	}

	[Register ("android/widget/ListAdapter", "", "Android.Widget.IListAdapterInvoker")]
	public interface IListAdapter : IAdapter
	{
	}

	[Register ("android/widget/BaseAdapter", DoNotGenerateAcw = true)]
	public abstract class BaseAdapter : Java.Lang.Object, IListAdapter
	{
		protected BaseAdapter () {}
		protected BaseAdapter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public abstract int Count { get; }
		public abstract Java.Lang.Object GetItem (int position);
		public abstract long GetItemId (int position);
		public abstract View GetView (int position, View convertView, ViewGroup parent);
		public virtual int GetItemViewType (int position) => 0;
		public virtual int ViewTypeCount => 1;

		/// <summary>Lists make their rows anew whenever they are shown, so there is nothing to tell them.</summary>
		public virtual void NotifyDataSetChanged () {}
	}

	/// <summary>A view whose children are an adapter's rows (then its footers); a tap on a row is an item click.</summary>
	[Register ("android/widget/AdapterView", DoNotGenerateAcw = true)]
	public abstract class AdapterView : ViewGroup
	{
		readonly Dictionary<(int, int), View> recycled = new Dictionary<(int, int), View> ();
		readonly List<View> footers = new List<View> ();
		List<View> rows = new List<View> ();

		protected AdapterView (Context context) : base (context) {}
		protected AdapterView (Context context, IAttributeSet attrs) : base (context, attrs) {}

		internal IListAdapter RawAdapter;

		public IOnItemClickListener OnItemClickListener { get; set; }
		public event EventHandler<ItemClickEventArgs> ItemClick;
		public event EventHandler<ItemLongClickEventArgs> ItemLongClick;
		/// <summary>All rows are on the screen here.</summary>
		public int FirstVisiblePosition => 0;
		public int LastVisiblePosition => (RawAdapter?.Count ?? 0) - 1;
		/// <summary>Keyboard or trackball selection: none, as touches select nothing.</summary>
		public int SelectedItemPosition => -1;

		internal void AddFooter (View view)
		{
			view.Parent = this;
			footers.Add (view);
			rows.Add (view);
		}

		/// <summary>Makes the rows as a list does when it is laid out: each through the adapter's GetView,
		/// with the row of the same position and type as convertView.</summary>
		internal List<View> HostLayout ()
		{
			var made = new List<View> ();
			for (int position = 0; RawAdapter != null && position < RawAdapter.Count; position++) {
				var key = (position, RawAdapter.GetItemViewType (position));
				recycled.TryGetValue (key, out var convertView);
				var row = RawAdapter.GetView (position, convertView, this);
				recycled [key] = row;
				if (row.Parent != this) {
					(row.Parent as ViewGroup)?.RemoveView (row);
					row.Parent = this;
				}
				made.Add (row);
			}
			made.AddRange (footers);
			return rows = made;
		}

		internal int HostPosition (View row) => rows.IndexOf (row);

		internal void HostItemClick (int position)
		{
			var made = HostLayout ();
			if (position < 0 || position >= made.Count)
				throw new ArgumentException ("No row " + position + ".");
			long id = RawAdapter != null && position < RawAdapter.Count ? RawAdapter.GetItemId (position) : -1;
			ItemClick?.Invoke (this, new ItemClickEventArgs (this, made [position], position, id));
			OnItemClickListener?.OnItemClick (this, made [position], position, id);
		}

		internal bool HostItemLongClick (int position)
		{
			var made = HostLayout ();
			if (position < 0 || position >= made.Count)
				throw new ArgumentException ("No row " + position + ".");
			long id = RawAdapter != null && position < RawAdapter.Count ? RawAdapter.GetItemId (position) : -1;
			var args = new ItemLongClickEventArgs (true, this, made [position], position, id);
			ItemLongClick?.Invoke (this, args);
			return ItemLongClick != null;
		}

		internal override View FindViewTraversal (int id) => base.FindViewTraversal (id) ?? rows.Select (r => r.FindViewTraversal (id)).FirstOrDefault (v => v != null);

		public class ItemClickEventArgs : EventArgs
		{
			public ItemClickEventArgs (AdapterView parent, View view, int position, long id)
			{
				Parent = parent;
				View = view;
				Position = position;
				Id = id;
			}

			public AdapterView Parent { get; }
			public View View { get; }
			public int Position { get; }
			public long Id { get; }
		}

		public class ItemLongClickEventArgs : ItemClickEventArgs
		{
			public ItemLongClickEventArgs (bool handled, AdapterView parent, View view, int position, long id) : base (parent, view, position, id)
			{
				Handled = handled;
			}

			public bool Handled { get; set; }
		}

		[Register ("android/widget/AdapterView$OnItemClickListener", "", "Android.Widget.AdapterView/IOnItemClickListenerInvoker")]
		public interface IOnItemClickListener : IJavaObject
		{
			void OnItemClick (AdapterView parent, View view, int position, long id);
		}
	}

	[Register ("android/widget/AbsListView", DoNotGenerateAcw = true)]
	public abstract class AbsListView : AdapterView
	{
		protected AbsListView (Context context) : base (context) {}
		protected AbsListView (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public virtual IListAdapter Adapter {
			get => RawAdapter;
			set => RawAdapter = value;
		}

		public bool TextFilterEnabled { get; set; }
		/// <summary>
		/// Both do nothing here; in Android, InvalidateViews rebuilds the shown rows and
		/// SmoothScrollToPosition scrolls the list.
		/// </summary>
		public void InvalidateViews () {}
		public void SmoothScrollToPosition (int position) {}
	}

	[Register ("android/widget/ListView", DoNotGenerateAcw = true)]
	public class ListView : AbsListView
	{
		public ListView (Context context) : base (context) {}
		public ListView (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public Drawable Divider { get; set; }
		public int DividerHeight { get; set; }

		public void AddFooterView (View v) => AddFooter (v);
	}

	[Register ("android/widget/GridView", DoNotGenerateAcw = true)]
	public class GridView : AbsListView
	{
		public GridView (Context context) : base (context) {}
		public GridView (Context context, IAttributeSet attrs) : base (context, attrs) {}
	}

	[Register ("android/widget/TabWidget", DoNotGenerateAcw = true)]
	public class TabWidget : LinearLayout
	{
		public TabWidget (Context context) : base (context) {}
		public TabWidget (Context context, IAttributeSet attrs) : base (context, attrs) {}

		internal TabHost Owner;

		internal void HostSelect (int index) => Owner?.SetCurrentTab (index);
	}

	/// <summary>Tabs: the TabWidget (android:id/tabs) holds the indicators, the tabcontent frame the
	/// current tab's content, made by its factory when the tab is first shown.</summary>
	[Register ("android/widget/TabHost", DoNotGenerateAcw = true)]
	public class TabHost : FrameLayout
	{
		readonly List<TabSpec> tabs = new List<TabSpec> ();
		FrameLayout content;
		IOnTabChangeListener listener;

		public TabHost (Context context) : base (context) {}
		public TabHost (Context context, IAttributeSet attrs) : base (context, attrs) {}

		public TabWidget TabWidget { get; private set; }
		public int CurrentTab { get; private set; } = -1;
		public string CurrentTabTag => CurrentTab < 0 ? null : tabs [CurrentTab].Tag;

		public void Setup ()
		{
			TabWidget = FindViewById<TabWidget> (Android.Resource.Id.Tabs)
				?? throw new Java.Lang.RuntimeException ("Your TabHost must have a TabWidget whose id attribute is 'android.R.id.tabs'");
			TabWidget.Owner = this;
			content = FindViewById<FrameLayout> (Android.Resource.Id.Tabcontent)
				?? throw new Java.Lang.RuntimeException ("Your TabHost must have a FrameLayout whose id attribute is 'android.R.id.tabcontent'");
		}

		public TabSpec NewTabSpec (string tag) => new TabSpec (tag);
		public void SetOnTabChangedListener (IOnTabChangeListener l) => listener = l;

		/// <summary>
		/// Android throws IllegalArgumentException when the spec has no indicator or no content
		/// set; this stub checks neither.
		/// </summary>
		public void AddTab (TabSpec tabSpec)
		{
			int index = tabs.Count;
			tabs.Add (tabSpec);
			tabSpec.Indicator.Click += (sender, e) => SetCurrentTab (index);
			TabWidget.AddView (tabSpec.Indicator);
			if (CurrentTab == -1)
				SetCurrentTab (0);
		}

		public void SetCurrentTabByTag (string tag)
		{
			int index = tabs.FindIndex (t => t.Tag == tag);
			if (index >= 0)
				SetCurrentTab (index);
		}

		public void SetCurrentTab (int index)
		{
			if (index < 0 || index >= tabs.Count || index == CurrentTab)
				return;
			if (CurrentTab >= 0) {
				tabs [CurrentTab].Indicator.Selected = false;
				if (tabs [CurrentTab].View != null)
					tabs [CurrentTab].View.Visibility = ViewStates.Gone;
			}
			CurrentTab = index;
			var tab = tabs [index];
			tab.Indicator.Selected = true;
			if (tab.View == null) {
				tab.View = tab.Factory.CreateTabContent (tab.Tag);
				content.AddView (tab.View);
			}
			tab.View.Visibility = ViewStates.Visible;
			listener?.OnTabChanged (tab.Tag);
		}

		[Register ("android/widget/TabHost$TabSpec", DoNotGenerateAcw = true)]
		public class TabSpec : Java.Lang.Object
		{
			internal TabSpec (string tag)
			{
				Tag = tag;
			}

			public string Tag { get; }
			internal View Indicator;
			internal ITabContentFactory Factory;
			internal View View;

			public TabSpec SetIndicator (View view)
			{
				Indicator = view;
				return this;
			}

			public TabSpec SetContent (ITabContentFactory contentFactory)
			{
				Factory = contentFactory;
				return this;
			}
		}

		[Register ("android/widget/TabHost$TabContentFactory", "", "Android.Widget.TabHost/ITabContentFactoryInvoker")]
		public interface ITabContentFactory : IJavaObject
		{
			View CreateTabContent (string tag);
		}

		[Register ("android/widget/TabHost$OnTabChangeListener", "", "Android.Widget.TabHost/IOnTabChangeListenerInvoker")]
		public interface IOnTabChangeListener : IJavaObject
		{
			void OnTabChanged (string tabId);
		}
	}

	public enum ToastLength
	{
		Short = 0,
		Long = 1,
	}

	/// <summary>A toast: the host records it when it is shown.</summary>
	[Register ("android/widget/Toast", DoNotGenerateAcw = true)]
	public class Toast : Java.Lang.Object
	{
		readonly string text;

		Toast (string text)
		{
			this.text = text;
		}

		public static Toast MakeText (Context context, int resId, ToastLength duration) => new Toast (context.GetString (resId));
		public static Toast MakeText (Context context, string text, ToastLength duration) => new Toast (text);

		public void Show () => Host.ShowToast (text);
		/// <summary>
		/// Does nothing here, as a shown toast is only recorded, while Android hides the toast; the
		/// duration passed to MakeText is not kept either.
		/// </summary>
		public void Cancel () {}
	}
}

namespace Android.Widget
{
	/// <summary>A menu popped up over a view: the host shows its items as a dialog's list; a tap
	/// chooses one.</summary>
	[Register ("android/widget/PopupMenu", DoNotGenerateAcw = true)]
	public class PopupMenu : Java.Lang.Object
	{
		readonly Context context;

		public PopupMenu (Context context, View anchor)
		{
			this.context = context;
			MenuInflater = new MenuInflater (context);
		}

		public IMenu Menu { get; } = new Android.Views.Menu ();
		public MenuInflater MenuInflater { get; }
		public event EventHandler<MenuItemClickEventArgs> MenuItemClick;

		public void Show ()
		{
			var items = ((Android.Views.Menu) Menu).Items.Where (i => i.IsVisible).ToList ();
			new Android.App.AlertDialog.Builder (context)
				.SetItems (items.Select (i => i.TitleFormatted).ToArray (), (sender, e) => MenuItemClick?.Invoke (this, new MenuItemClickEventArgs (true, items [e.Which])))
				.Show ();
		}

		public class MenuItemClickEventArgs : EventArgs
		{
			public MenuItemClickEventArgs (bool handled, IMenuItem item)
			{
				Handled = handled;
				Item = item;
			}

			public bool Handled { get; set; }
			public IMenuItem Item { get; }
		}
	}

	/// <summary>A date; its text (yyyy-MM-dd) can be typed, as a person turns the wheels.</summary>
	[Register ("android/widget/DatePicker", DoNotGenerateAcw = true)]
	public class DatePicker : EditText
	{
		public DatePicker (Context context) : base (context) {}
		public DatePicker (Context context, IAttributeSet attrs) : base (context, attrs) {}

		DateTime Date => DateTime.TryParseExact (Text, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date) ? date : DateTime.Today;
		public int Year => Date.Year;
		/// <summary>Zero-based, as in Java.</summary>
		public int Month => Date.Month - 1;
		public int DayOfMonth => Date.Day;

		public void UpdateDate (int year, int month, int dayOfMonth) => Text = new DateTime (year, month + 1, dayOfMonth).ToString ("yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
	}

	/// <summary>A time of day; its text (HH:mm) can be typed, as a person turns the wheels.</summary>
	[Register ("android/widget/TimePicker", DoNotGenerateAcw = true)]
	public class TimePicker : EditText
	{
		public TimePicker (Context context) : base (context) {}
		public TimePicker (Context context, IAttributeSet attrs) : base (context, attrs) {}

		TimeSpan Time => TimeSpan.TryParseExact (Text, "hh\\:mm", System.Globalization.CultureInfo.InvariantCulture, out var time) ? time : TimeSpan.Zero;

		public int Hour {
			get => Time.Hours;
			set => Text = new TimeSpan (value, Minute, 0).ToString ("hh\\:mm");
		}

		public int Minute {
			get => Time.Minutes;
			set => Text = new TimeSpan (Hour, value, 0).ToString ("hh\\:mm");
		}
	}
}
