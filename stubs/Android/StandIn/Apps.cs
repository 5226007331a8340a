// Stand-in for the Android framework: the other apps on the device. An app stand-in (a payment app)
// installs itself under its package name (for intents naming its component) and under the intent actions
// it handles; when an activity starts such an intent (Host.Launch), the app answers it and the activity
// gets the result back through OnActivityResult. An intent no app stand-in takes opens nothing here.
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Android.StandIn
{
	/// <summary>An app answering an intent started for a result.</summary>
	public delegate Instrumentation.ActivityResult App (Intent intent);

	public static class Apps
	{
		static readonly Dictionary<string, App> installed = new Dictionary<string, App> ();

		/// <summary>Installs <paramref name="app"/> for intents naming a component of the package, or for the action.</summary>
		public static void Install (string packageOrAction, App app)
		{
			lock (installed)
				installed [packageOrAction] = app;
		}

		internal static App Find (Intent intent)
		{
			lock (installed)
				return installed.TryGetValue (intent.Component?.PackageName ?? intent.Action ?? "", out var app) ? app : null;
		}
	}
}
