using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// One display row of the tables list: an open table with its amount, or the total row
    /// (TableId 0, which the page does not open).
    /// </summary>
    public class PmTableInfoDataItem
    {
        public long TableId { get; set; }
        public string TableName { get; set; }
        public string Amount { get; set; }
        public PmTableInfoDataItemType ItemType { get; set; }

        public static PmTableInfoDataItem GetRegularItem(TableInfoItemData item)
        {
            return new PmTableInfoDataItem() { TableId = item.TableId, TableName = item.TableName, Amount = item.Amount.ToString("N2"), ItemType = PmTableInfoDataItemType.Regular };
        }

        public static PmTableInfoDataItem GetTotalItem(decimal total)
        {
            return new PmTableInfoDataItem() { Amount = total.ToString("N2"), ItemType = PmTableInfoDataItemType.Total };
        }
    }
}
