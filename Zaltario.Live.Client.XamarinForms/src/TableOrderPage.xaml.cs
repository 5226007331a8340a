/*
 * Hosts a PmTableOrder model as a list page: the model becomes the binding context of the
 * XAML-built view, and the list's selection is cleared right after each pick.
 */
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Zaltario.Live.Client
{
    public partial class TableOrderPage : BasePage
    {
        private PmTableOrder _Pm;

        public TableOrderPage(PmTableOrder pm)
            : base(pm)
        {
            this.SetNavigationBackButtonAndDefaults();	
            _Pm = pm;
            this.BindingContext = _Pm;

            this.InitializeComponent();
            listView.ItemSelected += (sender, e) => { ((ListView)sender).SelectedItem = null; }; //set NULL to avoid item highlight

            
        }

    }



}
