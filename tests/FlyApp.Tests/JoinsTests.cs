/*
 * Covers joins between the Fly app's screens: a failed cash-register load, the floor plan's
 * amounts and transfer targets, joining order groups, the quick order, adding a client, buyer
 * identification and sending the log. The steps build on each other's table state at H3.
 * ServerPort changes the app's primary port on the running host, and J1 restores it in a finally
 * block so later steps still reach the server.
 */
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.Content;
using Android.StandIn;
using Xunit;
using Zaltario.Fly.Client.AndroidGui.Activities;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyApp.Tests
{
    /// <summary>
    /// The joins a waiter meets between the screens (after the numbered steps, before the card
    /// payments: StepJ sorts between them; H2 stays free for those).
    /// </summary>
    public partial class ScreensTests
    {
        /// <summary>
        /// Points the app at another port, as a changed preference does.
        /// </summary>
        private static void ServerPort(int port)
        {
            // The new port is saved and the preferences are reloaded from what was saved, so the
            // app reads it as it would read a changed preference.
            Host.Run(() =>
            {
                PmPreferences.Default.PrimaryPort = port;
                PmPreferences.Default.Save();
                PmPreferences.Default.Load();
                return true;
            });
        }

        [Fact]
        public void StepJ1_CancelAfterACashRegisterLoadErrorClosesTheScreen()
        {
            _App.ToRegions();
            // The real port is kept so the finally block can restore it.
            int port = PmPreferences.Default.PrimaryPort;
            // The system hands out a free loopback port, which is then released. Nothing listens
            // on it, so the cash register's load fails and an error dialog appears.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            ServerPort(((IPEndPoint)listener.LocalEndpoint).Port);
            listener.Stop();
            try
            {
                Host.Menu("MnuCashRegister");
                _App.Until("button2: \"Cancel\"");
                Host.Tap("button2");
                // Cancel has to close the cash register screen as well as the dialog, leaving the
                // floor plan on top.
                Assert.True(Host.WaitFor(() => Host.Top is RegionsActivity), "The cash register screen stayed open.");
            }
            finally
            {
                // The port is restored even if an assertion failed, so the later steps can
                // connect.
                ServerPort(port);
            }
        }

        [Fact]
        public void StepJ2_TheFloorPlanShowsATablesAmountAndRefusesItAsATransferTarget()
        {
            _App.OpenTable("H3");
            Host.Tap("Espresso");
            Host.Tap("BtnIssueOrder");
            // One espresso shows as 1.80 on the table's floor-plan tile, together with the waiter
            // who is logged in.
            var screen = _App.Until("AmountLabel: \"1.80\"");
            Assert.Contains("WaiterLabel: \"ana\"", screen);
            // A long press on the table opens its actions.
            Host.Hold("H3");
            _App.Until("btnTransferCharges");
            Host.Tap("btnTransferCharges");
            Host.Tap("button1");
            Host.Tap("H3");
            // The source table itself is refused as a target, and a toast explains why.
            _App.Until("toast: \"The table must be empty.\"");
            Host.Tap("H2");
            _App.Until("Transfer 1.80 from table H3 to table H2?");
            // button2 declines the transfer, so no charges move.
            Host.Tap("button2");
        }

        [Fact]
        public void StepJ3_TheAdvancedActionsJoinTwoOrderGroups()
        {
            // H3 has the order step J2 placed; a second one goes to a new group.
            _App.ToRegions();
            Host.Tap("H3");
            _App.Until("OrdersIndicator: \"■□\"");
            // Page 1 is the empty page after the existing group; holding the issue button sends
            // the order to a new group.
            Host.Tap("OrdersPager", 1);
            Host.Tap("Espresso");
            Host.Hold("BtnIssueOrder");
            // There are now three indicator marks, with the second (the new group) current.
            _App.Until("OrdersIndicator: \"□■□\"");
            Host.Tap("BtnActions");
            Host.Tap("btnAdvanced");
            Host.Tap("btnJoinGroups");
            _App.Until("title: \"Grouping\"");
            Host.Tap("groups", 0);
            // Both groups are selected before the join is confirmed.
            Host.Tap("groups", 1);
            Host.Tap("btnOK");
            _App.Until("toast: \"The groups have been joined.\"");
        }

        [Fact]
        public void StepJ4_AQuickOrderOpensFromTheFloorPlansMenu()
        {
            // The preference is set directly, so the floor plan's menu carries the quick-order
            // item.
            PmPreferences.Default.QuickOrderIconPosition = QuickOrderIconPosition.Menu;
            _App.ToRegions();
            Host.Menu("MnuQuickOrder");
            _App.Until("== OrderEntryActivity");
        }

        [Fact]
        public void StepJ5_APickedClientClosesTheAddClientDialog()
        {
            // H3 has the group step J3 joined.
            _App.ToRegions();
            Host.Tap("H3");
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Tap("BtnActions");
            Host.Tap("btnAddClient");
            _App.Until("lstGuests");
            Host.Tap("lstGuests", 0);
            var screen = _App.Until("currentorder_txtAddGuest: \"Acme d.o.o.\"");
            // The picked client appears on the order, and the guest list has gone, meaning the
            // dialog closed.
            Assert.DoesNotContain("lstGuests", screen);
        }

        [Fact]
        public void StepJ5b_TheBuyersIdTypeIsShownAgainAsChosen()
        {
            _App.ToRegions();
            Host.Tap("H3");
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Tap("BtnActions");
            Host.Tap("btnBuyerIdentification");
            Host.Tap("BtnIdType");
            Host.Tap("15 - JMBG - PG");
            Host.Type("EditId", "0101990710011");
            Host.Tap("BtnOk");
            Host.Tap("BtnActions");
            Host.Tap("btnBuyerIdentification");
            // The chosen type is shown again in its short form, with the code and an abbreviation.
            _App.Until("BtnIdType: \"15 (JPG)\"");
            // The dialog is left without changing the identification.
            Host.Tap("BtnBack");
        }

        [Fact]
        public void StepJ6_TheSentLogCarriesTheAppsLog()
        {
            _App.ToRegions();
            Host.Menu("MnuLogout");
            _App.Until("BtnLogin");
            Host.Tap("BtnOpenOptionsMenu");
            // Row 2 of the login screen's options list sends the log.
            Host.Tap("list", 2);
            Host.Type("edit", "The printer jams");
            Host.Tap("button1");
            Assert.True(Host.WaitFor(() => Host.OutsideIntents.Any(i => i.Action == Intent.ActionSend)), "No report was sent.");
            var report = Host.OutsideIntents.Last(i => i.Action == Intent.ActionSend).GetStringExtra(Intent.ExtraText);
            Assert.Contains("The printer jams", report);
            // Besides the typed text, the report has to contain the app's own log lines, such as
            // those of the login model.
            Assert.Contains("Zaltario.Fly/PmLogin", report);
        }
    }
}
