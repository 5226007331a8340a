/*
 * Runs the pairing screen. It builds the pairing view over its presentation model and shows an
 * options menu whose items forward to the model. It answers the model's request to send a log with
 * a text prompt. Two Back presses within two seconds are needed to quit the process. The exit
 * toast and the view are created in OnCreate and released in OnDestroy.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using Android.Views;
using Android.Widget;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Views;
using MobileFramework.AndroidGUI;


using String = System.String;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Label = "Analytics", Theme = "@style/ZaltarioTheme", Icon = "@drawable/icon")]
    public class PairingActivity: PresentationModelActivityAppBase<PmPairing>
    {   // Variables
        /// <summary>
        /// Starts at the earliest date so the first Back press always falls outside the two-second
        /// window.
        /// </summary>
        DateTime _LastBackPressed = DateTime.MinValue;
        Toast _ToastExit;
        PairingView _PairingView;
        // Overrides
        protected override void OnCreate(Android.OS.Bundle bundle) 
        {
            base.OnCreate(bundle); 
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            _ToastExit = Toast.MakeText(this,  Resource.String.PutCtrlExitToast, ToastLength.Short);
            this.Pm.SendLogRequested += Pm_SendLogRequested;
            _PairingView = new PairingView(this, null, this.Pm);
            this.SetContentView(this._PairingView.View); 
        }

        /// <summary>
        /// Builds a package-name-plus-version string and asks the user for text using prompts from
        /// PmStrings. On OK, both are sent through the log file on an AsyncTask so the upload runs
        /// off the UI thread; Cancel does nothing.
        /// </summary>
        private void Pm_SendLogRequested(object sender, EventArgs e)
        {
            String packageInfoString= string.Empty;
            PackageInfo packageInfo = PackageManager.GetPackageInfo(PackageName, 0);
            packageInfoString=PackageName + " " + packageInfo.VersionName;
            PmApplication.Default.ShowInputStringDialog(this, PmStrings.Default[StringId.SendLog], PmStrings.Default[StringId.SendLogLabel], PmStrings.Default[StringId.SendLogDefaultText],
                s=>
                {
                    Android.OS.AsyncTask.Execute(() => PmApplication.Default.LogFile.SendLog(packageInfoString, s));
                },
                    // On Cancel Click
                    () =>{}
                );
        }
        protected override PmPairing CreatePresentationModelInstance(Bundle bundle)
        {
            bool fromMain=false;
            // FromMain arrives as a string extra and is parsed as a boolean; without it the model
            // gets false.
            if (Intent.HasExtra("FromMain"))
            {
                fromMain = Boolean.Parse(Intent.GetStringExtra("FromMain"));
            }

            var pm = new PmPairing(new ContextProxy(this), fromMain);
            return pm;
        }

        public override void OnBackPressed()
        {
            // A second press within 2000 ms finishes the activity and exits the process; otherwise
            // the time is recorded and the toast shown. For example, presses 1.5 s apart quit,
            // while presses 2.5 s apart only show the toast again.
            if ((DateTime.Now - _LastBackPressed).TotalMilliseconds < 2000)
                {
                    Finish();
                    Java.Lang.JavaSystem.Exit(0);
                }
                else
                {
                    this._LastBackPressed = DateTime.Now;
                    this._ToastExit.Show();
                }
         }

         public override bool OnCreateOptionsMenu(IMenu menu)
         {
             MenuInflater.Inflate(Resource.Menu.PairingMenu, menu);
             return true;
         }


         public override bool OnOptionsItemSelected(IMenuItem item)
         {
             switch (item.ItemId)
             {
                 case Resource.Id.itemEnterCode:
                     this.Pm.EnterCodeClick();
                     
                     return true;
                 case Resource.Id.itemSendLog:
                     this.Pm.SendLogClick();
                     return true;
             }
             return true;
         }

        
         protected override void OnDestroy()
         {
             base.OnDestroy();
             this._ToastExit.Cancel();
             this._ToastExit.Dispose();
             this._PairingView.Dispose();
         }
    }
}
