/*
 * Code-behind for the main menu page bound to a PmMain model. The constructor subscribes to the
 * model's close request, binds the page and adds settings and refresh toolbar buttons. Menu taps
 * dispatch on the tapped item's menu type to the matching model action. The point-of-sale picker
 * and the options sheet show localized action sheets and map the chosen text back to a model call.
 * Dispose removes the two handlers added in the constructor.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Zaltario.Live.Client.XamarinForms.UI;

using Zaltario.Live.Client.XamarinForms.Xaml.MainPage.Resx;

using System.Globalization;

namespace Zaltario.Live.Client
{
    public partial class MainPage : BasePage, IDisposable
	{
        ToolbarItem _BtnSettings;
        ToolbarItem _BtnRefresh;

        PmMain _Pm;

        public MainPage(PmMain pm) : base(pm)
        {
            Utils.SetNavigationBackButtonAndDefaults(this);

            _Pm = pm;
            _Pm.CloseRequested += _Pm_CloseRequested;
            BindingContext = _Pm;

            InitializeComponent();

            MainMenuListView.ItemSelected += MainMenuListView_ItemSelected;

            // ToolbarItem arguments are name, icon, activation action, order and priority; Text is
            // cleared so only the icon shows.
            _BtnSettings = new ToolbarItem
            (
                "tbiSettings"
                , "ic_advanced.png"
                , ShowPreferences
                , ToolbarItemOrder.Primary
                , 0
            )
            { Text = "" };

            ToolbarItems.Add(_BtnSettings);

            // The refresh button triggers the model's CheckVersion, not RefreshClick.
            _BtnRefresh = new ToolbarItem
            (
                "tbiRefresh"
                , "ic_refresh.png"
                , _Pm.CheckVersion
                , ToolbarItemOrder.Primary
                , 0
            )
            { Text = "" };

            ToolbarItems.Add(_BtnRefresh);
        }

        private void MainMenuListView_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            MainMenuListView.SelectedItem = null;
        }

        /// <summary>
        /// The platform close service is called on the main thread, whatever thread raised the
        /// request.
        /// </summary>
        private void _Pm_CloseRequested(object sender)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                DependencyService.Get<ICloseApplication>().CloseApplication();
            });
        }

        public async void OnBtnChosePosClicked(object sender, EventArgs args)
        {
            // The resource culture is reset from preferences before reading any string, so the
            // sheet labels and the Cancel comparison use the same language.
            MainPageResources.Culture = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());

            string action = string.Empty;

            // The localized all-points-of-sale label is passed to the model, which returns the
            // names shown as options.
            string[] nPosArray = _Pm.GetPosInfoItems(MainPageResources.MainPage_AllPointsOfSale);

            action = await DisplayActionSheet(
                MainPageResources.MainPage_PointsOfSale,
                MainPageResources.MainPage_Options_Cancel,
                null,
                nPosArray
            );

            // An empty result or the Cancel text leaves the selection unchanged.
            if (!string.IsNullOrEmpty(action) && action != MainPageResources.MainPage_Options_Cancel)
            {
                // The chosen text is matched back to its position, so the model gets an index; for
                // example, picking the third name calls ChoosePos(2) and stores that name. With
                // duplicate names the first match wins.
                for (int i=0; i < nPosArray.Length; i++)
                {
                    if (action == nPosArray[i])
                    {
                        _Pm.ChoosePos(i);
                        _Pm.PosName = nPosArray[i];

                        break;
                    }
                }
            }
        }
            
        public void OnBtnTryAgainClick(object sender, EventArgs args)
        {
            _Pm.RefreshClick();
        }

        private void RefreshClick()
        {
            _Pm.RefreshClick();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }

        private async void ShowPreferences()
		{
			// While the model is loading, the options sheet is not shown at all.
			if (!_Pm.IsLoading)
            {
                MainPageResources.Culture = new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode());

                string action = await DisplayActionSheet(
                    MainPageResources.MainPage_Options,
                    MainPageResources.MainPage_Options_Cancel,
                    null,
                    MainPageResources.MainPage_Settings, MainPageResources.MainPage_Unpair, MainPageResources.MainPage_Refresh
                    );

                // Options are told apart by comparing the returned text with the same localized
                // strings, so the culture must not change between showing and comparing.
                if (action == MainPageResources.MainPage_Options_Cancel)
                    return;
                else if (action == MainPageResources.MainPage_Settings)
                    _Pm.ShowPreferences();
                else if (action == MainPageResources.MainPage_Unpair)
                {
                    // Unpair runs only after the user confirms the Yes/No alert.
                    if (await DisplayAlert(string.Empty, PmStrings.Default[StringId.ConfirmUnpair], PmStrings.Default[StringId.Yes], PmStrings.Default[StringId.No]))
                        _Pm.UnpairClick();
                }
                else if (action == MainPageResources.MainPage_Refresh)
                    _Pm.RefreshClick();
            }
		}


        private void OnMainMenuItemTapped(object sender, ItemTappedEventArgs args)
        {
            // The as-cast yields null for items that aren't PmMainMenuItem, and reading
            // MainMenuType then throws; menu types without a case do nothing.
            switch ((args.Item as PmMainMenuItem).MainMenuType)
            {
                case MainMenuType.TotalByPaymentType:
                    _Pm.TotalByPaymentTypeClick();
                    break;
                case MainMenuType.TotalByWaiters:
                    _Pm.TotalByWaitersClick();
                    break;
                case MainMenuType.TableInfoData:
                    _Pm.TableInfoDataClick();
                    break;
                case MainMenuType.ItemSales:
                    _Pm.ItemsSalesClick();
                    break;
                case MainMenuType.ItemGroupsTurnover:
                    _Pm.ItemGroupsTurnoverClick();
                    break;
                case MainMenuType.PeriodStatistics:
                    _Pm.PeriodStatisticsClick();
                    break;
                case MainMenuType.TotalTurnoverTimeChart:
                    _Pm.TotalTurnoverTimeChartClick();
                    break;
                case MainMenuType.EventLog:
                    _Pm.EventLogClick();
                    break;
            }

            
        }



        /// <summary>
        /// Unsubscribing from the model means CloseRequested no longer reaches this page after
        /// disposal.
        /// </summary>
        public void Dispose()
        {
            _Pm.CloseRequested -= _Pm_CloseRequested;
            MainMenuListView.ItemSelected -= MainMenuListView_ItemSelected;
        }
    }
}
