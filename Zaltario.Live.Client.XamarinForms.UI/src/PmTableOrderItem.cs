/*
 * Builds rows of a table order display in four kinds chosen by ItemType: group header, waiter
 * header, ordered item and total. Each factory fills only the fields its kind uses and leaves the
 * rest null or 0.
 */
using System;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmTableOrderItem
    {
        public String Group { get; set; }
        public Int32 GroupId { get; set; }

        public String OrderingTimeWaiterName { get; set; }

        public String TotalString { get; set; }

        public String QuantityItemName { get; set; }

        public String Amount { get; set; }

        public PmTableOrderItemType ItemType { get; set; }

        #region methods
        public static PmTableOrderItem GetGroupHeaderItem(Int32 group)
        {
            PmTableOrderItem pm = new PmTableOrderItem();
            pm.ItemType = PmTableOrderItemType.GroupHeader;
            // The group number is kept both as display text and as a number.
            pm.Group = group.ToString();
            pm.GroupId = group;
            return pm;
        }

        public static PmTableOrderItem GetWaiterHeaderItem(DateTime orderingTime, String waiterName)
        {
            PmTableOrderItem pm = new PmTableOrderItem();
            pm.ItemType = PmTableOrderItemType.WaiterHeader;
            // Joins the short ordering time and the waiter name with " - ", e.g. "<short time> -
            // <name>".
            pm.OrderingTimeWaiterName = String.Format("{0} - {1}", TimeRangeHelper.GetShortTimeString(orderingTime), waiterName);
            return pm;
        }

        public static PmTableOrderItem GetItem(Decimal quantity, String itemName, Decimal amount)
        {
            PmTableOrderItem pm = new PmTableOrderItem();
            pm.ItemType = PmTableOrderItemType.Item;
            // Quantity uses the default decimal format, which keeps its scale, so 2m shows as "2 x
            // ..." but 2.00m as "2.00 x ...".
            pm.QuantityItemName = String.Format("{0} x {1}", quantity, itemName);
            pm.Amount = amount.ToString("N2");
            return pm;
        }

        public static PmTableOrderItem GetTotalItem(Decimal total)
        {
            PmTableOrderItem pm = new PmTableOrderItem();
            pm.ItemType = PmTableOrderItemType.Total;
            // The total row's amount goes into TotalString, not Amount.
            pm.TotalString = total.ToString("N2");
            return pm;
        }
        #endregion
    }
}
