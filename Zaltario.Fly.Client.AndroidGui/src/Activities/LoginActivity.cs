/*
 * Hosts the PIN login screen. The base creates PmLogin through CreatePresentationModelInstance,
 * and OnCreate wraps that model in a LoginView. New intents go to the view. The model's send-log
 * request opens a dialog, and the note typed there is emailed with the log. OnDestroy detaches the
 * handler and disposes the view.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using MobileFramework.AndroidGUI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.AndroidGui.Views;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// PIN login: hosts LoginView over PmLogin; the model runs while the screen is visible.
    /// </summary>
    [Activity(Icon = "@drawable/icon", Theme = "@style/ZaltarioTheme", Label = "Zaltario Fly")]
    public class LoginActivity : PresentationModelActivityAppBase<PmLogin>
    {
        private LoginView _LoginView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // A window feature must be requested before SetContentView, so this comes ahead of it.
            this.RequestWindowFeature(WindowFeatures.NoTitle);

            // The handler is attached before the view exists, so the view cannot raise the request
            // unheard.
            Pm.SendLogRequested += Pm_SendLogRequested;
            _LoginView = new LoginView(this, null, Pm);

            SetContentView(_LoginView.View);
        }

        protected override PmLogin CreatePresentationModelInstance(Bundle bundle)
        {
            return new PmLogin(new ContextProxy(this));
        }

        protected override void OnStart()
        {
            base.OnStart();
            Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            Pm.Stop();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            // The view, not the activity, reacts to intents delivered to a running instance.
            _LoginView.OnNewIntent(intent);
        }

        /// <summary>
        /// As on the pairing screen: the note typed in the dialog goes with the log to support.
        /// </summary>
        private void Pm_SendLogRequested(object sender, EventArgs e)
        {
            var packageInfo = this.PackageManager.GetPackageInfo(this.PackageName, 0);
            // This is the package name and version name, joined by a space, such as "app.package
            // 1.2".
            var packageInfoString = this.PackageName + " " + packageInfo.VersionName;
            // The typed note becomes the email's description, and cancelling does nothing.
            PmApplication.Default.ShowInputStringDialog(this, PmStrings.Default[StringId.SendLogsToSupport], PmStrings.Default[StringId.Send], PmStrings.Default[StringId.Cancel], (x) => PmLogger.Default.SendLogEmail("logs@support.example", packageInfoString, x, PmLogger.WpcEnvironmentProperties), () => { });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The handler is removed so the model no longer holds this destroyed activity.
            Pm.SendLogRequested -= Pm_SendLogRequested;
            _LoginView.Dispose();
        }
    }
}
