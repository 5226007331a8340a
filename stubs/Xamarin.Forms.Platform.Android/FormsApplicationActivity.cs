// Stand-in for Xamarin.Forms.Platform.Android (not served): the activity that hosts a Forms application
// and Forms.Init. Nothing is drawn: Forms runs on the headless platform (stubs/FormsPlatform), whose main
// thread is the activity's UI thread; the activity hands its lifecycle and the back key to the
// application as Forms' Android platform does.
using Android.App;
using Android.Content;
using Android.OS;
using FormsPlatform;

namespace Xamarin.Forms
{
    public static class Forms
    {
        /// <summary>The activity Forms was initialised with.</summary>
        public static Context Context { get; private set; }

        public static bool IsInitialized { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            IsInitialized = true;
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public class FormsApplicationActivity : Activity
    {
        private Application _Application;

        protected virtual void OnCreate(Bundle savedInstanceState) { }

        protected virtual void OnStart()
        {
            _Application?.SendStart();
        }

        protected virtual void OnResume()
        {
            _Application?.SendResume();
        }

        protected virtual void OnPause()
        {
            _Application?.SendSleep();
        }

        protected virtual void OnStop() { }

        /// <summary>The back key goes to the application's page first; when no page takes it, the
        /// activity finishes.</summary>
        public virtual void OnBackPressed()
        {
            if (_Application?.MainPage == null || !_Application.MainPage.SendBackButtonPressed())
                Finished = true;
        }

        /// <summary>Shows the application's pages: here, the headless platform takes them.</summary>
        protected void LoadApplication(Application application)
        {
            _Application = application;
            HeadlessForms.Attach(application);
        }

        internal bool Finished;

        // What the host calls, in the order Android does.
        internal void HostCreate() { OnCreate(null); }
        internal void HostStart() { OnStart(); }
        internal void HostResume() { OnResume(); }
        internal void HostPause() { OnPause(); }
        internal void HostStop() { OnStop(); }
    }
}
