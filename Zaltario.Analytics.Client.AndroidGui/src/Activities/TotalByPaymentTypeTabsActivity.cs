/*
 * Shows totals grouped by payment type in tabs, wrapped in the shared title bar and titled with
 * the Chart4 string. OnCreate passes the model from this.Pm to the tabs view, and that view is
 * nested inside a TitleView whose own view fills the activity. OnStart and OnStop switch the model
 * on and off after the base lifecycle calls.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS; 
using MobileFramework.UI.PresentationModels;

using Zaltario.Analytics.Client.AndroidGui.Views;
using MobileFramework.AndroidGUI;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    /// <summary>
    /// Hosts the totals-by-payment-type tabs inside the shared title bar.
    /// </summary>
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class TotalByPaymentTypeTabsActivity : PresentationModelActivityAppBase<PmTotalByPaymentTypeTabs>
    {   // Overrides
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle); 
            // The title feature is turned off while no content has been set yet, which Android
            // requires; the visible title comes from TitleView.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            TotalByPaymentTypeTabsView viewContent = new TotalByPaymentTypeTabsView(this, null, this.Pm);
            // Only the TitleView's view is set as content. The tabs view appears because it is
            // handed to the TitleView, not because it is set directly.
            TitleView viewTitle = new TitleView(this, null, viewContent.View, true, false, Resource.String.Chart4);
            this.SetContentView(viewTitle.View);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The model runs only while the screen is visible.
            this.Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            this.Pm.Stop();
        }

        
        protected override PmTotalByPaymentTypeTabs CreatePresentationModelInstance(Bundle bundle)
        {
            PmTotalByPaymentTypeTabs pm = new PmTotalByPaymentTypeTabs(new ContextProxy(this), false, false);
            return pm;
        }
    }


}
