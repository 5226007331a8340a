/*
 * Activity that shows the cash register status. It builds its presentation model with a
 * ContextProxy over itself, shows it through a CashRegisterStatusView and exposes the same model
 * through GetPresentationModel.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Zaltario.Fly.Client.AndroidGui.Views;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.AndroidGUI;

namespace Zaltario.Fly.Client.AndroidGui.Activities
{
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class CashRegisterStatusActivity : PresentationModelActivityAppBase<PmCashRegisterStatus>
    {
        CashRegisterStatusView _View;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            _View = new CashRegisterStatusView(this, Pm);

            SetContentView(_View.View);
        }

        protected override PmCashRegisterStatus CreatePresentationModelInstance(Bundle bundle)
        {
            return new PmCashRegisterStatus(new ContextProxy(this));
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // The view is disposed only after the base class has finished its own teardown.
            _View.Dispose();
        }

        public PmCashRegisterStatus GetPresentationModel()
        {
            // Gives code holding this activity the same model instance that the view is bound to.
            return Pm;
        }
    }
}
