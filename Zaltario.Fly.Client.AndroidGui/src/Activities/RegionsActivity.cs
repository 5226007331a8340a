using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using AndroidX.Activity.Result.Contract;
using MobileFramework.AndroidGUI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.AndroidGui.Views;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// The floor plan: hosts RegionsView over PmRegions (regions, folios). Its options menu refreshes
    /// the active region, opens a quick order (unless its icon is always visible), the cash
    /// register, the card terminal options and the workstations (one item each), and logs out. The
    /// order entry screen's result comes back here.
    /// </summary>
    [Activity(Theme = "@style/ZaltarioTheme", Label = "Zaltario Fly")]
    public class RegionsActivity : PresentationModelActivityAppBase<PmRegions>
    {
        private const int WorkStationItemIdBase = 1000;

        private RegionsView _RegionsView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _RegionsView = new RegionsView(this, Pm);
            SetContentView(_RegionsView.View);
            Pm.StartNotificationsService();
        }

        protected override PmRegions CreatePresentationModelInstance(Bundle bundle)
        {
            // The launcher is the card payment's way back (IntesaPaymentManager hands it to the host);
            // the payment managers read the result as the framework's ActivityResult.
            var launcher = RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(),
                new ActivityResultCallback(result => PmApplication.Default.PaymentManager.FinishPayment(
                    result == null ? null : new Instrumentation.ActivityResult((Result)result.ResultCode, result.Data))));
            return new PmRegions(new ContextProxy(this, launcher), true);
        }

        public PmRegions GetPresentationModel()
        {
            return Pm;
        }

        protected override void OnStart()
        {
            base.OnStart();
            Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            Pm.Stop();
        }

        protected override void OnNewIntent(Intent intent)
        {
            base.OnNewIntent(intent);
            _RegionsView.OnNewIntent(intent);
            Pm.NewIntent();
        }

        /// <summary>
        /// Back from the order entry screen: the region takes clicks on its tables again, and the
        /// table's amount, waiter and state come from the screen's result (its polling shows the
        /// other tables' new state). The UniPos app's answer to a typed amount goes to the payment
        /// manager. The login screen closed without a login (logged out) closes the floor plan too.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == (int)RequestCode.OrderEntry && Pm.ActiveRegion is PmRegion region)
            {
                data = data ?? new Intent();
                region.OrderEntryResultReceived(data.GetLongExtra("tableId", -1), (decimal)data.GetDoubleExtra("totalAmount", 0),
                    data.GetBooleanExtra("tableBalanceChanged", false), data.GetBooleanExtra("tableBalanceIssued", false));
            }
            if (requestCode == Com.X2dsoft.Uniposhelper.UniPosHelper.RequestCode)
                PmApplication.Default.PaymentManager.FinishPayment(new Instrumentation.ActivityResult(resultCode, data));
            if (requestCode == (int)RequestCode.Login)
                Finish();
        }

        public override bool OnCreateOptionsMenu(IMenu menu)
        {
            MenuInflater.Inflate(Resource.Menu.regions_menu, menu);
            menu.FindItem(Resource.Id.MnuQuickOrder).SetVisible(PmPreferences.Default.QuickOrderIconPosition == QuickOrderIconPosition.Menu);
            for (int i = 0; i < Pm.WorkStations.Count; i++)
                menu.Add(0, WorkStationItemIdBase + i, 0, Pm.WorkStations[i].Name);
            return true;
        }

        public override bool OnOptionsItemSelected(IMenuItem item)
        {
            switch (item.ItemId)
            {
                case Resource.Id.MnuRefresh:
                    (Pm.ActiveRegion as PmRegion)?.RefreshFromMenuTap();
                    return true;
                case Resource.Id.MnuQuickOrder:
                    Pm.QuickOrderClick();
                    return true;
                case Resource.Id.MnuCashRegister:
                    Pm.ShowCashRegisterStatus();
                    return true;
                case Resource.Id.MnuSoftPosOptions:
                    new SoftPosOptionsDialogFragment(this).Show(SupportFragmentManager, string.Empty);
                    return true;
                case Resource.Id.MnuLogout:
                    Pm.Close();
                    return true;
            }
            if (item.ItemId >= WorkStationItemIdBase && item.ItemId < WorkStationItemIdBase + Pm.WorkStations.Count)
            {
                _RegionsView.WorkStationClicked(item.ItemId - WorkStationItemIdBase);
                return true;
            }
            return base.OnOptionsItemSelected(item);
        }

        /// <summary>
        /// Back logs out, as the menu's log out does.
        /// </summary>
        public override void OnBackPressed()
        {
            Pm.Close();
        }

        /// <summary>
        /// A card payment of a typed amount, not tied to an order.
        /// </summary>
        public void ShowAmountToBeCharged()
        {
            PmApplication.Default.ShowInputStringDialog(this, GetString(Resource.String.amount_to_be_charged), PmStrings.Default[StringId.Ok], PmStrings.Default[StringId.Cancel],
                text =>
                {
                    double amount = (double)Zaltario.Fly.Client.Utils.CleanUpClientEntry(text);
                    if (amount > 0)
                        PmApplication.Default.PaymentManager.ProcessPayment(Pm.ContextProxy, PmPreferences.Default.SoftPosPinCode, amount, IPaymentManager.PaymentType.POS, () => { }, () => { });
                },
                () => { });
        }

        public void ShowReportFromThePeriod()
        {
            new ReportForThePeriodDialogFragment(this).Show(SupportFragmentManager, string.Empty);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _RegionsView.Dispose();
        }
    }
}
