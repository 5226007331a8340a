/*
 * Lists a PmTotalByWaiters model and passes taps on waiter rows back to the model through
 * ItemClick, with the waiter's id and name. A template selector draws header, regular and total
 * rows from separate templates chosen by each row's ItemType.
 */
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public partial class TotalByWaitersPage : BasePage
    {
        private PmTotalByWaiters _Pm;

        public TotalByWaitersPage(PmTotalByWaiters pm)
            : base(pm)
        {
            this.SetNavigationBackButtonAndDefaults();	
            _Pm = pm;
            this.BindingContext = _Pm;

            this.InitializeComponent();
            // The list here is named TotalByWaitersItemList; its field exists only after
            // InitializeComponent, so the handler is attached after that call.
            TotalByWaitersItemList.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; }; //set NULL to avoid item highlight

            
        }

        /// <summary>
        /// A tap opens the waiter's detail only for waiter rows; the header and total rows carry
        /// WaiterId -1 and are ignored.
        /// </summary>
        private void OnListItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The type check ignores taps on objects of any other type.
            if (e.Item is PmTotalByWaitersItem)
            {
                var item = e.Item as PmTotalByWaitersItem;
                if (item.WaiterId != -1)
                {
                    _Pm.ItemClick(item.WaiterId, item.Waiter, true, true);
                }
                
            }
        }
    }

    public class TotalByWaitersTemplateSelector : DataTemplateSelector
    {
        public DataTemplate TotalByWaitersItem { get; set; }
        public DataTemplate TotalByWaitersHeader { get; set; }
        public DataTemplate TotalByWaitersTotal { get; set; }

        public TotalByWaitersTemplateSelector()
        {

        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Unknown objects, an ItemType other than Regular, Header or Total, and an unassigned
            // template property all give null.
            var itemType = item as PmTotalByWaitersItem;
            if (itemType != null)
            {
                switch (itemType.ItemType)
                {
                    case TotalByWaitersItemType.Regular:
                        return this.TotalByWaitersItem;
                    case TotalByWaitersItemType.Header:
                        return this.TotalByWaitersHeader;
                    case TotalByWaitersItemType.Total:
                        return this.TotalByWaitersTotal;
                    default:
                        return null;
                }
            }

            return null;
        }

    }


}
