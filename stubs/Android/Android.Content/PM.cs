// Stand-in for the Android framework (Android.Content.PM): the activity attribute's enums and the package
// manager, answering for the running app from its AndroidManifest.xml.
using System;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content.PM
{
	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}

	public enum ScreenOrientation
	{
		Unspecified = -1,
		Landscape = 0,
		Portrait = 1,
		User = 2,
		Behind = 3,
		Sensor = 4,
		Nosensor = 5,
		SensorLandscape = 6,
		SensorPortrait = 7,
		ReverseLandscape = 8,
		ReversePortrait = 9,
		FullSensor = 10,
	}

	public enum LaunchMode
	{
		Multiple = 0,
		SingleTop = 1,
		SingleTask = 2,
		SingleInstance = 3,
	}

	[Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400,
	}

	[Flags]
	public enum PackageInfoFlags
	{
		None = 0,
	}

	[Register ("android/content/pm/PackageInfo", DoNotGenerateAcw = true)]
	public class PackageInfo : Java.Lang.Object
	{
		public string PackageName { get; internal set; }
		public int VersionCode { get; internal set; }
		public string VersionName { get; internal set; }
	}

	[Register ("android/content/pm/PackageManager", DoNotGenerateAcw = true)]
	public class PackageManager : Java.Lang.Object
	{
		internal static readonly PackageManager Instance = new PackageManager ();

		/// <summary>
		/// Only the running app's own package is found here, unlike Android, which answers for any
		/// installed package; the flags are not read.
		/// </summary>
		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			var resources = AppResources.Current;
			if (resources == null || packageName != resources.PackageName)
				throw new NameNotFoundException (packageName);
			var manifest = resources.Manifest;
			return new PackageInfo {
				PackageName = packageName,
				VersionCode = (int?) manifest?.Attribute (AppResources.AndroidNs + "versionCode") ?? 1,
				VersionName = (string) manifest?.Attribute (AppResources.AndroidNs + "versionName") ?? "1.0",
			};
		}

		public class NameNotFoundException : Java.Lang.Exception
		{
			public NameNotFoundException (string name) : base (name) {}
		}
	}
}
