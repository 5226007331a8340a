/*
 * Drives the Fly client's presentation models end to end, one xUnit fact per job, and checks each
 * result on the server side or on the device. xUnit builds the class anew for every fact, so the
 * constructor gives each test a new server while the shared FlyApp fixture keeps the app's
 * singletons. Tests reach screens through the helpers Table, OrderEntry, KeepSlip and PrintReport
 * and poll asynchronous loads with FlyApp.WaitFor. Tests that change shared preferences, strings,
 * handlers or services undo that in finally blocks, because later tests in the collection see the
 * same state.
 */
using System.Linq;
using Xunit;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyUI.Tests
{
    /// <summary>
    /// The Fly app's jobs outside order entry, each from its presentation model through
    /// ServerProxy and 007 to a fresh Fly server stand-in (ana, PIN 1111; tables H1-H3 in the hall,
    /// T1 and T2 on the terrace).
    /// </summary>
    [Collection("Fly app")]
    public class FlyJobsTests
    {
        /// <summary>
        /// Shared by every test of the "Fly app" collection, so its state outlives a single test.
        /// </summary>
        private readonly FlyApp _App;

        public FlyJobsTests(FlyApp app)
        {
            _App = app;
            _App.UseNewServer();
        }

        private static PmRegion.PmRegionTable Table(PmRegion region, long id)
        {
            // Finds a table by its id, not its position: every index below TableCount is read, and
            // Single throws if the id is missing or appears twice, which fails the test.
            return Enumerable.Range(0, region.TableCount).Select(region.GetTableAt).Single(t => t.Id == id);
        }

        [Fact]
        public void PairedDeviceLogsInWithTheRightPinAndIsRefusedWithAWrongOne()
        {
            // Both values are read before any login in this test, so they must already be in the
            // default preferences.
            Assert.False(string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken));
            Assert.Equal("Demo restaurant", PmPreferences.Default.AccountName);

            // The failure text is the string id itself, because the fixture resolves strings to
            // their names; the language test detaches FlyApp.ResolveToName to get real text.
            var wrong = _App.LogIn("1112");
            Assert.Equal("WrongPassword", wrong.LoginFailedText);
            // A refused PIN must not open the regions screen.
            Assert.False(_App.WasOpened(ActivityId.Regions));

            _App.LogIn("1111");
            Assert.True(_App.WasOpened(ActivityId.Regions));
            Assert.Equal(1, PmApplication.Default.LoggedInUser.Id);
            // The configuration came with the login, and the workstation with the version check.
            Assert.NotEmpty(ClientConfiguration.Default.Configuration.PaymentTypes);
            Assert.Equal(ClientCache.Default.WorkStations[0].Id, ClientCache.Default.CurrentRadnaStanicaId);
        }

        [Fact]
        public void RegionShowsATableOccupiedAfterAnOrderWasPlacedOnIt()
        {
            var regions = _App.Regions();
            // Region index 1 is the hall, index 0 the folio list and index 2 the terrace, as the
            // other tests use them.
            var hall = (PmRegion)regions.GetRegionAt(1);
            _App.Started(hall);
            // Started loads the table statuses asynchronously, so the state is read only after
            // IsLoaded.
            FlyApp.WaitFor(() => hall.IsLoaded, "the table statuses");
            Assert.Equal(PmRegion.PmRegionTable.TableState.Free, Table(hall, 3).State);

            // Places one of item 1 on table 3 through the order entry screen and waits until it
            // closes.
            OrderEntry.PlaceTableOrder(_App, 3, 1);

            // The region keeps the statuses it loaded last, so it is refreshed, and the wait
            // checks the new state along with IsLoaded until table 3 shows occupied.
            hall.RefreshFromMenuTap();
            FlyApp.WaitFor(() => hall.IsLoaded && Table(hall, 3).State == PmRegion.PmRegionTable.TableState.Occupied, "table H3 to be occupied");
        }
    

        [Fact]
        public void CashRegisterReportCountsACashReceipt()
        {
            // The report is read before the sale so the test can compare against it; a user with
            // no row yet counts as 0 cash.
            var before = new PmCashRegisterStatus(new TestContext());
            before.Start();
            FlyApp.WaitFor(() => before.IsLoaded, "the cash register report");
            double cashBefore = before.Users.SingleOrDefault(u => u.Status.UserId == 1)?.Status.Cash ?? 0;

            var orderEntry = OrderEntry.OpenTable(_App, 1);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            // Two of item 1 on table 1, paid as a receipt rather than sent as an order.
            orderEntry.Orders.CurrentOrder.SellItem(1, 2);
            orderEntry.IssueReceiptClick();
            // The dialog's close request gets an empty handler; the test waits on the order
            // entry's CloseRequested instead.
            orderEntry.IssueReceipt.RequestClose += () => { };
            // ItemClick takes an index, so the cash payment type is found by its position in the
            // offered list.
            var cash = orderEntry.IssueReceipt.GetAvailablePaymentTypes().FindIndex(p => p.Key == Zaltario.Fly.Server.Interface.Types.PaymentTypeEnum.Cash);
            orderEntry.IssueReceipt.ItemClick(cash);
            FlyApp.WaitFor(() => closed, "the receipt");
            Assert.True(_App.WasShown("ReceiptIssued"));

            // A new model reads the report again instead of reusing the earlier one.
            var after = new PmCashRegisterStatus(new TestContext());
            after.Start();
            FlyApp.WaitFor(() => after.IsLoaded, "the cash register report");
            // Two espressos at 1.80 on the active pricelist.
            Assert.Equal(cashBefore + 3.6, after.Users.Single(u => u.Status.UserId == 1).Status.Cash, 2);
        }

        [Fact]
        public void FolioListShowsANewFolioAfterItsFirstOrder()
        {
            var regions = _App.Regions();
            // Index 0 is the folio list, not a PmRegion.
            var folios = (PmFolios)regions.GetRegionAt(0);
            folios.NewFolio("Birthday", false);
            // Open builds the order entry from the app's last extras, here the ones the new folio
            // left.
            var orderEntry = OrderEntry.Open(_App);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            orderEntry.Orders.CurrentOrder.SellItem(3, 4);
            // IssueOrderClick sends the four of item 3 as an order, and the wait ends when the
            // screen asks to close.
            orderEntry.IssueOrderClick();
            FlyApp.WaitFor(() => closed, "the folio order");

            _App.Started(folios);
            // Started reloads the list, which is polled until a free folio named Birthday appears.
            FlyApp.WaitFor(() => folios.Folios.OfType<PmFolios.PmFreeFolioItem>().Any(f => f.Name == "Birthday"), "the folio list");
        }

        [Fact]
        public void ChargesOfATableMoveToAnEmptyTable()
        {
            // Table 2 gets an order first so it has charges to move; terrace table 4 stays free as
            // the target.
            OrderEntry.PlaceTableOrder(_App, 2, 4);

            var regions = _App.Regions();
            var hall = (PmRegion)regions.GetRegionAt(1);
            var terrace = (PmRegion)regions.GetRegionAt(2);
            // Handlers for the dialog requests are attached, doing nothing, before the clicks that
            // raise them.
            hall.ShowTableActionsDialogRequested += () => { };
            _App.Started(hall);
            _App.Started(terrace);
            FlyApp.WaitFor(() => hall.IsLoaded && terrace.IsLoaded, "the table statuses");

            Table(hall, 2).LongClick();
            hall.TableActions.RequestClose += () => { };
            hall.TableActions.TransferChargesClick();
            // Confirming the dialog puts the regions into transfer mode, where the next table
            // click picks the target.
            _App.LastOkDialog();
            Assert.True(regions.IsInTransferChargesMode);
            Table(terrace, 4).Click();
            // LastOk confirms the transfer to table 4.
            _App.LastOk();

            // Both regions are refreshed and polled: the target must turn occupied and the source
            // free, which shows the charges moved rather than being copied.
            terrace.RefreshFromMenuTap();
            FlyApp.WaitFor(() => terrace.IsLoaded && Table(terrace, 4).State == PmRegion.PmRegionTable.TableState.Occupied, "table T1 to be occupied");
            hall.RefreshFromMenuTap();
            FlyApp.WaitFor(() => hall.IsLoaded && Table(hall, 2).State == PmRegion.PmRegionTable.TableState.Free, "table H2 to be free");
        }
    

        [Fact]
        public void KitchenNotificationFlagsTheTableUntilItIsRead()
        {
            var notified = new System.Collections.Generic.List<NotificationsEventArgs>();
            // Notifications arrive on another thread, so the list is locked on each access; the id
            // handed back is the list's new count.
            PmApplication.CreateNotificationEventHandler onNotification = (NotificationsEventArgs e, out int id) => { lock (notified) notified.Add(e); id = notified.Count; };
            PmApplication.Default.CreateNotification += onNotification;
            var regions = _App.Regions();
            try
            {
                OrderEntry.PlaceTableOrder(_App, 5, 6);
                // The service starts after the order is placed and stops in finally together with
                // the handler, so neither carries over into later tests.
                regions.StartNotificationsService();
                FlyApp.WaitFor(() => { lock (notified) return notified.Any(n => n.TableCode == "T2"); }, "the order-ready notification");

                var terrace = (PmRegion)regions.GetRegionAt(2);
                _App.Started(terrace);
                // Both ready flags of table 5 must be up before the read is sent, so the next
                // assertion sees only what the read changes.
                FlyApp.WaitFor(() => terrace.IsLoaded && Table(terrace, 5).OrderReady && Table(terrace, 5).IsNotifyingOrderReady, "the ready flags of T2");

                long workOrderId;
                lock (notified)
                    workOrderId = notified.First(n => n.TableCode == "T2").WorkOrderId;
                // Marking the work order read clears the local flag at once, which is checked
                // without waiting.
                new PmNotificationsExecutor().NotificationRead(workOrderId);
                Assert.False(Table(terrace, 5).IsNotifyingOrderReady);

                // Read on the server: a fresh table map no longer shows T2's order as ready.
                FlyApp.WaitFor(() =>
                {
                    // Each poll builds a new table map, since the old region could still hold the
                    // flag; the inner wait loads it and the outer one repeats until the server has
                    // the read.
                    var fresh = (PmRegion)_App.Regions().GetRegionAt(2);
                    _App.Started(fresh);
                    FlyApp.WaitFor(() => fresh.IsLoaded, "the table statuses");
                    return !Table(fresh, 5).OrderReady;
                }, "T2's notification to be read");
            }
            finally
            {
                regions.StopNotificationsService();
                PmApplication.Default.CreateNotification -= onNotification;
            }
        }

        [Fact]
        public void RequestsGoToTheSecondaryServerWhenThePrimaryIsDown()
        {
            // Binding port 0 lets the system pick a free port, which is closed again at once; the
            // primary then points at a port nothing listens on.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int deadPort = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var preferences = PmPreferences.Default;
            // SwitchOnDisconnect lets a failed request move to the secondary, which is the test
            // server.
            preferences.SwitchOnDisconnect = true;
            preferences.SecondaryServer = "127.0.0.1";
            preferences.SecondaryPort = _App.Server.Port;
            preferences.PrimaryPort = deadPort;
            try
            {
                // As the preferences screen does: the changed preferences are loaded again.
                preferences.Load();

                // This report is the request that fails on the primary; ActiveServerType then
                // shows which server answered.
                var report = new PmCashRegisterStatus(new TestContext());
                report.Start();
                FlyApp.WaitFor(() => report.IsLoaded, "the report from the secondary server");
                Assert.Equal(StandardServerConnectionServerType.Secondary, preferences.ActiveServerType);
            }
            finally
            {
                // The shared preferences go back to the primary and are loaded again, so later
                // tests connect as before.
                preferences.PrimaryPort = _App.Server.Port;
                preferences.SwitchOnDisconnect = false;
                preferences.SecondaryServer = null;
                preferences.ActiveServerType = StandardServerConnectionServerType.Primary;
                preferences.Load();
            }
        }
    

        [Fact]
        public void MessagesFollowTheLanguageOfThePreferences()
        {
            var language = PmPreferences.Default.Language;
            // Without the fixture's resolver PmStrings returns translated text instead of string
            // names; it is attached again in finally.
            PmStrings.Default.ResolveStringRequested -= FlyApp.ResolveToName;
            try
            {
                PmPreferences.Default.Language = SupportedLanguage.Serbian;
                // The language is applied when the message is built, so switching it between two
                // wrong logins changes the text.
                Assert.Equal("Pogrešan PIN.", _App.LogIn("1112").LoginFailedText);

                PmPreferences.Default.Language = SupportedLanguage.English;
                Assert.Equal("Wrong PIN.", _App.LogIn("1113").LoginFailedText);
                // The UpdateRequired text takes the current and the required version, in that
                // order.
                Assert.Equal("Version 1.0 must be updated to 1.1.", string.Format(PmStrings.Default[StringId.UpdateRequired], "1.0", "1.1"));
            }
            finally
            {
                PmPreferences.Default.Language = language;
                PmStrings.Default.ResolveStringRequested += FlyApp.ResolveToName;
                // Logging in with the right PIN leaves the app logged in after the failed
                // attempts.
                _App.LogIn("1111");
            }
        }
    

        [Fact]
        public void NewerVersionIsDownloadedWhenTheWaiterAgrees()
        {
            // The process id in the name keeps separate test processes from sharing the file.
            var apk = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "flyui-tests-" + System.Environment.ProcessId + ".apk");
            // The content does not matter; the test only compares the download with this file.
            System.IO.File.WriteAllBytes(apk, new byte[] { 0x50, 0x4B, 3, 4, 42 });
            // The arguments come in pairs of text to find and text to put in its place in the new
            // server's data: the newest client version is raised and the update file points at the
            // temporary file.
            _App.UseNewServer("\"LatestClientVersionCode\": 1040", "\"LatestClientVersionCode\": 1041", "\"UpdateFile\": \"\"", "\"UpdateFile\": \"" + apk + "\"");
            var accountType = PmPreferences.Default.AccountType;
            // The account type is set for this login's version check and restored in finally.
            PmPreferences.Default.AccountType = AccountType.Piccolo;
            try
            {
                byte[] update = null;
                var login = new PmLogin(new TestContext());
                // UpdateRequested hands over the downloaded bytes; the test waits for the offer,
                // accepts it with LastOk, then waits for the data.
                login.UpdateRequested += data => update = data;
                login.Start();
                FlyApp.WaitFor(() => _App.WasShown("UpdateAvailable"), "the update offer");
                _App.LastOk();
                FlyApp.WaitFor(() => update != null, "the update");
                // The download must match the file byte for byte.
                Assert.Equal(System.IO.File.ReadAllBytes(apk), update);
            }
            finally
            {
                PmPreferences.Default.AccountType = accountType;
            }
        }

        [Fact]
        public void ChosenWorkstationReloadsTheConfiguration()
        {
            var regions = _App.Regions();
            bool changed = false;
            // The wait ends when the regions model raises WorkStationChangedRequested.
            regions.WorkStationChangedRequested += () => changed = true;

            // Index 1 is the second workstation, whose id the assertion expects to be 2.
            regions.WorkStationClicked(1);
            FlyApp.WaitFor(() => changed, "the workstation change");
            Assert.Equal(2, ClientCache.Default.CurrentRadnaStanicaId);
        }
    

        private static void KeepSlip(double amount, System.DateTime time, TransactionSlipStatus status)
        {
            // Writes a SoftPOS slip straight into the local database with fixed merchant and
            // terminal data, without a payment.
            PmDatabase.Default.Db.AddSoftPosTransactionData(PersistenceMapper.Map(new TransactionSlipData { Amount = amount, DateTime = time, Status = status, MerchantName = "Demo restaurant", TerminalId = "T0000001", MerchantId = "M1" }));
        }

        /// <summary>The SoftPOS report as the printing service took it: the last one printed.</summary>
        private string PrintReport(System.Action report)
        {
            // Printing is on only while the report runs, and PrintOff runs in finally even if the
            // report throws.
            _App.PrintOnDevice();
            try
            {
                report();
            }
            finally
            {
                _App.PrintOff();
            }
            // The printing service keeps its commands in an SQLite file under the application data
            // folder; the newest row with this description is taken as this report, and
            // ExecuteScalar gives null if there is none.
            using var connection = new Microsoft.Data.Sqlite.SqliteConnection("Data Source=" + System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "PrintingService.db"));
            connection.Open();
            var command = connection.CreateCommand();
            command.CommandText = "SELECT Object FROM PrinterCommand WHERE Description = 'Transactions report' ORDER BY Id DESC LIMIT 1";
            return (string)command.ExecuteScalar();
        }

        [Fact]
        public void SoftPosPeriodReportListsThePeriodsTransactions()
        {
            // The noon slip falls inside the one-day period from yesterday to yesterday and the
            // current one does not, so 7.07 must appear and 3.03 must not.
            var yesterday = System.DateTime.Today.AddDays(-1);
            KeepSlip(7.07, yesterday.AddHours(12), TransactionSlipStatus.Approved);
            KeepSlip(3.03, System.DateTime.Now, TransactionSlipStatus.Approved);

            var report = PrintReport(() => new PmTurnover().PeriodSoftPosReport(yesterday, yesterday));
            Assert.Contains("7.07", report);
            Assert.DoesNotContain("3.03", report);
        }

        [Fact]
        public void SoftPosReportTotalsTheReversedTransactions()
        {
            // A reversed slip from today must show in the daily report as a JSON pair of status
            // and amount.
            KeepSlip(6.06, System.DateTime.Now, TransactionSlipStatus.Reversed);

            var report = PrintReport(() => new PmTurnover().DailySoftPosReport());
            Assert.Contains("[\"Reversed\",\"6.06\"]", report);
        }

        [Fact]
        public void SoftPosDailyReportOfTheKeptTransactionsIsPrinted()
        {
            // Unlike KeepSlip this slip has a card number, and it is read back through PmTurnover
            // as the last transaction to check what the database kept.
            var slip = new TransactionSlipData { Amount = 12.5, DateTime = System.DateTime.Now, Status = TransactionSlipStatus.Approved, MerchantName = "Demo restaurant", TerminalId = "T0000001", MerchantId = "M1", CardNumber = "**** 1234" };
            PmDatabase.Default.Db.AddSoftPosTransactionData(PersistenceMapper.Map(slip));
            var kept = new PmTurnover().GetTransactions().Last();
            Assert.Equal(12.5, kept.Amount);
            Assert.Equal("T0000001", kept.TerminalId);

            var printer = _App.PrintOnDevice();
            // The count of received data is noted first, so the wait ends only when the report
            // adds output.
            int printed = printer.Received.Length;
            try
            {
                new PmTurnover().DailySoftPosReport();
                FlyApp.WaitFor(() => printer.Received.Length > printed, "the report at the printer");
            }
            finally
            {
                _App.PrintOff();
            }
        }
    }
}
