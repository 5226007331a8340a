/*
 * Code-behind for a page bound to a PmItemGroupsTurnover model: taps on list rows are handed to
 * the model, selections are cleared at once, and back presses ask the model first.
 */
using System;
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;
using Xamarin.Forms.Xaml;

using Zaltario.Live.Client.XamarinForms.Xaml.ItemGroupsTurnover.Resx;

namespace Zaltario.Live.Client
{
    public partial class ItemGroupsTurnoverPage : BasePage
    {
        PmItemGroupsTurnover _Pm;
        public ItemGroupsTurnoverPage(PmItemGroupsTurnover pm) : base(pm)
        {
            Utils.SetNavigationBackButtonAndDefaults(this);

            _Pm = pm;
            BindingContext = _Pm;

            InitializeComponent();
        }

        public void OnItemTapped(object sender, ItemTappedEventArgs e)
        {
            // The cast assumes every tapped row is a PmItemGroupsTurnoverItem.
            _Pm.ItemClick( (PmItemGroupsTurnoverItem)e.Item );
        }

        public void OnItemSelected(Object sender, EventArgs e)
        {
            var listView = sender as ListView;
            listView.SelectedItem = null;

        }


        protected override void OnAppearing()
        {
            base.OnAppearing();

        }

        /// <summary>
        /// Normal back navigation runs only when the model's BackPressed returns true; otherwise
        /// returning true swallows the press.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (_Pm.BackPressed())
                return base.OnBackButtonPressed();
            else
                return true;
        }

    }
}
