/*
 * Switches the app's language on the logged-out preferences screen and checks, after each switch,
 * that a wrong PIN shows the login-failed text in that language. Ending on English leaves the app
 * showing the texts the other steps wait for.
 */
using Android.StandIn;
using Xunit;

namespace FlyApp.Tests
{
    public partial class ScreensTests
    {
        [Fact]
        public void StepL_SerbianChosenInThePreferencesShowsTheLoginScreensMessageInSerbian()
        {
            _App.ToRegions();
            Host.Menu("MnuLogout");
            // Each pair is the language's entry in the list and the text its login screen shows
            // for a wrong PIN.
            foreach (var (language, message) in new[] { ("Serbian", "Pogrešan PIN"), ("English", "Wrong PIN") })
            {
                _App.Until("BtnLogin");
                Host.Tap("BtnOpenOptionsMenu");
                Host.Tap("list", 0); // Preferences, in the language chosen before
                _App.Until("== GlobalPreferencesActivity");
                Host.Tap("language");
                Host.Tap(language);
                Host.Back();
                _App.EnterPin("9");
                _App.Until("TxtLoginFailed: \"" + message + "\"");
            }
        }
    }
}
