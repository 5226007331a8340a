using System.Linq;
using FormsPlatform;
using Xamarin.Forms;
using Xunit;
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using static LiveUI.Tests.LiveUIFixture;

namespace LiveUI.Tests
{
    /// <summary>
    /// Each page's job as the app opens it, against the LiveServer stand-in and its livedata.json
    /// (workday 27.11.2026; the Terrace point of sale is unavailable).
    /// </summary>
    [Collection("LiveUI")]
    public class LiveUITests
    {
        private readonly LiveUIFixture _F;

        public LiveUITests(LiveUIFixture fixture)
        {
            _F = fixture;
            BackToMain();
        }

        [Fact]
        public void An_unpaired_app_starts_on_the_start_page_pairs_by_an_entered_code_and_shows_the_main_menu()
        {
            Assert.Equal(typeof(StartPage), _F.FirstPage);
            Assert.Equal("Pairing code", _F.PromptTitle);
            var main = Front<MainPage>();
            var menu = Rows(Find<ListView>("MainMenuListView", main));
            Assert.Equal(8, menu.Length);
            Assert.StartsWith("Payment types", menu[0]);
            Assert.StartsWith("Event log", menu[7]);
            Assert.Equal("Restaurant Kalemegdan", HeadlessForms.Invoke(() => ((PmMain)main.BindingContext).EstablishmentName));
        }
    }
}
