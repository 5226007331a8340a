/*
 * Chooses a row template for the item-groups turnover list from each row model's ItemType:
 * regular, header or total rows get the matching template property, and anything else gets null.
 */
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    public class ItemGroupsTurnoverTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ItemGroupsTurnoverItem { get; set; }
        public DataTemplate ItemGroupsTurnoverHeader { get; set; }
        public DataTemplate ItemGroupsTurnoverTotal { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is PmItemGroupsTurnoverItem)
            {
                    switch ((item as PmItemGroupsTurnoverItem).ItemType)
                    {
                        case PmItemGroupsTurnoverItemType.Regular:
                            return (ItemGroupsTurnoverItem);
                        case PmItemGroupsTurnoverItemType.Header:
                            return ItemGroupsTurnoverHeader;
                        case PmItemGroupsTurnoverItemType.Total:
                            return ItemGroupsTurnoverTotal;

                        // Null is returned for unknown types and for items that are not
                        // PmItemGroupsTurnoverItem, so those rows get no template from this
                        // selector.
                        default: return null;
                    }
            }
            return null;
        }
    }
}
