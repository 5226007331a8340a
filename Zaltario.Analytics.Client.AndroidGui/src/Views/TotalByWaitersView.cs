/*
 * Builds the totals by waiters screen and keeps it in step with a PmTotalByWaiters. The
 * constructor inflates the layout, attaches a gray footer and an adapter over the model's
 * WaiterTurnoverItems, sends item clicks to the model by position and fills the view once. Every
 * PropertyChanged event reruns UpdateFromModel, and a LoadState change into the loaded state also
 * refreshes the adapter.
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
    public class TotalByWaitersView
    {
        private PmTotalByWaiters _Pm;
        private Activity _ParentActivity;
        private View _View;
        public View View { get { return this._View; } }

        private WaiterTurnoverDataListAdapter _ListAdapter;

        public TotalByWaitersView(Activity parentActivity, ViewGroup parentView, PmTotalByWaiters pm)
        {
            this._ParentActivity = parentActivity;
            this._View = this._ParentActivity.LayoutInflater.Inflate(Resource.Layout.TotalByWaitersView, parentView, false);

            this._Pm = pm;

            _Pm.PropertyChanged += _Pm_PropertyChanged;

            // Inflated with no parent because AddFooterView below attaches it to the list.
            View footer = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.ListFooterGrayBackground, null, false);

            var listView = this._View.FindViewById<ListView>(Resource.Id.ListView);
            listView.AddFooterView(footer);

            // The adapter holds the WaiterTurnoverItems collection read here together with the
            // model.
            _ListAdapter = new WaiterTurnoverDataListAdapter(_ParentActivity, _Pm.WaiterTurnoverItems, _Pm);
            listView.Adapter = _ListAdapter;
            listView.ItemClick += listView_ItemClick;

            this.UpdateFromModel();
        }

        void listView_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            // The raw ListView position goes to the model, which decides what the click opens.
            _Pm.ItemClick(e.Position);
        }

        private void UpdateFromModel()
        {
            var textViewTotal = this._View.FindViewById(Resource.Id.TextViewTotal) as TextView;
            var contentShowingLoadingCaption = this._View.FindViewById(Resource.Id.ContentShowingLoadingCaption);
            var contentViewNoItemsToShow = this._View.FindViewById(Resource.Id.ContentViewNoItemsToShow);
            var listView = this._View.FindViewById(Resource.Id.ListView) as ListView;
            var listHeaderContainer = this._View.FindViewById(Resource.Id.ListHeaderContainer) as LinearLayout;



            textViewTotal.Text = this._Pm.TotalText;

            contentShowingLoadingCaption.Visibility = _Pm.IsLoaded ? ViewStates.Gone : ViewStates.Visible;
            contentViewNoItemsToShow.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
            listView.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
            // The list header row follows the same rule as the list, so column headings stay
            // hidden while data is loading.
            listHeaderContainer.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;

            this._View.Invalidate();

        }



        void _Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Without the loaded check the adapter would be refreshed on a LoadState change to a
            // state that is not loaded.
            if (e.PropertyName == "LoadState")
                if (_Pm.IsLoaded)
                {
                    _ListAdapter.NotifyDataSetChanged();
                }

            UpdateFromModel();
        }
    }
}
