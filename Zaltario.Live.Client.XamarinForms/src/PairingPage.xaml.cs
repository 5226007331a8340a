using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using ZXing.Net.Mobile.Forms;

using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client {
	public partial class PairingPage : ContentPage
	{
		/// <summary>
		/// Shared with the bound view, so code set here appears on screen and is used by
		/// ExecutePairing.
		/// </summary>
		private PmPairing _Pm = null;

        public PairingPage (PmPairing pm)
		{
			_Pm = pm;
			BindingContext = _Pm;		
			InitializeComponent ();
            // On resume the clipboard may hold a new code, so whether it can be pasted is checked
            // again.
            MessagingCenter.Subscribe<App>(this, "OnResume", (sender) =>
            {
                CalcPasteCodeEnabled();
            });            
		}
		void OnBtnPasteCode(object sender, EventArgs args)		
		{
			// Clipboard access failures are swallowed so that a failed paste leaves the current
			// code unchanged.
			try
			{			
                string pairingCode = DependencyService.Get<IClipboard>().GetTextFromClipBoard();
                _Pm.PairingCode = pairingCode;
			}
			catch
			{
			}
		}
		async void OnBtnEnterCodeTapped(object sender, EventArgs args)		
		{
            // One extension instance is reused for all four dialog texts by switching its key,
            // since all of them come from the pairing resources.
            PairingTranslationExt ext = new PairingTranslationExt();
            ext.Text = "Pairing_Ok";
            string okText = (String)ext.ProvideValue(null);
            ext.Text = "Pairing_Cancel";
            string cancelText = (String)ext.ProvideValue(null);
            ext.Text = "Pairing_PairingCode";
            string title = (String)ext.ProvideValue(null);
            ext.Text = "Pairing_Code";
            string placeholder = (String)ext.ProvideValue(null);
            // Prefills the prompt with the current code so the user can edit it instead of
            // retyping. A cancelled prompt gives null.
            string text = await DisplayPromptAsync(title, null, okText, cancelText, placeholder, -1, Keyboard.Default, _Pm.PairingCode);
            if (text != null)
            {
                _Pm.PairingCode = text;
                _Pm.ExecutePairing();
            }
		}
		async void OnBtnScanCodeTapped(object sender, EventArgs args)		
		{
			var scanPage = new ZXingScannerPage();
			// Scanning is stopped first so that further detections do not pair again. The pop and
			// pairing run on the main thread because the scan result may arrive on another thread.
			scanPage.OnScanResult += (result) => {
				// Stop scanning
				scanPage.IsScanning = false;

				Device.BeginInvokeOnMainThread(() => {
					Navigation.PopModalAsync();
					_Pm.PairingCode = result.Text;
					_Pm.ExecutePairing();

				});
			};
			await Navigation.PushModalAsync(scanPage);
		}

        protected override void OnAppearing()
        {
            CalcPasteCodeEnabled();
            base.OnAppearing();
        }

        /// <summary>
        /// Shows the paste button (PasteCodeVisible) while the clipboard holds text that
        /// CheckClipboard accepts. Pairing starts only from the user: paste, then the code prompt,
        /// which starts with the pasted code.
        /// </summary>
        void CalcPasteCodeEnabled()
        {
			try
			{			
                String text = DependencyService.Get<IClipboard>().GetTextFromClipBoard();
                _Pm.CheckClipboard(text);
			}
			catch
			{
			}
        }

	}
}
