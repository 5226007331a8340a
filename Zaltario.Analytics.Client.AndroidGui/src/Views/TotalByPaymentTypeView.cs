/*
 * Builds the payment type totals screen and keeps it in step with a PmTotalByPaymentType. The
 * constructor inflates the layout, binds the adapter and applies the load state once. Later
 * PropertyChanged events reapply it, refreshing the adapter when LoadState ends up loaded. Unlike
 * the other screens it sets no total text, adds no footer and handles no item clicks.
 */
using Android.App;
using Android.Content;
using Android.Widget;
using Android.Views;
using System.ComponentModel;

using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using MobileFramework.UI.PresentationModels;


namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    public class TotalByPaymentTypeView
    {
        private TotalByPaymentTypeListAdapter _ListAdapter;
        private PmTotalByPaymentType _Pm;
        private Activity _ParentActivity;
        private View _View;
        public View View { get { return this._View; } }

        public TotalByPaymentTypeView(Activity parentActivity, ViewGroup parentView, PmTotalByPaymentType pm)
        {
            this._ParentActivity = parentActivity;
            // attachToRoot is false, so the caller must add View to a container.
            this._View = this._ParentActivity.LayoutInflater.Inflate(Resource.Layout.TotalByPaymentTypeView, parentView, false);

            this._Pm = pm;

            this._Pm.PropertyChanged += _Pm_PropertyChanged;

            var listView = this._View.FindViewById<ListView>(Resource.Id.ListView);

            _ListAdapter = new TotalByPaymentTypeListAdapter(_ParentActivity, _Pm);
            listView.Adapter = _ListAdapter;

            this.UpdateFromModel();
        }

        /// <summary>
        /// Only toggles visibility between the loading caption and the loaded content, which is the
        /// empty-state view plus the list.
        /// </summary>
        private void UpdateFromModel()
        {
            var contentShowingLoadingCaption = this._View.FindViewById(Resource.Id.ContentShowingLoadingCaption);
            var contentViewNoItemsToShow = this._View.FindViewById(Resource.Id.ContentViewNoItemsToShow);
            var listView = this._View.FindViewById(Resource.Id.ListView) as ListView;

            contentShowingLoadingCaption.Visibility = _Pm.IsLoaded ? ViewStates.Gone : ViewStates.Visible;
            contentViewNoItemsToShow.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
            listView.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;

        }

        void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The adapter is refreshed only for a LoadState change that leaves the model loaded;
            // UpdateFromModel runs for every event.
            if (e.PropertyName == "LoadState")
                if (_Pm.IsLoaded)
                {

                    _ListAdapter.NotifyDataSetChanged();
                }

            UpdateFromModel();
        }
    }
}
