/*
 * Builds the item groups turnover screen and keeps it in step with a PmItemGroupsTurnover. The
 * constructor inflates the layout, gives the list a gray footer and an adapter, sends item clicks
 * to the model by position and fills the view once. After that every PropertyChanged event reruns
 * UpdateFromModel. A LoadState change that ends in the loaded state also tells the adapter to
 * redraw its rows.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using System.ComponentModel;

using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;


namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    public class ItemGroupsTurnoverView
    {
        private PmItemGroupsTurnover _Pm;
        private Activity _ParentActivity;
        private View _View;
        public View View { get { return this._View; } }

        private ItemGroupsTurnoverListAdapter _ListAdapter;

        public ItemGroupsTurnoverView(Activity parentActivity, ViewGroup parentView, PmItemGroupsTurnover pm)
        {
            this._ParentActivity = parentActivity;
            // attachToRoot is false, so the parent only supplies layout parameters and the caller
            // must add View to the hierarchy itself.
            this._View = this._ParentActivity.LayoutInflater.Inflate(Resource.Layout.ItemGroupsTurnoverView, parentView, false);

            this._Pm = pm;

            this._Pm.PropertyChanged += _Pm_PropertyChanged;

            var listView = this._View.FindViewById<ListView>(Resource.Id.ListView);
            // Inflated with no parent because AddFooterView attaches it to the list.
            View footer = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.ListFooterGrayBackground, null, false);
            listView.AddFooterView(footer);


            listView.ItemClick += listView_ItemClick;
            _ListAdapter = new ItemGroupsTurnoverListAdapter(_ParentActivity, _Pm);
            listView.Adapter = _ListAdapter;



            this.UpdateFromModel();
        }

        void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // Passes the raw ListView position to the model, which picks the matching row.
            _Pm.ItemClick(e.Position);
        }

        /// <summary>
        /// Looks up its views on every call and sets text and visibility from the model's current
        /// values.
        /// </summary>
        private void UpdateFromModel()
        {
            var textViewTotal = this._View.FindViewById(Resource.Id.TextViewTotal) as TextView;
            var textViewBreadcrumb = this._View.FindViewById(Resource.Id.TextViewBreadcrumb) as TextView;
            var contentShowingLoadingCaption = this._View.FindViewById(Resource.Id.ContentShowingLoadingCaption);
            var contentViewNoItemsToShow = this._View.FindViewById(Resource.Id.ContentViewNoItemsToShow);
            var listView = this._View.FindViewById(Resource.Id.ListView) as ListView;
            var breadcrumbTextContainer = this._View.FindViewById(Resource.Id.BreadcrumbTextContainer);

            
            textViewTotal.Text = this._Pm.TotalText;
            textViewBreadcrumb.Text = this._Pm.BreadcrumbText;

            // Before loading only the loading caption shows; once loaded the caption hides while
            // the empty-state view and the list both become visible.
            contentShowingLoadingCaption.Visibility = _Pm.IsLoaded ? ViewStates.Gone : ViewStates.Visible;
            contentViewNoItemsToShow.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
            listView.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
            breadcrumbTextContainer.Visibility = _Pm.BreadcrumbVisible ? ViewStates.Visible : ViewStates.Gone;

            this._View.Invalidate();

        }



        void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The unbraced nested if only guards the adapter refresh; UpdateFromModel runs for
            // every property change.
            if (e.PropertyName == "LoadState")
                if (_Pm.IsLoaded)
                {
                    _ListAdapter.NotifyDataSetChanged();
                }

            UpdateFromModel();
        }
    }
}
