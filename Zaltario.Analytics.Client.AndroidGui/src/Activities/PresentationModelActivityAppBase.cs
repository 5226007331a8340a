/*
 * Base for the app's presentation-model activities. It reapplies the language chosen in
 * preferences on create and again on every resume, so a language changed elsewhere takes effect
 * when an activity returns to the foreground.
 */
using Android.App;
using MobileFramework.UI.PresentationModels;
using MobileFramework.AndroidGUI.Activities;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Android.OS;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Label = "")]
    public abstract class PresentationModelActivityAppBase<T>: PresentationModelActivityBase<T> where T:PmContextAwareBase
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            LanguageUtils.ChangeLanguage(this, PmPreferences.Default.Language);
        }

        protected override void OnResume()
        {
            base.OnResume();
            LanguageUtils.ChangeLanguage(this, PmPreferences.Default.Language);
        }
    }
    
}
