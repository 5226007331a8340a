/*
 * Rows for a totals-by-payment-type list: a header with neither text nor amount, regular rows
 * carrying a label and an amount, and summary rows for total, charged, uncharged, discount,
 * cancelled bills and cancelled items that carry only an amount. ItemType is what separates the
 * kinds. Every amount is formatted with "N2" when the row is created, so the list holds strings
 * and cannot be summed again afterwards.
 */
using System;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmTotalByPaymentTypeItem
    {
        #region props
        public String Text 
        {
            get;
            set;
        }
        public String Amount 
        {
            get;
            set;
        }
        public TotalByPaymentTypeItemType ItemType 
        {
            get;
            set;
        }
        #endregion

        #region methods
        /// <summary>
        /// Text and Amount are left null; only ItemType marks this row.
        /// </summary>
        public static PmTotalByPaymentTypeItem GetHeaderItem()
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.ItemType = TotalByPaymentTypeItemType.Header;

            return pm;
        }

        /// <summary>
        /// The label is stored as given; the sign of the amount is kept, e.g. -5 becomes "-5.00".
        /// </summary>
        public static PmTotalByPaymentTypeItem GetRegularItem(String text, decimal amount)
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.Text = text;
            pm.ItemType = TotalByPaymentTypeItemType.Regular;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        /// <summary>
        /// This and the five factories below differ only in the ItemType they set; Text stays null,
        /// so ItemType alone tells the rows apart.
        /// </summary>
        public static PmTotalByPaymentTypeItem GetTotalItem(decimal amount)
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.ItemType = TotalByPaymentTypeItemType.Total;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        public static PmTotalByPaymentTypeItem GetCharged(decimal amount)
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.ItemType = TotalByPaymentTypeItemType.Charged;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        public static PmTotalByPaymentTypeItem GetUncharged(decimal amount)
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.ItemType = TotalByPaymentTypeItemType.Uncharged;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        public static PmTotalByPaymentTypeItem GetDiscount(decimal amount)
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.ItemType = TotalByPaymentTypeItemType.Discount;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        /// <summary>
        /// Cancelled bills and cancelled items below use separate ItemType values, so each gets its
        /// own row even with equal amounts.
        /// </summary>
        public static PmTotalByPaymentTypeItem GetCancelledBills(decimal amount)
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.ItemType = TotalByPaymentTypeItemType.CancelledBills;
            pm.Amount = amount.ToString("N2");

            return pm;
        }

        public static PmTotalByPaymentTypeItem GetCancelledItems(decimal amount)
        {
            PmTotalByPaymentTypeItem pm = new PmTotalByPaymentTypeItem();
            pm.ItemType = TotalByPaymentTypeItemType.CancelledItems;
            pm.Amount = amount.ToString("N2");

            return pm;
        }
        #endregion
    }
}
