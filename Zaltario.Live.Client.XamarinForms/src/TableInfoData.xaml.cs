/*
 * Shows a PmTableInfoData model in a list page and opens a table's order when one of its rows is
 * tapped. A template selector picks each row's look from the row's ItemType, so one ListView can
 * hold both regular rows and total rows.
 */
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public partial class TableInfoData : BasePage
    {
        private PmTableInfoData _Pm;

        public TableInfoData(PmTableInfoData pm)
            : base(pm)
        {
            this.SetNavigationBackButtonAndDefaults();	
            _Pm = pm;
            // The model is set as BindingContext before InitializeComponent, so each element built
            // from XAML inherits it as it is added to the page.
            this.BindingContext = _Pm;

            this.InitializeComponent();
            // The listView field is only assigned inside InitializeComponent, so this handler can
            // only be attached after that call.
            listView.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; }; //set NULL to avoid item highlight

            
        }

        private void OnListItemTapped(object sender, ItemTappedEventArgs e)
        {
            // Taps on objects that are not PmTableInfoDataItem do nothing, and a row whose TableId
            // is 0 opens no order.
            if (e.Item is PmTableInfoDataItem)
            {
                var item = e.Item as PmTableInfoDataItem;
                if (item.TableId != 0)
                {
                    PmTableOrder.Show(item.TableId, item.TableName);
                }
                
            }
        }
    }

    public class TableInfoDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TableInfoDataItem { get; set; }
        public DataTemplate TableInfoDataTotal { get; set; }

        public TableInfoDataTemplateSelector()
        {
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Any other object, and any ItemType besides Regular and Total, gets null.
            var itemType = item as PmTableInfoDataItem;
            if (itemType != null)
            {
                switch (itemType.ItemType)
                {
                    case PmTableInfoDataItemType.Regular:
                        return this.TableInfoDataItem;
                    case PmTableInfoDataItemType.Total:
                        return this.TableInfoDataTotal;
				default:
					return null;
                }
            }

            return null;
        }

    }


}
