// Stand-in for the Android framework (Android.Content): Context, Intent, dialogs' interfaces and shared
// preferences, with only what the project calls. A context's resources, package and preferences are the
// running app's (Android.StandIn.Host).
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Content.PM;
using Android.Content.Res;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";
		public const string ClipboardService = "clipboard";
		public const string NotificationService = "notification";
		public const string WifiService = "wifi";
		public const string PowerService = "power";
		public const string KeyguardService = "keyguard";

		protected Context () {}
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Each call except the clipboard's returns a new manager in this stub, where Android hands
		/// back one instance per context for each service name.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case ConnectivityService: return new ConnectivityManager ();
			case ClipboardService: return ClipboardManager.Instance;
			case NotificationService: return new Android.App.NotificationManager ();
			case WifiService: return new Android.Net.Wifi.WifiManager ();
			case PowerService: return new PowerManager ();
			case KeyguardService: return new KeyguardManager ();
			default: return null;
			}
		}

		public virtual Resources Resources => Resources.App;
		public virtual Context ApplicationContext => (Context) Host.Application ?? Application.Context;
		public virtual PackageManager PackageManager => PackageManager.Instance;
		public virtual string PackageName => AppResources.Current?.PackageName;
		public string GetString (int resId) => Resources.GetString (resId);
		public virtual void StartActivity (Intent intent) => Host.StartActivity (this, intent, -1);
		public virtual ComponentName StartService (Intent intent) => Host.StartService (intent);
		public virtual Intent RegisterReceiver (BroadcastReceiver receiver, IntentFilter filter) => Host.RegisterReceiver (this, receiver, filter);
		public virtual AssetManager Assets => AssetManager.App;
		/// <summary>The app's private files: a folder in its data folder.</summary>
		public virtual Java.IO.File FilesDir {
			get {
				var path = System.IO.Path.Combine (Host.DataDirectory ?? System.IO.Path.GetTempPath (), "files");
				System.IO.Directory.CreateDirectory (path);
				return new Java.IO.File (path);
			}
		}
		/// <summary>
		/// A missing file throws System.IO.FileNotFoundException here, while on Android the call
		/// throws Java.IO.FileNotFoundException.
		/// </summary>
		public System.IO.Stream OpenFileInput (string name) => System.IO.File.OpenRead (System.IO.Path.Combine (FilesDir.Path, name));
		public System.IO.Stream OpenFileOutput (string name, FileCreationMode mode) => System.IO.File.Create (System.IO.Path.Combine (FilesDir.Path, name));
		public virtual ContentResolver ContentResolver => ContentResolver.Instance;
		public virtual ISharedPreferences GetSharedPreferences (string name, FileCreationMode mode) => SharedPreferences.Get (name);

		/// <summary>Granted for the permissions that the app's manifest asks for, as the stand-in device's user allowed them.</summary>
		public Permission CheckSelfPermission (string permission)
		{
			var manifest = AppResources.Current?.Manifest;
			bool asked = manifest != null && manifest.Elements ("uses-permission").Any (e => (string) e.Attribute (AppResources.AndroidNs + "name") == permission);
			// Any permission the manifest lists counts as granted here, runtime ones included; on
			// Android those stay denied until the user allows them.
			return asked ? Permission.Granted : Permission.Denied;
		}
	}

	public enum FileCreationMode
	{
		Private = 0,
	}

	[Flags]
	public enum ActivityFlags
	{
		NewTask = 0x10000000,
		BroughtToFront = 0x00400000,
		LaunchedFromHistory = 0x00100000,
		ClearTop = 0x04000000,
		ReorderToFront = 0x00020000,
		GrantReadUriPermission = 0x00000001,
	}

	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName (string pkg, string cls)
		{
			PackageName = pkg;
			ClassName = cls;
		}

		public string PackageName { get; }
		public string ClassName { get; }
	}

	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();
	}

	/// <summary>An intent; its extras live in its Java object, so a Java side (a stand-in app) sees them too.</summary>
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionSend = "android.intent.action.SEND";
		public const string ExtraEmail = "android.intent.extra.EMAIL";
		public const string ExtraSubject = "android.intent.extra.SUBJECT";
		public const string ExtraText = "android.intent.extra.TEXT";

		public Intent () {}

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (Context packageContext, Type type)
		{
			ComponentType = type;
		}

		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public string Action { get; set; }
		public ActivityFlags Flags { get; set; }
		public Android.Net.Uri Data { get; private set; }
		public string Type { get; private set; }
		/// <summary>The activity class the intent names, if it names one of the app's.</summary>
		internal Type ComponentType { get; private set; }
		/// <summary>The activity of another app the intent names, if it names one.</summary>
		public ComponentName Component { get; private set; }

		Dictionary<string, object> ExtrasMap {
			get {
				var java = Jvm.Get (Handle);
				return (Dictionary<string, object>) (java.State ??= new Dictionary<string, object> ());
			}
		}

		/// <summary>
		/// The bundle shares the intent's map here, so a change made through it changes the
		/// intent's extras; Android's getExtras hands back a copy.
		/// </summary>
		public Bundle Extras => ExtrasMap.Count == 0 ? null : new Bundle (ExtrasMap);

		public Intent SetClass (Context packageContext, Type type)
		{
			ComponentType = type;
			return this;
		}

		public Intent SetClassName (string packageName, string className)
		{
			Component = new ComponentName (packageName, className);
			return this;
		}

		public Intent SetFlags (ActivityFlags flags)
		{
			Flags = flags;
			return this;
		}

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent SetDataAndType (Android.Net.Uri data, string type)
		{
			Data = data;
			Type = type;
			return this;
		}

		public Intent PutExtra (string name, string value) => Put (name, value);
		public Intent PutExtra (string name, int value) => Put (name, value);
		public Intent PutExtra (string name, long value) => Put (name, value);
		public Intent PutExtra (string name, bool value) => Put (name, value);
		public Intent PutExtra (string name, double value) => Put (name, value);

		public bool HasExtra (string name) => ExtrasMap.ContainsKey (name);
		public string GetStringExtra (string name) => ExtrasMap.TryGetValue (name, out var value) ? value as string : null;
		public int GetIntExtra (string name, int defaultValue) => ExtrasMap.TryGetValue (name, out var value) && value is int found ? found : defaultValue;
		public long GetLongExtra (string name, long defaultValue) => ExtrasMap.TryGetValue (name, out var value) && value is long found ? found : defaultValue;
		public double GetDoubleExtra (string name, double defaultValue) => ExtrasMap.TryGetValue (name, out var value) && value is double found ? found : defaultValue;
		public bool GetBooleanExtra (string name, bool defaultValue) => ExtrasMap.TryGetValue (name, out var value) && value is bool found ? found : defaultValue;

		Intent Put (string name, object value)
		{
			ExtrasMap [name] = value;
			return this;
		}
	}

	/// <summary>Receives the broadcasts its filter names, as the host sends them.</summary>
	[Register ("android/content/BroadcastReceiver", DoNotGenerateAcw = true)]
	public abstract class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver () {}
		protected BroadcastReceiver (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public abstract void OnReceive (Context context, Intent intent);
	}

	[Register ("android/content/IntentFilter", DoNotGenerateAcw = true)]
	public class IntentFilter : Java.Lang.Object
	{
		internal readonly List<string> Actions = new List<string> ();

		public IntentFilter () {}
		public IntentFilter (string action) => AddAction (action);

		public void AddAction (string action) => Actions.Add (action);
	}

	[Register ("android/content/DialogInterface", "", "Android.Content.IDialogInterfaceInvoker")]
	public interface IDialogInterface : IJavaObject
	{
		void Cancel ();
		void Dismiss ();
	}

	[Register ("android/content/DialogInterface$OnClickListener", "", "Android.Content.IDialogInterfaceOnClickListenerInvoker")]
	public interface IDialogInterfaceOnClickListener : IJavaObject
	{
		void OnClick (IDialogInterface dialog, int which);
	}

	[Register ("android/content/DialogInterface$OnCancelListener", "", "Android.Content.IDialogInterfaceOnCancelListenerInvoker")]
	public interface IDialogInterfaceOnCancelListener : IJavaObject
	{
		void OnCancel (IDialogInterface dialog);
	}

	public class DialogClickEventArgs : EventArgs
	{
		public DialogClickEventArgs (int which)
		{
			Which = which;
		}

		public int Which { get; }
	}

	[Register ("android/content/SharedPreferences", "", "Android.Content.ISharedPreferencesInvoker")]
	public interface ISharedPreferences : IJavaObject
	{
		IDictionary<string, object> All { get; }
		bool Contains (string key);
		bool GetBoolean (string key, bool defValue);
		float GetFloat (string key, float defValue);
		int GetInt (string key, int defValue);
		long GetLong (string key, long defValue);
		string GetString (string key, string defValue);
		ISharedPreferencesEditor Edit ();
		void RegisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
		void UnregisterOnSharedPreferenceChangeListener (ISharedPreferencesOnSharedPreferenceChangeListener listener);
	}

	[Register ("android/content/SharedPreferences$Editor", "", "Android.Content.ISharedPreferencesEditorInvoker")]
	public interface ISharedPreferencesEditor : IJavaObject
	{
		ISharedPreferencesEditor PutBoolean (string key, bool value);
		ISharedPreferencesEditor PutFloat (string key, float value);
		ISharedPreferencesEditor PutInt (string key, int value);
		ISharedPreferencesEditor PutLong (string key, long value);
		ISharedPreferencesEditor PutString (string key, string value);
		ISharedPreferencesEditor Remove (string key);
		bool Commit ();
		void Apply ();
	}

	[Register ("android/content/SharedPreferences$OnSharedPreferenceChangeListener", "", "Android.Content.ISharedPreferencesOnSharedPreferenceChangeListenerInvoker")]
	public interface ISharedPreferencesOnSharedPreferenceChangeListener : IJavaObject
	{
		void OnSharedPreferenceChanged (ISharedPreferences sharedPreferences, string key);
	}
}
