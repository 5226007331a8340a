/*
 * Shows an item sales view for today's range, wrapped in the shared title bar and titled with the
 * Chart2 string. OnCreate builds the content view from the model in this.Pm and nests it in a
 * TitleView, and CreatePresentationModelInstance supplies that model with a ContextProxy over this
 * activity. This class neither starts nor stops the model itself, unlike the tab activities.
 */
using System;

using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;

using Android.Views;
using Android.Widget;
using MobileFramework.UI.PresentationModels;

using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Views;
using MobileFramework.AndroidGUI;


namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    /// <summary>
    /// Shows item sales for today inside the shared title bar.
    /// </summary>
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class ItemSalesTimeChartActivity: PresentationModelActivityAppBase<PmItemsSales>
    {   // Overrides
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            // This must come before SetContentView, because Android rejects feature requests once
            // content is set; TitleView draws the title instead.
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            ItemsSalesView viewContent = new ItemsSalesView(this, null, this.Pm);
            TitleView viewTitle = new TitleView(this, null, viewContent.View, true, false, Resource.String.Chart2);
            this.SetContentView(viewTitle.View);
        }
        
        protected override PmItemsSales CreatePresentationModelInstance(Bundle bundle)
        {
            // The starting range is fixed to today.
            PmItemsSales pm = new PmItemsSales(new ContextProxy(this), UI.TimeRangeHelper.Today, true, null); 
            return pm;
        }
    }
}
