// Stand-in for the Android framework (Android.App): the types the project names. No activity runs here yet.
using System;
using Android.Content;
using Android.Runtime;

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
