/*
 * Builds the items sales screen and keeps it in step with a PmItemsSales. The constructor inflates
 * the layout, adds a gray footer, binds an adapter built from the model's Items and the model,
 * then fills the view once. Every PropertyChanged event reruns UpdateFromModel, and a LoadState
 * change into the loaded state also refreshes the adapter. No item click handling is wired here.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using System.ComponentModel;

using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    public class ItemsSalesView
    {
        private PmItemsSales _Pm;
        private Activity _ParentActivity;
        private View _View;
        public View View { get { return this._View; } }

        private ItemsSalesListAdapter _ListAdapter;

        public ItemsSalesView(Activity parentActivity, ViewGroup parentView, PmItemsSales pm)
        {
            this._ParentActivity = parentActivity;
            // Not attached to the parent; the host must add View itself.
            this._View = this._ParentActivity.LayoutInflater.Inflate(Resource.Layout.ItemsSalesView, parentView, false);

            this._Pm = pm;

            this._Pm.PropertyChanged += _Pm_PropertyChanged;

            var listView = this._View.FindViewById<ListView>(Resource.Id.ListView);
            View footer = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.ListFooterGrayBackground, null, false);
            listView.AddFooterView(footer);

            // The adapter receives the Items collection taken at construction time along with the
            // model.
            _ListAdapter = new ItemsSalesListAdapter(_ParentActivity, _Pm.Items, _Pm);
            listView.Adapter = _ListAdapter;

            this.UpdateFromModel();
        }
        private void UpdateFromModel()
        {
            var textViewTotal = this._View.FindViewById(Resource.Id.TextViewTotal) as TextView;
            var contentShowingLoadingCaption = this._View.FindViewById(Resource.Id.ContentShowingLoadingCaption);
            var contentViewNoItemsToShow = this._View.FindViewById(Resource.Id.ContentViewNoItemsToShow);
            var listView = this._View.FindViewById(Resource.Id.ListView) as ListView;



            textViewTotal.Text = this._Pm.TotalText;

            // Loaded state hides the caption and shows both the empty-state view and the list; the
            // unloaded state does the reverse.
            contentShowingLoadingCaption.Visibility = _Pm.IsLoaded ? ViewStates.Gone : ViewStates.Visible;
            contentViewNoItemsToShow.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
            listView.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;

            this._View.Invalidate();

        }



        void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a LoadState change into the loaded state refreshes the rows; any other property
            // change just updates text and visibility.
            if (e.PropertyName == "LoadState")
                if (_Pm.IsLoaded)
                {
                    _ListAdapter.NotifyDataSetChanged();
                }

            UpdateFromModel();
        }
    }
}
