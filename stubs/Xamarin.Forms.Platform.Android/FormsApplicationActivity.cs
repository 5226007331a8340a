// Stand-in for Xamarin.Forms.Platform.Android (not served): the activity that hosts a Forms application
// and Forms.Init. Nothing is drawn: Forms runs on the headless platform (stubs/FormsPlatform) on the
// activity's UI thread (the Android stand-in host's main thread); the activity hands its lifecycle and
// the back key to the application as Forms' Android platform does.
using System.IO;
using Android.App;
using Android.Content;
using Android.OS;
using Android.StandIn;
using FormsPlatform;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>The activity Forms was initialised with.</summary>
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        /// <summary>
        /// Gives Forms its platform on the calling (UI) thread; the application's properties are
        /// kept in the app's data folder.
        /// </summary>
        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            HeadlessForms.Init(Path.Combine(Host.DataDirectory, "PropertyStore.forms"), action => Host.Post(action), () => Host.IsMainThread);
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        private Application _Application;
        private bool _Started, _Paused;

        /// <summary>The first start starts the application; later ones come back from the background.</summary>
        protected override void OnStart()
        {
            base.OnStart();
            if (!_Started && _Application != null)
                _Application.SendStart();
            _Started = true;
        }

        protected override void OnResume()
        {
            base.OnResume();
            if (_Paused)
                _Application?.SendResume();
            _Paused = false;
        }

        protected override void OnPause()
        {
            _Application?.SendSleep();
            _Paused = true;
            base.OnPause();
        }

        /// <summary>The back key goes to the application's page first; when no page takes it, the
        /// activity finishes.</summary>
        public override void OnBackPressed()
        {
            if (_Application?.MainPage == null || !_Application.MainPage.SendBackButtonPressed())
                base.OnBackPressed();
        }

        /// <summary>Shows the application's pages: here, the headless platform takes them.</summary>
        protected void LoadApplication(Application application)
        {
            _Application = application;
            HeadlessForms.Attach(application);
        }

        /// <summary>The app goes to the background and comes back (another app was used meanwhile).</summary>
        internal void HostLeaveAndReturn(System.Action meanwhile)
        {
            OnPause();
            OnStop();
            meanwhile();
            OnRestart();
            OnStart();
            OnResume();
        }
    }
}
