/*
 * Hosts the device pairing screen. CreatePresentationModelInstance builds the PmPairing model, and
 * OnCreate wraps it in a PairingView that supplies the content view. The activity feeds barcode
 * scan results to the model, answers the model's log request by asking for text and emailing logs,
 * and exits the process after two back presses within two seconds. OnDestroy cancels any exit
 * toast and disposes the view.
 */
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;
using Zaltario.Fly.Client.AndroidGui.Views;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.AndroidGUI;
using MobileFramework.AndroidGUI.Activities;
using MobileFramework.UI.PresentationModels;
using System;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
	[Android.App.ActivityAttribute(Icon = "@drawable/icon", Theme = "@style/ZaltarioTheme", Label = "Zaltario Fly")]
	public class PairingActivity : PresentationModelActivityAppBase<PmPairing>
	{
		private string TAG;

		Toast _ToastExit;


		PairingView _PairingView;
		
		protected override void OnCreate(Bundle bundle)
		{
			// Set before anything else so that log calls in this activity have a tag.
			TAG = this.GetType().Name;

			base.OnCreate(bundle);
			// Must be called before SetContentView.
			this.RequestWindowFeature(WindowFeatures.NoTitle);

			Pm.SendLogRequested += Pm_SendLogRequested;
			_PairingView = new PairingView(this, null, Pm);
			
			SetContentView(_PairingView.View);
		}

		private void Pm_SendLogRequested(object sender, EventArgs e)
		{
			var packageInfo = this.PackageManager.GetPackageInfo(this.PackageName, 0);
			var packageInfoString = string.Empty;
			// The package name and version name are passed to the log email.
			packageInfoString = this.PackageName + " " + packageInfo.VersionName;
			// The confirm callback passes the entered text to SendLogEmail; cancelling does
			// nothing.
			PmApplication.Default.ShowInputStringDialog(this, PmStrings.Default[StringId.SendLogsToSupport], PmStrings.Default[StringId.Send], PmStrings.Default[StringId.Cancel], (x) => PmLogger.Default.SendLogEmail("logs@support.example", packageInfoString, x, PmLogger.WpcEnvironmentProperties), () => { });
		}

		/// <summary>
		/// The scanner's code goes to the pairing model.
		/// </summary>
		protected override void OnActivityResult(int requestCode, [Android.Runtime.GeneratedEnum] Android.App.Result resultCode, Android.Content.Intent data)
		{
			base.OnActivityResult(requestCode, resultCode, data);
			// Only a successful ReadBarcode result is forwarded; if data is null, null is passed.
			if (requestCode == (int)RequestCode.ReadBarcode && resultCode == Android.App.Result.Ok)
				Pm.HandlePairingBarcode(data?.GetStringExtra(Zxing.CaptureActivity.ScanResult));
		}

		protected override PmPairing CreatePresentationModelInstance(Bundle bundle)
		{
			return new PmPairing(new ContextProxy(this));
		}

		/// <summary>
		/// MinValue makes the first back press always fall outside the two-second window.
		/// </summary>
		DateTime _LastBackPressed = DateTime.MinValue;
		public override void OnBackPressed()
		{
			// For example, a second press 1.5 s after the first finishes the activity and ends the
			// process, while a press 2.5 s later only shows the toast again.
			if ((DateTime.Now - _LastBackPressed).TotalMilliseconds < 2000)
			{
				Finish();
				Java.Lang.JavaSystem.Exit(0);
			}
			else
			{
				_LastBackPressed = DateTime.Now;

				try
				{
					// Cancels the previous toast so repeated presses replace it instead of queuing
					// more.
					if (_ToastExit != null)
					{
						_ToastExit.Cancel();
						_ToastExit = null;
					}

					_ToastExit = Toast.MakeText(this, Fly.Client.AndroidGui.Resource.String.toast_press_back_again_to_exit, ToastLength.Short);
					_ToastExit.Show();
				}
				catch (Exception ex)
				{
					PmLogger.Default.Log(TAG, "_ToastExit crash", ex);
				}
			}
		}


		protected override void OnDestroy()
		{
			base.OnDestroy();

			// cancel toasts
			if (_ToastExit != null)
			{
				try
				{
					_ToastExit.Cancel();
				}
				catch (Exception ex)
				{
					PmLogger.Default.Log(TAG, "_ToastExit crash", ex);
				}
			}
			_PairingView.Dispose();
		}
	}
}
