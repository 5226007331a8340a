using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyUI.Tests
{
    /// <summary>
    /// Opens the order entry screen as the host does on a table tap: OrderManager asks for the
    /// screen, and the host builds PmOrderEntry from the extras it was given.
    /// </summary>
    public static class OrderEntry
    {
        public static PmOrderEntry OpenTable(FlyApp app, long tableId)
        {
            new OrderManager().TableOrder(new TestContext(), tableId, "T" + tableId);
            return Open(app);
        }

        public static PmOrderEntry Open(FlyApp app)
        {
            var orderEntry = new PmOrderEntry(new TestContext(), app.LastExtras);
            orderEntry.Start();
            FlyApp.WaitFor(() => orderEntry.IsLoaded, "the earlier orders");
            return orderEntry;
        }

        /// <summary>Sells an item and sends the order; the screen closes when the server took it.</summary>
        public static void PlaceTableOrder(FlyApp app, long tableId, long itemId, decimal quantity = 1)
        {
            var orderEntry = OpenTable(app, tableId);
            bool closed = false;
            orderEntry.CloseRequested += s => closed = true;
            orderEntry.Orders.CurrentOrder.SellItem(itemId, quantity);
            orderEntry.IssueOrderClick();
            FlyApp.WaitFor(() => closed, "the order to be placed");
        }
    }
}
