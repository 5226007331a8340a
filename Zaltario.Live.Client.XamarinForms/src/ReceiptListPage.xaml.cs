/*
 * Gives the receipt list page its presentation model only after construction. All of the setup
 * happens in SetPresentationModel.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client {
	public partial class ReceiptListPage : ContentPage
	{
        private PmReceiptList _Pm = null;

        /// <summary>
        /// Builds no UI. Nothing appears until SetPresentationModel runs.
        /// </summary>
        public ReceiptListPage ()
		{
		}

        /// <summary>
        /// Must run once before the page is shown. Calling it again reruns InitializeComponent and
        /// adds a second selection handler.
        /// </summary>
        public void SetPresentationModel(PmReceiptList pm)
        {
            Utils.SetNavigationBackButtonAndDefaults(this);
            
            _Pm = pm;
            BindingContext = _Pm;
            InitializeComponent();

            // Resetting the selection lets the same receipt row be tapped again.
            listView.ItemSelected += (sender, e) =>
            {
                listView.SelectedItem = null;
            };        
        }
	}
}
