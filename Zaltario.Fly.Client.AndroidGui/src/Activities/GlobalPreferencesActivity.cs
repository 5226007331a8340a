/*
 * Shows the settings screen built from the preferences XML resource, which PreferenceActivity
 * reads and stores itself.
 */
using Android.App;
using Android.OS;
using Android.Preferences;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    [Activity(Label = "Preferences", Theme = "@style/ZaltarioTheme")]
    public class GlobalPreferencesActivity : PreferenceActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            this.AddPreferencesFromResource(Resource.Xml.preferences);
        }
    }
}
