// Stand-in for the Android framework (Android.Media): the device's default sounds, named by URI.
using Android.Content;
using Android.Runtime;

namespace Android.Media
{
	public enum RingtoneType
	{
		Ringtone = 1,
		Notification = 2,
		Alarm = 4,
	}

	[Register ("android/media/RingtoneManager", DoNotGenerateAcw = true)]
	public class RingtoneManager : Java.Lang.Object
	{
		public static Android.Net.Uri GetActualDefaultRingtoneUri (Context context, RingtoneType type) => Android.Net.Uri.Parse ("content://settings/system/" + type.ToString ().ToLowerInvariant () + "_sound");
	}
}
