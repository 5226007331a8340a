/*
 * Hosts the item sales tabs screen for one item group taken from the launching intent. The group
 * id and name extras configure the presentation model, and the name is appended to the Chart2
 * title. The model is started and stopped together with the activity.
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
using MobileFramework.AndroidGUI;
using Zaltario.Analytics.Client.AndroidGui.Views;


namespace Zaltario.Analytics.Client.AndroidGui.Activities
{
    [Activity(Theme = "@style/ZaltarioTheme")]
    public class ItemsSalesTabsActivity : PresentationModelActivityAppBase<PmItemsSalesTabs>
    {   
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle); 
            this.RequestWindowFeature(WindowFeatures.NoTitle);
            ItemsSalesTabsView viewContent = new ItemsSalesTabsView(this, null, this.Pm);
            // The title gets a " - " suffix and the group name only when a name exists; otherwise
            // the tab title stands alone.
            string titleString=!string.IsNullOrEmpty(this.Pm.ParentGroupName)?" - " + this.Pm.ParentGroupName:
                string.Empty;
            string tabTitle=this.Resources.GetString(Resource.String.Chart2);
            TitleView viewTitle = new TitleView(this, null, viewContent.View, true, false, tabTitle + titleString);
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

        protected override PmItemsSalesTabs CreatePresentationModelInstance(Bundle bundle)
        {
            long itemGroupId=0;
           
            // A missing or non-numeric id extra leaves itemGroupId at 0, and the next line treats
            // only a nonzero id as present, so 0 and unparseable values both reach the model as
            // null.
            bool CHECK_ITEM_GROUP_ID=Int64.TryParse(Intent.GetStringExtra(PmItemsSalesTabs.ITEM_GROUP_ID_PARAM_NAME),
                out itemGroupId);
            CHECK_ITEM_GROUP_ID=itemGroupId!=0;
            PmItemsSalesTabs pm = new PmItemsSalesTabs(
                new ContextProxy(this),false,false,
                CHECK_ITEM_GROUP_ID?itemGroupId:(long?)null,
                Intent.GetStringExtra(PmItemsSalesTabs.ITEM_GROUP_NAME_PARAM_NAME));
            return pm;
        }
    }
}
