/*
 * Hosts the summary screen of one waiter. The waiter's id, name and time range arrive as string
 * extras on the launching Intent. The name becomes the title. The presentation model is built from
 * the parsed extras, started in OnStart and stopped in OnStop.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Graphics.Drawables;
using Android.Net;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using MobileFramework.AndroidGUI;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

using Zaltario.Analytics.Client.AndroidGui.Views;

namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class WaiterSummaryActivity
		: PresentationModelActivityAppBase<PmWaiterSummary>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            RequestWindowFeature(WindowFeatures.NoTitle);

            // Shown as the title as received; only the model creation below checks the waiter.
            string waiterName = Intent.GetStringExtra("WaiterName");

            var view = new WaiterSummaryView(this, null, Pm);

            var titleView = new TitleView(this, null, view.View, true, false, waiterName);

            SetContentView(titleView.View);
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

        protected override PmWaiterSummary CreatePresentationModelInstance(Bundle bundle)
        {
            // Every extra is read as a string and parsed. A missing or malformed WaiterId,
            // RangeType, RangeFrom or RangeTo makes its parse throw. DateTime.Parse uses the
            // current culture, so the dates have to be written in a form that culture reads.
            long waiterId = Int64.Parse(Intent.GetStringExtra("WaiterId"));
            string waiterName = Intent.GetStringExtra("WaiterName");

            var timeRange =  new TimeRange();
            // The cast does no range check, so any integer becomes a TimeRangeType.
            timeRange.RangeType = (TimeRangeType)Int32.Parse(Intent.GetStringExtra("RangeType"));
            timeRange.RangeFrom = DateTime.Parse(Intent.GetStringExtra("RangeFrom"));
            timeRange.RangeTo = DateTime.Parse(Intent.GetStringExtra("RangeTo"));

            // An id of -1 is rejected, but only after the range extras have parsed, so a bad range
            // throws first.
            if (waiterId == -1) throw new Exception("Unknown waiter");

            var pm = new PmWaiterSummary(new ContextProxy(this), waiterId, waiterName, timeRange, true);

            return pm;
        }
    }
}
