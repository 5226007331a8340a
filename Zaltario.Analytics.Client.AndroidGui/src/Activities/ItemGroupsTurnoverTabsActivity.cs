/*
 * Hosts the item-groups turnover tabs screen. The activity creates its presentation model with a
 * context proxy and builds the tabs view over that model. It wraps the view in a title bar
 * labelled with the Chart1 string, and ties the model's lifecycle to the activity's start and
 * stop.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Android.Widget;

using Zaltario.Analytics.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;

using Zaltario.Analytics.Client.AndroidGui.Views;
using MobileFramework.AndroidGUI;



namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class ItemGroupsTurnoverTabsActivity : PresentationModelActivityAppBase<PmItemGroupsTurnoverTabs>
    {   // Overrides
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle); 
            // Requested before SetContentView, since Android rejects window features once content
            // has been set.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            ItemGroupsTurnoverTabsView viewContent = new ItemGroupsTurnoverTabsView(this, null, this.Pm);
            TitleView viewTitle = new TitleView(this, null, viewContent.View, true, false, Resource.String.Chart1);
            this.SetContentView(viewTitle.View);
        }

        protected override void OnStart()
        {
            base.OnStart();
            this.Pm.Start();
        }

        protected override void OnStop()
        {
            base.OnStop();
            this.Pm.Stop();
        }

        public override void OnBackPressed()
        {
            // Base handling is not called, so the presentation model alone decides what Back does.
            this.Pm.BackPressed();
        }

        protected override PmItemGroupsTurnoverTabs CreatePresentationModelInstance(Bundle bundle)
        {
            PmItemGroupsTurnoverTabs pm = new PmItemGroupsTurnoverTabs(new ContextProxy(this), false, false);
            return pm;
        }
    }
}
