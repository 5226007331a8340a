// Stand-in for the Android framework (Android.Util): the log (written where the stand-in host says) and
// the types the project names.
using System;
using Android.Runtime;
using Android.StandIn;

namespace Android.Util
{
	public static class Log
	{
		public static int Debug (string tag, string msg) => Write ("D", tag, msg);
		public static int Info (string tag, string msg) => Write ("I", tag, msg);
		public static int Warn (string tag, string msg) => Write ("W", tag, msg);
		public static int Error (string tag, string msg) => Write ("E", tag, msg);

		static int Write (string priority, string tag, string msg)
		{
			lock (Host.Log)
				Host.Log.WriteLine (priority + "/" + tag + ": " + msg);
			// Returns the message's length; Android's Log returns the number of bytes written,
			// which counts the tag too.
			return msg?.Length ?? 0;
		}
	}

	[Register ("android/util/AttributeSet", "", "Android.Util.IAttributeSetInvoker")]
	public interface IAttributeSet : IJavaObject
	{
		int AttributeCount { get; }
		string GetAttributeValue (string namespaceUri, string name);
	}

	[Register ("android/util/DisplayMetrics", DoNotGenerateAcw = true)]
	public class DisplayMetrics : Java.Lang.Object
	{
		public float Density { get; set; } = 1;
	}
}
