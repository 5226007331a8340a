using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using Zaltario.Live.Client.XamarinForms.UI;

namespace Zaltario.Live.Client {
	public partial class PreferencesPage : ContentPage
    {

        public PmPreferences _Pm = null;

        public PreferencesPage(PmPreferences pm)
        {
            Utils.SetNavigationBackButtonAndDefaults(this);

            _Pm = pm;
            BindingContext = _Pm;
            InitializeComponent();

            // The initial value is set before the handler is attached, so loading the page does
            // not write the preference back.
            SwitchOnDisconectCell.On = _Pm.SwitchOnDisconnect;
            SwitchOnDisconectCell.OnChanged += SwitchOnDisconectCell_OnChanged;
            LanguagePicker.SelectedIndexChanged += LanguagePicker_SelectedIndexChanged;
            ServerPicker.SelectedIndexChanged += ServerPicker_SelectedIndexChanged;
            // The picker index is read as ConnectionServerType, so the picker items must be listed
            // in the same order as that enum's values. The handler is attached first, so this
            // assignment also writes ActiveServerType.
            ServerPicker.SelectedIndex = (int)_Pm.ActiveServerType;
        }

        void ServerPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            _Pm.ActiveServerType = (ConnectionServerType)ServerPicker.SelectedIndex;
        }

        void LanguagePicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The picker index is read as SupportedLanguage, so the item order must match that
            // enum.
            _Pm.Language = (SupportedLanguage)LanguagePicker.SelectedIndex;
        }

        void SwitchOnDisconectCell_OnChanged(object sender, ToggledEventArgs e)
        {
            _Pm.SwitchOnDisconnect = SwitchOnDisconectCell.On;
        }

        /// <summary>
        /// The server and port entries write their models' values through their bindings; leaving
        /// the page stores them with the other preferences, and loading them back tells the
        /// application, which uses them for the next connection.
        /// </summary>
        protected override void OnDisappearing()
        {
            _Pm.Save();
            _Pm.Load();
            base.OnDisappearing();
        }

	}
}
