/*
 * Shows a PmTotalByPaymentType model in a list page whose rows are drawn with different templates.
 * The page binds to the model and clears each selection at once. The selector maps each
 * PmTotalByPaymentTypeItem's ItemType to one of eight template properties, covering headers,
 * regular rows, totals, charged and uncharged amounts, discounts, and cancelled bills and items.
 */
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public partial class TotalByPaymentTypePage : BasePage
    {
        private PmTotalByPaymentType _Pm;

        public TotalByPaymentTypePage(PmTotalByPaymentType pm)
            : base(pm)
        {
            this.SetNavigationBackButtonAndDefaults();	
            _Pm = pm;
            // Setting BindingContext before InitializeComponent lets every element created from
            // XAML take the model from the page as it is added.
            this.BindingContext = _Pm;

            this.InitializeComponent();
            // listView only exists once InitializeComponent has run, which is why the handler is
            // attached here.
            listView.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; }; //set NULL to avoid item highlight

            
        }

    }

    public class TotalByPaymentTypeTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Each property holds the template for one ItemType; a property left unassigned makes rows
        /// of that type get null.
        /// </summary>
        public DataTemplate TotalByPaymentTypeItem { get; set; }
        public DataTemplate TotalByPaymentTypeHeader { get; set; }
        public DataTemplate TotalByPaymentTypeTotal { get; set; }
        public DataTemplate TotalByPaymentTypeCharged { get; set; }
        public DataTemplate TotalByPaymentTypeUncharged { get; set; }
        public DataTemplate TotalByPaymentTypeDiscount { get; set; }
        public DataTemplate TotalByPaymentTypeCancelledBills { get; set; }
        public DataTemplate TotalByPaymentTypeCancelledItems { get; set; }

        public TotalByPaymentTypeTemplateSelector()
        {
        }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // The as-cast yields null for anything other than a PmTotalByPaymentTypeItem, which
            // then also gets null, as does an ItemType outside the eight cases.
            var itemType = item as PmTotalByPaymentTypeItem;
            if (itemType != null)
            {
                switch (itemType.ItemType)
                {
                    case TotalByPaymentTypeItemType.Regular:
                        return this.TotalByPaymentTypeItem;
                    case TotalByPaymentTypeItemType.Header:
                        return this.TotalByPaymentTypeHeader;
                    case TotalByPaymentTypeItemType.Total:
                        return this.TotalByPaymentTypeTotal;
                    case TotalByPaymentTypeItemType.Charged:
                        return this.TotalByPaymentTypeCharged;
                    case TotalByPaymentTypeItemType.Uncharged:
                        return this.TotalByPaymentTypeUncharged;
                    case TotalByPaymentTypeItemType.Discount:
                        return this.TotalByPaymentTypeDiscount;
                    case TotalByPaymentTypeItemType.CancelledBills:
                        return this.TotalByPaymentTypeCancelledBills;
                    case TotalByPaymentTypeItemType.CancelledItems:
                        return this.TotalByPaymentTypeCancelledItems;
                    default:
                        return null;
                }
            }

            return null;
        }

    }


}
