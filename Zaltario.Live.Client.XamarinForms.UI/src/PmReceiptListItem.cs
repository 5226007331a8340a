/*
 * One row of the receipt list, either a receipt copied from ReceiptListItemData by GetRegularItem
 * or a closing total row from GetTotalItem, told apart by ItemType. Amounts and times are kept as
 * ready-formatted strings.
 */
using System;

using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmReceiptListItem
    {
        #region props
        public long ReceiptId { get; set; }

        public string ReceiptNo { get; set; }

        /// <summary>
        /// Holds a short time string rather than a DateTime, so any ordering must be done on the
        /// source data before rows are built.
        /// </summary>
        public string IssuedTime { get; set; }

        public long WaiterId { get; set; }
        
        public string WaiterName { get; set; }

        public long TableId { get; set; }
        
        public string TableName { get; set; }
        
        public long PaymentTypeId { get; set; }
        
        public string PaymentTypeString { get; set; }
        
        public bool Void { get; set; }
        
        /// <summary>
        /// "N2" gives two decimals with the current culture's group separators, e.g. 1234.5 becomes
        /// "1,234.50" under en-US.
        /// </summary>
        public string Amount { get; set; }

        public PmReceiptListItemType ItemType { get; set; }
        #endregion

        #region methods
        public static PmReceiptListItem GetTotalItem(decimal total)
        {
            // Only ItemType and Amount are set; ids stay 0, texts null and Void false.
            PmReceiptListItem pm = new PmReceiptListItem();
            pm.ItemType = PmReceiptListItemType.Total;
            pm.Amount = total.ToString("N2");

            return pm;
        }

        public static PmReceiptListItem GetRegularItem(ReceiptListItemData item)
        {
            PmReceiptListItem pm = new PmReceiptListItem();
            pm.ReceiptId = item.ReceiptId;
            pm.ReceiptNo = item.ReceiptNo;
            pm.IssuedTime = TimeRangeHelper.GetShortTimeString(item.IssuedTime);
            pm.WaiterId = item.WaiterId;
            pm.WaiterName = item.WaiterName;
            pm.TableId = item.TableId;
            pm.TableName = item.TableName;
            pm.PaymentTypeId = item.PaymentTypeId;
            pm.PaymentTypeString = item.PaymentTypeString;
            pm.Void = item.Void;
            pm.Amount = item.Amount.ToString("N2");
            pm.ItemType = PmReceiptListItemType.Regular;

            return pm;
        }
        #endregion
    }
}
