using System;
using Xamarin.Forms;
using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client
{
    /// <summary>
    /// The first page of an unpaired device: it tells what the app needs and leads to pairing.
    /// </summary>
    public partial class StartPage : ContentPage
    {
        public StartPage()
        {
            BindingContext = Constants.Default;
            InitializeComponent();
        }

        void OnBtnPairClicked(object sender, EventArgs args)
        {
            PmApplication.ShowPairingPage();
        }
    }
}
