/*
 * Shows totals per waiter in tabs beneath the shared title bar, titled with the Chart3 string. The
 * tabs view is built around the model from this.Pm and nested in a TitleView, whose view becomes
 * the activity content. The model's Start and Stop follow the activity's own start and stop.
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
    /// Hosts the totals-by-waiter tabs inside the shared title bar.
    /// </summary>
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class TotalByWaitersTabsActivity : PresentationModelActivityAppBase<PmTotalByWaitersTabs>
    {   
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle); 
            // This must precede SetContentView, because Android refuses window feature requests
            // after content has been added.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            TotalByWaitersTabsView viewContent = new TotalByWaitersTabsView(this, null, this.Pm);
            TitleView viewTitle = new TitleView(this, null, viewContent.View, true, false, Resource.String.Chart3);
            this.SetContentView(viewTitle.View);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Starting on OnStart and stopping on OnStop keeps the model active only while
            // visible.
            this.Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            // Stop follows base.OnStop, mirroring OnStart, where Start follows base.OnStart.
            this.Pm.Stop();
        }

        /// <summary>
        /// Each call returns a fresh model tied to this activity through a ContextProxy. The two
        /// false flags are passed as they stand.
        /// </summary>
        protected override PmTotalByWaitersTabs CreatePresentationModelInstance(Bundle bundle)
        {
            PmTotalByWaitersTabs pm = new PmTotalByWaitersTabs(new ContextProxy(this), false, false);
            return pm;
        }
    }
}
