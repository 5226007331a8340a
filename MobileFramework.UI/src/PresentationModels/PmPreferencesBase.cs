namespace MobileFramework.UI.PresentationModels
{
    /*
	Base class for saving / loading preferences
	*/
    public class PmPreferencesBase : PmBase
    {
        public event SavePreferencesEventHandler SaveRequested;
        public delegate void SavePreferencesEventHandler();

        public event LoadPreferencesEventHandler LoadRequested;
        public delegate void LoadPreferencesEventHandler();

        public event PreferencesChangedEventHandler PreferencesChanged;
        public delegate void PreferencesChangedEventHandler();

        private string TAG;

        protected PmPreferencesBase()
        {
            TAG = GetType().Name;
        }

        /*
		Save preferences to store
         */
        public void Save()
        {
            // ToString() is evaluated and logged even when no SaveRequested handler is attached.
            PmLogger.Default.Log(TAG, string.Format("Save; Values = \n{0}", ToString()));

            if (SaveRequested != null)
            {
                SaveRequested();

                PmLogger.Default.Log(TAG, "Save; Saved");
            }
        }

        /*
		Load preferences from store
         */
        public void Load()
        {
            PmLogger.Default.Log(TAG, "Load");

            // With no LoadRequested handler, PreferencesChanged is not raised either.
            if (LoadRequested != null)
            {
                LoadRequested();

                PmLogger.Default.Log(TAG, string.Format("Load; Loaded; Values = \n{0}", ToString()));

                PmLogger.Default.Log(TAG, "Load; Calling PreferencesChanged handler");
                if (PreferencesChanged != null)
                    //
                    //	UI shold update every time values are changed.
                    //	Load()ed values are technically changed relative to what they were before
                    //	(well, unless there's no saved values, in which case defaults are being used).
                    //
                    PreferencesChanged();
            }
        }
    }
}
