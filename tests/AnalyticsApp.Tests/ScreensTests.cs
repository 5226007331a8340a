using System;
using System.IO;
using System.Linq;
using Android.Content;
using Android.StandIn;
using Xunit;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace AnalyticsApp.Tests
{
    /// <summary>
    /// Each screen's job as a person does it on the stand-in host, from the main screen the app
    /// opened after pairing.
    /// </summary>
    public class ScreensTests : IClassFixture<AppHost>
    {
        /// <summary>
        /// The one fixture shared by every test in the class; its screens, accounts and preferences
        /// carry over from test to test.
        /// </summary>
        private readonly AppHost _App;

        /// <summary>
        /// xUnit builds a new instance of the class for each test, so this runs before every test
        /// and undoes screens a failed test left open.
        /// </summary>
        public ScreensTests(AppHost app)
        {
            _App = app;
            _App.BackToMain();
        }

        [Fact]
        public void TotalByPaymentTypeShowsEachPaymentTypeAndTheWeekOnItsTab()
        {
            // Index 0 is the menu grid's first tile; the wait is for the first payment-type row.
            Host.Tap("gridViewMenu", 0);
            var screen = _App.Until("ItemName: \"Cash\"");
            Assert.Contains("TitleBarText: \"Total by payment type\"", screen);
            Assert.Contains("Total: \"26.00\"", screen);
            Host.Tap("Week");
            // The week tab shows the Monday to Sunday week that holds the workday: 03/15/2024
            // falls in 03/11 to 03/17.
            _App.Until("SelectTabsDateLabel: \"03/11/2024 - 03/17/2024\"");
            Host.Tap("SelectTabsLeftArrow");
            // The left arrow moves back exactly seven days, from 03/11 to 03/04 and from 03/17 to
            // 03/10.
            _App.Until("SelectTabsDateLabel: \"03/04/2024 - 03/10/2024\"");
        }

        [Fact]
        public void AWaitersRowOpensTheWaitersSummary()
        {
            // This tile is tapped by its text rather than its index, and the text is the English
            // one that the language test restores.
            Host.Tap("Total by waiters");
            _App.Until("txtWaiterName: \"Ana\"");
            // Row 0 is the first waiter, the Ana whose name was just awaited.
            Host.Tap("ListView", 0);
            var screen = _App.Until("ItemName: \"Card\"");
            Assert.Equal("WaiterSummaryActivity", _App.Top);
            Assert.Contains("TitleBarText: \"Ana\"", screen);
            Assert.Contains("Total: \"42.00\"", screen);
        }

        [Fact]
        public void ItemsSalesListsTheItemsWithTheirShare()
        {
            // The third tile: item sales, where each item's row carries its share of the total.
            Host.Tap("gridViewMenu", 2);
            var screen = _App.Until("ItemName: \"Pizza\"");
            Assert.Contains("Percentage: \"40%\"", screen);
            Assert.Contains("TextViewTotal: \"75.00\"", screen);
        }

        [Fact]
        public void AnItemGroupWithoutSubgroupsOpensItsItemsSales()
        {
            // The fourth tile lists item groups; Food is expected in the first row.
            Host.Tap("gridViewMenu", 3);
            _App.Until("ItemName: \"Food\"");
            Host.Tap("ListView", 0);
            var screen = _App.Until("TitleBarText: \"Sales by item - Food\"");
            // A group without subgroups opens the item-sales tabs filtered to that group, so the
            // group's name appears in the title.
            Assert.Equal("ItemsSalesTabsActivity", _App.Top);
            // The total is read only after the group's own items (Soup) have loaded.
            Assert.Contains("TextViewTotal: \"45.00\"", _App.Until("ItemName: \"Soup\""));
        }

        [Fact]
        public void PeriodStatisticsFollowTheMonthTab()
        {
            Host.Tap("gridViewMenu", 4);
            _App.Until("textViewStatisticItem: \"Ana\"");
            // Marko is awaited rather than Ana, because Ana is already listed for the default
            // period.
            Host.Tap("Month");
            var screen = _App.Until("textViewStatisticItem: \"Marko\"");
            Assert.Contains("time_range_label: \"Mart 2024\"", screen);
        }

        [Fact]
        public void TurnoverOverTimeShowsTheWeekByDayAndItsSum()
        {
            // The sixth tile; on the day view the chart's rows are labelled by hour, such as
            // 12:00.
            Host.Tap("gridViewMenu", 5);
            _App.Until("textViewItem5: \"12:00\"");
            Host.Tap("Week");
            // Switching to the week relabels the same rows with dates and recomputes the sum over
            // the whole week.
            var screen = _App.Until("total_turnover_time_chart_sum_label: \"103.00\"");
            Assert.Contains("textViewItem5: \"03/12/2024\"", screen);
        }

        [Fact]
        public void ChoosingAPointOfSaleShowsItsNameAndWorkday()
        {
            Host.Tap("txtPosName");
            _App.Until("Terrace(T)");
            Host.Tap("Terrace(T)");
            // After the choice, the header shows the point of sale's short name and that point's
            // own latest workday, which is a day earlier.
            var screen = _App.Until("txtPosName: \"T\"");
            Assert.Contains("txtWorkingDay2: \"03/14/2024\"", screen);
            // The last choice is all points of sale again, with the latest workday.
            Host.Tap("txtPosName");
            // List row 2 is the third entry of the choice list.
            Host.Tap("list", 2);
            _App.Until("txtWorkingDay2: \"03/15/2024\"");
        }

        [Fact]
        public void AChangedPreferenceIsStoredAndKeepsTheCurrentAccount()
        {
            // A second account, paired from the drawer: pairing closes back to this main screen.
            Host.Menu("home");
            // The button that adds an account; the pairing steps that follow repeat the ones in
            // AppHost.
            Host.Tap("fabAddAccount");
            _App.Until("== PairingActivity");
            Host.Tap("btn_pairWithServer");
            _App.Until("== CaptureActivity");
            Host.Tap("button1");
            _App.Until("== MainActivity");
            // Only one main screen may exist; a second MainActivity would mean pairing stacked a
            // screen instead of closing back.
            Assert.Single(Host.Activities, a => a.GetType().Name == "MainActivity");
            int current = PmPreferences.Default.Accounts.IndexOf(PmPreferences.Default.CurrentAccount);
            // The newly paired account is the last in the list and becomes the current one.
            Assert.Equal(PmPreferences.Default.Accounts.Count - 1, current);

            Host.Menu("menuPreferences");
            // The host renders an off switch as "[ ]" and an on switch as "[x]".
            _App.Until("switchOnDisconnect: \"[ ]");
            Host.Tap("switchOnDisconnect");
            _App.Until("switchOnDisconnect: \"[x]");
            Host.Back();
            // The preference is read back only after Back, once the preferences screen has closed.
            Assert.True(PmPreferences.Default.SwitchOnDisconnect);
            Assert.Equal(current, PmPreferences.Default.Accounts.IndexOf(PmPreferences.Default.CurrentAccount));
            // What the next start reads.
            Assert.Contains("<boolean name=\"switchOnDisconnect\" value=\"true\" />", File.ReadAllText(Directory.GetFiles(Path.Combine(_App.DataDirectory, "shared_prefs")).Single()));
            // The accounts file is what a restart reads; both accounts point at the loopback
            // server.
            Assert.Contains("<primaryServer>127.0.0.1</primaryServer>", File.ReadAllText(Path.Combine(_App.DataDirectory, "Documents", "AnalyticsAccounts.xml")));
        }

        [Fact]
        public void SwitchingAccountsLoadsTheOtherVenuesFiguresAtTheFirstTry()
        {
            // A second venue (its own server, latest workday 03/14), paired by its typed code from the drawer.
            var data = Path.Combine(_App.DataDirectory, "venue2.json");
            // A copy of the server's data in which every 2024-03-15 midnight timestamp is moved to
            // the 13th, so this venue's latest workday is expected to be 03/14.
            File.WriteAllText(data, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "receipts.json")).Replace("2024-03-15T00:00:00", "2024-03-13T00:00:00"));
            // The using declaration stops this second server when the test ends; the app is
            // switched back to the first account before then.
            using var venue2 = Zaltario.Analytics.Stubs.Server.Program.Build(new[] { "--port", "0", "--data", data });
            venue2.StartAsync().Wait();
            Host.Menu("home");
            Host.Tap("fabAddAccount");
            _App.Until("== PairingActivity");
            // The menu item for typing the pairing code instead of scanning it.
            Host.Menu("itemEnterCode");
            // The typed code has the camera code's form, with this server's own host and port
            // taken from the address it reports once started.
            Host.Type("edit", "GA;" + new Uri(venue2.Urls.Single()).Authority + ";4711");
            Host.Tap("button1");
            _App.Until("txtWorkingDay2: \"03/14/2024\"");

            Host.Menu("home");
            // Account 0 is the one AppHost paired; the first venue's 03/15 workday has to show
            // after this single tap.
            Host.Tap("listViewAccounts", 0);
            _App.Until("txtWorkingDay2: \"03/15/2024\"");
        }

        [Fact]
        public void ANewerVersionIsDownloadedIntoTheAppsFilesForTheInstaller()
        {
            // A venue whose server offers version 2 of the app, with its package.
            var data = Path.Combine(_App.DataDirectory, "venue-update.json");
            // The package bytes the server will offer; the same bytes are compared after the
            // download.
            File.WriteAllBytes(Path.Combine(_App.DataDirectory, "update.apk"), new byte[] { 0x50, 0x4B, 3, 4, 42 });
            // The venue's data is raised to version 2 and given the package's file name, so the
            // app finds a newer version after pairing.
            File.WriteAllText(data, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "receipts.json")).Replace("\"LatestClientVersionCode\": 1,", "\"LatestClientVersionCode\": 2, \"UpdateFile\": \"update.apk\","));
            using var venue = Zaltario.Analytics.Stubs.Server.Program.Build(new[] { "--port", "0", "--data", data });
            venue.StartAsync().Wait();
            Host.Menu("home");
            Host.Tap("fabAddAccount");
            _App.Until("== PairingActivity");
            Host.Menu("itemEnterCode");
            Host.Type("edit", "GA;" + new Uri(venue.Urls.Single()).Authority + ";4711");
            Host.Tap("button1");
            _App.Until("== MainActivity");
            // The main screen then shows the update offer; button1 is the dialog's positive button
            // and accepts it.
            _App.Until("button1");
            Host.Tap("button1");

            // The installer is an outside activity, so its start is seen only as a view intent the
            // host records.
            Assert.True(Host.WaitFor(() => Host.OutsideIntents.Any(i => i.Action == Intent.ActionView)), "No installer was started.");
            var install = Host.OutsideIntents.Last(i => i.Action == Intent.ActionView);
            Assert.Equal("content://zaltario.analytics.client.androidgui.fileprovider/download/zaltario.analytics.apk", install.Data.ToString());
            Assert.True(install.Flags.HasFlag(ActivityFlags.GrantReadUriPermission));
            // The download lands in the app's files/Download folder under the fixture's data
            // folder.
            Assert.Equal(new byte[] { 0x50, 0x4B, 3, 4, 42 }, File.ReadAllBytes(Path.Combine(_App.DataDirectory, "files", "Download", "zaltario.analytics.apk")));
            Host.Menu("home");
            Host.Tap("listViewAccounts", 0);
            // Switching back leaves the first venue current for the tests that follow.
            _App.Until("txtWorkingDay2: \"03/15/2024\"");
        }

        [Fact]
        public void SerbianChosenInThePreferencesShowsTheMainScreenInSerbian()
        {
            // English comes last, so the loop leaves the texts the other tests look for.
            foreach (var (language, text) in new[] { ("Serbian", "Promet po konobarima"), ("English", "Total by waiters") })
            {
                Host.Menu("menuPreferences");
                _App.Until("== GlobalPreferencesActivity");
                Host.Tap("language");
                Host.Tap(language);
                Host.Back();
                _App.Until("gridbtnText: \"" + text + "\"");
            }
        }

        [Fact]
        public void TheLogIsSentOnceFromThePairingScreen()
        {
            Host.Menu("home");
            Host.Tap("fabAddAccount");
            _App.Until("== PairingActivity");
            Host.Menu("itemSendLog");
            _App.Until("message: \"Describe the problem; the log goes with it\"");
            Host.Type("edit", "the report does not open");
            Host.Tap("button1");
            // Sending the log writes a report file named log-report-something into Documents; the
            // test waits for it to appear.
            Assert.True(Host.WaitFor(() => Directory.GetFiles(Path.Combine(_App.DataDirectory, "Documents"), "log-report-*").Any()));
            // Once sent, the description dialog must have closed, so it cannot be sent a second
            // time.
            Assert.DoesNotContain("-- dialog", Host.Screen());
            // Pairing from here closes the screen again.
            Host.Tap("btn_pairWithServer");
            _App.Until("== CaptureActivity");
            Host.Tap("button1");
            // Pairing again returns to the main screen, where the next test's BackToMain expects
            // to start.
            _App.Until("== MainActivity");
        }
    }
}
