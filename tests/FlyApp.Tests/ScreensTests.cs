/*
 * Drives the app's screens as a waiter would, one test per job, against one shared AppHost, so the
 * app, its server data and its preferences carry over from one test to the next. StepOrderer runs
 * the tests by ordinal method name, not by the order they are declared in. Later steps rely on
 * tables that earlier ones leave behind. Step 2 occupies H1 for steps 4b and 5. Step 4 frees H3
 * and records ana's cash payment for step 7. Step 6 moves H2's charges to H3 for step 9.
 */
using System.Collections.Generic;
using System.Linq;
using Android.StandIn;
using Xunit.Abstractions;
using Xunit.Sdk;
using Xunit;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyApp.Tests
{
    /// <summary>
    /// Each screen's job as a waiter does it on the stand-in host, through the activities the app
    /// starts, against the Fly server stand-in, in the order of their steps (a later step may use
    /// the table an earlier one left).
    /// </summary>
    [TestCaseOrderer("FlyApp.Tests.StepOrderer", "FlyApp.Tests")]
    public partial class ScreensTests : IClassFixture<AppHost>
    {
        /// <summary>
        /// The single AppHost that xunit shares across every test of the class; it holds the
        /// running app and server, so the state one step leaves is the state the next one sees.
        /// </summary>
        private readonly AppHost _App;

        /// <summary>
        /// xunit builds a new ScreensTests for each test but passes every instance the same
        /// fixture, so only what lives in _App outlives a test.
        /// </summary>
        public ScreensTests(AppHost app)
        {
            _App = app;
        }

        [Fact]
        public void Step1_AWrongPinIsRefusedWithTheAppsMessage()
        {
            _App.ToRegions();
            Host.Menu("MnuLogout");
            _App.Until("BtnLogin");
            _App.EnterPin("9999");
            _App.Until("TxtLoginFailed: \"Wrong PIN\"");
            // The refused login must not leave the login screen: LoginActivity is still on top
            // once the message shows.
            Assert.Equal("LoginActivity", _App.Top);
        }

        [Fact]
        public void Step2_TheIssueButtonPlacesTheOrderAndTheTableIsOccupied()
        {
            _App.OpenTable("H1");
            Host.Tap("Espresso");
            // One espresso totals 1.8, shown without a trailing zero, before anything is sent.
            _App.Until("currentorder_txtTotal: \"1.8\"");
            Host.Tap("BtnIssueOrder");
            var screen = _App.Until("toast: \"The order has been sent.\"");
            // Issuing the order returns to the floor plan. H1 stays occupied with this order,
            // which steps 4b and 5 open later.
            Assert.Equal("RegionsActivity", _App.Top);
            _App.Until("H1 (Occupied)");
        }

        [Fact]
        public void Step3_TheEditDialogAddsAModifierToTheItem()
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
            // The modifier adds 0.4, so the cappuccino's 2.5 plus 0.4 gives the 2.9 total. The
            // order is never issued, which leaves H2 without one for step 6.
            var screen = _App.Until("currentorderitem_modifiers: \"Oat milk (+ 0.4) \"");
            Assert.Contains("currentorder_txtTotal: \"2.9\"", screen);
        }

        [Fact]
        public void Step4_ACashReceiptFreesTheTable()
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
            // The first payment type pays in cash. This espresso is the 1.80 that step 7 counts
            // for ana, and the freed H3 is the table step 6 moves charges to.
            Host.Tap("gridPaymentTypes", 0);
            _App.Until("toast: \"The receipt has been issued.\"");
            _App.Until("H3 (Free)");
        }

        [Fact]
        public void Step4b_AnInterimBillLocksTheTableUntilItIsUnlocked()
        {
            // H1 has the order step 2 placed.
            _App.ToRegions();
            Host.Tap("H1");
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Tap("BtnIssueReceipt");
            _App.Until("btnTableBalance");
            // This prints an interim bill rather than taking a payment. The toast confirms the
            // print, and the unlock button shows that the table is now locked.
            Host.Tap("btnTableBalance");
            _App.Until("toast: \"Printed.\"");
            _App.Until("btnUnlock");
            Host.Back();
            // On the floor plan, the locked table shows as Balance until it is unlocked.
            _App.Until("H1 (Balance)");
            Host.Tap("H1");
            _App.Until("btnUnlock");
            Host.Tap("btnUnlock");
            // The screen is polled until the unlock button is gone. The table then shows as
            // Occupied again, with its order still in place for step 5.
            Assert.True(Host.WaitFor(() => !Host.Screen().Contains("btnUnlock")), "The table stayed locked.");
            Host.Back();
            _App.Until("H1 (Occupied)");
        }

        [Fact]
        public void Step7_TheCashRegisterScreenCountsTheWaitersCashReceipt()
        {
            _App.ToRegions();
            Host.Menu("MnuCashRegister");
            // Declared here, but runs after steps 5 and 6, because the names sort ordinally.
            _App.Until("== CashRegisterStatusActivity");
            // The first waiter with takings is shown; ana's are step 4's espresso, paid cash.
            Host.Tap("btn_cash_register_current_user");
            _App.Until("txtName: \"ana\"");
            Host.Tap("ana");
            var screen = _App.Until("btn_cash_register_current_user: \"ana\"");
            // By this point only step 4's espresso has been paid in cash. The orders of steps 2
            // and 6 are unpaid, and step 9, which pays H3 in cash, sorts after this step.
            Assert.Contains("cash_reg_status_bills_cash: \"1.80\"", screen);
            Assert.Contains("cash_reg_status_total: \"1.80\"", screen);
        }

        [Fact]
        public void Step6_ATablesChargesMoveToAnEmptyTable()
        {
            // H2 has no order (step 3 sent none), H3 is free again (step 4).
            _App.OpenTable("H2");
            Host.Tap("Espresso");
            Host.Tap("BtnIssueOrder");
            _App.Until("H2 (Occupied)");
            // Holding a table, rather than tapping it, opens its actions, including the transfer
            // button.
            Host.Hold("H2");
            _App.Until("btnTransferCharges");
            Host.Tap("btnTransferCharges");
            _App.Until("Select the table to transfer the charges to.");
            // button1 is the dialog's positive button. This tap confirms the prompt to choose a
            // table, and the one after H3 confirms the move from H2 to H3.
            Host.Tap("button1");
            Host.Tap("H3");
            _App.Until("from table H2 to table H3?");
            Host.Tap("button1");
            // H3 now holds H2's espresso, which step 9 pays.
            _App.Until("H3 (Occupied)");
            _App.Until("H2 (Free)");
        }

        [Fact]
        public void Step5_AnItemOfAnEarlierOrderIsCancelledWithAReason()
        {
            // H1 has the order step 2 placed.
            _App.ToRegions();
            Host.Tap("H1");
            _App.Until("OrdersIndicator: \"■□\"");
            // Holding the first row of H1's earlier order opens its item actions; the first cancel
            // reason is then chosen.
            Host.Hold("currentorder_list", 0);
            _App.Until("btn_cancel_item");
            Host.Tap("btn_cancel_item");
            _App.Until("listBoxCancelReasons");
            Host.Tap("listBoxCancelReasons", 0);
            _App.Until("toast: \"The item has been cancelled.\"");
        }

        [Fact]
        public void Step8_APreferenceChangedOnItsScreenIsKeptForTheNextStart()
        {
            _App.ToRegions();
            Host.Menu("MnuLogout");
            _App.Until("BtnLogin");
            Host.Tap("BtnOpenOptionsMenu");
            Host.Tap("Preferences");
            _App.Until("== GlobalPreferencesActivity");
            // quickOrderIcon is the preference's key. After returning to login, both the in-memory
            // value and the file on disk are checked.
            Host.Tap("quickOrderIcon");
            Host.Tap("Always visible");
            Host.Back();
            _App.Until("BtnLogin");
            Assert.Equal(QuickOrderIconPosition.AlwaysVisible, PmPreferences.Default.QuickOrderIconPosition);
            // What the next start reads: the app's shared preferences on disk.
            var stored = System.IO.File.ReadAllText(System.IO.Path.Combine(_App.DataDirectory, "shared_prefs", "zaltario.fly.client.androidgui_preferences.xml"));
            // Always visible is stored as the string 1 under the quickOrderIcon key.
            Assert.Contains("<string name=\"quickOrderIcon\">1</string>", stored);
        }

        [Fact]
        public void Step9_WithPrintingOnTheCashReceiptIsPrinted()
        {
            _App.ToRegions();
            Host.Menu("MnuLogout");
            _App.Until("BtnLogin");
            Host.Tap("BtnOpenOptionsMenu");
            Host.Tap("Preferences");
            _App.Until("== GlobalPreferencesActivity");
            // Tapping the switch flips printing from its current state. Later steps, StepR2 and
            // the StepW reports among them, count on it being on.
            Host.Tap("printOnZaltarioFly");
            Host.Back();
            _App.ToRegions();
            // H3 has the charges step 6 moved there.
            Host.Tap("H3");
            _App.Until("OrdersIndicator: \"■□\"");
            Host.Tap("BtnIssueReceipt");
            _App.Until("txt_title: \"Cash\"");
            Host.Tap("gridPaymentTypes", 0);
            _App.Until("toast: \"The receipt has been issued.\"");
            // Printing may finish after the receipt toast, so the printer's received bytes are
            // polled, with a limit of 30000, until any arrive.
            Assert.True(Host.WaitFor(() => _App.Printer.Received.Length > 0, 30000), "Nothing was printed.");
        }
    }
}

namespace FlyApp.Tests
{
    /// <summary>
    /// Runs a class's tests by name, so Step1 before Step2.
    /// </summary>
    public class StepOrderer : ITestCaseOrderer
    {
        /// <summary>
        /// Orders the cases by test method name with ordinal comparison, whatever file they are
        /// declared in and in whatever order.
        /// </summary>
        public IEnumerable<TTestCase> OrderTestCases<TTestCase>(IEnumerable<TTestCase> testCases) where TTestCase : ITestCase
        {
            // Ordinal comparison goes character by character. Step4_ sorts before Step4b_ because
            // '_' precedes 'b'. Digits precede letters, so StepL follows Step9. A Step10 would
            // sort before Step2.
            return testCases.OrderBy(testCase => testCase.TestMethod.Method.Name, System.StringComparer.Ordinal);
        }
    }
}
