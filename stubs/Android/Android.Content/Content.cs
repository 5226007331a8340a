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
		public Intent () {}

		public Intent (string action)
		{
			Action = action;
		}

		protected Intent (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		public string Action { get; }
		public ComponentName Component { get; private set; }

		public Intent SetClassName (string packageName, string className)
		{
			Component = new ComponentName (packageName, className);
			return this;
		}

		Dictionary<string, object> Extras {
			get {
				var java = Jvm.Get (Handle);
				return (Dictionary<string, object>) (java.State ??= new Dictionary<string, object> ());
			}
		}

		public Intent PutExtra (string name, string value) => Put (name, value);
		public Intent PutExtra (string name, int value) => Put (name, value);
		public Intent PutExtra (string name, bool value) => Put (name, value);
		public Intent PutExtra (string name, double value) => Put (name, value);

		public string GetStringExtra (string name) => Extras.TryGetValue (name, out var value) ? value as string : null;
		public int GetIntExtra (string name, int defaultValue) => Extras.TryGetValue (name, out var value) && value is int found ? found : defaultValue;
		public double GetDoubleExtra (string name, double defaultValue) => Extras.TryGetValue (name, out var value) && value is double found ? found : defaultValue;
		public bool GetBooleanExtra (string name, bool defaultValue) => Extras.TryGetValue (name, out var value) && value is bool found ? found : defaultValue;

		Intent Put (string name, object value)
		{
			Extras [name] = value;
			return this;
		}
	}

	[Register ("android/content/ComponentName", DoNotGenerateAcw = true)]
	public sealed class ComponentName : Java.Lang.Object
	{
		public ComponentName (string packageName, string className)
		{
			PackageName = packageName;
			ClassName = className;
		}

		public string PackageName { get; }
		public string ClassName { get; }
	}

	/// <summary>Thrown when no app handles an intent that an activity starts.</summary>
	[Register ("android/content/ActivityNotFoundException", DoNotGenerateAcw = true)]
	public class ActivityNotFoundException : Java.Lang.Exception
	{
		public ActivityNotFoundException (string message) : base (message) {}
	}
}
