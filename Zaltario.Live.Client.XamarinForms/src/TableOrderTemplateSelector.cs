/*
 * Chooses the row template for a table order list from each PmTableOrderItem's ItemType, so group
 * headers, waiter headers, order items and totals can share one ListView. Each template is read
 * from its own property.
 */
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public class TableOrderTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TableOrderGroupHeader { get; set; }
        public DataTemplate TableOrderWaiterHeader { get; set; }
        public DataTemplate TableOrderItem { get; set; }
        public DataTemplate TableOrderTotal { get; set; }

        public TableOrderTemplateSelector()
        {
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // An object that is not a PmTableOrderItem, an ItemType outside the four cases, or an
            // unassigned template property all give null.
            var itemType = item as PmTableOrderItem;
            if (itemType != null)
            {
                switch (itemType.ItemType)
                {
                    case PmTableOrderItemType.GroupHeader:
                        return this.TableOrderGroupHeader;
                    case PmTableOrderItemType.WaiterHeader:
                        return this.TableOrderWaiterHeader;
                    case PmTableOrderItemType.Item:
                        return this.TableOrderItem;
                    case PmTableOrderItemType.Total:
                        return this.TableOrderTotal;
                    default:
                        return null;
                }
            }

            return null;
        }

    }


}
