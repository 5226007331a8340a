/*
 * Builds a tab selector that switches an item-group turnover display between day, week, month and
 * year ranges, with left and right arrows to step through ranges. The constructor inflates the
 * shared selector layout and builds one child view per range, each bound to its own sub-model. It
 * then adds four tabs whose content this object supplies, and finally copies the model state into
 * the widgets. The binding runs both ways: a tab change writes _Pm.RangeType, an arrow tap calls
 * _Pm.IncRange, and any PropertyChanged from the model re-runs UpdateFromModel to set the selected
 * tab, the date label and the arrow visibility.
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
    /// Derives from Java.Lang.Object so that Android can use it as a listener. One instance acts as
    /// the content factory and the tab-change listener for its own TabHost, and as the click
    /// listener for both arrows.
    /// </summary>
    public class ItemGroupsTurnoverTabsView : Java.Lang.Object,
        TabHost.ITabContentFactory,
        TabHost.IOnTabChangeListener, View.IOnClickListener
    {
        /// <summary>
        /// Root of the inflated selector layout. It is inflated without being attached to
        /// parentView, so the caller must add it to a hierarchy.
        /// </summary>
        public View View { get { return _View; } }

        private Activity _ParentActivity;
        private TextView _DateLabel;
        private PmItemGroupsTurnoverTabs _Pm;
        private TabHost _TabHost;
        /// <summary>
        /// One child view per range, each built once in InitTabViews and returned by
        /// CreateTabContent whenever the TabHost asks for that tab's content.
        /// </summary>
        private ItemGroupsTurnoverView _ViewDay;
        private ItemGroupsTurnoverView _ViewWeek;
        private ItemGroupsTurnoverView _ViewMonth;
        private ItemGroupsTurnoverView _ViewYear;
        private View _View;

        public ItemGroupsTurnoverTabsView(Activity parentActivity, ViewGroup parentView, 
            PmItemGroupsTurnoverTabs pm)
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

            // Tabs are added only after the four child views exist, because CreateTabContent
            // returns their views. They are added before UpdateFromModel, which selects a tab on
            // _TabHost.
            InitTabs();
            UpdateFromModel();
        }

        /// <summary>
        /// Binds each child view to the matching sub-model, so the Day tab always shows _Pm.PmDay,
        /// the Week tab _Pm.PmWeek, and so on.
        /// </summary>
        private void InitTabViews(Activity parentActivity, ViewGroup parentView)
        {
            _ViewDay = new ItemGroupsTurnoverView(parentActivity, parentView, _Pm.PmDay);
            _ViewWeek = new ItemGroupsTurnoverView(parentActivity, parentView, _Pm.PmWeek);
            _ViewMonth = new ItemGroupsTurnoverView(parentActivity, parentView, _Pm.PmMonth);
            _ViewYear = new ItemGroupsTurnoverView(parentActivity, parentView, _Pm.PmYear);
        }

        // Update this view when the model changes
        private void InitPm(PmItemGroupsTurnoverTabs pm)
        {
            _Pm = pm;
            // Every PropertyChanged raised by the tabs model, whatever its property name, triggers
            // a full UpdateFromModel.
            _Pm.PropertyChanged += _Pm_PropertyChanged;

        }

        private void InitTabs()
        {
            // Initialize the tab host and add tabs to it
            _TabHost = _View.FindViewWithTag("T") as TabHost;
            // The layout must contain a TabHost tagged "T". If the tagged view is missing or is
            // not a TabHost, the cast yields null and Setup throws. Setup has to run before any
            // tab is added to a TabHost taken from an inflated layout.
            _TabHost.Setup();
            // These tab ids must match the strings used in UpdateFromModel, CreateTabContent and
            // OnTabChanged. Passing -1 means the tab has no icon.
            AddTab("Day", Resource.String.Day, -1);
            AddTab("Week", Resource.String.Week, -1);
            AddTab("Month", Resource.String.Month, -1);
            AddTab("Year", Resource.String.Year, -1);
            // Registered only after all tabs are added, so any selection the TabHost makes while
            // tabs are being added does not reach OnTabChanged and overwrite _Pm.RangeType.
            _TabHost.SetOnTabChangedListener(this);
        }

        /// <summary>
        /// Builds one tab: its indicator is an inflated label view, and its content comes from
        /// CreateTabContent through this object.
        /// </summary>
        private void AddTab(string tabId, int labelId, int drawableId)
        {
            // Create the tab spec element
            var tabSpec = _TabHost.NewTabSpec(tabId);

            // Set the indicator view
            var inflatedViewTabLabel = _ParentActivity.LayoutInflater.Inflate(
                Resource.Layout.Generic_SquaredTabSingleLabelWithImageAndDivider, 
                _TabHost.TabWidget, false);
            // The indicator is inflated against the TabWidget only to get its layout parameters;
            // SetIndicator is what places it in the widget.
            inflatedViewTabLabel.FindViewById<TextView>(Resource.Id.TabName).SetText(labelId);
            // Every call in InitTabs passes -1, so the image view keeps whatever the layout
            // defines.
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
        /// Selecting a different tab here calls OnTabChanged, which writes the same RangeType back
        /// to the model. The round trip ends because the TabHost ignores a request for the tab that
        /// is already current.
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
            // Invisible rather than Gone keeps each arrow's space in the layout, so the date label
            // does not shift when an arrow hides.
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
            // Tags are the tab ids given in InitTabs. The same child view instance is returned
            // each time its tag is requested, and an unknown tag throws.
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
            // Maps a tab id back to a range. UpdateFromModel maps in the other direction, so the
            // two switches must list the same four ids.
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
            // Only the two arrows register this listener, and any other id is ignored. The left
            // arrow passes -1 and the right passes +1, so one tap moves one range back or forward;
            // any change notification the model raises then refreshes the label and the arrows.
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
