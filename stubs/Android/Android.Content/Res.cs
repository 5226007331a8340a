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
		public int GetInteger (int id) => Current.GetInteger (id);

		/// <summary>
		/// The metrics argument is ignored, unlike Android, which also applies the new display
		/// metrics.
		/// </summary>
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
		public Configuration () {}
		public Configuration (Configuration other)
		{
			Locale = other.Locale;
			Orientation = other.Orientation;
		}

		public Java.Util.Locale Locale { get; set; } = Java.Util.Locale.Default;
		/// <summary>The stand-in display's: it turns when an activity asks for another orientation.</summary>
		public Orientation Orientation {
			// Until it is set, this follows the display's shape, unlike Android, where a new
			// Configuration reports Undefined.
			get => orientation ?? (Android.Views.Display.Default.Width > Android.Views.Display.Default.Height ? Orientation.Landscape : Orientation.Portrait);
			set => orientation = value;
		}
		Orientation? orientation;
	}

	public enum Orientation
	{
		Undefined = 0,
		Portrait = 1,
		Landscape = 2,
	}

	[Register ("android/content/res/ColorStateList", DoNotGenerateAcw = true)]
	public class ColorStateList : Java.Lang.Object
	{
		public ColorStateList (int color)
		{
			DefaultColor = color;
		}

		public int DefaultColor { get; }
	}

	/// <summary>The app's assets, as its assembly carries them (Assets/...).</summary>
	[Register ("android/content/res/AssetManager", DoNotGenerateAcw = true)]
	public class AssetManager : Java.Lang.Object
	{
		internal static readonly AssetManager App = new AssetManager ();

		public System.IO.Stream Open (string fileName) => (AppResources.Current ?? throw new InvalidOperationException ("No app is running.")).Assembly.GetManifestResourceStream ("Assets/" + fileName)
			?? throw new Java.IO.FileNotFoundException (fileName);
	}
}
