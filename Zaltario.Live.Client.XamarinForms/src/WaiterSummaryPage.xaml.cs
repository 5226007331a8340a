/*
 * Shows a PmWaiterSummary model in a list page whose rows are drawn by type-specific templates.
 * Unlike the pages that get their model in the constructor, this page starts empty and is set up
 * only when SetPresentationModel is called, which binds the model, builds the XAML content and
 * clears each list selection. The selector maps each PmWaiterSummaryItem's ItemType to one of
 * eight template properties.
 */
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public partial class WaiterSummaryPage : ContentPage
    {
        private PmWaiterSummary _Pm;

        /// <summary>
        /// Builds nothing; the page has no content or bindings until SetPresentationModel runs.
        /// </summary>
        public WaiterSummaryPage()
            : base()
        {
        }

        /// <summary>
        /// Call this once: each call runs InitializeComponent again and attaches one more
        /// ItemSelected handler to the list.
        /// </summary>
        public void SetPresentationModel(PmWaiterSummary pm)
        {
            this.SetNavigationBackButtonAndDefaults();
            _Pm = pm;
            this.BindingContext = _Pm;

            this.InitializeComponent();
            listView.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; }; //set NULL to avoid item highlight


        }
    }

    public class WaiterSummaryTemplateSelector : DataTemplateSelector
    {
        public DataTemplate WaiterSummaryItem { get; set; }
        public DataTemplate WaiterSummaryHeader { get; set; }
        public DataTemplate WaiterSummaryTotal { get; set; }
        public DataTemplate WaiterSummaryCharged { get; set; }
        public DataTemplate WaiterSummaryUncharged { get; set; }
        public DataTemplate WaiterSummaryDiscount { get; set; }
        public DataTemplate WaiterSummaryCancelledBills { get; set; }
        public DataTemplate WaiterSummaryCancelledItems { get; set; }

        public WaiterSummaryTemplateSelector()
        {
        }

        

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            // Anything other than a PmWaiterSummaryItem, an ItemType outside the eight cases, or
            // an unassigned template gives null.
            var itemType = item as PmWaiterSummaryItem;
            if (itemType != null)
            {
                switch (itemType.ItemType)
                {
                    case WaiterSummaryItemItemType.Regular:
                        return this.WaiterSummaryItem;
                    case WaiterSummaryItemItemType.Header:
                        return this.WaiterSummaryHeader;
                    case WaiterSummaryItemItemType.Total:
                        return this.WaiterSummaryTotal;
                    case WaiterSummaryItemItemType.Charged:
                        return this.WaiterSummaryCharged;
                    case WaiterSummaryItemItemType.Uncharged:
                        return this.WaiterSummaryUncharged;
                    case WaiterSummaryItemItemType.Discount:
                        return this.WaiterSummaryDiscount;
                    case WaiterSummaryItemItemType.CancelledBills:
                        return this.WaiterSummaryCancelledBills;
                    case WaiterSummaryItemItemType.CancelledItems:
                        return this.WaiterSummaryCancelledItems;
                    default:
                        return null;

                }
            }

            return null;
        }

    }


}
