using System;
using System.IO;
using Android.App;
using Android.Content;
using Android.StandIn;
using PL.Telbenex.Smartsdk;
using PL.Telbenex.Smartsdk.Data;

namespace Payments.Tests
{
	/// <summary>The app's screen on the Android stand-in's host (started once): what an activity started
	/// from it hands back goes to <see cref="Answered"/>, on the host's main thread.</summary>
	public class Screen : Activity, IOnPOSInfoListener
	{
		static readonly Lazy<Screen> started = new Lazy<Screen> (() => {
			Host.Start (typeof (Application), typeof (Screen), Path.Combine (Path.GetTempPath (), "payments-tests-" + Environment.ProcessId));
			return (Screen) Host.Top;
		});

		public static Screen Current => started.Value;

		public Action<int, Result, Intent> Answered;
		public POSInfo Info;

		protected override void OnActivityResult (int requestCode, Result resultCode, Intent data) => Answered?.Invoke (requestCode, resultCode, data);
		public void OnReceive (POSInfo info) => Info = info;
	}
}
