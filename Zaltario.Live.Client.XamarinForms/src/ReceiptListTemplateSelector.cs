/*
 * Picks the row template by receipt list item type: regular rows and the total row each get their
 * own template.
 */
using Xamarin.Forms;

using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    public class ReceiptListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ReceiptListItem { get; set; }
        public DataTemplate ReceiptListTotal { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any object that is not a PmReceiptListItem, or that has an item type not handled in
            // the switch, gets no template.
            if (item is PmReceiptListItem)
            {
                switch ((item as PmReceiptListItem).ItemType)
                {
                    case PmReceiptListItemType.Regular:
                        return ReceiptListItem;
                    case PmReceiptListItemType.Total:
                        return ReceiptListTotal;
                    default:
                        return null;
                }
            }

            return null;
        }
    }

}
