/*
 * Gives a preferences model Save and Load, while the host does the storage work through
 * SaveRequested and LoadRequested handlers. The model's ToString output is logged around each
 * step. Load raises PreferencesChanged only after a LoadRequested handler has run. With no handler
 * attached, Save and Load only log.
 */
namespace MobileFramework.UI2.PresentationModels
{
    public class PmPreferencesBase : PmBase
    {
        public delegate void SavePreferencesEventHandler();
        public delegate void LoadPreferencesEventHandler();
        public delegate void PreferencesChangedEventHandler();

        public event SavePreferencesEventHandler SaveRequested;
        public event LoadPreferencesEventHandler LoadRequested;

        public event PreferencesChangedEventHandler PreferencesChanged;

        string TAG;

        protected PmPreferencesBase()
        {
            TAG = GetType().Name;
        }

        public void Save()
        {
            PmLogger.Default.Log(TAG, string.Format("Save; Values = \n{0}", ToString()));
            if (SaveRequested != null)
            {
                SaveRequested();
                PmLogger.Default.Log(TAG, "Save; Saved");
            }
        }

        public void Load()
        {
            PmLogger.Default.Log(TAG, "Load");
            if (LoadRequested != null)
            {
                LoadRequested();
                PmLogger.Default.Log(TAG, string.Format("Load; Loaded; Values = \n{0}", ToString()));

                PmLogger.Default.Log(TAG, "Load; Calling PreferencesChanged handler");
                if (PreferencesChanged != null) PreferencesChanged();
            }
        }
    }
}
