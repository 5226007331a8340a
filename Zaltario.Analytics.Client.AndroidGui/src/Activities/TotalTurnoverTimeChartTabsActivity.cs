/*
 * Shows the turnover time chart tabs under the shared title bar, titled with the Chart5 string.
 * OnCreate wraps a tabs view built from the model in this.Pm inside a TitleView and sets that
 * wrapper as the content. The model is started on OnStart and stopped on OnStop.
 * CreatePresentationModelInstance supplies a new model with a ContextProxy over this activity.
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
    /// Hosts the turnover-over-time chart tabs inside the shared title bar.
    /// </summary>
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class TotalTurnoverTimeChartTabsActivity : PresentationModelActivityAppBase<PmTotalTurnoverTimeChartTabs>
    {   
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle); 
            // This is requested before any content is set, as Android requires, and TitleView
            // supplies the visible title.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            TotalTurnoverTimeChartTabsView viewContent = new TotalTurnoverTimeChartTabsView(this, null, this.Pm);
            TitleView viewTitle = new TitleView(this, null, viewContent.View, true, false, Resource.String.Chart5);
            this.SetContentView(viewTitle.View);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The model runs only between start and stop, so it does no work while the screen is
            // hidden.
            this.Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            // This Stop pairs with the Start in OnStart, so each start is matched once the screen
            // is hidden.
            this.Pm.Stop();
        }

        protected override PmTotalTurnoverTimeChartTabs CreatePresentationModelInstance(Bundle bundle)
        {
            PmTotalTurnoverTimeChartTabs pm = new PmTotalTurnoverTimeChartTabs(new ContextProxy(this), false, false);
            return pm;
        }
    }
}
