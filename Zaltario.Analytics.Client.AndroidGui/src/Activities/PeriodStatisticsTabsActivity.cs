/*
 * Shows period statistics in tabs under the shared title bar, titled with the Statistics string.
 * OnCreate builds the tabs view from the model in this.Pm and nests it in a TitleView, whose view
 * becomes the whole content. The model is started in OnStart and stopped in OnStop, each time
 * after the base call.
 */
using Android.App;
using Android.Content;
using Android.Views;
using Android.OS;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Views;
using Zaltario.Analytics.Client.UI.PresentationModels;
using MobileFramework.AndroidGUI;


namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    /// <summary>
    /// Hosts the period statistics tabs inside the shared title bar.
    /// </summary>
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class PeriodStatisticsTabsActivity : PresentationModelActivityAppBase<PmPeriodStatisticsTabs>
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // This is requested before SetContentView below, because Android rejects window
            // feature requests once content has been set.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            
            PeriodStatisticsTabsView viewContent = new PeriodStatisticsTabsView(this, null, this.Pm);
            TitleView viewTitle = new TitleView(this, null, viewContent.View, true, false, Resource.String.Statistics);
            this.SetContentView(viewTitle.View);
        }

        protected override void OnStart()
        {
            base.OnStart();
            // The model is started and stopped with visibility, so its work runs only while the
            // screen is shown.
            this.Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            this.Pm.Stop();
        }


        /// <summary>
        /// Each call returns a new model bound to this activity through a ContextProxy.
        /// </summary>
        protected override PmPeriodStatisticsTabs CreatePresentationModelInstance(Bundle bundle)
        {
            PmPeriodStatisticsTabs pm = new PmPeriodStatisticsTabs(new ContextProxy(this), false, false);
            return pm;
        }
    }
}
