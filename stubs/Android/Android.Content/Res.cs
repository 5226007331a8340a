// Stand-in for the Android framework (Android.Content.Res): the running app's resources
// (Android.StandIn.AppResources) and the configuration they are read under.
using System;
using Android.Graphics;
using Android.Runtime;
using Android.StandIn;
using Android.Util;

namespace Android.Content.Res
{
	[Register ("android/content/res/Resources", DoNotGenerateAcw = true)]
	public class Resources : Java.Lang.Object
	{
		internal static readonly Resources App = new Resources ();

		static AppResources Current => AppResources.Current ?? throw new InvalidOperationException ("No app is running.");

		public Configuration Configuration { get; private set; } = new Configuration ();
		public DisplayMetrics DisplayMetrics { get; } = new DisplayMetrics ();

		public string GetString (int id) => Current.GetString (id);
		public string [] GetStringArray (int id) => Current.GetStringArray (id);
		public int GetDimensionPixelSize (int id) => Current.GetDimensionPixelSize (id);
		public Color GetColor (int id) => new Color (Current.GetColor (id));

		public void UpdateConfiguration (Configuration config, DisplayMetrics metrics)
		{
			Configuration = config;
		}

		public class NotFoundException : Java.Lang.Exception
		{
			public NotFoundException (string name) : base (name) {}
		}
	}

	[Register ("android/content/res/Configuration", DoNotGenerateAcw = true)]
	public class Configuration : Java.Lang.Object
	{
		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
	}
}
