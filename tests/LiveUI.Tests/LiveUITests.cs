/*
 * Exercises each page of the app that LiveUIFixture has already started and paired, using only the
 * fixture's static helpers: open a page from the main menu, wait for its rows, tap rows or
 * buttons, and answer dialogs. Every test class instance shares the one fixture through the
 * "LiveUI" collection, so the app, its stored properties and the server persist from test to test.
 * Each test therefore begins at the main page and must leave the app paired and in English for the
 * tests after it. Rows are compared as the fixture's Rows builds them: the visible label and
 * button texts of each cell, joined by single spaces.
 */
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
        /// <summary>
        /// The shared fixture; only Port, FirstPage, PromptTitle and PairingCode are read from it,
        /// and the helpers are reached through the static import.
        /// </summary>
        private readonly LiveUIFixture _F;

        /// <summary>
        /// xUnit builds a new instance for each test, so this constructor runs before every test
        /// and pops back to the main page that an earlier test may have left behind.
        /// </summary>
        public LiveUITests(LiveUIFixture fixture)
        {
            _F = fixture;
            BackToMain();
        }

        /// <summary>
        /// Reads what the fixture recorded while pairing, because by the time any test runs the
        /// start page and the code prompt are gone.
        /// </summary>
        [Fact]
        public void An_unpaired_app_starts_on_the_start_page_pairs_by_an_entered_code_and_shows_the_main_menu()
        {
            Assert.Equal(typeof(StartPage), _F.FirstPage);
            Assert.Equal("Pairing code", _F.PromptTitle);
            var main = Front<MainPage>();
            var menu = Rows(Find<ListView>("MainMenuListView", main));
            // Eight entries, from "Payment types" at index 0 to "Event log" at index 7.
            Assert.Equal(8, menu.Length);
            Assert.StartsWith("Payment types", menu[0]);
            Assert.StartsWith("Event log", menu[7]);
            Assert.Equal("Restaurant Kalemegdan", HeadlessForms.Invoke(() => ((PmMain)main.BindingContext).EstablishmentName));
        }

        [Fact]
        public void Payment_types_show_each_payment_type_and_the_totals_and_warn_of_the_unavailable_point_of_sale()
        {
            var page = OpenReport<TotalByPaymentTypePage>("Payment types");
            var rows = WaitRows(Find<ListView>("listView", page), "Cash");
            // The figures add up: Cash 17.00 + Card 26.00 = Charged 43.00, and Charged 43.00 +
            // Uncharged 20.50 = Total 63.50. The first row is the header row of the template.
            Assert.Equal(new[] { "Payment type Amount", "Cash 17.00", "Card 26.00", "Total 63.50", "Charged 43.00", "Uncharged 20.50",
                "Discount 1.00", "Cancelled receipts 9.50", "Cancelled items 2.50" }, rows);

            // The warning item lists the unavailable points of sale; choosing one shows its details.
            var warning = HeadlessForms.Invoke(() => page.ToolbarItems.Single(t => t.IconImageSource is FileImageSource f && f.File == "ic_warning.png"));
            // The toolbar item is found by its icon file rather than by a name, and activating it
            // is what a tap would do.
            HeadlessForms.Invoke(() => ((IMenuItemController)warning).Activate());
            var sheet = Dialog();
            Assert.Equal("Unavailable points of sale", sheet.Title);
            // The sheet's buttons name each unavailable point of sale; the one whose text ends in
            // "(3)" is picked.
            sheet.Answer(sheet.Buttons.Single(b => b.EndsWith("(3)")));
            var details = Dialog();
            Assert.Equal("Unavailable point of sale", details.Title);
            Assert.Contains("Point of sale code: T1", details.Message);
            Assert.Contains("Error: Connection refused", details.Message);
            details.Answer("OK");
        }

        [Fact]
        public void Waiters_open_a_waiter_with_its_summary_and_receipts_and_not_from_the_header_row()
        {
            var page = OpenReport<TotalByWaitersPage>("Waiters");
            var list = Find<ListView>("TotalByWaitersItemList", page);
            WaitRows(list, "Marko");
            // Row 0 is the column header, and tapping it must not open anything, which is why the
            // front page is checked to be the same instance afterwards.
            Assert.Equal("Waiter Charged Uncharged Total", Rows(list)[0]);

            TapRow(list, "Waiter");
            Assert.Same(page, HeadlessForms.Invoke(() => HeadlessForms.FrontPage));

            TapRow(list, "Ana");
            var summary = Front<WaiterSummaryPage>();
            // Only the first three rows are compared: the header, then Ana's cash 13.50 and card
            // 6.00.
            Assert.Equal(new[] { "Payment type Amount", "Cash 13.50", "Card 6.00" }, WaitRows(Find<ListView>("listView", summary), "Cash").Take(3));

            // The summary is one child of a multi-page parent; setting CurrentPage to Children[1]
            // switches to the receipts tab without navigation.
            var panel = HeadlessForms.Invoke(() => (WaiterTurnoversPage)summary.Parent);
            HeadlessForms.Invoke(() => panel.CurrentPage = panel.Children[1]);
            var receipts = Front<ReceiptListPage>();
            var rows = WaitRows(Find<ListView>("listView", receipts), "R-1003");
            // The void marker must appear on R-1003 only, not on the following B-2002 row.
            Assert.Contains("Void", rows[0]);
            Assert.StartsWith("B-2002", rows[1]);
            Assert.DoesNotContain("Void", rows[1]);
        }

        [Fact]
        public void Tables_open_the_order_of_a_table()
        {
            var page = OpenReport<TableInfoData>("Tables");
            var list = Find<ListView>("listView", page);
            // Bar 1 3.00 + Table 1 17.50 = Total 20.50, which the footer label bound to the same
            // context must show as well.
            Assert.Equal(new[] { "Bar 1 3.00", "Table 1 17.50", "Total 20.50" }, WaitRows(list, "Table 1"));
            // The footer tells the total too.
            Assert.True(HeadlessForms.WaitFor(() => Elements(page).OfType<Label>().Any(l => l.BindingContext == page.BindingContext && l.Text == "20.50")));

            TapRow(list, "Table 1");
            var order = Front<TableOrderPage>();
            // Rows are grouped per order: a group number, its time and waiter, then its items,
            // giving 2.00 + 6.00 + 9.50 = Total 17.50.
            Assert.Equal(new[] { "1", "15:00 - Ana", "1 x Espresso 2.00", "1 x Salad 6.00", "2", "15:20 - Marko", "1 x Pasta 9.50", "Total 17.50" },
                WaitRows(Find<ListView>("listView", order), "1"));
        }

        [Fact]
        public void Item_sales_sort_by_the_header_column_tapped()
        {
            var page = OpenReport<ItemsSalesPage>("Items");
            var list = Find<ListView>("MainListView", page);
            WaitRows(list, "Lemonade");
            // ItemNames reads the items source rather than the cells, so the header row and any
            // non-regular rows are left out.
            Assert.Equal(new[] { "Lemonade", "Salad", "Espresso", "Water", "Pasta", "Tea" }, ItemNames(list));

            // The sort button lives in the header cell, index 0, so the search is rooted there
            // instead of at the page.
            Tap("BtnHeaderAmount", HeadlessForms.Invoke(() => Cells(list)[0]));
            // The re-sort is waited for via Pasta reaching index 2; the full order is checked
            // afterwards.
            Assert.True(HeadlessForms.WaitFor(() => ItemNames(list)[2] == "Pasta"));
            Assert.Equal(new[] { "Lemonade", "Salad", "Pasta", "Espresso", "Water", "Tea" }, ItemNames(list));
            // The header cell is looked up again, and the tapped column's button is then expected
            // to be bold.
            Assert.Equal(FontAttributes.Bold, Find<Button>("BtnHeaderAmount", HeadlessForms.Invoke(() => Cells(list)[0])).FontAttributes);
        }

        /// <summary>
        /// Keeps only items of type Regular, in their current source order, so a sort shows up as a
        /// changed sequence of names.
        /// </summary>
        private static string[] ItemNames(ListView list)
        {
            return HeadlessForms.Invoke(() => list.ItemsSource.Cast<PmItemsSalesItem>().Where(i => i.ItemType == PmItemsSalesItemType.Regular).Select(i => i.ItemName).ToArray());
        }

        [Fact]
        public void Item_groups_drill_down_to_a_leaf_groups_item_sales_and_back_up()
        {
            // Group rows carry a trailing token that NoBar strips before comparing, e.g. Drinks
            // 22.50 + Food 21.50 = Total 44.00.
            var page = OpenReport<ItemGroupsTurnoverPage>("Item groups");
            var list = Find<ListView>("listView", page);
            WaitRows(list, "Drinks");
            Assert.Equal(new[] { "Group Amount", "Drinks 22.50", "Food 21.50", "Total 44.00" }, Rows(list).Select(NoBar));

            // Tapping a group with subgroups refills the same list rather than opening a page;
            // index 2 is the second subgroup after the header.
            TapRow(list, "Drinks");
            WaitRows(list, "Cold drinks");
            Assert.StartsWith("Hot drinks 5.50", Rows(list)[2]);

            // A group without subgroups opens an item sales page filtered to that group, here
            // Espresso and Tea.
            TapRow(list, "Hot drinks");
            var sales = Front<ItemsSalesPage>();
            WaitRows(Find<ListView>("MainListView", sales), "Espresso");
            Assert.Equal(new[] { "Espresso", "Tea" }, ItemNames(Find<ListView>("MainListView", sales)));

            // Popping returns to the same page instance, still showing the subgroups.
            HeadlessForms.Invoke(() => MainNavigationPage.Default.PopAsync());
            Assert.Same(page, Front<ItemGroupsTurnoverPage>());
            // True means the page handled back itself: it goes up one level, shows Food again and
            // stays in front.
            Assert.True(HeadlessForms.Invoke(() => page.SendBackButtonPressed()));
            WaitRows(list, "Food");
            Assert.Same(page, HeadlessForms.Invoke(() => HeadlessForms.FrontPage));
        }

        /// <summary>
        /// Removes one final space-separated token that is a percentage, "&lt;1%" or "-", e.g.
        /// "Drinks 22.50 51%" becomes "Drinks 22.50".
        /// </summary>
        private static string NoBar(string row)
        {
            return System.Text.RegularExpressions.Regex.Replace(row, @" (\d+%|<1%|-)$", "");
        }

        [Fact]
        public void Period_statistics_title_each_statistic()
        {
            var page = OpenReport<PeriodStatisticsPage>("Top list");
            var rows = WaitRows(Find<ListView>("listView", page), "Top item by amount");
            // Each row is the statistic's title, then its subject and value; index 1 is skipped
            // here.
            Assert.Equal("Top item by amount Lemonade 15.00", rows[0]);
            Assert.Equal("Top waiter by turnover Marko 20.00", rows[2]);
            Assert.Equal("Guests 8", rows.Last());
        }

        [Fact]
        public void Sales_chart_shows_the_turnover_of_each_hour()
        {
            var page = OpenReport<TotalTurnoverTimeChartPage>("Sales chart");
            // The hourly values sum to 13.50 + 20.00 + 3.50 + 6.00 = 43.00, the same as Charged on
            // the payment types page.
            Assert.Equal(new[] { "10:00 13.50", "11:00 20.00", "12:00 3.50", "13:00 6.00", "Total 43.00" },
                WaitRows(Find<ListView>("listView", page), "10:00"));
        }

        [Fact]
        public void Event_log_names_each_event_and_opens_the_items_of_one()
        {
            var page = OpenReport<EventLogPage>("Event log");
            var list = Find<ListView>("listView", page);
            var rows = WaitRows(list, "Order");
            Assert.Contains(rows, r => r.StartsWith("Cancelled order"));
            Assert.Contains(rows, r => r.StartsWith("Receipt") && r.Contains("Guests: 2"));
            // Waits until no activity indicator is running, so the list is complete before a row
            // is tapped.
            Assert.True(HeadlessForms.WaitFor(() => !Elements(page).OfType<ActivityIndicator>().Any(a => a.IsRunning)), "still loading");

            TapRow(list, "Receipt");
            var detail = Front<EventLogDetailPage>();
            var items = Rows(Find<ListView>("listView", detail));
            Assert.NotEmpty(items);
            // Every item row reads as a count, " x ", a name and an amount with two decimals.
            Assert.All(items, i => Assert.Matches(@"^\d+ x .+ \d+\.\d\d$", i));
        }

        [Fact]
        public void Main_page_chooses_the_point_of_sale_the_reports_are_for()
        {
            var main = Front<MainPage>();
            Tap("BtnChosePos");
            var sheet = Dialog();
            // The sheet lists Cancel first, then each point of sale, then the choice for all of
            // them.
            Assert.Equal(new[] { "Cancel", "Restaurant", "Bar", "Terrace", "All points of sale" }, sheet.Buttons);
            sheet.Answer("Bar");
            Assert.True(HeadlessForms.WaitFor(() => PmApplication.Default.PosId == 2));
            Assert.Equal("Bar", Find<Button>("BtnChosePos", main).Text);

            // A refresh keeps the point of sale the page names.
            var data = PmApplication.Default.EstablishmentData;
            // Refresh is triggered from the toolbar; the wait that follows needs a new, non-null
            // EstablishmentData object, so the reload is known to have finished before the point
            // of sale is checked.
            HeadlessForms.Invoke(() => ((IMenuItemController)main.ToolbarItems.Single(t => t.IconImageSource is FileImageSource f && f.File == "ic_refresh.png")).Activate());
            Assert.True(HeadlessForms.WaitFor(() => PmApplication.Default.EstablishmentData != data && PmApplication.Default.EstablishmentData != null));
            Assert.Equal(2, PmApplication.Default.PosId);
            Assert.Equal("Bar", Find<Button>("BtnChosePos", main).Text);

            Tap("BtnChosePos");
            Dialog().Answer("All points of sale");
            // Choosing all points of sale clears PosId to null, which leaves later tests with
            // unfiltered reports.
            Assert.True(HeadlessForms.WaitFor(() => PmApplication.Default.PosId == null));
        }

        [Fact]
        public void Settings_are_kept_after_a_restart_and_a_language_change_redraws_the_main_page()
        {
            OpenSettings();
            var settings = Front<PreferencesPage>();
            var servers = Find<Picker>("ServerPicker", settings);
            Assert.Equal(new object[] { "Primary", "Secondary" }, HeadlessForms.Invoke(() => servers.ItemsSource.Cast<object>().ToArray()));
            Assert.Equal(0, HeadlessForms.Invoke(() => servers.SelectedIndex));
            var toggle = Find<SwitchCell>("SwitchOnDisconectCell", settings);
            Assert.True(HeadlessForms.Invoke(() => toggle.On));
            // Both changes go through the page's controls, so they are stored as the page stores
            // them.
            HeadlessForms.Invoke(() => toggle.On = false);
            HeadlessForms.Invoke(() => Find<Picker>("LanguagePicker", settings).SelectedIndex = 1);
            BackToMain();
            var menu = Find<ListView>("MainMenuListView", Front<MainPage>());
            // Index 1 of the language picker gives the translated menu as soon as the main page is
            // shown again.
            Assert.StartsWith("Načini plaćanja", Rows(menu)[0]);

            // A restart reads the kept settings back: no pairing again, and the same choices.
            StartApp();
            var main = Front<MainPage>();
            Assert.True(HeadlessForms.WaitFor(() => ((PmMain)main.BindingContext).IsMainMenuVisible));
            // The properties hold the values as strings, "False" and "1", not as bool or int.
            Assert.Equal("False", HeadlessForms.Invoke(() => Application.Current.Properties["switchOnDisconnect"]));
            Assert.Equal("1", HeadlessForms.Invoke(() => Application.Current.Properties["language"]));
            Assert.StartsWith("Načini plaćanja", Rows(Find<ListView>("MainMenuListView", main))[0]);

            OpenSettings();
            settings = Front<PreferencesPage>();
            Assert.False(HeadlessForms.Invoke(() => Find<SwitchCell>("SwitchOnDisconectCell", settings).On));
            Assert.Equal(1, HeadlessForms.Invoke(() => Find<Picker>("LanguagePicker", settings).SelectedIndex));
            // Restores the switch and English so that later tests, which match English row texts,
            // still pass.
            HeadlessForms.Invoke(() => Find<SwitchCell>("SwitchOnDisconectCell", settings).On = true);
            HeadlessForms.Invoke(() => Find<Picker>("LanguagePicker", settings).SelectedIndex = 0);
            BackToMain();
            Assert.StartsWith("Payment types", Rows(Find<ListView>("MainMenuListView", Front<MainPage>()))[0]);
        }

        [Fact]
        public void Server_settings_edited_on_the_settings_page_are_kept_after_a_restart()
        {
            OpenSettings();
            var settings = Front<PreferencesPage>();
            // Setting Text on the entry cells is enough for the page to store the values; nothing
            // else is tapped.
            HeadlessForms.Invoke(() => Find<EntryCell>("SecondaryServerCell", settings).Text = "127.0.0.1");
            HeadlessForms.Invoke(() => Find<EntryCell>("SecondaryPortCell", settings).Text = _F.Port.ToString());
            BackToMain();

            StartApp();
            OpenSettings();
            settings = Front<PreferencesPage>();
            Assert.Equal("127.0.0.1", HeadlessForms.Invoke(() => Find<EntryCell>("SecondaryServerCell", settings).Text));
            Assert.Equal(_F.Port.ToString(), HeadlessForms.Invoke(() => Find<EntryCell>("SecondaryPortCell", settings).Text));
        }

        /// <summary>The settings entry of the main page's options sheet.</summary>
        private static void OpenSettings()
        {
            var main = Front<MainPage>();
            // The options item is only activated after loading ends.
            Assert.True(HeadlessForms.WaitFor(() => !((PmMain)main.BindingContext).IsLoading));
            var options = HeadlessForms.Invoke(() => main.ToolbarItems.Single(t => t.IconImageSource is FileImageSource f && f.File == "ic_advanced.png"));
            HeadlessForms.Invoke(() => ((IMenuItemController)options).Activate());
            var sheet = Dialog();
            // Picks the second button of the options sheet, the settings entry.
            sheet.Answer(sheet.Buttons[1]);
        }

        [Fact]
        public void Unpairing_leads_to_pairing_where_a_wrong_code_is_refused_and_a_scanned_code_pairs_again()
        {
            var main = Front<MainPage>();
            Assert.True(HeadlessForms.WaitFor(() => !((PmMain)main.BindingContext).IsLoading));
            var options = HeadlessForms.Invoke(() => main.ToolbarItems.Single(t => t.IconImageSource is FileImageSource f && f.File == "ic_advanced.png"));
            HeadlessForms.Invoke(() => ((IMenuItemController)options).Activate());
            // The options sheet is answered by button text, and the confirmation after it is
            // checked by its message.
            Dialog().Answer("Unpair");
            var confirm = Dialog();
            Assert.Equal("Unpair this device?", confirm.Message);
            confirm.Answer("Yes");
            Front<PairingPage>();
            Assert.True(string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken));

            // A code the server does not know is refused with the reason, and the device stays unpaired.
            Tap("BtnEnterCode");
            // The prompt is answered with its Pair button and the typed code.
            Dialog().Answer("Pair", _F.PairingCode("WRONG-CODE"));
            var refusal = Dialog();
            Assert.Equal("Pairing", refusal.Title);
            Assert.StartsWith("The device could not be paired.", refusal.Message);
            refusal.Answer("OK");
            // A refused code must leave the authentication token empty.
            Assert.True(string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken));

            Tap("BtnScanCode");
            var scanner = Front<ZXing.Net.Mobile.Forms.ZXingScannerPage>();
            var camera = Find<Entry>("Camera", scanner);
            // Setting the entry's text and sending Completed hands the code to the scanner page as
            // a scan.
            HeadlessForms.Invoke(() => { camera.Text = _F.PairingCode(LiveUIFixture.AccessCode); camera.SendCompleted(); });
            // Pairing counts as finished only once the main page is in front and the scanner has
            // left the modal stack; the token must then be set, so later tests find the app
            // paired.
            Assert.True(HeadlessForms.WaitFor(() => HeadlessForms.FrontPage is MainPage && Application.Current.MainPage.Navigation.ModalStack.Count == 0));
            Assert.False(string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken));
        }
    }
}
