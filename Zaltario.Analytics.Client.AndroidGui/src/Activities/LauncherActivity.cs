/*
 * Entry activity that makes sure the camera, phone state and external storage permissions are
 * granted before handing control to the presentation-model launcher. OnCreate first checks whether
 * the task was only brought to the front, and if so closes. Otherwise AppCheckPermissions either
 * requests the permissions still missing or launches at once. OnRequestPermissionsResult then
 * either launches or shows a dialog that closes the activity. Results carrying other request codes
 * are passed to the base class.
 */
using System.Collections.Generic;
using System.Linq;
using Android;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using MobileFramework.AndroidGUI;
using MobileFramework.AndroidGUI.Activities;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Label = "Zaltario Analytics", MainLauncher = true, Icon = "@drawable/icon", Theme = "@android:style/Theme.Translucent.NoTitleBar", NoHistory = true)]
    public class LauncherActivity : ActivityBase
    {
        readonly int PERMISSION_REQUEST_ID = 1;
        protected override void OnCreate(Bundle bundle)
        {
            // Installs a VM policy built with no detections enabled, replacing the VM policy that
            // was active for the process; it runs before base.OnCreate.
            StrictMode.SetVmPolicy(new StrictMode.VmPolicy.Builder().Build());
            base.OnCreate(bundle);
            // BroughtToFront means an existing task was only resurfaced, so the launcher closes
            // instead of starting the app a second time.
            if (Intent.Flags.HasFlag(ActivityFlags.BroughtToFront))
            {
                Finish();
                return;
            }
            AppCheckPermissions();
        }

        void LaunchApp()
        {
            new PmLauncher(new ContextProxy(this)).Launch();
        }

        void AppCheckPermissions()
        {
            List<string> permissions = new List<string>();
            permissions.Add(Manifest.Permission.Camera);
            permissions.Add(Manifest.Permission.ReadPhoneState);
            permissions.Add(Manifest.Permission.WriteExternalStorage);
            List<string> requestPermissions = new List<string>();
            foreach (string p in permissions)
            {
                // Only permissions not yet granted are collected, so a user who already allowed
                // everything is never prompted.
                if (CheckSelfPermission(p) != Permission.Granted)
                {
                    requestPermissions.Add(p);
                }
            }
            if (requestPermissions.Any())
            {
                RequestPermissions(requestPermissions.ToArray(), PERMISSION_REQUEST_ID);
                return;
            }
            LaunchApp();
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Permission[] grantResults)
        {
            if (requestCode == PERMISSION_REQUEST_ID)
            {
                // All is true for an empty array, so a result with no entries also reaches
                // LaunchApp.
                if (grantResults.All(x=>x==Permission.Granted))
                {
                    LaunchApp();
                    return;
                }

                AlertDialog.Builder dialog = new AlertDialog.Builder(this);
                dialog.SetTitle("Permissions not granted");
                // Lists every permission in this request, including granted ones, joined by ';',
                // for example "android.permission.CAMERA;android.permission.READ_PHONE_STATE".
                dialog.SetMessage("Permissions needed to continue: " + string.Join(';', permissions));
                dialog.SetPositiveButton("Ok", (object sender, DialogClickEventArgs args) =>
                    Finish()
                );
                dialog.Create().Show();

                return;
            }
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);
        }
    }
}
