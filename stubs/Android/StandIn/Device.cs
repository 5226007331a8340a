// Stand-in for the Android device's side of a running app, as far as the Live app's head (010) needs it
// until the activity host (Android.StandIn.Host) is there: the app's manifest and data folder, the
// activity attribute, and the context members that the head calls. The host that starts the app
// (Xamarin.Forms.Platform.Android's stand-in) sets them.
using System;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Android.Content;
using Android.Content.PM;
using Android.Runtime;

namespace Android.StandIn
{
	public static class Device
	{
		internal static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

		/// <summary>The app's private folder.</summary>
		public static string DataDirectory { get; set; }
		/// <summary>The running app's AndroidManifest.xml (embedded in its assembly under that name).</summary>
		public static XElement Manifest { get; private set; }
		public static string PackageName => (string) Manifest?.Attribute ("package");
		/// <summary>Whether the app finished its task (FinishAffinity).</summary>
		public static bool Finished { get; internal set; }

		/// <summary>Installs the app of this assembly: reads its manifest; gives its launcher activity.</summary>
		public static Type Install (Assembly app)
		{
			Finished = false;
			using (var stream = app.GetManifestResourceStream ("AndroidManifest.xml"))
				Manifest = stream == null ? null : XDocument.Load (stream).Root;
			return app.GetTypes ().First (type => type.GetCustomAttribute<Android.App.ActivityAttribute> ()?.MainLauncher == true);
		}
	}
}

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public bool MainLauncher { get; set; }
		public LaunchMode LaunchMode { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
	}

	public static class ActivityStandIn
	{
		/// <summary>Finishes the activity and every one below it in its task: here, the app.</summary>
		public static void FinishAffinity (this Activity activity) => Android.StandIn.Device.Finished = true;
	}
}

namespace Android.Content
{
	[Register ("android/content/ContentResolver", DoNotGenerateAcw = true)]
	public class ContentResolver : Java.Lang.Object
	{
		internal static readonly ContentResolver Instance = new ContentResolver ();
	}

	public static class ContextStandIn
	{
		extension (Context context)
		{
			public ContentResolver ContentResolver => ContentResolver.Instance;
			public PackageManager PackageManager => PackageManager.Instance;
			public string PackageName => Android.StandIn.Device.PackageName;
		}
	}
}

namespace Android.Util
{
	/// <summary>The log; the head imports the namespace and calls nothing of it.</summary>
	public static class Log
	{
	}
}
