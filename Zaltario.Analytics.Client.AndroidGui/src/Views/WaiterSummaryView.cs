/*
 * Builds the waiter summary screen and keeps it in step with a PmWaiterSummary. It inflates the
 * same layout resource as the payment type screen, so it depends on the same view ids. The
 * constructor binds the adapter and applies the load state once. Each PropertyChanged event
 * reapplies it, and a LoadState change into the loaded state also refreshes the rows.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Android.Views;
using System.ComponentModel;

using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using Android.Graphics;


namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    public class WaiterSummaryView
    {
        private PmWaiterSummary _Pm;
        private Activity _ParentActivity;
        private View _View;
        public View View { get { return this._View; } }
        private WaiterSummaryListAdapter _ListAdapter;

        public WaiterSummaryView(Activity parentActivity, ViewGroup parentView, PmWaiterSummary pm)
        {
            this._ParentActivity = parentActivity;
            // Uses the TotalByPaymentTypeView layout; the ids looked up below must exist in that
            // layout.
            this._View = this._ParentActivity.LayoutInflater.Inflate(Resource.Layout.TotalByPaymentTypeView, parentView, false);

            this._Pm = pm;

            this._Pm.PropertyChanged += _Pm_PropertyChanged;

            var listView = this._View.FindViewById<ListView>(Resource.Id.ListView);

            _ListAdapter = new WaiterSummaryListAdapter(_ParentActivity, _Pm);
            listView.Adapter = _ListAdapter;

            this.UpdateFromModel();
        }

        /// <summary>
        /// Swaps the loading caption for the empty-state view and the list once the model reports
        /// IsLoaded.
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
            // Only a LoadState change that leaves the model loaded triggers NotifyDataSetChanged;
            // visibility is updated for every event.
            if (e.PropertyName == "LoadState")
                if (_Pm.IsLoaded)
                {

                    _ListAdapter.NotifyDataSetChanged();
                }

            UpdateFromModel();
        }
    }
}
