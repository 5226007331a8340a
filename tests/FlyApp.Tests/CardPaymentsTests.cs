using System.Reflection;
using Android.OS;
using Android.StandIn;
using Stubs.Devices;
using Xunit;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyApp.Tests
{
    /// <summary>
    /// A table's receipt paid by card from the order entry screen, on each device the app picks a
    /// card terminal for (after the numbered steps: StepP sorts after them), with card payments
    /// requested from the terminal.
    /// </summary>
    public partial class ScreensTests
    {
        /// <summary>
        /// The device the app runs on, its card terminals beside it: PmApplication picks its payment
        /// manager from the device's maker and model once, so the pick is cleared.
        /// </summary>
        private static void Device(string manufacturer, string model)
        {
            PaxTerminal.Install();
            UniPosApp.Install();
            IntesaSoftPos.Install();
            Build.Manufacturer = manufacturer;
            Build.Model = model;
            typeof(PmApplication).GetField("_PaymentManager", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(PmApplication.Default, null);
            PmPreferences.Default.ShouldRequestPaymentFromSoftPos = true;
        }

        /// <summary>
        /// An espresso ordered at H2, then its receipt issued by card; returns once the payment is
        /// being processed.
        /// </summary>
        private void PayByCard()
        {
            _App.OpenTable("H2");
            Host.Tap("Espresso");
            Host.Tap("BtnIssueOrder");
            _App.Until("H2 (Occupied)");
            Host.Tap("H2");
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Tap("BtnIssueReceipt");
            _App.Until("txt_title: \"Card\"");
            Host.Tap("gridPaymentTypes", 1);
        }

        private void Paid()
        {
            _App.Until("toast: \"The receipt has been issued.\"");
            _App.Until("H2 (Free)");
        }

        [Fact]
        public void StepP1_ACardPaidOnThePaxTerminalFreesTheTable()
        {
            Device("lephone", "A930");
            PayByCard();
            Paid();
        }

        [Fact]
        public void StepP2_ACardPaidInTheUniPosAppFreesTheTable()
        {
            Device("SUNMI", "P2");
            PayByCard();
            Paid();
        }

        [Fact]
        public void StepP3_ACardPaidInTheSoftPosAppFreesTheTable()
        {
            Device("samsung", "SM-A525F");
            PayByCard();
            Paid();
        }

        [Fact]
        public void StepP4_ADeclinedCardLeavesTheReceiptUnpaid()
        {
            Device("SUNMI", "P2");
            UniPosApp.DeclineNext = true;
            PayByCard();
            _App.Until("The payment was rejected.");
            Host.Tap("button2");
            Assert.Equal("OrderEntryActivity", _App.Top);
            _App.ToRegions();
            _App.Until("H2 (Occupied)");
        }
    }
}
