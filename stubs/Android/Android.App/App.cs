// Stand-in for the Android framework (Android.App): the types the project names. No activity runs here yet.
using System;
using Android.Content;
using Android.Runtime;
using Android.StandIn;

namespace Android.App
{
	public enum Result
	{
		Canceled = 0,
		Ok = -1,
		FirstUser = 1,
	}

	[Register ("android/app/Activity", DoNotGenerateAcw = true)]
	public class Activity : Context
	{
		/// <summary>Starts another app's activity for a result: the app stand-in installed for the intent's
		/// action answers (see Android.StandIn.Apps), and its answer comes back through OnActivityResult.</summary>
		public virtual void StartActivityForResult (Intent intent, int requestCode)
		{
			var result = Apps.Start (intent);
			OnActivityResult (requestCode, result.ResultCode, result.ResultData);
		}

		protected virtual void OnActivityResult (int requestCode, Result resultCode, Intent data) {}
	}

	[Register ("android/app/Application", DoNotGenerateAcw = true)]
	public class Application : Context
	{
		static Application current;

		/// <summary>The application's context: one per process.</summary>
		public static global::Android.Content.Context Context => current ??= new Application ();
	}

	[Register ("android/app/Instrumentation", DoNotGenerateAcw = true)]
	public class Instrumentation : Java.Lang.Object
	{
		/// <summary>What an activity started for a result hands back.</summary>
		[Register ("android/app/Instrumentation$ActivityResult", DoNotGenerateAcw = true)]
		public sealed class ActivityResult : Java.Lang.Object
		{
			public ActivityResult (Result resultCode, Intent resultData)
			{
				ResultCode = resultCode;
				ResultData = resultData;
			}

			public Result ResultCode { get; }
			public Intent ResultData { get; }
		}
	}
}
