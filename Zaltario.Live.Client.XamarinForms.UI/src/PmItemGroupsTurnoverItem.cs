using System;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// One display row of the item groups turnover: a group with its amount and share of the
    /// total, the header or the total, told apart by ItemType.
    /// </summary>
    public class PmItemGroupsTurnoverItem
    {
        public long GroupId { get; set; }
        public long? BackOfficeGroupId { get; set; }
        public string GroupName { get; set; }
        public string OriginalGroupName { get; set; }
        public string GroupExternalKey { get; set; }
        public int GroupHierarchyLevel { get; set; }
        public bool HasChildGroups { get; set; }
        public string Amount { get; set; }
        public string PercentText { get; set; }
        public int PercentWidth { get; set; }
        public PmItemGroupsTurnoverItemType ItemType { get; set; }

        public static PmItemGroupsTurnoverItem GetHeaderItem()
        {
            return new PmItemGroupsTurnoverItem() { GroupId = -1, ItemType = PmItemGroupsTurnoverItemType.Header };
        }

        public static PmItemGroupsTurnoverItem GetTotalItem(decimal total)
        {
            return new PmItemGroupsTurnoverItem() { GroupId = -1, Amount = total.ToString("N2"), ItemType = PmItemGroupsTurnoverItemType.Total };
        }

        /// <summary>
        /// GroupName may carry the display label given by the page (the "-1" row), while
        /// OriginalGroupName keeps the name the server sent.
        /// </summary>
        public static PmItemGroupsTurnoverItem GetRegularItem(ItemGroupsTurnoverItemData item, decimal total)
        {
            var ret = new PmItemGroupsTurnoverItem()
            {
                GroupId = item.GroupId,
                BackOfficeGroupId = item.BackOfficeGroupId,
                GroupName = item.GroupName,
                OriginalGroupName = item.GroupName,
                GroupExternalKey = item.GroupExternalKey,
                GroupHierarchyLevel = item.GroupHierarchyLevel,
                HasChildGroups = item.HasChildGroups,
                Amount = item.Amount.ToString("N2"),
                ItemType = PmItemGroupsTurnoverItemType.Regular
            };
            if (total != 0)
            {
                var share = item.Amount / total * 100;
                ret.PercentText = share == 0 ? "-" : share < 1 ? "<1%" : Math.Round(share).ToString("0") + "%";
                ret.PercentWidth = (int)Math.Round(item.Amount / total * 40);
            }
            else
            {
                ret.PercentText = "";
            }
            return ret;
        }
    }
}
