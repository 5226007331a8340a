using Xamarin.Forms;

using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    /// <summary>
    /// Picks a template by row kind: line item or receipt total. Other kinds and other objects get
    /// none.
    /// </summary>
    public class ReceiptListTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ReceiptListItem { get; set; }
        public DataTemplate ReceiptListTotal { get; set; }

        public override DataTemplate SelectTemplate(object item, BindableObject container)
        {
            if (item is PmReceiptListItem)
            {
                switch ((item as PmReceiptListItem).ItemType)
                {
                    case PmReceiptListItemType.ITEM:
                        return ReceiptListItem;
                    case PmReceiptListItemType.RECEIPT_TOTAL:
                        return ReceiptListTotal;
                    default:
                        return null;
                }
            }

            return null;
        }
    }

}
