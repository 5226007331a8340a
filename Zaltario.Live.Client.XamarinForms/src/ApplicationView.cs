using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.Resx;
using Zaltario.Live.Client.XamarinForms.UI;

namespace ApplicationUI
{
    /// <summary>
    /// The Forms side of PmApplication: opens the page of each presentation model it is asked to
    /// show, swaps the main page on pairing and unpairing, shows its dialogs on the page in front
    /// and gives PmStrings its texts from ApplicationViewResources.
    /// </summary>
    public static class ApplicationView
    {
        public static bool Initilized { get; private set; }

        /// <summary>
        /// Requests may come from a server callback thread, so each is handled on the main thread.
        /// </summary>
        public static void Init()
        {
            PmStrings.Default.ResolveStringRequested += ResolveString;

            PmApplication.ShowPageRequested += (sender, e) => Device.BeginInvokeOnMainThread(() => ShowPage(e.Presenter));
            PmApplication.ShowMainPageRequested += (sender, e) => Device.BeginInvokeOnMainThread(() => Application.Current.MainPage = App.GetMainPage());
            PmApplication.ShowPairingPageRequested += (sender, e) => Device.BeginInvokeOnMainThread(() => Application.Current.MainPage = new NavigationPage(new PairingPage(new PmPairing(null))));
            PmApplication.ShowAlertMessageRequested += (sender, e) => Device.BeginInvokeOnMainThread(() => FrontPage.DisplayAlert(e.Title, e.Message, PmStrings.Default[StringId.Ok]));
            PmApplication.ShowYesNoCancelDialogRequested += (sender, e) => Device.BeginInvokeOnMainThread(() => ShowYesNoCancelDialog(e));
            PmApplication.ShowYesNoDialogRequested += (sender, e) => Device.BeginInvokeOnMainThread(() => ShowYesNoCancelDialog(e));
            PmApplication.ShowOkDialogRequested += (sender, e) => Device.BeginInvokeOnMainThread(() => ShowOkDialog(e));
            PmApplication.Default.ShowTryAgainCancelDialogRequested += (context, message, tryAgainLabel, cancelLabel, tryAgainAction, cancelAction) =>
                Device.BeginInvokeOnMainThread(() => ShowTryAgainCancelDialog(message, tryAgainLabel, cancelLabel, tryAgainAction, cancelAction));

            Initilized = true;
        }

        /// <summary>
        /// The key of each text is the name of its StringId.
        /// </summary>
        private static string ResolveString(StringId s)
        {
            return ApplicationViewResources.ResourceManager.GetString(s.ToString(), new CultureInfo(PmPreferences.Default.GetSelectedLanguageCode()));
        }

        /// <summary>
        /// The page on top: the last modal page, else the current page of a navigation page.
        /// </summary>
        private static Page FrontPage
        {
            get
            {
                Page page = Application.Current.MainPage;
                if (page.Navigation.ModalStack.Count > 0)
                    page = page.Navigation.ModalStack.Last();
                var navigationPage = page as NavigationPage;
                return navigationPage != null ? navigationPage.CurrentPage : page;
            }
        }

        private static async void ShowPage(object presenter)
        {
            Page page = CreatePage(presenter);
            if (page != null)
                await MainNavigationPage.ShowPage(page);
        }

        private static Page CreatePage(object presenter)
        {
            switch (presenter)
            {
                case PmTotalByPaymentType pm: return new TotalByPaymentTypePage(pm);
                case PmTotalByWaiters pm: return new TotalByWaitersPage(pm);
                case PmWaiterPanel pm: return new WaiterTurnoversPage(pm);
                case PmTableInfoData pm: return new TableInfoData(pm);
                case PmTableOrder pm: return new TableOrderPage(pm);
                case PmItemsSales pm: return new ItemsSalesPage(pm);
                case PmItemGroupsTurnover pm: return new ItemGroupsTurnoverPage(pm);
                case PmPeriodStatistics pm: return new PeriodStatisticsPage(pm);
                case PmTotalTurnoverTimeChart pm: return new TotalTurnoverTimeChartPage(pm);
                case PmEventLog pm: return new EventLogPage(pm);
                case PmEventLogDetail pm: return new EventLogDetailPage(pm);
                case PmPreferences pm: return new PreferencesPage(pm);
                default: return null;
            }
        }

        /// <summary>
        /// A yes/no dialog (no cancel text) is an alert with two buttons; with a cancel text the
        /// three choices come as an action sheet whose cancel button is the cancel choice.
        /// </summary>
        private static async void ShowYesNoCancelDialog(ShowYesNoCancelDialogEventArgs e)
        {
            Action action;
            if (e.CancelText == null)
            {
                action = await FrontPage.DisplayAlert(null, e.Message, e.YesText, e.NoText) ? e.YesAction : e.NoAction;
            }
            else
            {
                string choice = await FrontPage.DisplayActionSheet(e.Message, e.CancelText, null, e.YesText, e.NoText);
                action = choice == e.YesText ? e.YesAction : choice == e.NoText ? e.NoAction : e.CancelAction;
            }
            if (action != null)
                action();
        }

        private static async void ShowOkDialog(ShowOkDialogEventArgs e)
        {
            await FrontPage.DisplayAlert(null, e.Message, e.OkText);
            if (e.Action != null)
                e.Action();
        }

        private static async void ShowTryAgainCancelDialog(string message, string tryAgainLabel, string cancelLabel, Action tryAgainAction, Action cancelAction)
        {
            Action action = await FrontPage.DisplayAlert(null, message, tryAgainLabel, cancelLabel) ? tryAgainAction : cancelAction;
            if (action != null)
                action();
        }
    }
}
