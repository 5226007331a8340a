// Stand-in for the Android framework: the other apps on the device. An app stand-in (a payment app)
// installs itself for the intent actions it handles; Activity.StartActivityForResult hands it the intent
// and the activity gets back the result it answers. No app installed for the action: the framework's
// ActivityNotFoundException.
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

		public static void Install (string action, App app)
		{
			lock (installed)
				installed [action] = app;
		}

		internal static Instrumentation.ActivityResult Start (Intent intent)
		{
			App app;
			lock (installed)
				installed.TryGetValue (intent.Action ?? "", out app);
			if (app == null)
				throw new ActivityNotFoundException ("No Activity found to handle Intent { act=" + intent.Action + " }");
			return app (intent);
		}
	}
}
