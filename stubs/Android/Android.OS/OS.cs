// Stand-in for the Android framework (Android.OS): Build, Bundle, the main thread's Handler/Looper (the
// stand-in host's queue), AsyncTask, StrictMode and the external storage folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Android.Runtime;
using Android.StandIn;

namespace Android.OS
{
	/// <summary>The device's make and model. Here no device runs: "unknown" unless the host or a test sets them.</summary>
	public static class Build
	{
		public static string Manufacturer { get; set; } = "unknown";
		public static string Model { get; set; } = "unknown";

		public static class VERSION
		{
			/// <summary>The stand-in device's API level: Android 13 unless a host sets another.</summary>
			public static BuildVersionCodes SdkInt { get; set; } = BuildVersionCodes.Tiramisu;
		}
	}

	public enum BuildVersionCodes
	{
		M = 23,
		O = 26,
		P = 28,
		S = 31,
		Tiramisu = 33,
	}

	[Flags]
	public enum WakeLockFlags
	{
		Partial = 1,
	}

	/// <summary>Wake locks are held and released; nothing sleeps here.</summary>
	[Register ("android/os/PowerManager", DoNotGenerateAcw = true)]
	public sealed class PowerManager : Java.Lang.Object
	{
		public WakeLock NewWakeLock (WakeLockFlags levelAndFlags, string tag) => new WakeLock ();

		[Register ("android/os/PowerManager$WakeLock", DoNotGenerateAcw = true)]
		public sealed class WakeLock : Java.Lang.Object
		{
			public bool IsHeld { get; private set; }
			public void Acquire () => IsHeld = true;
			public void Release () => IsHeld = false;
		}
	}

	[Register ("android/os/Looper", DoNotGenerateAcw = true)]
	public sealed class Looper : Java.Lang.Object
	{
		public static Looper MainLooper { get; } = new Looper ();
	}

	/// <summary>Posts work to the main thread (the only looper here).</summary>
	[Register ("android/os/Handler", DoNotGenerateAcw = true)]
	public class Handler : Java.Lang.Object
	{
		public Handler () {}
		public Handler (Looper looper) {}

		public bool Post (Action action)
		{
			Host.Post (action);
			return true;
		}

		public bool PostDelayed (Action action, long delayMillis)
		{
			Host.Post (action, delayMillis);
			return true;
		}
	}

	[Register ("android/os/AsyncTask", DoNotGenerateAcw = true)]
	public abstract class AsyncTask : Java.Lang.Object
	{
		public static void Execute (Action action) => Task.Run (action);
	}

	[Register ("android/os/StrictMode", DoNotGenerateAcw = true)]
	public sealed class StrictMode : Java.Lang.Object
	{
		public static void SetVmPolicy (VmPolicy policy) {}

		[Register ("android/os/StrictMode$VmPolicy", DoNotGenerateAcw = true)]
		public sealed class VmPolicy : Java.Lang.Object
		{
			[Register ("android/os/StrictMode$VmPolicy$Builder", DoNotGenerateAcw = true)]
			public sealed class Builder : Java.Lang.Object
			{
				public VmPolicy Build () => new VmPolicy ();
			}
		}
	}

	[Register ("android/os/Environment", DoNotGenerateAcw = true)]
	public class Environment : Java.Lang.Object
	{
		/// <summary>The device's shared storage: a folder in the app's data folder.</summary>
		public static Java.IO.File ExternalStorageDirectory {
			get {
				var path = Path.Combine (Host.DataDirectory ?? Path.GetTempPath (), "sdcard");
				Directory.CreateDirectory (path);
				return new Java.IO.File (path);
			}
		}
	}

	/// <summary>Keys and values, kept in its Java object as an Intent's extras are.</summary>
	[Register ("android/os/Bundle", DoNotGenerateAcw = true)]
	public sealed class Bundle : Java.Lang.Object
	{
		public Bundle () : this (new Dictionary<string, object> ()) {}

		internal Bundle (Dictionary<string, object> map)
		{
			Jvm.Get (Handle).State = map;
		}

		internal Bundle (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		Dictionary<string, object> Map => (Dictionary<string, object>) (Jvm.Get (Handle).State ??= new Dictionary<string, object> ());

		public void PutString (string key, string value) => Map [key] = value;
		public string GetString (string key) => Map.TryGetValue (key, out var value) ? value as string : null;
		public bool ContainsKey (string key) => Map.ContainsKey (key);
		public ICollection<string> KeySet () => Map.Keys;
	}

	[Register ("android/os/Parcel", DoNotGenerateAcw = true)]
	public sealed class Parcel : Java.Lang.Object
	{
		internal Parcel (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}

	[Register ("android/os/IBinder", "", "Android.OS.IBinderInvoker")]
	public interface IBinder : IJavaObject
	{
	}

	[Register ("android/os/IInterface", "", "Android.OS.IInterfaceInvoker")]
	public interface IInterface : IJavaObject
	{
		IBinder AsBinder ();
	}

	[Register ("android/os/Binder", DoNotGenerateAcw = true)]
	public class Binder : Java.Lang.Object, IBinder
	{
		protected Binder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
	}
}
