/*
 * Order-entry tests run PmOrderEntry and its child models through the calls their screens make,
 * against one FlyApp shared by the "Fly app" collection. Each test starts on a newly started
 * server and user session: the constructor's UseNewServer rewrites the server's data from its
 * bundled file, pairs again and logs in with PIN 1111. A typical test opens a table through the
 * OrderEntry helpers, changes the order and then polls FlyApp.WaitFor until the reloaded model
 * shows the server's answer. Messages are checked through WasShown by their StringId names,
 * because FlyApp resolves strings to those names.
 */
using System.Linq;
using Xunit;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Types;

namespace FlyUI.Tests
{
    /// <summary>
    /// Order entry jobs, each driven through PmOrderEntry as the screen drives it, against a
    /// fresh Fly server stand-in (Espresso 1.80, Cappuccino 2.50 with oat milk 0.40, Beer 4.00,
    /// Soup 5.50 in gang 1, Steak 22.00 in gang 2).
    /// </summary>
    [Collection("Fly app")]
    public class OrderEntryTests
    {
        /// <summary>
        /// The single FlyApp of the collection fixture; every test class in "Fly app" gets this
        /// same instance, so its records and preferences carry over between tests unless reset.
        /// </summary>
        private readonly FlyApp _App;

        /// <summary>
        /// xUnit builds this class once per fact, so UseNewServer runs before every test. It stops
        /// pages left refreshing, restarts the server with freshly copied data, pairs, logs in and
        /// clears Shown and Screens. Without it, orders placed on a table by one test would appear
        /// in the next.
        /// </summary>
        public OrderEntryTests(FlyApp app)
        {
            _App = app;
            _App.UseNewServer();
        }

        /// <summary>
        /// Reads a sent line: the order at index order in the active group, then the item at index
        /// item in it. Both are zero-based.
        /// </summary>
        private static PmOrderEntry.PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem Line(PmOrderEntry orderEntry, int order, int item)
        {
            return orderEntry.Orders.ActiveOrderGroup.GetOrderAt(order).GetItemAt(item);
        }

        /// <summary>Sends the current order and stays on the screen with the orders reloaded.</summary>
        private static void IssueAndStay(PmOrderEntry orderEntry, int expectedOrders)
        {
            // The long click sends the order but keeps the screen open. PlaceTableOrder uses
            // IssueOrderClick instead, and there the screen closes.
            orderEntry.IssueOrderLongClick();
            // The && chain short-circuits, so ActiveOrderGroup is only read once OrderGroupCount
            // is above zero. The empty current order and the expected order count show that the
            // reload after sending has finished.
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.IsCurrentOrderEmpty && orderEntry.Orders.OrderGroupCount > 0 && orderEntry.Orders.ActiveOrderGroup.OrderCount == expectedOrders, "the order to come back");
        }

        [Fact]
        public void OpenedTableLoadsItsEarlierOrders()
        {
            // Two espressos (item 1) on table 1, sent through a screen that closes. The table is
            // then opened again as a new PmOrderEntry.
            OrderEntry.PlaceTableOrder(_App, 1, 1, 2);

            var orderEntry = OrderEntry.OpenTable(_App, 1);
            Assert.Equal(1, orderEntry.Orders.OrderGroupCount);
            Assert.Equal("Espresso", Line(orderEntry, 0, 0).Name);
            Assert.Equal(2, Line(orderEntry, 0, 0).Quantity);
            // 2 × 1.80 = 3.60, shown as "3.6" with no trailing zero.
            Assert.Equal("3.6", orderEntry.Orders.ActiveOrderGroup.TotalText);
        }

        [Fact]
        public void LinePriceAddsItsModifierAndTakesTheGroupDiscount()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 2);
            // No dialog is drawn. The test works on EditOrderItem directly once EditBeforeSelling
            // has set it up.
            orderEntry.ShowEditOrderItemDialogRequested += () => { };
            orderEntry.Orders.CurrentOrder.EditBeforeSelling(2);
            var edit = orderEntry.EditOrderItem;
            edit.RequestClose += () => { };
            // The cappuccino's first modifier, picked by position; its value is then picked by the
            // name "Oat milk".
            var milk = edit.GetModifierAt(0);
            edit.ModifierValueClick(milk, milk.Values.Single(v => v.Name == "Oat milk"));
            edit.OkClick();
            // 2.50 for the cappuccino plus 0.40 for oat milk.
            Assert.Equal(2.9m, orderEntry.Orders.CurrentOrder.Total);

            orderEntry.Orders.ActiveOrderGroup.SetDiscountOnActiveOrderGroup(10);
            // 2.90 less 10 % = 2.61. The group discount already applies to the order that has not
            // been sent yet.
            Assert.Equal(2.61m, orderEntry.Orders.CurrentOrder.Total);

            IssueAndStay(orderEntry, 1);
            // After sending, the server's total for the group keeps the discount that was set
            // before sending.
            Assert.Equal("2.61", orderEntry.Orders.ActiveOrderGroup.TotalText);
        }

        [Fact]
        public void QuickOrderIsOrderedAndPaidAtOnce()
        {
            // OrderManager asks the host for the screen without a table, and FlyApp stores the
            // extras. Open then builds PmOrderEntry from those extras.
            new OrderManager().QuickOrder(new TestContext());
            var orderEntry = OrderEntry.Open(_App);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            orderEntry.Orders.CurrentOrder.SellItem(3, 2);
            // For a quick order, issuing goes on to payment: IssueReceipt is read only after this
            // call and paid in cash. The screen closes only once the receipt is done.
            orderEntry.IssueOrderClick();
            orderEntry.IssueReceipt.RequestClose += () => { };
            orderEntry.IssueReceipt.ItemClick(orderEntry.IssueReceipt.GetAvailablePaymentTypes().FindIndex(p => p.Key == PaymentTypeEnum.Cash));
            FlyApp.WaitFor(() => closed, "the quick order");
            Assert.True(_App.WasShown("ReceiptIssued"));
        }

        [Fact]
        public void FolioHeaderIsChangedOnTheServer()
        {
            var regions = _App.Regions();
            // Region 0 of the floor plan is cast to PmFolios. NewFolio asks for the order screen,
            // which Open builds from the extras it left.
            var folios = (PmFolios)regions.GetRegionAt(0);
            folios.NewFolio("Smith", false);
            var orderEntry = OrderEntry.Open(_App);
            orderEntry.Orders.CurrentOrder.SellItem(1, 1);
            orderEntry.IssueOrderLongClick();
            // FolioId gets a value only after the server has taken the first order of the folio.
            FlyApp.WaitFor(() => orderEntry.FolioId.HasValue && orderEntry.Orders.OrderGroupCount == 1, "the folio order");

            // New header text and the takeaway flag for the folio. The screen reloads, and
            // OrderInfo shows the new name.
            orderEntry.ChangeFolioTakeaway("Smith family", true);
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.OrderInfo == "Smith family", "the new folio header");
            Assert.True(orderEntry.Takeaway);

            // Started registers the list so that UseNewServer stops its refreshing. Its refresh is
            // what brings the renamed folio into Folios.
            _App.Started(folios);
            FlyApp.WaitFor(() => folios.Folios.OfType<PmFolios.PmFreeFolioItem>().Any(f => f.Name == "Smith family"), "the renamed folio in the list");
        }

        [Fact]
        public void InterimBillLocksTheGroupUntilItIsUnlocked()
        {
            // A steak (item 4) is sent to table 3 before the table is opened for the interim bill.
            OrderEntry.PlaceTableOrder(_App, 3, 4);
            var orderEntry = OrderEntry.OpenTable(_App, 3);

            orderEntry.IssueReceiptClick();
            // Table balance is the interim bill; after the reload,
            // HasTableBalanceBeenIssuedInActiveOrderGroup is set for the active group.
            orderEntry.IssueReceipt.TableBalanceClick();
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.HasTableBalanceBeenIssuedInActiveOrderGroup, "the interim bill");
            Assert.True(_App.WasShown("PrintingSuccessful"));
            // A locked group's lines cannot be cancelled.
            Assert.False(new PmOrderEntry.PmPreviousOrderActions(orderEntry, Line(orderEntry, 0, 0)).CanCancelItem);

            // Unlocking reloads the group. Once the flag clears, a new action model for the same
            // line allows cancelling again.
            orderEntry.UnlockTableClick();
            FlyApp.WaitFor(() => orderEntry.IsLoaded && !orderEntry.HasTableBalanceBeenIssuedInActiveOrderGroup, "the unlock");
            Assert.True(new PmOrderEntry.PmPreviousOrderActions(orderEntry, Line(orderEntry, 0, 0)).CanCancelItem);
        }

        [Fact]
        public void HeldItemsAreFiredOneByOneOrAllTogether()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 4);
            // The soup (item 6) comes first, then the steak (item 4). Both are held before
            // sending, so they go to the server as held lines.
            orderEntry.Orders.CurrentOrder.SellItem(6, 1);
            orderEntry.Orders.CurrentOrder.SellItem(4, 1);
            orderEntry.Orders.CurrentOrder.GetItemAt(0).IsOnHold = true;
            orderEntry.Orders.CurrentOrder.GetItemAt(1).IsOnHold = true;
            IssueAndStay(orderEntry, 1);
            Assert.True(Line(orderEntry, 0, 0).IsOnHold && Line(orderEntry, 0, 1).IsOnHold);
            // The fire-all button is expected while held lines remain in the group.
            Assert.True(orderEntry.Orders.IsFireAllForGroupVisible);

            // Fires only the first line. The second must still be held after the reload.
            orderEntry.PreviousOrderItemFireItemClick(Line(orderEntry, 0, 0));
            FlyApp.WaitFor(() => orderEntry.IsLoaded && !Line(orderEntry, 0, 0).IsOnHold, "the soup to be fired");
            Assert.True(Line(orderEntry, 0, 1).IsOnHold);

            orderEntry.FireAllForGroupClick();
            FlyApp.WaitFor(() => orderEntry.IsLoaded && !Line(orderEntry, 0, 1).IsOnHold, "the rest to be fired");
            Assert.True(_App.WasShown("ItemsFired"));
        }

        [Fact]
        public void ItemAndThenTheWholeOrderAreCancelledWithAReason()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 5);
            // The reason dialog is not drawn. Cancel below works on SelectCancellationReason
            // directly.
            orderEntry.ShowSelectCancellationReasonDialogRequested += () => { };
            orderEntry.Orders.CurrentOrder.SellItem(1, 1);
            orderEntry.Orders.CurrentOrder.SellItem(3, 1);
            IssueAndStay(orderEntry, 1);

            // The espresso line alone is cancelled; the beer line must stay.
            Cancel(orderEntry, Line(orderEntry, 0, 0), wholeOrder: false);
            FlyApp.WaitFor(() => orderEntry.IsLoaded && Line(orderEntry, 0, 0).Cancelled, "the espresso to be cancelled");
            Assert.False(Line(orderEntry, 0, 1).Cancelled);
            Assert.True(_App.WasShown("ItemCancelled"));

            // Cancelling the whole order through its remaining line. Success is read from the
            // message only.
            Cancel(orderEntry, Line(orderEntry, 0, 1), wholeOrder: true);
            FlyApp.WaitFor(() => _App.WasShown("OrderCancelled"), "the order to be cancelled");
        }

        private static void Cancel(PmOrderEntry orderEntry, PmOrderEntry.PmOrders.PmOrderGroup.PmPreviousOrder.PmPreviousOrderItem line, bool wholeOrder)
        {
            // The action model is built on a sent line. CancelItem or CancelOrder comes first, and
            // only then is the reason chosen.
            var actions = new PmOrderEntry.PmPreviousOrderActions(orderEntry, line);
            actions.RequestClose += () => { };
            if (wholeOrder)
                actions.CancelOrder();
            else
                actions.CancelItem();
            orderEntry.SelectCancellationReason.RequestClose += () => { };
            // The reason passed is 2 for a whole order and 1 for a single line.
            orderEntry.SelectCancellationReason.SelectCancellationReason(wholeOrder ? 2 : 1);
        }

        [Fact]
        public void TwoOrderGroupsOfATableAreJoined()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 1);
            orderEntry.Orders.CurrentOrder.SellItem(1, 1);
            IssueAndStay(orderEntry, 1);
            // Switching to NewOrderGroup makes the next sold item start a second group on the same
            // table.
            orderEntry.Orders.ActiveOrderGroup = orderEntry.Orders.NewOrderGroup;
            orderEntry.Orders.CurrentOrder.SellItem(3, 1);
            orderEntry.IssueOrderLongClick();
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.OrderGroupCount == 2, "the second group");

            orderEntry.ShowGroupingDialogRequested += () => { };
            orderEntry.ShowGrouping();
            orderEntry.Grouping.RequestClose += () => { };
            // Selects the first two groups in the grouping list. Group then asks the server to
            // join them.
            orderEntry.Grouping.ItemClick(0);
            orderEntry.Grouping.ItemClick(1);
            orderEntry.Grouping.Group();
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.OrderGroupCount == 1, "the groups to be joined");
            // The joined group holds both earlier orders: the espresso and the beer.
            Assert.Equal(2, orderEntry.Orders.ActiveOrderGroup.OrderCount);
            Assert.True(_App.WasShown("GroupsJoined"));
        }

        [Fact]
        public void VipGuestIsAttachedToTheGroup()
        {
            OrderEntry.PlaceTableOrder(_App, 2, 1);
            var orderEntry = OrderEntry.OpenTable(_App, 2);

            orderEntry.AddClientClick();
            // Attaches guest 1 as a VIP to the active group. IdClana and GuestName show it once
            // the server has answered and the screen has reloaded.
            orderEntry.AddGuest.AddGuest(1, PmOrderEntry.GuestType.VipGuest);
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.ActiveOrderGroup.IdClana == 1, "the guest");
            Assert.Equal("Jovan Jovanović", orderEntry.Orders.ActiveOrderGroup.GuestName);
        }

        [Fact]
        public void DiscountOnAnEarlierLineIsSetOnTheServer()
        {
            // Two beers (item 3) are sent to table 3 and the table is reopened. The discount then
            // goes to a line that is already on the server.
            OrderEntry.PlaceTableOrder(_App, 3, 3, 2);
            var orderEntry = OrderEntry.OpenTable(_App, 3);

            // A line discount on an earlier line is sent to the server, so the test waits for the
            // reloaded total and does not check it at once.
            Line(orderEntry, 0, 0).SetDiscountOnPreviousOrderItem(25);
            // Two beers at 4.00 less a quarter.
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.ActiveOrderGroup.TotalText == "6", "the line discount");
        }

        [Fact]
        public void NoteWithoutModifiersIsShownOnTheCurrentOrdersLine()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 1);
            orderEntry.ShowEditOrderItemDialogRequested += () => { };
            // The espresso is edited before it is sold. Only the note is set and no modifier is
            // chosen.
            orderEntry.Orders.CurrentOrder.EditBeforeSelling(1);
            orderEntry.EditOrderItem.RequestClose += () => { };
            orderEntry.EditOrderItem.PreparationNote = "No sugar";
            orderEntry.EditOrderItem.OkClick();
            var item = orderEntry.Orders.CurrentOrder.GetItemAt(0);
            // With no modifiers chosen, the line's modifier text consists of the note alone.
            Assert.Equal("No sugar", item.Modifiers.ViewHolderSelectedModifiersText(item));
        }

        [Fact]
        public void RepeatedOrderLeavesOutItsCancelledItem()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 2);
            orderEntry.ShowSelectCancellationReasonDialogRequested += () => { };
            orderEntry.Orders.CurrentOrder.SellItem(1, 1);
            orderEntry.Orders.CurrentOrder.SellItem(3, 1);
            // An espresso and a beer are sent as one order, and the espresso is then cancelled.
            IssueAndStay(orderEntry, 1);
            Cancel(orderEntry, Line(orderEntry, 0, 0), wholeOrder: false);
            FlyApp.WaitFor(() => orderEntry.IsLoaded && Line(orderEntry, 0, 0).Cancelled, "the espresso to be cancelled");

            var actions = new PmOrderEntry.PmPreviousOrderActions(orderEntry, Line(orderEntry, 0, 1));
            actions.RequestClose += () => { };
            // Repeating the order copies its lines into the current order. The cancelled espresso
            // is left out, so only item 3 stays.
            actions.RepeatOrder();
            Assert.Equal(new long[] { 3 }, Enumerable.Range(0, orderEntry.Orders.CurrentOrder.ItemCount).Select(i => orderEntry.Orders.CurrentOrder.GetItemAt(i).ItemId));
        }

        [Fact]
        public void TotalOfPricesWithoutTaxKeepsItsTaxAfterADiscountChange()
        {
            // Each pair of arguments is text to find in the server's data file and the text that
            // replaces it. Here prices are set to exclude tax.
            _App.UseNewServer("\"PricesAreWithTax\": true", "\"PricesAreWithTax\": false");
            var orderEntry = OrderEntry.OpenTable(_App, 1);
            orderEntry.Orders.CurrentOrder.SellItem(3, 1);
            // The beer's 4.00 plus 20 % tax.
            Assert.Equal(4.8m, orderEntry.Orders.CurrentOrder.Total);

            orderEntry.Orders.ActiveOrderGroup.SetDiscountOnActiveOrderGroup(10);
            // The beer's 4.00 less 10 %, with its 20 % tax.
            Assert.Equal(4.32m, orderEntry.Orders.CurrentOrder.Total);
        }

        [Fact]
        public void ACancelledLineTakesOffTheTotalItAdded()
        {
            // Prices without tax in a currency without decimals: the beer's 4 with 20 % is 5.
            _App.UseNewServer("\"PricesAreWithTax\": true", "\"PricesAreWithTax\": false", "\"CurrencyDecimals\": 2", "\"CurrencyDecimals\": 0");
            var orderEntry = OrderEntry.OpenTable(_App, 1);
            orderEntry.Orders.CurrentOrder.SellItem(3, 1);
            // Rounded to whole units by CurrencyDecimals 0.
            Assert.Equal(5m, orderEntry.Orders.CurrentOrder.Total);

            // PmItemActions acts on a line of the current order that has not been sent, unlike
            // PmPreviousOrderActions, which acts on sent lines.
            var actions = new PmOrderEntry.PmItemActions(orderEntry, orderEntry.Orders.CurrentOrder.GetItemAt(0));
            actions.RequestClose += () => { };
            actions.CancelItem();
            // The rounded 5 that was added is taken off entirely, leaving 0.
            Assert.Equal(0m, orderEntry.Orders.CurrentOrder.Total);
        }

        [Fact]
        public void NextGangIsGivenToTheLinesWithoutOne()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 4);
            orderEntry.Orders.CurrentOrder.SellItem(1, 1);
            // A freshly sold espresso has no gang yet.
            Assert.Null(orderEntry.Orders.CurrentOrder.GetItemAt(0).GangId);

            // The click with 1 gives gang 2 to the line without a gang; the test waits for the
            // reload that shows it.
            orderEntry.NextGangClick(1);
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.CurrentOrder.GetItemAt(0).GangId == 2, "the next gang");
        }

        [Fact]
        public void ReceiptForATableWithNothingOnItIsRefused()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 5);
            // Table 5 has no orders on this fresh server, and nothing is sold here.
            var before = orderEntry.IssueReceipt;

            orderEntry.IssueReceiptClick();
            Assert.True(_App.WasShown("OrderIsEmpty"));
            // The refusal comes without waiting for any reply, and no new receipt model replaces
            // the old one.
            Assert.Same(before, orderEntry.IssueReceipt);
        }
    

        [Fact]
        public void PaidReceiptIsPrintedOnTheDevicePrinter()
        {
            // PrintOnDevice pairs the printer only once for the shared fixture. The count of what
            // it has received so far is the baseline.
            var printer = _App.PrintOnDevice();
            int printed = printer.Received.Length;
            try
            {
                var orderEntry = OrderEntry.OpenTable(_App, 1);
                bool closed = false;
                orderEntry.CloseRequested += s => closed = true;
                orderEntry.Orders.CurrentOrder.SellItem(4, 1);
                orderEntry.IssueReceiptClick();
                orderEntry.IssueReceipt.RequestClose += () => { };
                orderEntry.IssueReceipt.ItemClick(orderEntry.IssueReceipt.GetAvailablePaymentTypes().FindIndex(p => p.Key == PaymentTypeEnum.Cash));
                // Selling the steak and paying in cash straight away closes the screen once the
                // receipt is done.
                FlyApp.WaitFor(() => closed, "the receipt");

                // Printing runs after the screen has closed, so the printer's buffer is polled
                // separately.
                FlyApp.WaitFor(() => printer.Received.Length > printed, "the receipt at the printer");
            }
            finally
            {
                // Printing stays on only for this test, because the preference lives on in the
                // shared fixture.
                _App.PrintOff();
            }
        }
    

        /// <summary>
        /// Reads the cash register report and applies amount to user 1's status. A user with no
        /// entry in the report counts as 0 taken.
        /// </summary>
        private static double Taken(System.Func<Zaltario.Fly.Server.Interface.Responses.GetCashRegisterStatusResponse.UserCashOrderStatus, double> amount)
        {
            var report = new PmCashRegisterStatus(new TestContext());
            report.Start();
            FlyApp.WaitFor(() => report.IsLoaded, "the cash register report");
            var ana = report.Users.SingleOrDefault(u => u.Status.UserId == 1);
            return ana == null ? 0 : amount(ana.Status);
        }

        [Fact]
        public void CombinedPaymentMustCoverTheOrderAndSplitsCashAndCard()
        {
            // Both totals are read before paying, so the checks compare what this payment added.
            double cardBefore = Taken(s => s.Card), cashBefore = Taken(s => s.Cash);
            var orderEntry = OrderEntry.OpenTable(_App, 2);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            orderEntry.ShowCombinedPaymentDialogRequested += () => { };
            orderEntry.Orders.CurrentOrder.SellItem(4, 1);
            orderEntry.IssueReceiptClick();
            orderEntry.IssueReceipt.RequestClose += () => { };
            // Choosing the combined payment type opens CombinedPayment and does not close the
            // screen.
            orderEntry.IssueReceipt.ItemClick(orderEntry.IssueReceipt.GetAvailablePaymentTypes().FindIndex(p => p.Key == PaymentTypeEnum.Combined));
            var payment = orderEntry.CombinedPayment;
            payment.RequestClose += () => { };

            // 10 in cash alone does not cover the steak's 22.00. The payment is refused with a
            // message, and the screen stays open.
            payment.Cash = 10;
            payment.OkClick();
            Assert.True(_App.WasShown("PaymentAmountDoesNotCoverTheEntireOrder"));
            Assert.False(closed);

            // AddToCard puts the uncovered rest on the card, so the second OkClick is accepted.
            payment.AddToCard();
            payment.OkClick();
            FlyApp.WaitFor(() => closed, "the combined receipt");
            // The steak costs 22.00: 10.00 in cash, the other 12.00 on the card.
            Assert.Equal(cardBefore + 12, Taken(s => s.Card), 2);
            Assert.Equal(cashBefore + 10, Taken(s => s.Cash), 2);
        }
    

        [Fact]
        public void GroupDiscountOnEarlierOrdersIsSetOnTheServer()
        {
            // The steak is sent first, so the 50 % group discount applies to an order that is
            // already on the server.
            OrderEntry.PlaceTableOrder(_App, 3, 4);
            var orderEntry = OrderEntry.OpenTable(_App, 3);

            orderEntry.Orders.ActiveOrderGroup.SetDiscountOnActiveOrderGroup(50);
            // 22.00 less half is 11, and HasManualDiscount is set as well.
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.ActiveOrderGroup.TotalText == "11", "the group discount");
            Assert.True(orderEntry.HasManualDiscount);
        }

        [Fact]
        public void DiscountOnAFolioLineIsSetOnTheServer()
        {
            var regions = _App.Regions();
            ((PmFolios)regions.GetRegionAt(0)).NewFolio("Jones", false);
            var orderEntry = OrderEntry.Open(_App);
            orderEntry.Orders.CurrentOrder.SellItem(3, 1);
            orderEntry.IssueOrderLongClick();
            // The long click keeps the screen open. One order group means the folio's order has
            // come back.
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.OrderGroupCount == 1, "the folio order");

            // Half off the beer's 4.00 leaves "2" once the server has applied it.
            Line(orderEntry, 0, 0).SetDiscountOnPreviousOrderItem(50);
            FlyApp.WaitFor(() => orderEntry.IsLoaded && orderEntry.Orders.ActiveOrderGroup.TotalText == "2", "the folio line discount");
        }
    

        [Fact]
        public void GuestCountAndCourseGoWithTheOrder()
        {
            var orderEntry = OrderEntry.OpenTable(_App, 4);
            orderEntry.ShowItemActionsDialogRequested += () => { };
            orderEntry.ShowSelectGangDialogRequested += () => { };
            // The number of guests is set before anything is sold.
            orderEntry.SetNumberOfGuest(4);
            orderEntry.Orders.CurrentOrder.SellItem(1, 1);

            orderEntry.Orders.CurrentOrder.GetItemAt(0).LongClick();
            orderEntry.ItemActions.RequestClose += () => { };
            orderEntry.ItemActions.EditGang();
            orderEntry.SelectGang.RequestClose += () => { };
            // The gang is chosen by its id 3, with FindIndex turning that id into the list
            // position OkClick takes.
            orderEntry.SelectGang.OkClick(orderEntry.SelectGang.Gangs.FindIndex(g => g.Id == 3));
            IssueAndStay(orderEntry, 1);

            Assert.Equal(3, Line(orderEntry, 0, 0).GangId);
            var reopened = OrderEntry.OpenTable(_App, 4);
            // The new screen for table 4 shows 4 guests, so the count went to the server with the
            // order.
            Assert.Equal(4, reopened.NumberOfGuests);
        }
    

        [Fact]
        public void NewFolioIsPaidWithAReceipt()
        {
            var regions = _App.Regions();
            ((PmFolios)regions.GetRegionAt(0)).NewFolio("Brown", false);
            var orderEntry = OrderEntry.Open(_App);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            // Two soups are sold on the new folio. The receipt is issued without sending the order
            // first.
            orderEntry.Orders.CurrentOrder.SellItem(6, 2);

            orderEntry.IssueReceiptClick();
            orderEntry.IssueReceipt.RequestClose += () => { };
            orderEntry.IssueReceipt.ItemClick(orderEntry.IssueReceipt.GetAvailablePaymentTypes().FindIndex(p => p.Key == PaymentTypeEnum.Cash));
            FlyApp.WaitFor(() => closed, "the folio receipt");
            // The screen closes after payment, and ReceiptIssued is among the shown messages.
            Assert.True(_App.WasShown("ReceiptIssued"));
        }
    }
}
