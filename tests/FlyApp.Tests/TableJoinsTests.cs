using System.Text.RegularExpressions;
using Android.StandIn;
using Xunit;
using Zaltario.Fly.Client.AndroidGui.Activities;

namespace FlyApp.Tests
{
    /// <summary>
    /// The joins at a table (after the servers' steps: StepU sorts after StepS): a client on a table's
    /// new order, a table's waiter; the floor plan after a logout is the last step.
    /// </summary>
    public partial class ScreensTests
    {
        /// <summary>
        /// The floor plan swiped to the Terrace (no other step uses its tables), refreshed until a
        /// table shows its state.
        /// </summary>
        private void ToTerrace(string table)
        {
            _App.ToRegions();
            Host.Tap("RegionsView", 2);
            for (int attempt = 0; attempt < 10 && !Host.Screen().Contains(table); attempt++)
            {
                Host.Menu("MnuRefresh");
                Host.WaitFor(() => Host.Screen().Contains(table), 2000);
            }
            _App.Until(table);
        }

        [Fact]
        public void StepU1_AClientAddedOnATablesNewOrderGoesWithTheIssuedOrder()
        {
            ToTerrace("T1 (Free)");
            Host.Tap("T1");
            _App.Until("btnOk");
            Host.Tap("btnOk");
            _App.Until("Espresso");
            Host.Tap("Espresso");
            Host.Tap("BtnActions");
            Host.Tap("btnAddClient");
            _App.Until("lstGuests");
            Host.Tap("lstGuests", 0);
            _App.Until("currentorder_txtAddGuest: \"Acme d.o.o.\"");
            Host.Tap("BtnIssueOrder");
            _App.Until("T1 (Occupied)");
            Host.Tap("T1");
            _App.Until("currentorder_txtAddGuest: \"Acme d.o.o.\"");
            Host.Back();
            _App.Until("T1 (");
            Host.Tap("RegionsView", 1);
        }

        [Fact]
        public void StepU2_ATableFreedAndOrderedByAnotherWaiterShowsThatWaiter()
        {
            // T1 has ana's order step U1 placed; she takes the cash, marko orders next.
            ToTerrace("T1 (Occupied)");
            Host.Tap("T1");
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Tap("BtnIssueReceipt");
            _App.Until("txt_title: \"Cash\"");
            Host.Tap("gridPaymentTypes", 0);
            _App.Until("T1 (Free)");
            Host.Menu("MnuLogout");
            _App.Until("BtnLogin");
            _App.EnterPin("2222");
            _App.Until("T1 (Free)");
            Host.Tap("T1");
            _App.Until("btnOk");
            Host.Tap("btnOk");
            _App.Until("Espresso");
            Host.Tap("Espresso");
            Host.Tap("BtnIssueOrder");
            string screen = null;
            Assert.True(Host.WaitFor(() => Regex.IsMatch(screen = Host.Screen(), "T1 \\(Occupied\\)\"\\s+WaiterLabel: \"marko\"")), screen);
            Host.Tap("RegionsView", 1);
        }

        /// <summary>
        /// The last step (StepZ): the floor plan started after pairing again may come up without its
        /// regions' pages, so no step follows it.
        /// </summary>
        [Fact]
        public void StepZ1_TheLoginScreenClosedAfterALogoutClosesTheFloorPlan()
        {
            _App.ToRegions();
            Host.Menu("MnuLogout");
            _App.Until("BtnLogin");
            // Unpaired, the login screen closes without a login (as its Close and back do).
            Host.Tap("BtnOpenOptionsMenu");
            Host.Tap("Unpair");
            Host.Tap("button1");
            _App.Until("btn_pairWithServer");
            Host.WaitIdle();
            Assert.DoesNotContain(Host.Activities, a => a is RegionsActivity);
            Host.Tap("btn_pairWithServer");
            _App.Until("== CaptureActivity");
            Host.Tap("button1");
            _App.Until("BtnLogin");
        }
    }
}
