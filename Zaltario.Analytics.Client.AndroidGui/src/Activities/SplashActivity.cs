/*
 * Shows the splash theme for 700 ms, then starts the main activity, finishes itself and fades out;
 * NoHistory keeps the splash off the back stack so Back cannot return to it.
 */
using Android.App;
using Android.OS;
using Android.Content;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Label = "Analytics", MainLauncher = false, Theme = "@style/Theme.Splash", NoHistory = true)]
    internal class SplashActivity : Activity
    {
        private static int SPLASH_DISPLAY_TIME = 700;
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // The delay is posted on a Handler so OnCreate returns at once.
            new Handler().PostDelayed(
                delegate 
                {
                    var mainIntent = new Intent();
                    mainIntent.SetClass(this, typeof(MainActivity));
                    StartActivity(mainIntent);
                    this.Finish();
                    OverridePendingTransition(Resource.Animation.hold, Resource.Animation.fade_out);
                },
                SPLASH_DISPLAY_TIME);
        }
    }
}
