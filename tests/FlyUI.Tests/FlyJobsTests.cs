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
    }
}
