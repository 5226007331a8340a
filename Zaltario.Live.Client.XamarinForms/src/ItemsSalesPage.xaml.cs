/*
 * Code-behind for the items sales page: binds to a PmItemsSales model, clears list selection
 * immediately, and lets the quantity and amount header buttons set the model's sort field.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Zaltario.Live.Client.XamarinForms.Xaml.ItemsSales.Resx;


using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    public partial class ItemsSalesPage : BasePage
    {
        PmItemsSales _Pm;
        public ItemsSalesPage(PmItemsSales pm) : base (pm)
        {
            Utils.SetNavigationBackButtonAndDefaults(this);

            _Pm = pm;
            BindingContext = _Pm;
            InitializeComponent();


            // Selecting a row is undone at once, so the list never keeps a highlighted item.
            MainListView.ItemSelected += (sender, e) => { MainListView.SelectedItem = null; };
        }

        public void OnBtnHeaderQuantityClick(Object s, EventArgs e)
        {
            _Pm.SortField = PmItemsSales.ItemsSortField.Quantity;
        }

        public void OnBtnHeaderAmountClick(Object s, EventArgs e)
        {
            _Pm.SortField = PmItemsSales.ItemsSortField.Amount;
        }
    }
}
