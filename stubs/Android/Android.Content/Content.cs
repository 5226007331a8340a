// Stand-in for the Android framework (Android.Content): Context and Intent, with only what the project calls.
using System;
using System.Collections.Generic;
using Android.Net;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content
{
	[Register ("android/content/Context", DoNotGenerateAcw = true)]
	public abstract class Context : Java.Lang.Object
	{
		public const string ConnectivityService = "connectivity";

		protected Context () {}
		protected Context (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public virtual Java.Lang.Object GetSystemService (string name)
		{
			return name == ConnectivityService ? new ConnectivityManager () : null;
		}
	}

	/// <summary>An intent; its extras live in its Java object, so a Java side (a stand-in app) sees them too.</summary>
	[Register ("android/content/Intent", DoNotGenerateAcw = true)]
	public class Intent : Java.Lang.Object
	{
		public Intent (string action)
		{
			Action = action;
		}

		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public string Action { get; }

		Dictionary<string, object> Extras {
			get {
				var java = Jvm.Get (Handle);
				return (Dictionary<string, object>) (java.State ??= new Dictionary<string, object> ());
			}
		}

		public Intent PutExtra (string name, string value) => Put (name, value);
		public Intent PutExtra (string name, int value) => Put (name, value);
		public Intent PutExtra (string name, bool value) => Put (name, value);

		public string GetStringExtra (string name) => Extras.TryGetValue (name, out var value) ? value as string : null;
		public int GetIntExtra (string name, int defaultValue) => Extras.TryGetValue (name, out var value) && value is int found ? found : defaultValue;
		public bool GetBooleanExtra (string name, bool defaultValue) => Extras.TryGetValue (name, out var value) && value is bool found ? found : defaultValue;

		Intent Put (string name, object value)
		{
			Extras [name] = value;
			return this;
		}
	}
}
