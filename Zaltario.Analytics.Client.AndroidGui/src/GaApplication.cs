/*
 * Runs app-wide setup when Android creates the application. Logging is set up first, then the
 * strings and preferences models with their Android views, then the application model with the
 * device id and package version. Last, it sets the UI language from the saved preferences.
 */
using System;

using Android.App;
using Android.Runtime;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.PresentationModels;
using MobileFramework.AndroidGUI.Utils;
using Zaltario.Analytics.Client.AndroidGui.Views;

namespace Zaltario.Analytics.Client.AndroidGui
{
    [Application]
    public class GaApplication : Application
    {
        public GaApplication(System.IntPtr doNotUse, JniHandleOwnership transfer)
           : base(doNotUse, transfer)
        {
            // java bindings - don't remove even if not used
        }

        public GaApplication() { }

        public override void OnCreate()
        {
            base.OnCreate();

            PmLogger.Initialize("Zaltario.Analytics", (tag, message, ex) =>
            {
                AndroidLogger.Log(tag, message, ex);
            });

            PmStrings.Initialize();
            StringsView.Initialize(this);

            PmPreferences.Initialize();
            PreferencesView.Initialize(this);

            // Flag 0 asks for no extra package details, because only the version code and name are
            // read here.
            var appInfo = this.ApplicationContext.PackageManager.GetPackageInfo(this.ApplicationContext.PackageName, 0);
            PmApplication.Initialize(new AndroidDeviceIdProvider(this), appInfo.VersionCode, appInfo.VersionName);
            ApplicationView.Initialize();

            // This must run after PmPreferences.Initialize, because it reads the stored Language
            // from PmPreferences.Default.
            LanguageUtils.ChangeLanguage(this, PmPreferences.Default.Language);
        }

        private void AndroidEnvironment_UnhandledExceptionRaiser(object sender, Android.Runtime.RaiseThrowableEventArgs e)
        {
        }
    }
}
