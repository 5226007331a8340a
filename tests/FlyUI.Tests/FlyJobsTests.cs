using System.Linq;
using Xunit;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyUI.Tests
{
    /// <summary>
    /// The Fly app's jobs outside order entry, each from its presentation model through
    /// ServerProxy and 007 to the Fly server stand-in (ana, PIN 1111; tables H1-H3 in the hall).
    /// </summary>
    [Collection("Fly app")]
    public class FlyJobsTests
    {
        private readonly FlyApp _App;

        public FlyJobsTests(FlyApp app)
        {
            _App = app;
        }

        private static PmRegion.PmRegionTable Table(PmRegion region, long id)
        {
            return Enumerable.Range(0, region.TableCount).Select(region.GetTableAt).Single(t => t.Id == id);
        }

        [Fact]
        public void PairedDeviceLogsInWithTheRightPinAndIsRefusedWithAWrongOne()
        {
            Assert.False(string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken));
            Assert.Equal("Demo restaurant", PmPreferences.Default.AccountName);

            var wrong = _App.LogIn("1112");
            Assert.Equal("WrongPassword", wrong.LoginFailedText);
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
            var regions = new PmRegions(new TestContext(), true);
            var hall = (PmRegion)regions.GetRegionAt(1);
            hall.Start();
            FlyApp.WaitFor(() => hall.IsLoaded, "the table statuses");
            Assert.Equal(PmRegion.PmRegionTable.TableState.Free, Table(hall, 3).State);

            OrderEntry.PlaceTableOrder(_App, 3, 1);

            hall.RefreshFromMenuTap();
            FlyApp.WaitFor(() => hall.IsLoaded && Table(hall, 3).State == PmRegion.PmRegionTable.TableState.Occupied, "table H3 to be occupied");
        }
    

        [Fact]
        public void CashRegisterReportCountsACashReceipt()
        {
            var before = new PmCashRegisterStatus(new TestContext());
            before.Start();
            FlyApp.WaitFor(() => before.IsLoaded, "the cash register report");
            double cashBefore = before.Users.SingleOrDefault(u => u.Status.UserId == 1)?.Status.Cash ?? 0;

            var orderEntry = OrderEntry.OpenTable(_App, 1);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            orderEntry.Orders.CurrentOrder.SellItem(1, 2);
            orderEntry.IssueReceiptClick();
            orderEntry.IssueReceipt.RequestClose += () => { };
            var cash = orderEntry.IssueReceipt.GetAvailablePaymentTypes().FindIndex(p => p.Key == Zaltario.Fly.Server.Interface.Types.PaymentTypeEnum.Cash);
            orderEntry.IssueReceipt.ItemClick(cash);
            FlyApp.WaitFor(() => closed, "the receipt");
            Assert.True(_App.WasShown("ReceiptIssued"));

            var after = new PmCashRegisterStatus(new TestContext());
            after.Start();
            FlyApp.WaitFor(() => after.IsLoaded, "the cash register report");
            // Two espressos at 1.80 on the active pricelist.
            Assert.Equal(cashBefore + 3.6, after.Users.Single(u => u.Status.UserId == 1).Status.Cash, 2);
        }

        [Fact]
        public void FolioListShowsANewFolioAfterItsFirstOrder()
        {
            var regions = new PmRegions(new TestContext(), true);
            var folios = (PmFolios)regions.GetRegionAt(0);
            folios.NewFolio("Birthday", false);
            var orderEntry = OrderEntry.Open(_App);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            orderEntry.Orders.CurrentOrder.SellItem(3, 4);
            orderEntry.IssueOrderClick();
            FlyApp.WaitFor(() => closed, "the folio order");

            folios.Start();
            FlyApp.WaitFor(() => folios.Folios.OfType<PmFolios.PmFreeFolioItem>().Any(f => f.Name == "Birthday"), "the folio list");
        }

        [Fact]
        public void ChargesOfATableMoveToAnEmptyTable()
        {
            OrderEntry.PlaceTableOrder(_App, 2, 4);

            var regions = new PmRegions(new TestContext(), true);
            var hall = (PmRegion)regions.GetRegionAt(1);
            var terrace = (PmRegion)regions.GetRegionAt(2);
            hall.ShowTableActionsDialogRequested += () => { };
            hall.Start();
            terrace.Start();
            FlyApp.WaitFor(() => hall.IsLoaded && terrace.IsLoaded, "the table statuses");

            Table(hall, 2).LongClick();
            hall.TableActions.RequestClose += () => { };
            hall.TableActions.TransferChargesClick();
            _App.LastOkDialog();
            Assert.True(regions.IsInTransferChargesMode);
            Table(terrace, 4).Click();
            _App.LastOk();

            terrace.RefreshFromMenuTap();
            FlyApp.WaitFor(() => terrace.IsLoaded && Table(terrace, 4).State == PmRegion.PmRegionTable.TableState.Occupied, "table T1 to be occupied");
            hall.RefreshFromMenuTap();
            FlyApp.WaitFor(() => hall.IsLoaded && Table(hall, 2).State == PmRegion.PmRegionTable.TableState.Free, "table H2 to be free");
        }
    }
}
