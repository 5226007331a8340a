/*
 * Shows a list of sales per item from a PmItemsSales model, with a progress spinner shown in place
 * of the title bar and list until the model reports it is loaded. The constructor inflates the
 * layout, subscribes to the model, attaches an adapter over _Pm.Items plus a spacer footer, and
 * then sets the initial visibility. Each later model change re-runs that visibility update and,
 * once loading has finished, redraws the list.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using Zaltario.Analytics.Client.UI.AnalyticsWS;
using Java.Util;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    public class ItemSalesTimeChartView
    {
        public View View { get { return _View; } }

        private PmItemsSales _Pm;
        private Activity _ParentActivity;
        private View _View;
        private ItemsSalesListAdapter _ListAdapter;

        public ItemSalesTimeChartView(Activity parentActivity, ViewGroup parentView, 
            PmItemsSales pm)
        {
            _ParentActivity = parentActivity;

            // The inner view
            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.ItemSales_TimeChartList, 
                parentView, false);

            // Data model
            _Pm = pm;
            _Pm.PropertyChanged += _Pm_PropertyChanged;

            // Setup the list
            var List = _View.FindViewById(Resource.Id.ListOfSalesByItem) as ListView;
            // The adapter is given _Pm.Items and _Pm once. The list is redrawn from them when
            // _Pm_PropertyChanged calls NotifyDataSetChanged.
            _ListAdapter = new ItemsSalesListAdapter (_ParentActivity, _Pm.Items, _Pm);
            List.Adapter = _ListAdapter;

            // Footer
            View FooterView;
            FooterView = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.ListViewSpacer, null, false); 
            List.AddFooterView(FooterView);

            UpdateFromModel();
        }
            
        private void UpdateFromModel()
        {
            // The spinner and the content never show together. While loading, the title bar and
            // list are Gone and take no layout space; once loaded, the spinner is Gone.
            var ProgressSpin = _View.FindViewById(Resource.Id.ProgressSpin);
            var TitleBarView = _View.FindViewById(Resource.Id.TitleBarView);
            var List = _View.FindViewById(Resource.Id.ListOfSalesByItem);

            // Show/hide the spinner
            ProgressSpin.Visibility = _Pm.IsLoaded ? ViewStates.Gone : ViewStates.Visible;

            // Hide the title bar while loading
            TitleBarView.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;

            // Hide the list while loading
            List.Visibility = _Pm.IsLoaded ? ViewStates.Visible : ViewStates.Gone;
        }

        private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a LoadState change that leaves the model loaded redraws the list. Every change,
            // including that one, then updates visibility.
            if (e.PropertyName == "LoadState" && _Pm.IsLoaded)
            {
                // Update the list
                _ListAdapter.NotifyDataSetChanged();
            }

            // Update from the new state
            UpdateFromModel();
        }
    }
}
