// Stand-in for the Android framework (Android.Provider): the secure settings the project reads. The
// device's Android id is made once, at random, and kept in the device's data folder.
using System;
using System.IO;
using Android.Content;
using Android.StandIn;

namespace Android.Provider
{
	public sealed class Telephony
	{
	}

	public sealed class Settings
	{
		public sealed class Secure
		{
			public const string AndroidId = "android_id";

			public static string GetString (ContentResolver resolver, string name)
			{
				if (name != AndroidId)
					return null;
				var path = Path.Combine (Host.DataDirectory ?? Path.GetTempPath (), "android_id");
				if (!System.IO.File.Exists (path))
					System.IO.File.WriteAllText (path, Guid.NewGuid ().ToString ("N").Substring (0, 16));
				return System.IO.File.ReadAllText (path).Trim ();
			}
		}
	}
}
