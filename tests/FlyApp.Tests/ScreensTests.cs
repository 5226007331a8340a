using Android.StandIn;
using Xunit;

namespace FlyApp.Tests
{
    /// <summary>
    /// Each screen's job as a waiter does it on the stand-in host, through the activities the app
    /// starts, against the Fly server stand-in. Each test takes its own table.
    /// </summary>
    public class ScreensTests : IClassFixture<AppHost>
    {
        private readonly AppHost _App;

        public ScreensTests(AppHost app)
        {
            _App = app;
        }

        [Fact]
        public void AWrongPinIsRefusedWithTheAppsMessage()
        {
            _App.ToRegions();
            Host.Menu("MnuLogout");
            _App.Until("BtnLogin");
            _App.EnterPin("9999");
            _App.Until("TxtLoginFailed: \"Wrong PIN\"");
            Assert.Equal("LoginActivity", _App.Top);
        }

        [Fact]
        public void TheIssueButtonPlacesTheOrderAndTheTableIsOccupied()
        {
            _App.OpenTable("H1");
            Host.Tap("Espresso");
            _App.Until("currentorder_txtTotal: \"1,8\"");
            Host.Tap("BtnIssueOrder");
            var screen = _App.Until("toast: \"The order has been sent.\"");
            Assert.Equal("RegionsActivity", _App.Top);
            _App.Until("H1 (Occupied)");
        }

        [Fact]
        public void TheEditDialogAddsAModifierToTheItem()
        {
            _App.OpenTable("H2");
            Host.Tap("Cappuccino");
            Host.Hold("currentorder_list", 0);
            _App.Until("btnEditItem");
            Host.Tap("btnEditItem");
            _App.Until("lstEditItemModifiers");
            Host.Tap("lstEditItemModifiers", 1);
            Host.Tap("btnEditItemOk");
            Host.Back();
            var screen = _App.Until("currentorderitem_modifiers: \"Oat milk (+ 0,4) \"");
            Assert.Contains("currentorder_txtTotal: \"2,9\"", screen);
        }

        [Fact]
        public void ACashReceiptFreesTheTable()
        {
            _App.OpenTable("H3");
            Host.Tap("Espresso");
            Host.Tap("BtnIssueOrder");
            _App.Until("H3 (Occupied)");
            Host.Tap("H3");
            // The table's earlier order, loaded: one page for it and one for a new order.
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Tap("BtnIssueReceipt");
            _App.Until("txt_title: \"Cash\"");
            Host.Tap("gridPaymentTypes", 0);
            _App.Until("toast: \"The receipt has been issued.\"");
            _App.Until("H3 (Free)");
        }

        [Fact]
        public void TheCashRegisterScreenShowsTheDaysPayments()
        {
            _App.ToRegions();
            Host.Menu("MnuCashRegister");
            var screen = _App.Until("== CashRegisterStatusActivity");
            Assert.Contains("cash_reg_status_bills_total", screen);
        }
    }
}
