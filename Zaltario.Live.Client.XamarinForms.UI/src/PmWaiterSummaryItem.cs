/*
 * Rows for a waiter summary list: a header with neither text nor amount, regular rows carrying a
 * label and an amount, and summary rows for total, charged, uncharged, discount, cancelled bills
 * and cancelled items that carry only an amount. ItemType separates the kinds. Amounts are fixed
 * as "N2" strings when a row is created.
 */
using System;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmWaiterSummaryItem
    {
        #region props
        public String Text { get; set; }
        public String Amount { get; set; }
        public WaiterSummaryItemItemType ItemType { get; set; }
        #endregion

        #region methods
        /// <summary>
        /// Text and Amount stay null; only ItemType marks this row.
        /// </summary>
        public static PmWaiterSummaryItem GetHeaderItem()
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.ItemType = WaiterSummaryItemItemType.Header;

            return pm;
        }

        /// <summary>
        /// The label is stored as given and the amount rendered with two decimals, e.g. 3.456
        /// becomes "3.46".
        /// </summary>
        public static PmWaiterSummaryItem GetRegularItem(String text, decimal amount)
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.Text = text;
            pm.ItemType = WaiterSummaryItemItemType.Regular;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        /// <summary>
        /// This and the summary factories below differ only in the ItemType they set; Text stays
        /// null, so ItemType alone tells the rows apart.
        /// </summary>
        public static PmWaiterSummaryItem GetTotalItem(decimal amount)
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.ItemType = WaiterSummaryItemItemType.Total;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        public static PmWaiterSummaryItem GetCharged(decimal amount)
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.ItemType = WaiterSummaryItemItemType.Charged;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        public static PmWaiterSummaryItem GetUncharged(decimal amount)
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.ItemType = WaiterSummaryItemItemType.Uncharged;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        /// <summary>
        /// A discount is formatted exactly as passed, so its sign depends on the caller, e.g. -2
        /// gives "-2.00".
        /// </summary>
        public static PmWaiterSummaryItem GetDiscount(decimal amount)
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.ItemType = WaiterSummaryItemItemType.Discount;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        public static PmWaiterSummaryItem GetCancelledBills(decimal amount)
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.ItemType = WaiterSummaryItemItemType.CancelledBills;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        /// <summary>
        /// Cancelled items use their own ItemType, separate from cancelled bills above.
        /// </summary>
        public static PmWaiterSummaryItem GetCancelledItems(decimal amount)
        {
            PmWaiterSummaryItem pm = new PmWaiterSummaryItem();
            pm.ItemType = WaiterSummaryItemItemType.CancelledItems;
            pm.Amount = amount.ToString("N2");

            return pm;
        }
        #endregion
    }
}
