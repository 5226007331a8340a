/*
 * Builds a tab selector that switches a waiter totals display between day, week, month and year
 * ranges, with left and right arrows to move to the previous or next range. The constructor
 * subscribes to the tabs model, inflates the shared selector layout and builds one
 * TotalByWaitersView per range from the matching sub-model. It then adds four tabs whose content
 * this object provides, and copies the model state into the widgets. Afterwards, tab changes set
 * _Pm.RangeType, arrow taps call _Pm.IncRange, and each model PropertyChanged runs UpdateFromModel
 * to set the tab, the date label and the arrows.
 */
using System;
using Android.App;
using Android.OS;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.AndroidGui.Activities;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    /// <summary>
    /// Derives from Java.Lang.Object so that Android can call it back. The same instance serves as
    /// the tab content factory, the tab-change listener and the click listener for both arrows.
    /// </summary>
    public class TotalByWaitersTabsView : Java.Lang.Object,
        TabHost.ITabContentFactory,
        TabHost.IOnTabChangeListener, View.IOnClickListener
    {
        /// <summary>
        /// Root of the selector layout, inflated without being attached to parentView, so the
        /// caller must add it to a parent.
        /// </summary>
        public View View { get { return _View; } }

        private Activity _ParentActivity;
        private TextView _DateLabel;
        private PmTotalByWaitersTabs _Pm;
        private TabHost _TabHost;
        /// <summary>
        /// One view per range, built once in InitTabViews and returned by CreateTabContent whenever
        /// its tab's content is requested.
        /// </summary>
        private TotalByWaitersView _ViewDay;
        private TotalByWaitersView _ViewWeek;
        private TotalByWaitersView _ViewMonth;
        private TotalByWaitersView _ViewYear;
        private View _View;

        public TotalByWaitersTabsView(Activity parentActivity, ViewGroup parentView, 
            PmTotalByWaitersTabs pm)
        {
            _ParentActivity = parentActivity;
            InitPm(pm);

            // The inner view
            _View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.Generic_SelectorTabs, 
                parentView, false);

            // Setup the tab views
            InitTabViews(parentActivity, parentView);

            // Find the view objects
            var LeftArrow = _View.FindViewById<ImageView>(Resource.Id.SelectTabsLeftArrow);
            var RightArrow = _View.FindViewById<ImageView>(Resource.Id.SelectTabsRightArrow);
            _DateLabel = _View.FindViewById<TextView>(Resource.Id.SelectTabsDateLabel);

            // Connect event handlers
            LeftArrow.SetOnClickListener(this);
            RightArrow.SetOnClickListener(this);

            // The child views must exist before tabs are added, because CreateTabContent hands
            // them out. The tabs must exist before UpdateFromModel, which selects one.
            InitTabs();
            UpdateFromModel();
        }

        /// <summary>
        /// Pairs each child view with one sub-model, so the Day tab always shows _Pm.PmDay, the
        /// Week tab _Pm.PmWeek, and so on.
        /// </summary>
        private void InitTabViews(Activity parentActivity, ViewGroup parentView)
        {
            _ViewDay = new TotalByWaitersView(parentActivity, parentView, _Pm.PmDay);
            _ViewWeek = new TotalByWaitersView(parentActivity, parentView, _Pm.PmWeek);
            _ViewMonth = new TotalByWaitersView(parentActivity, parentView, _Pm.PmMonth);
            _ViewYear = new TotalByWaitersView(parentActivity, parentView, _Pm.PmYear);
        }

        // Update this view when the model changes
        private void InitPm(PmTotalByWaitersTabs pm)
        {
            _Pm = pm;
            // Every notification from the tabs model, whatever the property name, leads to a full
            // UpdateFromModel.
            _Pm.PropertyChanged += _Pm_PropertyChanged;

        }

        private void InitTabs()
        {
            // Initialize the tab host and add tabs to it
            _TabHost = _View.FindViewWithTag("T") as TabHost;
            // The layout must include a TabHost tagged "T", or the cast yields null and Setup
            // throws. Setup has to run before tabs are added to a TabHost found in an inflated
            // layout.
            _TabHost.Setup();
            // These ids are the tags matched in UpdateFromModel, CreateTabContent and
            // OnTabChanged. A drawableId of -1 means no icon.
            AddTab("Day", Resource.String.Day, -1);
            AddTab("Week", Resource.String.Week, -1);
            AddTab("Month", Resource.String.Month, -1);
            AddTab("Year", Resource.String.Year, -1);
            // Registered only after the tabs are added, so the TabHost's own selection during
            // setup cannot reach OnTabChanged and change _Pm.RangeType.
            _TabHost.SetOnTabChangedListener(this);
        }

        /// <summary>
        /// Builds one tab whose indicator is an inflated label and whose content this object
        /// supplies through CreateTabContent.
        /// </summary>
        private void AddTab(string tabId, int labelId, int drawableId)
        {
            // Create the tab spec element
            var tabSpec = _TabHost.NewTabSpec(tabId);

            // Set the indicator view
            var inflatedViewTabLabel = _ParentActivity.LayoutInflater.Inflate(
                Resource.Layout.Generic_SquaredTabSingleLabelWithImageAndDivider, 
                _TabHost.TabWidget, false);
            // The TabWidget given to Inflate only supplies layout parameters; SetIndicator places
            // the label in the tab.
            inflatedViewTabLabel.FindViewById<TextView>(Resource.Id.TabName).SetText(labelId);
            // InitTabs always passes -1, so the image view keeps the layout's default.
            if (drawableId != -1)
            {
                inflatedViewTabLabel.FindViewById<ImageView>(Resource.Id.TabImage).SetImageResource(drawableId);
            }
            tabSpec.SetIndicator(inflatedViewTabLabel);

            // Set the content
            tabSpec.SetContent(this);

            // Add the tab spec to the tab host
            _TabHost.AddTab(tabSpec);
        }

        /// <summary>
        /// If the tab selected here differs from the current one, OnTabChanged writes the same
        /// RangeType back to the model. The round trip ends because the TabHost ignores a request
        /// for the tab already selected.
        /// </summary>
        private void UpdateFromModel()
        {
            // Set the selected tab
            switch (_Pm.RangeType)
            {
                // A RangeType outside these four cases leaves the current tab unchanged.
                case UI.AnalyticsWS.TimeRangeType.Day:
                    _TabHost.SetCurrentTabByTag("Day");
                    break;
                case UI.AnalyticsWS.TimeRangeType.Week:
                    _TabHost.SetCurrentTabByTag("Week");
                    break;
                case UI.AnalyticsWS.TimeRangeType.Month:
                    _TabHost.SetCurrentTabByTag("Month");
                    break;
                case UI.AnalyticsWS.TimeRangeType.Year:
                    _TabHost.SetCurrentTabByTag("Year");
                    break;
            }

            // Update the date shown
            _DateLabel.Text = _Pm.TimeRangeString;

            // Update the arrow states
            View LeftArrow = _View.FindViewById(Resource.Id.SelectTabsLeftArrow);
            View RightArrow = _View.FindViewById(Resource.Id.SelectTabsRightArrow);
            // Invisible rather than Gone keeps a hidden arrow's space, so the date label stays
            // where it is.
            LeftArrow.Visibility = _Pm.IsPreviousRangeVisible ? ViewStates.Visible : ViewStates.Invisible;
            RightArrow.Visibility = _Pm.IsNextRangeVisible ? ViewStates.Visible : ViewStates.Invisible;
        }

        private void _Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            UpdateFromModel();
        }

        // TabHost gets the contents for a new tab via this method
        public View CreateTabContent(string tag)
        {
            // Known tags return the matching prebuilt view each time; any other tag throws.
            switch (tag)
            {
                case "Day":
                    return _ViewDay.View;
                case "Week":
                    return _ViewWeek.View;
                case "Month":
                    return _ViewMonth.View;
                case "Year":
                    return _ViewYear.View;
                default:
                    throw new Exception("Tab view not found");
            }
        }

        // When the user changes tabs, adjust presentation model
        public void OnTabChanged(string tabId)
        {
            // The reverse of the mapping in UpdateFromModel. Both switches must agree on the four
            // ids, and an unknown id throws.
            switch (tabId)
            {
                case "Day":
                    _Pm.RangeType = UI.AnalyticsWS.TimeRangeType.Day;
                    break;
                case "Week":
                    _Pm.RangeType = UI.AnalyticsWS.TimeRangeType.Week;
                    break;
                case "Month":
                    _Pm.RangeType = UI.AnalyticsWS.TimeRangeType.Month;
                    break;
                case "Year":
                    _Pm.RangeType = UI.AnalyticsWS.TimeRangeType.Year;
                    break;
                default:
                    throw new Exception("Invalid tab");
            }
        }

        // Arrow button press handler
        public void OnClick(View v)
        {
            // Only the two arrows register this listener, so other ids are ignored. The left arrow
            // calls IncRange(-1) and the right calls IncRange(+1), one range per tap.
            switch (v.Id)
            {
                case Resource.Id.SelectTabsLeftArrow:
                    _Pm.IncRange(-1);
                    break;
                case Resource.Id.SelectTabsRightArrow:
                    _Pm.IncRange(+1);
                    break;
            }
        }
    }
}
