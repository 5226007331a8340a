// Stand-in for the Android framework: the other apps on the device. An app stand-in (a payment app)
// installs itself under its package name (for intents naming its component) and under the intent actions
// it handles; Activity.StartActivityForResult hands it the intent and the activity gets back the result
// it answers. No app for the intent: the framework's ActivityNotFoundException.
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

		internal static Instrumentation.ActivityResult Start (Intent intent)
		{
			App app;
			lock (installed)
				installed.TryGetValue (intent.Component?.PackageName ?? intent.Action ?? "", out app);
			if (app == null)
				throw new ActivityNotFoundException ("No Activity found to handle Intent { act=" + intent.Action + " cmp=" + intent.Component?.PackageName + " }");
			return app (intent);
		}
	}
}
