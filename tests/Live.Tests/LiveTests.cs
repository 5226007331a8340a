/*
 * Checks the Live client's report models end to end against the LiveServer that LiveFixture
 * starts, one fact or theory per report or pairing case. Each test builds a model, waits with
 * LiveFixture.WaitLoaded until it reaches Loaded or LoadError, and compares the rows with fixed
 * strings taken from the server's data. Drill-downs reach their new pages through LastShown, which
 * returns the newest page the models asked to show. Tests that change the shared token, server
 * preferences or point of sale restore them in finally, because the whole collection shares one
 * fixture and one PmApplication.
 */
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Xunit;
using Zaltario.Live.Client.XamarinForms.UI;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Live.Tests
{
    /// <summary>
    /// Each report through its presentation model against the LiveServer stand-in and its
    /// livedata.json (workday 27.11.2026: five receipts, one of them void, three open orders, two
    /// cancellations at the Restaurant and the Bar; the Terrace is unavailable).
    /// </summary>
    [Collection("Live")]
    public class LiveTests
    {
        /// <summary>
        /// One fixture is shared by the whole "Live" collection, so alerts and shown pages pile up
        /// across tests.
        /// </summary>
        private readonly LiveFixture _F;

        public LiveTests(LiveFixture fixture)
        {
            _F = fixture;
            // EnsurePaired returns at once when a token is stored, so only the first test to run
            // pairs and loads the main page.
            _F.EnsurePaired();
        }

        [Fact]
        public void Pairing_stores_the_token_and_the_main_page_loads_the_establishment()
        {
            Assert.False(string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken));
            // The port from the pairing code was stored as the primary port.
            Assert.Equal(_F.Port, PmPreferences.Default.PrimaryPort);
            Assert.True(_F.MainPageShown > 0);

            var main = _F.Main;
            Assert.Equal("Restaurant Kalemegdan", main.EstablishmentName);
            // MainChanges is static and collects the main page's property changes since it was
            // loaded.
            Assert.Contains("EstablishmentName", LiveFixture.MainChanges);
            Assert.Equal("27.11.2026.", main.WorkdayDate);
            Assert.True(main.IsPosNameVisible);
            // Each point of sale is listed, then the given text for all of them.
            Assert.Equal(new[] { "Restaurant", "Bar", "Terrace", "All" }, main.GetPosInfoItems("All"));
            Assert.Equal(3, main.UnavaliableAdapters.Single().PosId);
        }

        /// <summary>
        /// Each code fails a different check: empty, wrong scheme, port above 65535, and no access
        /// code.
        /// </summary>
        [Theory]
        [InlineData("", StringId.NoBarcodePresent)]
        [InlineData("http://127.0.0.1:4004/K7Q2-PAIR", StringId.NotAppBarcode)]
        [InlineData("zaltariolive://127.0.0.1:99999/K7Q2-PAIR", StringId.MalformedServerAddress)]
        [InlineData("zaltariolive://127.0.0.1:4004/", StringId.InvalidBarcodeContent)]
        public void Malformed_pairing_codes_are_refused_and_not_offered_for_pasting(string code, StringId error)
        {
            string server, accessCode;
            int port;
            // ParseCode returns the error id, or null when the code parses, as the next test
            // shows.
            Assert.Equal(error, PmPairing.ParseCode(code, out server, out port, out accessCode));

            var pairing = new PmPairing(null);
            // CheckClipboard must not offer a code that ParseCode refuses.
            pairing.CheckClipboard(code);
            Assert.False(pairing.PasteCodeVisible);
        }

        [Fact]
        public void Pairing_code_without_a_port_uses_the_default_one()
        {
            string server, accessCode;
            int port;
            // Without a port in the code the parser fills in its default port.
            Assert.Null(PmPairing.ParseCode("zaltariolive://live.example/ABC", out server, out port, out accessCode));
            Assert.Equal("live.example", server);
            Assert.Equal(4004, port);
            Assert.Equal("ABC", accessCode);
        }

        [Fact]
        public void Unknown_access_code_gets_a_pairing_error()
        {
            // Kept so the test can show that a failed pairing leaves the stored token as it was.
            var token = PmPreferences.Default.AuthenticationToken;
            var pairing = new PmPairing(null);
            pairing.PairingCode = _F.PairingCode("NOT-A-CODE");
            pairing.ExecutePairing();

            // WaitLoaded returns false when the model ends in LoadError; the server's message
            // reaches the alert under the pairing error title.
            Assert.False(LiveFixture.WaitLoaded(pairing));
            Assert.Contains(_F.Alerts, a => a.Title == "PairingErrorTitle" && a.Message.Contains("Unknown access code"));
            Assert.Equal(token, PmPreferences.Default.AuthenticationToken);
        }

        [Fact]
        public void Total_by_payment_type()
        {
            var pm = new PmTotalByPaymentType(null, TimeRangeHelper.Today, true);
            Assert.True(LiveFixture.WaitLoaded(pm));

            // Only regular rows are compared; the summary rows are checked through the totals
            // below.
            var rows = pm.Items.Where(i => i.ItemType == TotalByPaymentTypeItemType.Regular).Select(i => i.Text + " " + i.Amount);
            Assert.Equal(new[] { "Cash 17.00", "Card 26.00" }, rows);
            // 17.00 + 26.00 = 43.00 charged; with 20.50 uncharged, the same sum as the open tables
            // test, the total is 63.50.
            Assert.Equal(43.00m, pm.TotalCharged);
            Assert.Equal(20.50m, pm.TotalUncharged);
            Assert.Equal(63.50m, pm.Total);
            Assert.Equal(1.00m, pm.TotalDiscount);
            Assert.Equal(9.50m, pm.TotalCancelledBills);
            Assert.Equal(2.50m, pm.TotalCancelledItems);
            Assert.Equal(3, pm.UnavaliableAdapters.Single().PosId);
        }

        [Fact]
        public void Total_by_waiters_then_a_waiters_summary_and_receipts()
        {
            var pm = new PmTotalByWaiters(null, TimeRangeHelper.Today, true);
            Assert.True(LiveFixture.WaitLoaded(pm));
            // Expected in descending order of total, with the grand total last: 29.50 + 27.50 +
            // 6.50 = 63.50.
            Assert.Equal(new[] { "Marko 29.50", "Ana 27.50", "Jelena 6.50" },
                pm.Items.Where(i => i.ItemType == TotalByWaitersItemType.Regular).Select(i => i.Waiter + " " + i.Total));
            Assert.Equal("63.50", pm.Items.Last().Total);

            var ana = pm.Items.Single(i => i.Waiter == "Ana");
            // ItemClick asks the app to show the waiter's panel, which LastShown takes from the
            // pages the fixture recorded.
            pm.ItemClick(ana.WaiterId, ana.Waiter, true, true);
            var panel = _F.LastShown<PmWaiterPanel>();

            panel.PmSummary.Reload();
            Assert.True(LiveFixture.WaitLoaded(panel.PmSummary));
            // 13.50 + 6.00 = 27.50, the waiter's total in the list above.
            Assert.Equal(new[] { "Cash 13.50", "Card 6.00" },
                panel.PmSummary.Items.Where(i => i.ItemType == WaiterSummaryItemItemType.Regular).Select(i => i.Text + " " + i.Amount));
            Assert.Equal(27.50m, panel.PmSummary.Total);

            // Switching the tab starts the receipts load that the next line waits for.
            panel.ActiveView = PmWaiterPanel.PmWaiterPanelTab.Receipts;
            Assert.True(LiveFixture.WaitLoaded(panel.PmReceipts));
            Assert.Equal(new[] { "R-1003", "B-2002", "R-1001" },
                panel.PmReceipts.ReceiptListItems.Where(i => i.ItemType == PmReceiptListItemType.Regular).Select(i => i.ReceiptNo));
            Assert.True(panel.PmReceipts.ReceiptListItems[0].Void);
            // The void R-1003 (9.50) is left out of the total.
            Assert.Equal(19.50m, panel.PmReceipts.Total);
        }

        [Fact]
        public void Open_tables_then_a_tables_order()
        {
            var pm = new PmTableInfoData(null, true);
            Assert.True(LiveFixture.WaitLoaded(pm));
            // 3.00 + 17.50 = 20.50, the uncharged total of the payment type report.
            Assert.Equal(new[] { "Bar 1 3.00", "Table 1 17.50" },
                pm.TableInfoDataItems.Where(i => i.ItemType == PmTableInfoDataItemType.Regular).Select(i => i.TableName + " " + i.Amount));
            Assert.Equal(20.50m, pm.Total);

            var table = pm.TableInfoDataItems.Single(i => i.TableName == "Table 1");
            PmTableOrder.Show(table.TableId, table.TableName);
            var order = _F.LastShown<PmTableOrder>();
            Assert.True(LiveFixture.WaitLoaded(order));
            // Each row gives the first of its texts that is set: group, time and waiter, item with
            // amount, or the total; 2.00 + 6.00 + 9.50 = 17.50.
            Assert.Equal(new[] { "1", "15:00 - Ana", "1 x Espresso 2.00", "1 x Salad 6.00", "2", "15:20 - Marko", "1 x Pasta 9.50", "17.50" },
                order.TableOrderItems.Select(i => i.Group ?? i.OrderingTimeWaiterName ?? (i.QuantityItemName != null ? i.QuantityItemName + " " + i.Amount : i.TotalString)));
        }

        [Fact]
        public void Items_sales_sorted_by_quantity_then_by_amount()
        {
            var pm = new PmItemsSales(null, TimeRangeHelper.Today, true, null, null, null);
            Assert.True(LiveFixture.WaitLoaded(pm));
            Assert.Equal(new[] { "Lemonade", "Salad", "Espresso", "Water", "Pasta", "Tea" }, pm.Items.Select(i => i.ItemName));
            Assert.Equal(44.00m, pm.Total);

            // No wait follows, so the change of SortField re-sorts the loaded items in place.
            pm.SortField = PmItemsSales.ItemsSortField.Amount;
            Assert.Equal(new[] { "Lemonade", "Salad", "Pasta", "Espresso", "Water", "Tea" }, pm.Items.Select(i => i.ItemName));
            Assert.Equal("Bold", pm.ItemsSalesItems[0].AmountSortedText);
            // PercentText is a share of the 44.00 total, rounded to a whole percent.
            Assert.Equal("34%", pm.ItemsSalesItems[1].PercentText);
        }

        [Fact]
        public void Item_groups_turnover_drills_down_to_a_groups_items_and_back()
        {
            var pm = new PmItemGroupsTurnover(null, TimeRangeHelper.Today, true);
            Assert.True(LiveFixture.WaitLoaded(pm));
            Assert.Equal(new[] { "Drinks 22.50", "Food 21.50" }, Regular(pm));

            // A group with subgroups reloads the same model one level down; the GroupItems row
            // holds what was sold in the group itself, and 15.00 + 5.50 + 2.00 = 22.50.
            pm.ItemClick(pm.ItemGroupsTurnoverItems.Single(i => i.GroupName == "Drinks"));
            Assert.True(LiveFixture.WaitLoaded(pm));
            Assert.Equal(new[] { "Cold drinks 15.00", "Hot drinks 5.50", "GroupItems (Drinks) 2.00" }, Regular(pm));
            Assert.Equal(" > Drinks", pm.BreadcrumbText);

            // Hot drinks opens an item sales page instead of another level, while this model stays
            // on Drinks.
            pm.ItemClick(pm.ItemGroupsTurnoverItems.Single(i => i.GroupName == "Hot drinks"));
            var sales = _F.LastShown<PmItemsSales>();
            Assert.True(LiveFixture.WaitLoaded(sales));
            Assert.Equal(new[] { "Espresso", "Tea" }, sales.Items.Select(i => i.ItemName));

            // BackPressed returns false when it went up a level itself and true once it is at the
            // top.
            Assert.False(pm.BackPressed());
            Assert.Equal(new[] { "Drinks 22.50", "Food 21.50" }, Regular(pm));
            Assert.True(pm.BackPressed());
        }

        private static string[] Regular(PmItemGroupsTurnover pm)
        {
            return pm.ItemGroupsTurnoverItems.Where(i => i.ItemType == PmItemGroupsTurnoverItemType.Regular).Select(i => i.GroupName + " " + i.Amount).ToArray();
        }

        [Fact]
        public void Period_statistics()
        {
            var pm = new PmPeriodStatistics(null, TimeRangeHelper.Today, true);
            Assert.True(LiveFixture.WaitLoaded(pm));
            // The open-time row has only a name, and its duration is matched by pattern because it
            // grows with the clock.
            Assert.Equal(new[] { "Lemonade 15.00", "Lemonade 5.00", "Marko 20.00", "Table 2 20.00", "Table 1 17.50", "Table 1", " 8" },
                pm.Items.Select(i => i.Type == PeriodStatisticsType.TopTableByCurrentOpenTime ? i.ItemName : i.ItemName + " " + i.Amount));
            Assert.Matches(@"^\d+:\d\d$", pm.Items.Single(i => i.Type == PeriodStatisticsType.TopTableByCurrentOpenTime).Amount);
        }

        [Fact]
        public void Turnover_time_chart_by_hour()
        {
            var pm = new PmTotalTurnoverTimeChart(null, TimeRangeHelper.Today, true);
            Assert.True(LiveFixture.WaitLoaded(pm));
            // Each hour with turnover is listed, with the total last: 13.50 + 20.00 + 3.50 + 6.00
            // = 43.00.
            Assert.Equal(new[] { "10:00 13.50", "11:00 20.00", "12:00 3.50", "13:00 6.00", " 43.00" },
                pm.TimeRangeValueItems.Select(i => i.TimeRangeText + " " + i.ValueText));
            // Percent is relative to the largest hour, so 11:00 with 20.00 is 100.
            Assert.Equal(100, pm.TimeRangeValueItems[1].Percent);
        }

        [Fact]
        public void Event_log_loads_the_workday_newest_first_asks_only_for_newer_ones_and_opens_a_detail()
        {
            var pm = new PmEventLog(null);
            var footer = new List<bool>();
            // Every change of the footer's visibility is recorded; it is expected to show while
            // loading and hide after, so two changes are awaited.
            pm.PropertyChanged += (s, e) => { if (e.PropertyName == "IsFooterLayoutVisible") footer.Add(pm.IsFooterLayoutVisible); };
            pm.LoadOldItems();
            Assert.True(LiveFixture.WaitLoaded(pm));
            Assert.True(System.Threading.SpinWait.SpinUntil(() => footer.Count == 2, 5000));
            Assert.Equal(new[] { true, false }, footer);
            Assert.Equal(new[] { EventType.IssueOrderEvent, EventType.IssueOrderEvent, EventType.IssueOrderEvent, EventType.CancelOrderEvent,
                    EventType.CancelItemEvent, EventType.CancelReceiptEvent, EventType.InvoiceEvent, EventType.CashInvoiceEvent,
                    EventType.ReceiptEvent, EventType.ReceiptEvent },
                pm.EventLogItems.Select(i => i.EventType));
            // All ten events came in one load, so nothing older is left to ask for.
            Assert.False(pm.IsMoreVisible);

            // Scrolling to the top asks only for events newer than the loaded ones; there are
            // none, so the count stays 10.
            pm.ScrolledToTheTop(true);
            pm.ScrolledToMiddle();
            Assert.True(LiveFixture.WaitLoaded(pm));
            Assert.Equal(10, pm.EventLogItems.Count);

            // Index 8 is the first of the two receipts in the newest-first list.
            var receipt = pm.EventLogItems[8];
            Assert.Equal(" - Card", receipt.PaymentMethod);
            receipt.ShowItemDetails();
            var detail = _F.LastShown<PmEventLogDetail>();
            Assert.Equal(new[] { "2 x Salad 12.00", "3 x Lemonade 9.00" }, detail.Items.Select(i => i.QuantityItemName + " " + i.Amount));
        }

        [Fact]
        public void Wrong_token_gets_the_services_fault_and_the_error_state()
        {
            var token = PmPreferences.Default.AuthenticationToken;
            // A token the server does not know gets a FaultException, whose type name shows in the
            // alert title.
            PmPreferences.Default.AuthenticationToken = "wrong";
            try
            {
                var pm = new PmTotalByPaymentType(null, TimeRangeHelper.Today, true);
                Assert.False(LiveFixture.WaitLoaded(pm));
                Assert.Contains(_F.Alerts, a => a.Title.Contains(nameof(FaultException)) && a.Message.Contains("not paired"));
            }
            finally
            {
                PmPreferences.Default.AuthenticationToken = token;
            }
        }

        [Fact]
        public void A_server_that_cannot_be_reached_switches_to_the_other_one_and_retries()
        {
            // Port 0 lets the system pick a free port, which is closed again so the primary points
            // at nothing.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var deadPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            // The stored settings, as the app's store hands them over on Load.
            MobileFramework.UI.PresentationModels.PmPreferencesBase.LoadPreferencesEventHandler load = () =>
            {
                // This handler stands for the app's store; it is removed in finally so no later
                // Load runs it again.
                PmPreferences.Default.Loading = true;
                PmPreferences.Default.PrimaryServer = "127.0.0.1";
                PmPreferences.Default.PrimaryPort = deadPort;
                PmPreferences.Default.SecondaryServer = "127.0.0.1";
                PmPreferences.Default.SecondaryPort = _F.Port;
                PmPreferences.Default.ActiveServerType = ConnectionServerType.Primary;
                PmPreferences.Default.SwitchOnDisconnect = true;
                PmPreferences.Default.Loading = false;
            };
            PmPreferences.Default.LoadRequested += load;
            try
            {
                // Load raises LoadRequested, which sets the dead primary; the report then has to
                // reach the secondary.
                PmPreferences.Default.Load();
                var pm = new PmTotalByPaymentType(null, TimeRangeHelper.Today, true);
                // On failure the message lists all alerts so far.
                Assert.True(LiveFixture.WaitLoaded(pm), string.Join("|", _F.Alerts.Select(a => a.Title + ": " + a.Message)));
                Assert.Equal(63.50m, pm.Total);
                Assert.Equal(ConnectionServerType.Secondary, PmPreferences.Default.ActiveServerType);
            }
            finally
            {
                PmPreferences.Default.LoadRequested -= load;
            }
        }

        [Fact]
        public void Unavailable_point_of_sale_gets_the_adapter_fault()
        {
            // Point of sale 3 is the one the server reports unavailable; it is reset to null in
            // finally for the other tests.
            PmApplication.Default.PosId = 3;
            try
            {
                var pm = new PmTotalByWaiters(null, TimeRangeHelper.Today, true);
                Assert.False(LiveFixture.WaitLoaded(pm));
                Assert.Contains(_F.Alerts, a => a.Message == "AdapterUnavailable, pos id: 3");
            }
            finally
            {
                PmApplication.Default.PosId = null;
            }
        }
    }
}
