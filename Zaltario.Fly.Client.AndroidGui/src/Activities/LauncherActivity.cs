/*
 * The app's launcher entry point, shown with the splash theme and kept out of history. If the
 * launch intent came from recent history, it finishes at once. Otherwise it checks connectivity:
 * with no connection it shows a non-cancelable alert whose OK button launches the app directly,
 * without the permission check. With a connection it builds the permission list for the running
 * Android version, requests any that are missing, and starts the app through PmLauncher once they
 * are granted. The permission result handler either launches, lets the user get past a refused
 * notification permission, or lists the refused permissions and finishes.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.AndroidGUI;
using MobileFramework.AndroidGUI.Activities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using static Android.Provider.Telephony;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
	[Activity(Icon = "@drawable/icon", Theme = "@style/Splash", Label = "Zaltario Fly", MainLauncher = true, NoHistory = true)]
	public class LauncherActivity : ActivityBase
	{
		/// <summary>
		/// Ties OnRequestPermissionsResult to requests made here; any other code goes to the base
		/// class.
		/// </summary>
		private readonly int PERMISSION_REQUEST_ID = 1;
		private const string POST_NOTIFICATIONS = "android.permission.POST_NOTIFICATIONS";

		protected override void OnCreate(Bundle bundle)
		{
			// Installs a VM policy built with no detections, replacing any VM policy set before.
			StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());
			base.OnCreate(bundle);
			// A launch from the recent-apps history closes the launcher without starting anything.
			if (Intent.Flags.HasFlag(ActivityFlags.LaunchedFromHistory))
			{
				Finish();
				return;
			}
			if (!IsConnected())
			{
				new AlertDialog.Builder(this)
					.SetCancelable(false)
					.SetTitle(Resource.String.base_no_connection_title)
					.SetMessage(Resource.String.base_no_connection_message)
					.SetPositiveButton(Resource.String.base_ok, (s, e) =>
					{
						LaunchApp();
					})
					.Show();
			}
			else
			{

				AppCheckPermissions();
			}
		}

		protected override void OnResume()
		{
			base.OnResume();
		}

		private void LaunchApp()
		{
			new PmLauncher(new ContextProxy(this)).Launch();
		}

		private void AppCheckPermissions()
		{
			var permissionsArray = new List<string> {
						Android.Manifest.Permission.Camera
						, Android.Manifest.Permission.AccessNetworkState
						, Android.Manifest.Permission.AccessWifiState
						, Android.Manifest.Permission.Internet
						, Android.Manifest.Permission.Vibrate
						, Android.Manifest.Permission.ReadPhoneState
						, Android.Manifest.Permission.Bluetooth
						, Android.Manifest.Permission.BluetoothAdmin
						, Android.Manifest.Permission.WakeLock
						, Android.Manifest.Permission.DisableKeyguard
						};
			var permissionsNeeded = new List<string> { };



			// Android 12 and later require the Bluetooth connect and scan permissions at runtime.
			if (Android.OS.Build.VERSION.SdkInt >= BuildVersionCodes.S)
			{
				permissionsArray.Add(Android.Manifest.Permission.BluetoothConnect);
				permissionsArray.Add(Android.Manifest.Permission.BluetoothScan);
			}

			// Write-storage permission is only requested up to API 29.
			if ((int)Android.OS.Build.VERSION.SdkInt <= 29) // Android version 10
			{
				permissionsArray.Add(Android.Manifest.Permission.WriteExternalStorage);
			}

			// Android 13 and later need the notification permission at runtime.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
			{
				permissionsArray.Add(POST_NOTIFICATIONS);
			}

			// Below API 23 no runtime check happens, so permissionsNeeded stays empty and the app
			// launches directly.
			if (Build.VERSION.SdkInt >= BuildVersionCodes.M)
			{

				foreach (var permission in permissionsArray)
				{
					if (CheckSelfPermission(permission) != Permission.Granted)
					{
						permissionsNeeded.Add(permission);
					}
				}
			}

			if (permissionsNeeded.Any())
			{
				RequestPermissions(permissionsNeeded.ToArray(), PERMISSION_REQUEST_ID);
			}
			else
			{
				LaunchApp();
			}
		}

		public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [Android.Runtime.GeneratedEnum] Permission[] grantResults)
		{

			if (requestCode == PERMISSION_REQUEST_ID)
			{

				// An empty grantResults counts as all granted, so the app then launches.
				if (grantResults.All(x => x == Permission.Granted))
				{
					LaunchApp();
				}
				else
				{
					if (Build.VERSION.SdkInt >= BuildVersionCodes.Tiramisu)
					{
						// Only a refused notification permission can be continued past; any other
						// refusal lists the refused permissions and closes the launcher.
						var notifIdx = Array.IndexOf(permissions, POST_NOTIFICATIONS);
						if (notifIdx >= 0 && grantResults[notifIdx] != Permission.Granted)
						{
							// True when the user refused the permission but did not block further
							// prompts. Try again repeats the request with the same ID, so the
							// answer comes back to this handler.
							if (ShouldShowRequestPermissionRationale(POST_NOTIFICATIONS))
							{
								new AlertDialog.Builder(this)
									.SetTitle("Notifications required")
									.SetMessage("Turn on notifications from Zaltario Fly")
									.SetPositiveButton("Try again", (s, e) =>
									{
										RequestPermissions(new[] { POST_NOTIFICATIONS }, PERMISSION_REQUEST_ID);
									})
									.SetNegativeButton("Continue without", (s, e) =>
									{
										LaunchApp();
									})
									.Show();
							}
							else
							{
								// With further prompts blocked, only the settings hint is shown,
								// and Later launches the app.
								new AlertDialog.Builder(this)
									.SetTitle("Notifications disabled")
									.SetMessage("You can enable notifications in the app settings.")
									.SetNegativeButton("Later", (s, e) => LaunchApp())
									.Show();
							}
						}
						else
						{
							// Pairs each permission with its result by index and keeps the names
							// of the refused ones.
							var refused = permissions.Select((p, i) => (p, r: grantResults[i])).Where(x => x.r != Permission.Granted).Select(x => x.p);

							new AlertDialog.Builder(this)
							.SetTitle("Permissions not granted")
							.SetMessage("Permissions needed to continue: " + string.Join(';', refused))
							.SetPositiveButton("Ok", (s, e) => { this.Finish(); }).Show();
						}
					}
					else
					{
						var t = permissions.Select((p, i) => (p, r: grantResults[i])).Where(x => x.r != Permission.Granted).Select(x => x.p);

						new AlertDialog.Builder(this)
						.SetTitle("Permissions not granted")
						.SetMessage("Permissions needed to continue: " + string.Join(';', t))
						.SetPositiveButton("Ok", (s, e) => { this.Finish(); }).Show();
					}
				}
			}
			else
			{
				base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
			}
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
		}
	}
}
