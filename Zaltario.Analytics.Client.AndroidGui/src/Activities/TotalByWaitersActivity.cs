/*
 * Hosts the totals-by-waiter screen for today. It builds a presentation model for today's time
 * range and wraps that model's view in a title view. It starts the model in OnStart and stops it
 * in OnStop.
 */
using System;

using Android.App;
using Android.OS;
using Android.Views;

using MobileFramework.AndroidGUI;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

using Zaltario.Analytics.Client.UI;
using Zaltario.Analytics.Client.UI.PresentationModels;

using Zaltario.Analytics.Client.AndroidGui.Views;
using Android.Content;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class TotalByWaitersActivity
		: PresentationModelActivityAppBase<PmTotalByWaiters>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // Android only accepts window features before SetContentView, so this call must stay
            // ahead of it.
            RequestWindowFeature(WindowFeatures.NoTitle);

            var view = new TotalByWaitersView(this, null, Pm);

            var titleView = new TitleView(this, null, view.View, false, true, Resource.String.TotalByWaitersActivity_Header);

            SetContentView(titleView.View);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Start here is paired with Stop in OnStop, so each start of the activity is matched
            // by a stop.
            Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            Pm.Stop();
        }

        protected override PmTotalByWaiters CreatePresentationModelInstance(Bundle bundle)
        {
            var pm = new PmTotalByWaiters(new ContextProxy(this), TimeRangeHelper.Today, true);

            return pm;
        }
    }
}
