/*
 * Chooses a row template for the items sales list from each PmItemsSalesItem's ItemType, returning
 * the matching regular, header or total template property.
 */
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    public class ItemsSalesTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ItemsSalesTypeItem { get; set; }
        public DataTemplate ItemsSalesTypeHeader { get; set; }
        public DataTemplate ItemsSalesTypeTotal { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The type test guards the cast below, so items of other classes never reach the
            // switch.
            if (item is PmItemsSalesItem)
            {
                switch ((item as PmItemsSalesItem).ItemType)
                {
                    case PmItemsSalesItemType.Regular:
                        return (ItemsSalesTypeItem);
                    case PmItemsSalesItemType.Header:
                        return ItemsSalesTypeHeader;
                    case PmItemsSalesItemType.Total:
                        return ItemsSalesTypeTotal;

                    // Unknown item types and objects of any other class get null.
                    default: return null;
                }
            }
            return null;
        }
    }
}
