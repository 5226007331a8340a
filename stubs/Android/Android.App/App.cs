// Stand-in for the Android framework (Android.App): activities, the application and dialogs, run by the
// stand-in host (Android.StandIn.Host), which drives their lifecycle and records what they show.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.StandIn;
using Android.Views;
using Android.Widget;

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
		FirstUser = 1,
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public string Theme { get; set; }
		public string Icon { get; set; }
		public bool NoHistory { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ApplicationAttribute : Attribute
	{
		public bool Debuggable { get; set; }
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Context
	{
		LayoutInflater layoutInflater;
		FragmentManager fragmentManager;
		Menu optionsMenu;
		bool optionsMenuCreated;

		public Activity () {}
		protected Activity (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual Intent Intent { get; set; }
		public bool IsFinishing { get; internal set; }
		/// <summary>The activity that started this one for a result, if one did.</summary>
		public ComponentName CallingActivity => Caller != null && RequestCode >= 0 ? new ComponentName (Caller.PackageName, Caller.GetType ().FullName) : null;
		public virtual LayoutInflater LayoutInflater => layoutInflater ??= new LayoutInflater (this);
		public virtual MenuInflater MenuInflater => new MenuInflater (this);
		public FragmentManager FragmentManager => fragmentManager ??= new FragmentManager (this);

		internal Activity Caller;
		internal int RequestCode = -1;
		internal Result ResultCode = Result.Canceled;
		internal Intent ResultData;
		internal bool Started, Resumed;
		internal View ContentView;
		internal bool NoHistory => GetType ().GetCustomAttribute<ActivityAttribute> (false)?.NoHistory == true;

		public virtual void SetContentView (int layoutResID) => SetContentView (LayoutInflater.Inflate (layoutResID, null, false));

		public virtual void SetContentView (View view)
		{
			ContentView = view;
		}

		public virtual View FindViewById (int id) => ContentView?.FindViewById (id);
		public T FindViewById<T> (int id) where T : View => (T) FindViewById (id);

		public bool RequestWindowFeature (WindowFeatures featureId) => true;
		public Window Window { get; } = new Window ();
		public IWindowManager WindowManager => Android.Views.WindowManager.Default;
		/// <summary>The orientation the activity asks for; the stand-in display turns to it.</summary>
		public virtual ScreenOrientation RequestedOrientation {
			get => requestedOrientation;
			set {
				requestedOrientation = value;
				Display.Default.Turn (value);
			}
		}
		ScreenOrientation requestedOrientation = ScreenOrientation.Unspecified;
		/// <summary>
		/// Always false in this stub; Android returns true once the user has denied the permission
		/// without asking not to be asked again.
		/// </summary>
		public bool ShouldShowRequestPermissionRationale (string permission) => false;
		/// <summary>
		/// Empty here, so no transition is played; Android uses the two animations for the next
		/// activity switch.
		/// </summary>
		public void OverridePendingTransition (int enterAnim, int exitAnim) {}
		public virtual void Finish () => Host.Finish (this);

		/// <summary>Finishes this activity and every one below it in its task.</summary>
		public void FinishAffinity ()
		{
			// Finishes every activity the host lists, whatever its task or affinity; Android
			// finishes only this one and those directly below it in the current task that share
			// its affinity.
			foreach (var activity in Host.Activities)
				activity.Finish ();
		}
		public void SetResult (Result resultCode) => SetResult (resultCode, null);

		public void SetResult (Result resultCode, Intent data)
		{
			ResultCode = resultCode;
			ResultData = data;
		}

		public virtual void StartActivityForResult (Intent intent, int requestCode) => Host.StartActivity (this, intent, requestCode);
		public override void StartActivity (Intent intent) => Host.StartActivity (this, intent, -1);
		public void RunOnUiThread (Action action) => Host.RunOnUiThread (action);

		/// <summary>The stand-in device grants the permissions that the app's manifest asks for.</summary>
		public void RequestPermissions (string [] permissions, int requestCode)
		{
			// No prompt is shown. Each result is what CheckSelfPermission gives at once, and the
			// callback is only posted, much as Android delivers it after the user answers.
			var results = permissions.Select (CheckSelfPermission).ToArray ();
			Host.Post (() => OnRequestPermissionsResult (requestCode, permissions, results));
		}

		protected virtual void OnCreate (Bundle savedInstanceState) {}
		protected virtual void OnPostCreate (Bundle savedInstanceState) {}
		protected virtual void OnStart () {}
		protected virtual void OnRestart () {}
		protected virtual void OnResume () {}
		protected virtual void OnPause () {}
		protected virtual void OnStop () {}
		protected virtual void OnDestroy () {}
		protected virtual void OnSaveInstanceState (Bundle outState) {}
		protected virtual void OnNewIntent (Intent intent) {}
		protected virtual void OnActivityResult (int requestCode, [GeneratedEnum] Result resultCode, Intent data) {}
		public virtual void OnBackPressed () => Finish ();
		public virtual bool OnCreateOptionsMenu (IMenu menu) => true;
		public virtual bool OnOptionsItemSelected (IMenuItem item) => false;
		public virtual void OnConfigurationChanged (Configuration newConfig) {}
		public virtual void OnRequestPermissionsResult (int requestCode, string [] permissions, [GeneratedEnum] Permission [] grantResults) {}

		// What the host calls, in the order Android does.
		internal void HostCreate () => OnCreate (null);
		/// <summary>
		/// Both create calls pass null, so savedInstanceState is always null in this stub, where
		/// Android would hand back the state saved before a recreation.
		/// </summary>
		internal void HostPostCreate () => OnPostCreate (null);
		internal void HostStart () { OnStart (); Started = true; }
		internal void HostRestart () { OnRestart (); HostStart (); }
		internal void HostResume () { OnResume (); Resumed = true; }
		internal void HostPause () { OnPause (); Resumed = false; }
		internal void HostStop () { OnStop (); Started = false; }
		internal void HostDestroy () => OnDestroy ();
		internal void HostNewIntent (Intent intent) => OnNewIntent (intent);
		internal void HostActivityResult (int requestCode, Result resultCode, Intent data) => OnActivityResult (requestCode, resultCode, data);

		/// <summary>The options menu, made once as the action bar makes it; null if the activity shows none.</summary>
		internal Menu HostOptionsMenu ()
		{
			if (!optionsMenuCreated) {
				optionsMenuCreated = true;
				var menu = new Menu ();
				if (OnCreateOptionsMenu (menu))
					optionsMenu = menu;
			}
			return optionsMenu;
		}
	}

	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Context
	{
		static Application current;

		public Application () {}
		protected Application (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>The application's context: one per process.</summary>
		public static global::Android.Content.Context Context => current ??= new Application ();

		internal static Application Current { set => current = value; }

		public virtual void OnCreate () {}
	}

	[Register ("android/app/Instrumentation", DoNotGenerateAcw = true)]
	public class Instrumentation : Java.Lang.Object
	{
		/// <summary>What an activity started for a result hands back.</summary>
		[Register ("android/app/Instrumentation$ActivityResult", DoNotGenerateAcw = true)]
		public sealed class ActivityResult : Java.Lang.Object
		{
			public ActivityResult (Result resultCode, Intent resultData)
			{
				ResultCode = resultCode;
				ResultData = resultData;
			}

			public Result ResultCode { get; }
			public Intent ResultData { get; }
		}
	}

	/// <summary>A window over an activity. The host lists it while it shows; Back cancels it if it is cancelable.</summary>
	[Register ("android/app/Dialog", DoNotGenerateAcw = true)]
	public class Dialog : Java.Lang.Object, IDialogInterface
	{
		readonly LinearLayout frame;
		View content;
		TextView title;

		public Dialog (Context context)
		{
			Context = context;
			frame = new LinearLayout (context);
		}

		public Context Context { get; }
		public Window Window { get; } = new Window ();
		public bool IsShowing { get; private set; }
		internal bool Cancelable = true;
		internal Activity Owner => Context as Activity;

		public event EventHandler CancelEvent;
		public event EventHandler DismissEvent;
		internal IDialogInterfaceOnCancelListener CancelListener;

		public void SetCancelable (bool flag) => Cancelable = flag;

		public virtual void SetTitle (string text)
		{
			title ??= new TextView (Context) { Id = Android.Resource.Id.Title };
			title.Text = text;
		}

		public void SetContentView (View view) => content = view;
		public View FindViewById (int id) => HostContent ().FindViewById (id);

		public virtual void Show ()
		{
			IsShowing = true;
			Host.ShowDialog (this);
		}

		public void Hide ()
		{
			IsShowing = false;
			Host.HideDialog (this);
		}

		public void Dismiss ()
		{
			if (!IsShowing)
				return;
			Hide ();
			DismissEvent?.Invoke (this, EventArgs.Empty);
		}

		public void Cancel ()
		{
			if (!IsShowing)
				return;
			CancelEvent?.Invoke (this, EventArgs.Empty);
			CancelListener?.OnCancel (this);
			Dismiss ();
		}

		internal void HostBack ()
		{
			if (Cancelable)
				Cancel ();
		}

		/// <summary>The dialog's views: its title, then its content.</summary>
		internal virtual View HostContent ()
		{
			frame.RemoveAllViews ();
			if (title != null)
				frame.AddView (title);
			if (content != null)
				frame.AddView (content);
			return frame;
		}
	}

	[Register ("android/app/AlertDialog", DoNotGenerateAcw = true)]
	public class AlertDialog : Dialog
	{
		internal TextView MessageView;
		internal View CustomView;
		internal ListView ItemsView;
		internal readonly Button [] Buttons = new Button [3];

		protected internal AlertDialog (Context context) : base (context) {}

		public void SetMessage (string message)
		{
			MessageView ??= new TextView (Context) { Id = Android.Resource.Id.Message };
			MessageView.Text = message;
		}

		internal void SetButton (int which, string text, EventHandler<DialogClickEventArgs> handler)
		{
			int index = -which - 1;
			var button = Buttons [index] = new Button (Context) { Id = Android.Resource.Id.Button1 + index, Text = text };
			button.Click += (sender, e) => {
				handler?.Invoke (this, new DialogClickEventArgs (which));
				Dismiss ();
			};
		}

		internal override View HostContent ()
		{
			var views = new LinearLayout (Context);
			foreach (var view in new View [] { MessageView, CustomView, ItemsView }.Concat (Buttons))
				if (view != null) {
					(view.Parent as ViewGroup)?.RemoveView (view);
					views.AddView (view);
				}
			SetContentView (views);
			return base.HostContent ();
		}

		[Register ("android/app/AlertDialog$Builder", DoNotGenerateAcw = true)]
		public class Builder : Java.Lang.Object
		{
			readonly AlertDialog dialog;

			public Builder (Context context)
			{
				dialog = new AlertDialog (context);
			}

			Context Context => dialog.Context;

			public Builder SetTitle (string title) { dialog.SetTitle (title); return this; }
			public Builder SetTitle (int titleId) => SetTitle (Context.GetString (titleId));
			public Builder SetMessage (string message) { dialog.SetMessage (message); return this; }
			public Builder SetMessage (int messageId) => SetMessage (Context.GetString (messageId));
			public Builder SetCancelable (bool cancelable) { dialog.SetCancelable (cancelable); return this; }
			public Builder SetView (View view) { dialog.CustomView = view; return this; }
			public Builder SetPositiveButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton (DialogButtonPositive, text, handler); return this; }
			public Builder SetPositiveButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetPositiveButton (Context.GetString (textId), handler);
			public Builder SetNegativeButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton (DialogButtonNegative, text, handler); return this; }
			public Builder SetNegativeButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNegativeButton (Context.GetString (textId), handler);
			public Builder SetNeutralButton (string text, EventHandler<DialogClickEventArgs> handler) { dialog.SetButton (DialogButtonNeutral, text, handler); return this; }
			public Builder SetNeutralButton (int textId, EventHandler<DialogClickEventArgs> handler) => SetNeutralButton (Context.GetString (textId), handler);
			public Builder SetOnCancelListener (IDialogInterfaceOnCancelListener listener) { dialog.CancelListener = listener; return this; }

			/// <summary>A list of choices; a tap calls the handler with the item's position (and, unlike
			/// SetItems, leaves the dialog open).</summary>
			public Builder SetSingleChoiceItems (string [] items, int checkedItem, EventHandler<DialogClickEventArgs> handler) => Items (items, handler, false);
			public Builder SetItems (string [] items, EventHandler<DialogClickEventArgs> handler) => Items (items, handler, true);

			/// <summary>
			/// checkedItem from SetSingleChoiceItems never reaches this method, so no row starts
			/// checked, unlike Android, which marks that position.
			/// </summary>
			Builder Items (string [] items, EventHandler<DialogClickEventArgs> handler, bool dismiss)
			{
				var list = dialog.ItemsView = new ListView (Context) { Id = Android.Resource.Id.List };
				list.Adapter = new TextAdapter (Context, items);
				list.ItemClick += (sender, e) => {
					handler?.Invoke (dialog, new DialogClickEventArgs (e.Position));
					if (dismiss)
						dialog.Dismiss ();
				};
				return this;
			}

			/// <summary>
			/// Returns the one dialog made in the builder's constructor, so a second Create or Show
			/// gives the same dialog; Android's builder makes a new AlertDialog on each call.
			/// </summary>
			public AlertDialog Create () => dialog;

			public AlertDialog Show ()
			{
				dialog.Show ();
				return dialog;
			}
		}

		const int DialogButtonPositive = -1, DialogButtonNegative = -2, DialogButtonNeutral = -3;

		/// <summary>The rows of a dialog's list: one text each.</summary>
		sealed class TextAdapter : BaseAdapter
		{
			readonly Context context;
			readonly string [] items;

			public TextAdapter (Context context, string [] items)
			{
				this.context = context;
				this.items = items;
			}

			public override int Count => items.Length;
			public override Java.Lang.Object GetItem (int position) => items [position];
			public override long GetItemId (int position) => position;

			public override View GetView (int position, View convertView, ViewGroup parent)
			{
				var text = convertView as TextView ?? new TextView (context) { Id = Android.Resource.Id.Text1 };
				text.Text = items [position];
				return text;
			}
		}
	}

	[Register ("android/app/ProgressDialog", DoNotGenerateAcw = true)]
	public class ProgressDialog : AlertDialog
	{
		public ProgressDialog (Context context) : base (context) {}

		public bool Indeterminate { get; set; }
	}

	[Register ("android/app/FragmentManager", DoNotGenerateAcw = true)]
	public class FragmentManager : HostedFragmentManager
	{
		internal FragmentManager (Activity activity) : base (activity) {}

		public Fragment FindFragmentByTag (string tag) => Find (tag) as Fragment;
	}

	[Register ("android/app/Fragment", DoNotGenerateAcw = true)]
	public class Fragment : HostedFragment
	{
		public FragmentManager FragmentManager => Manager as FragmentManager;
	}

	public enum DialogFragmentStyle
	{
		Normal = 0,
		NoTitle = 1,
	}

	[Register ("android/app/DialogFragment", DoNotGenerateAcw = true)]
	public class DialogFragment : HostedDialogFragment
	{
		public FragmentManager FragmentManager => Manager as FragmentManager;
		/// <summary>
		/// The theme argument is ignored and only NoTitle has an effect; Android also applies the
		/// theme to the dialog.
		/// </summary>
		public void SetStyle (DialogFragmentStyle style, int theme) => HostSetStyle (style == DialogFragmentStyle.NoTitle);
		public void Show (FragmentManager manager, string tag) => HostShow (manager, tag);
	}
}

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Exported { get; set; }
		public string Name { get; set; }
	}

	/// <summary>A service of the app: the host creates it when it is started (Context.StartService).</summary>
	[Register ("android/app/Service", DoNotGenerateAcw = true)]
	public abstract class Service : Context
	{
		protected Service () {}
		protected Service (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual void OnCreate () {}
		public virtual void OnDestroy () {}
		internal virtual void HostStart (Intent intent) {}
	}

	/// <summary>Handles each intent it is started with, one at a time, on its worker thread.</summary>
	[Register ("android/app/IntentService", DoNotGenerateAcw = true)]
	public abstract class IntentService : Service
	{
		readonly object worker = new object ();

		protected IntentService () {}
		/// <summary>
		/// The name is discarded; Android uses it to name the worker thread.
		/// </summary>
		protected IntentService (string name) {}
		protected IntentService (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		protected abstract void OnHandleIntent (Intent intent);

		/// <summary>
		/// Each intent gets its own thread-pool task, and the lock only stops handlers from
		/// overlapping, so intents started close together may be handled out of order; Android
		/// queues them on one worker thread in arrival order.
		/// </summary>
		internal override void HostStart (Intent intent) => System.Threading.Tasks.Task.Run (() => {
			lock (worker)
				OnHandleIntent (intent);
		});
	}

	[Register ("android/app/KeyguardManager", DoNotGenerateAcw = true)]
	public class KeyguardManager : Java.Lang.Object
	{
	}

	public enum NotificationImportance
	{
		Default = 3,
		High = 4,
	}

	[Register ("android/app/NotificationChannel", DoNotGenerateAcw = true)]
	public class NotificationChannel : Java.Lang.Object
	{
		public NotificationChannel (string id, string name, NotificationImportance importance)
		{
			Id = id;
			Name = name;
			Importance = importance;
		}

		public string Id { get; }
		public string Name { get; }
		public NotificationImportance Importance { get; set; }
		public string Description { get; set; }
	}

	/// <summary>A notification as its builder made it; the host lists it until it is cancelled.</summary>
	[Register ("android/app/Notification", DoNotGenerateAcw = true)]
	public class Notification : Java.Lang.Object
	{
		public string Title { get; internal set; }
		public string Text { get; internal set; }
		public PendingIntent ContentIntent { get; internal set; }
		public PendingIntent DeleteIntent { get; internal set; }
		internal bool AutoCancel;
	}

	[Register ("android/app/NotificationManager", DoNotGenerateAcw = true)]
	public class NotificationManager : Java.Lang.Object
	{
		static readonly Dictionary<string, NotificationChannel> channels = new Dictionary<string, NotificationChannel> ();

		public NotificationChannel GetNotificationChannel (string channelId)
		{
			lock (channels)
				return channels.TryGetValue (channelId, out var channel) ? channel : null;
		}

		public void CreateNotificationChannel (NotificationChannel channel)
		{
			// A channel whose id already exists is replaced whole, importance included; Android
			// updates only the name and description of an existing channel and does not let the
			// app raise its importance.
			lock (channels)
				channels [channel.Id] = channel;
		}

		public void Notify (int id, Notification notification) => Host.Notify (id, notification);
		public void Cancel (int id) => Host.CancelNotification (id);
	}

	[Flags]
	public enum PendingIntentFlags
	{
		UpdateCurrent = 0x08000000,
		Immutable = 0x04000000,
	}

	/// <summary>An intent to be sent later on the app's behalf (here: a service to start).</summary>
	[Register ("android/app/PendingIntent", DoNotGenerateAcw = true)]
	public sealed class PendingIntent : Java.Lang.Object
	{
		readonly Context context;

		PendingIntent (Context context, Intent intent)
		{
			this.context = context;
			Intent = intent;
		}

		internal Intent Intent { get; }

		/// <summary>
		/// requestCode and flags are ignored and each call makes a new PendingIntent; Android
		/// returns the existing one for a matching intent and request code, and UpdateCurrent
		/// replaces its extras.
		/// </summary>
		public static PendingIntent GetService (Context context, int requestCode, Intent intent, PendingIntentFlags flags) => new PendingIntent (context, intent);

		public void Send () => context.StartService (Intent);
	}

	/// <summary>A date picker: its field holds the date (yyyy-MM-dd); OK hands it to the listener.</summary>
	[Register ("android/app/DatePickerDialog", DoNotGenerateAcw = true)]
	public class DatePickerDialog : AlertDialog
	{
		public DatePickerDialog (Context context, IOnDateSetListener listener, int year, int month, int dayOfMonth) : base (context)
		{
			var picker = new DatePicker (context);
			picker.UpdateDate (year, month, dayOfMonth);
			CustomView = picker;
			SetButton (-1, context.GetString (Android.Resource.String.Ok), (sender, e) => listener?.OnDateSet (picker, picker.Year, picker.Month, picker.DayOfMonth));
			SetButton (-2, context.GetString (Android.Resource.String.Cancel), null);
		}

		[Register ("android/app/DatePickerDialog$OnDateSetListener", "", "Android.App.DatePickerDialog/IOnDateSetListenerInvoker")]
		public interface IOnDateSetListener : IJavaObject
		{
			void OnDateSet (DatePicker view, int year, int month, int dayOfMonth);
		}
	}

	/// <summary>A time picker: its field holds the time (HH:mm); OK hands it to the listener.</summary>
	[Register ("android/app/TimePickerDialog", DoNotGenerateAcw = true)]
	public class TimePickerDialog : AlertDialog
	{
		/// <summary>
		/// is24HourView is ignored here; Android uses it to choose a 12-hour or 24-hour clock.
		/// </summary>
		public TimePickerDialog (Context context, IOnTimeSetListener listener, int hourOfDay, int minute, bool is24HourView) : base (context)
		{
			var picker = new TimePicker (context);
			picker.Hour = hourOfDay;
			picker.Minute = minute;
			CustomView = picker;
			SetButton (-1, context.GetString (Android.Resource.String.Ok), (sender, e) => listener?.OnTimeSet (picker, picker.Hour, picker.Minute));
			SetButton (-2, context.GetString (Android.Resource.String.Cancel), null);
		}

		[Register ("android/app/TimePickerDialog$OnTimeSetListener", "", "Android.App.TimePickerDialog/IOnTimeSetListenerInvoker")]
		public interface IOnTimeSetListener : IJavaObject
		{
			void OnTimeSet (TimePicker view, int hourOfDay, int minute);
		}
	}
}
