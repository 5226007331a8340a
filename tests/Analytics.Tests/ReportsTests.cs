using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;
using Zaltario.Analytics.Client.UI;
using Zaltario.Analytics.Client.UI.AnalyticsWS;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Analytics.Tests
{
    /// <summary>
    /// Each report through its presentation model against the AnalyticsWS stand-in; the expected
    /// figures follow from stubs/AnalyticsServer/receipts.json.
    /// </summary>
    public class ReportsTests : IClassFixture<AnalyticsHost>
    {
        /// <summary>
        /// A single fixture instance is handed to every test of this class, so anything a test
        /// changes on it stays changed for the tests after it.
        /// </summary>
        private readonly AnalyticsHost _Host;

        public ReportsTests(AnalyticsHost host)
        {
            _Host = host;
        }

        [Fact]
        public void PairingAndMainScreenLoadTheEstablishment()
        {
            Assert.Equal("Bistro Zaltario", _Host.Main.EstablishmentName);
            Assert.Equal(PmMain.PairState.Paired, _Host.Main.PairingState);
            Assert.Equal(new DateTime(2024, 3, 15), PmApplication.Default.Workday);
            Assert.False(PmApplication.Default.HasSinglePos);
            Assert.Contains(PmStrings.Default[StringId.ConnectionSuccessful], _Host.Toasts);
            Assert.Contains(_Host.Started, s => s.Key == ActivityId.Main);
        }

        [Fact]
        public void AClosedMainScreensModelNoLongerFollowsTheApplication()
        {
            // The model is disposed before the handler is attached, so any PosId notification it
            // still received would mean it kept following PmApplication.
            var main = new PmMain(_Host);
            main.Dispose();
            var changed = new List<string>();
            main.PropertyChanged += (sender, e) => { lock (changed) changed.Add(e.PropertyName); };

            // PosId is set to 2 and then put back, so the shared application ends in the state it
            // started in.
            var posId = PmApplication.Default.PosId;
            PmApplication.Default.PosId = 2;
            PmApplication.Default.PosId = posId;

            lock (changed) Assert.DoesNotContain("PosId", changed);
        }

        [Fact]
        public void PairingIsRefusedForAWrongCodeOrContent()
        {
            var pairing = new PmPairing(_Host, true);
            var account = PmPreferences.Default.CurrentAccount;
            // The alert list is cleared under its lock so the ordered assertion below sees only
            // this test's three alerts.
            lock (_Host.Alerts) _Host.Alerts.Clear();

            pairing.Pair("GA;127.0.0.1:" + _Host.Port + ";0000");
            AnalyticsHost.WaitFor(() => pairing.LoadState == PmPairing.DataLoadState.LoadError);
            pairing.Pair("XY;127.0.0.1;4711");
            pairing.Pair("GA;127.0.0.1:port;4711");

            Assert.Equal(new[]
            {
                PmStrings.Default[StringId.PairingErrorTitle] + ": " + PmStrings.Default[StringId.PairingErrorMessage],
                PmStrings.Default[StringId.PairingErrorTitle] + ": " + PmStrings.Default[StringId.NotGaBarcode],
                PmStrings.Default[StringId.PairingErrorTitle] + ": " + PmStrings.Default[StringId.MalformedServerAddress]
            }, _Host.Alerts);
            // Refused pairings must leave both the account list and the current account untouched.
            Assert.Single(PmPreferences.Default.Accounts);
            Assert.Same(account, PmPreferences.Default.CurrentAccount);
        }

        [Fact]
        public void AnUnreachableServerIsReportedAsACommunicationError()
        {
            string message = null;
            // The handler only records the dialog text; FreePort gives a port with nothing
            // listening, so the first request fails.
            PmApplication.ShowYesNoCancelDialogRequestedEventHandler handler = (context, text, yes, no, cancel, yesAction, noAction, cancelAction) => message = text;
            PmApplication.Default.ShowYesNoCancelDialogRequested += handler;
            var url = ServerProxy.Default.Url;
            ServerProxy.Default.Url = "http://127.0.0.1:" + AnalyticsHost.FreePort() + "/";
            try
            {
                var main = new PmMain(_Host);
                AnalyticsHost.WaitFor(() => main.IsErrorScreenVisible);
                Assert.StartsWith(PmStrings.Default[StringId.CommunicationError], message);
            }
            finally
            {
                ServerProxy.Default.Url = url;
                PmApplication.Default.ShowYesNoCancelDialogRequested -= handler;
            }
        }

        [Fact]
        public void ARequestThatFailsWhileTheScreenIsStoppedReachesItsErrorHandlingOnStart()
        {
            // A bare listener on port 0 takes a free port and accepts the connection but never
            // answers, so the request stays open until the test closes it.
            var tabs = new PmTotalByPaymentTypeTabs(_Host, false, false);
            var url = ServerProxy.Default.Url;
            var server = new TcpListener(IPAddress.Loopback, 0);
            server.Start();
            ServerProxy.Default.Url = "http://127.0.0.1:" + ((IPEndPoint)server.LocalEndpoint).Port + "/";
            try
            {
                tabs.Start();
                tabs.RangeType = TimeRangeType.Year;
                // AcceptTcpClient blocks until the year request arrives, so Stop runs while that
                // request is in flight.
                var connection = server.AcceptTcpClient();
                // The user leaves the screen, then the request fails.
                tabs.Stop();
                connection.Close();
                // The server and URL are restored only after the failure has been handled; the
                // second Start must then show the LoadError recorded while the screen was stopped.
                AnalyticsHost.WaitFor(() => !tabs.PmYear.IsLoadingInForeground);
            }
            finally
            {
                server.Stop();
                ServerProxy.Default.Url = url;
            }
            tabs.Start();
            Assert.Equal(PmTotalByPaymentType.DataLoadState.LoadError, tabs.PmYear.LoadState);
        }

        [Fact]
        public void TotalByPaymentTypeSumsChargedReceiptsPerPaymentType()
        {
            var tabs = new PmTotalByPaymentTypeTabs(_Host, true, false);
            AnalyticsHost.WaitFor(() => tabs.PmDay.IsLoaded);

            var day = tabs.PmDay;
            // Cash 26 plus Card 16 gives the 42 of TotalCharged; adding the 31 uncharged gives the
            // 73 Total.
            Assert.Equal(new[] { "Cash 26", "Card 16" }, day.TotalByPaymentTypeItems.Select(i => i.PaymentMethod + " " + i.Amount));
            Assert.Equal(new[] { 73m, 42m, 31m, 2m, 10m, 3m }, new[] { day.Total, day.TotalCharged, day.TotalUncharged, day.TotalDiscount, day.TotalCancelledBills, day.TotalCancelledItems });
            // The first range shown is the latest one, so no next range is offered.
            Assert.False(tabs.IsNextRangeVisible);

            tabs.RangeType = TimeRangeType.Week;
            AnalyticsHost.WaitFor(() => tabs.PmWeek.IsLoaded);
            // The week reaches back before the workday, so its 103 is more than the day's 73.
            Assert.Equal(103m, tabs.PmWeek.Total);
        }

        [Fact]
        public void ARangeWithNoReceiptsGivesEmptyReports()
        {
            var tabs = new PmTotalByPaymentTypeTabs(_Host, false, false);
            tabs.RangeType = TimeRangeType.Year;
            AnalyticsHost.WaitFor(() => tabs.PmYear.IsLoaded);
            // The year's 113 is the 10 of month 2 plus the 103 of month 3, which the chart test
            // below also checks.
            Assert.Equal(113m, tabs.PmYear.Total);

            // Stepping back one year makes a later range available and reloads for 2023, which has
            // no receipts.
            tabs.IncRange(-1);
            Assert.True(tabs.IsNextRangeVisible);
            AnalyticsHost.WaitFor(() => tabs.PmYear.IsLoaded);
            Assert.Equal(2023, tabs.TimeRange.RangeFrom.Year);
            Assert.Empty(tabs.PmYear.TotalByPaymentTypeItems);
            Assert.Equal(0m, tabs.PmYear.Total);

            var statistics = new PmPeriodStatistics(_Host, tabs.TimeRange, true);
            AnalyticsHost.WaitFor(() => statistics.IsLoaded);
            // A range with no receipts yields empty names and zero counts rather than null
            // leaders.
            Assert.Equal("", statistics.Statistics.TopItemByAmount.ItemName);
            Assert.Equal(0, statistics.Statistics.GuestCount.GuestCount);
        }

        [Fact]
        public void TotalByWaitersRanksWaitersAndOpensTheWaiterSummary()
        {
            var tabs = new PmTotalByWaitersTabs(_Host, true, false);
            AnalyticsHost.WaitFor(() => tabs.PmDay.IsLoaded);

            var day = tabs.PmDay;
            // Each row reads name, charged, uncharged; AccumulatedAmounts is the running sum (42,
            // then 42 + 31 = 73), while MaxTotal is the largest single waiter, 42.
            Assert.Equal(new[] { "Ana 42 0", "Marko 0 31" }, day.WaiterTurnoverItems.Select(w => w.WaiterName + " " + w.Charged + " " + w.Uncharged));
            Assert.Equal(new[] { 42m, 73m }, day.AccumulatedAmounts);
            Assert.Equal(42m, day.MaxTotal);

            // ItemClick records the WaiterSummary start with string parameters; the test rebuilds
            // the range and the model from them, as the started screen would.
            day.ItemClick(0);
            var parameters = _Host.Started.Last(s => s.Key == ActivityId.WaiterSummary).Value;
            var range = new TimeRange()
            {
                RangeType = (TimeRangeType)int.Parse(parameters["RangeType"]),
                RangeFrom = DateTime.Parse(parameters["RangeFrom"]),
                RangeTo = DateTime.Parse(parameters["RangeTo"])
            };
            var summary = new PmWaiterSummary(_Host, long.Parse(parameters["WaiterId"]), parameters["WaiterName"], range, true);
            AnalyticsHost.WaitFor(() => summary.IsLoaded);

            Assert.Equal("Ana", summary.WaiterName);
            Assert.Equal(new[] { "Cash 26", "Card 16" }, summary.WaiterSummaryItems.Select(i => i.PaymentMethod + " " + i.Amount));
            // Ana's totals equal the day's charged part (26 + 16 = 42) with nothing uncharged.
            Assert.Equal(new[] { 42m, 42m, 0m, 2m, 0m, 3m }, new[] { summary.Total, summary.TotalCharged, summary.TotalUncharged, summary.TotalDiscount, summary.TotalCancelledBills, summary.TotalCancelledItems });
        }

        [Fact]
        public void ItemsSalesRanksItemsOfAllGroupsOrOfOneGroup()
        {
            // A null group means all groups; the tabs model is limited to group 2, named Drinks.
            var all = new PmItemsSales(_Host, TimeRangeHelper.Today, true, null);
            var drinks = new PmItemsSalesTabs(_Host, false, false, 2, "Drinks");
            AnalyticsHost.WaitFor(() => all.IsLoaded && drinks.PmDay.IsLoaded);

            // 30 + 24 + 15 + 6 gives the 75 total, ranked by amount.
            Assert.Equal(new[] { "Pizza 3 30", "Lager 6 24", "Soup 3 15", "Lemonade 2 6" }, all.Items.Select(i => i.ItemName + " " + i.Quantity + " " + i.Amount));
            Assert.Equal(75m, all.Total);
            Assert.Equal(new[] { "Lager 24", "Lemonade 6" }, drinks.PmDay.Items.Select(i => i.ItemName + " " + i.Amount));
        }

        [Fact]
        public void ItemGroupsTurnoverDrillsDownAndBack()
        {
            var tabs = new PmItemGroupsTurnoverTabs(_Host, true, false);
            var pm = tabs.PmDay;
            AnalyticsHost.WaitFor(() => pm.IsLoaded);
            // Food 45 is Pizza 30 plus Soup 15; Drinks 30 is Lager 24 plus Lemonade 6.
            Assert.Equal(new[] { "Food 45", "Drinks 30" }, pm.Items.Select(i => i.GroupName + " " + i.Amount));

            // Tapping Drinks drills into its subgroups: Beer 24, plus a row for the 6 of items
            // sitting directly in Drinks.
            pm.ItemClick(1);
            AnalyticsHost.WaitFor(() => pm.IsLoaded && pm.BreadcrumbVisible);
            Assert.Equal(new[] { "Beer 24", "Artikli grupe (Drinks) 6" }, pm.Items.Select(i => i.GroupName + " " + i.Amount));
            Assert.Equal(" > Drinks", pm.BreadcrumbText);

            // Beer is a leaf group, so tapping it starts items sales for group id 3.
            pm.ItemClick(0);
            var parameters = _Host.Started.Last(s => s.Key == ActivityId.ItemsSalesTabs).Value;
            Assert.Equal("3", parameters[PmItemsSalesTabs.ITEM_GROUP_ID_PARAM_NAME]);

            // Going back restores the top level with no wait, so the earlier rows and total are
            // expected at once.
            tabs.BackPressed();
            Assert.Equal(new[] { "Food 45", "Drinks 30" }, pm.Items.Select(i => i.GroupName + " " + i.Amount));
            Assert.Equal(75m, pm.Total);
        }

        [Fact]
        public void PeriodStatisticsNamesTheLeaders()
        {
            var tabs = new PmPeriodStatisticsTabs(_Host, true, false);
            AnalyticsHost.WaitFor(() => tabs.PmDay.IsLoaded);

            var s = tabs.PmDay.Statistics;
            Assert.Equal("Pizza 30", s.TopItemByAmount.ItemName + " " + s.TopItemByAmount.Amount);
            Assert.Equal("Lager 6 l", s.TopItemByQuantity.ItemName + " " + s.TopItemByQuantity.Quantity + " " + s.TopItemByQuantity.Um);
            Assert.Equal("Ana 42", s.TopWaiterByTurnover.Name + " " + s.TopWaiterByTurnover.Amount);
            // Tables are named by their number, so table 4 leads both turnover and uncharged with
            // 31.
            Assert.Equal("4 31", s.TopTableByTurnover.Name + " " + s.TopTableByTurnover.Amount);
            Assert.Equal("4 31", s.TopTableByUncharged.Name + " " + s.TopTableByUncharged.Amount);
            Assert.Equal("4", s.TopTableByCurrentOpenTime.Name);
            Assert.Equal(7, s.GuestCount.GuestCount);
        }

        [Fact]
        public void TotalTurnoverTimeChartSplitsTheRange()
        {
            var tabs = new PmTotalTurnoverTimeChartTabs(_Host, true, false);
            AnalyticsHost.WaitFor(() => tabs.PmDay.IsLoaded);

            // The day chart has one slot per hour; the non-empty hours 12, 19 and 20 sum to 26 +
            // 31 + 16 = 73, and 31 is the largest slot.
            Assert.Equal(24, tabs.PmDay.Items.Count);
            Assert.Equal(new[] { "12 26", "19 31", "20 16" }, tabs.PmDay.Items.Where(i => i.Value != 0).Select(i => i.TimeRange.RangeFrom.Hour + " " + i.Value));
            Assert.Equal(73m, tabs.PmDay.Total);
            Assert.Equal(31m, tabs.PmDay.MaxTotal);

            tabs.RangeType = TimeRangeType.Year;
            AnalyticsHost.WaitFor(() => tabs.PmYear.IsLoaded);
            Assert.Equal(new[] { "2 10", "3 103" }, tabs.PmYear.Items.Where(i => i.Value != 0).Select(i => i.TimeRange.RangeFrom.Month + " " + i.Value));
            // The year chart has one slot per month, empty months included.
            Assert.Equal(12, tabs.PmYear.Items.Count);
        }
    }
}
