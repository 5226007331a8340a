using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Activity.Result.Contract;
using MobileFramework.AndroidGUI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.AndroidGui.Views;
using Zaltario.Fly.Client.AndroidGui.Zxing;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    /// <summary>
    /// Order entry for a table, a folio or a quick order: hosts OrderEntryView over PmOrderEntry, made
    /// from the extras OrderManager writes. The screen closes when its model asks, and the floor plan
    /// gets its result.
    /// </summary>
    [Activity(Theme = "@style/ZaltarioTheme", Label = "Zaltario Fly")]
    public class OrderEntryActivity : PresentationModelActivityAppBase<PmOrderEntry>
    {
        private OrderEntryView _OrderEntryView;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _OrderEntryView = new OrderEntryView(this, null, Pm);
            SetContentView(_OrderEntryView.View);
        }

        protected override PmOrderEntry CreatePresentationModelInstance(Bundle bundle)
        {
            // The launcher is the card payment's way back (IntesaPaymentManager hands it to the host);
            // the payment managers read the result as the framework's ActivityResult.
            var launcher = RegisterForActivityResult(new ActivityResultContracts.StartActivityForResult(),
                new ActivityResultCallback(result => PmApplication.Default.PaymentManager.FinishPayment(
                    result == null ? null : new Instrumentation.ActivityResult((Result)result.ResultCode, result.Data))));
            return new PmOrderEntry(new ContextProxy(this, launcher), Extras(Intent));
        }

        /// <summary>
        /// The UniPos app, which UniPosHelper starts from this screen, answers here: its result goes to
        /// the payment manager.
        /// </summary>
        protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
            base.OnActivityResult(requestCode, resultCode, data);
            if (requestCode == Com.X2dsoft.Uniposhelper.UniPosHelper.RequestCode)
                PmApplication.Default.PaymentManager.FinishPayment(new Instrumentation.ActivityResult(resultCode, data));
        }

        private static Dictionary<string, string> Extras(Intent intent)
        {
            var extras = new Dictionary<string, string>();
            if (intent?.Extras != null)
                foreach (var key in intent.Extras.KeySet())
                    extras[key] = intent.GetStringExtra(key);
            return extras;
        }

        public PmOrderEntry GetPresentationModel()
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
            _OrderEntryView.OnNewIntent(intent);
        }

        /// <summary>
        /// The floor plan gets the table's result (RegionsActivity hands it to the table's region).
        /// </summary>
        protected override void OnCloseRequested()
        {
            SetResult(Result.Ok, new Intent()
                .PutExtra("tableId", Pm.TableId)
                .PutExtra("totalAmount", (double)Pm.TableAmount)
                .PutExtra("tableBalanceChanged", Pm.TableBalanceChanged)
                .PutExtra("tableBalanceIssued", Pm.TableBalanceIssued));
            base.OnCloseRequested();
        }

        public override void OnBackPressed()
        {
            Pm.Close();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            _OrderEntryView.Dispose();
        }
    }
}
