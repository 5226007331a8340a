// Stand-in for the Android framework (Android.Content.PM): the activity attribute's enums and the package
// manager, which answers for the running app from its AndroidManifest.xml (Android.StandIn.Device).
using System;
using Android.Runtime;
using Android.StandIn;

namespace Android.Content.PM
{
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

		public PackageInfo GetPackageInfo (string packageName, PackageInfoFlags flags)
		{
			var manifest = Device.Manifest;
			if (manifest == null || packageName != Device.PackageName)
				throw new Java.Lang.Exception ("NameNotFoundException: " + packageName);
			return new PackageInfo {
				PackageName = packageName,
				VersionCode = (int?) manifest.Attribute (Device.AndroidNs + "versionCode") ?? 1,
				VersionName = (string) manifest.Attribute (Device.AndroidNs + "versionName") ?? "1.0",
			};
		}
	}
}
