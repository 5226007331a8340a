/*
 * Shows one statistics screen as four tabs, Day, Week, Month and Year, each holding a
 * PeriodStatisticsView bound to the matching child model of a PmPeriodStatisticsTabs, above a
 * label and previous/next arrows for the time range. Control runs both ways. Picking a tab writes
 * RangeType, and the arrows call IncRange on the model. Every PropertyChanged from the model
 * re-runs UpdateFromModel, which selects the tab, sets the label and shows or hides the arrows.
 * The strings "Day", "Week", "Month" and "Year" tie AddTab, CreateTabContent, OnTabChanged and
 * UpdateFromModel together and must match in all four.
 */
using System;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.Content;
using Zaltario.Analytics.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
	public class PeriodStatisticsTabsView : Java.Lang.Object, TabHost.ITabContentFactory, TabHost.IOnTabChangeListener, View.IOnClickListener
	{
		private Activity _ParentActivity;
		private TextView _DateLabel;
		private PmPeriodStatisticsTabs _Pm;
		private TabHost _TabHost;
		
		private PeriodStatisticsView _ViewDay;
		private PeriodStatisticsView _ViewWeek;
		private PeriodStatisticsView _ViewMonth;
		private PeriodStatisticsView _ViewYear;
		
		/// <summary>
		/// Root view inflated without attaching it to parentView, so the caller must add View to a
		/// parent itself.
		/// </summary>
		private View _View;
		public View View 
		{
			get { return _View; }
		}
		
		public PeriodStatisticsTabsView(Activity parentActivity, ViewGroup parentView, PmPeriodStatisticsTabs pm)
		{
			_ParentActivity = parentActivity;
			
			InitPm(pm);
			
			_View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.period_statistics_tabs, parentView, false);
			
			// Runs after inflation and before InitTabs, because the TabHost may ask
			// CreateTabContent for the first tab's page while tabs are being added.
			InitTabViews(parentActivity, parentView);
			
			ImageView prevButton = _View.FindViewById<ImageView>(Resource.Id.time_range_previous_button);
			ImageView nextButton = _View.FindViewById<ImageView>(Resource.Id.time_range_next_button);
			_DateLabel = _View.FindViewById<TextView>(Resource.Id.time_range_label);
			
			prevButton.SetOnClickListener(this);
			nextButton.SetOnClickListener(this);
			
			InitTabs();
			
			// Runs last, once the tab host, label and buttons exist, to select the tab for the
			// model's current RangeType.
			UpdateFromModel();
		}
		
		private void InitTabViews(Activity parentActivity, ViewGroup parentView)
		{
			_ViewDay = new PeriodStatisticsView(parentActivity, parentView, _Pm.PmDay);
			_ViewWeek = new PeriodStatisticsView(parentActivity, parentView, _Pm.PmWeek);
			_ViewMonth = new PeriodStatisticsView(parentActivity, parentView, _Pm.PmMonth);
			_ViewYear = new PeriodStatisticsView(parentActivity, parentView, _Pm.PmYear);
		}
		
		private void InitPm(PmPeriodStatisticsTabs pm)
		{
			_Pm = pm;
			
			_Pm.PropertyChanged += _Pm_PropertyChanged;
		}
		
		private void InitTabs()
		{
			// The TabHost is found by the tag "T" set in the period_statistics_tabs layout, and
			// Setup must run before any tab is added.
			_TabHost = (TabHost)_View.FindViewWithTag("T");
			
			_TabHost.Setup();
			
			AddTab("Day", Resource.String.period_statistics_day, -1);
			AddTab("Week", Resource.String.period_statistics_week, -1);
			AddTab("Month", Resource.String.period_statistics_month, -1);
			AddTab("Year", Resource.String.period_statistics_year, -1);
			
			// Set only after the four tabs exist, so the automatic selection of the first tab
			// while adding them does not reach OnTabChanged and reset the model to Day.
			_TabHost.SetOnTabChangedListener(this);
		}
		
		private void AddTab(string tabId, int labelId, int drawableId)
		{
			TabHost.TabSpec spec = _TabHost.NewTabSpec(tabId);
			View tabIndicator = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.period_statistics_tabs_tab, _TabHost.TabWidget, false);

			tabIndicator.FindViewById<TextView>(Resource.Id.tab_title_text).SetText(labelId);
			
			// -1 means no icon; every call in InitTabs passes -1, so only the text label is shown.
			if (drawableId != -1)
			{
    			tabIndicator.FindViewById<ImageView>(Resource.Id.tab_icon).SetImageResource(drawableId);
			}
			
			spec.SetIndicator(tabIndicator);
			// The tab's page comes from this object's CreateTabContent, called with tabId as the
			// tag.
			spec.SetContent(this);

			_TabHost.AddTab(spec);
		}
		
		/// <summary>
		/// Updates the view from the model.
		/// </summary>
		private void UpdateFromModel()
		{
			// A RangeType outside the four cases leaves the selected tab unchanged.
			switch (_Pm.RangeType)
			{
			case TimeRangeType.Day: 
				_TabHost.SetCurrentTabByTag("Day");
				break;
			case TimeRangeType.Week: 
				_TabHost.SetCurrentTabByTag("Week");
				break;
			case TimeRangeType.Month: 
				_TabHost.SetCurrentTabByTag("Month");
				break;
			case TimeRangeType.Year: 
				_TabHost.SetCurrentTabByTag("Year");
				break;
			}
			
			_DateLabel.Text = _Pm.TimeRangeString;
			
			View prevButton = _View.FindViewById(Resource.Id.time_range_previous_button);
			View nextButton = _View.FindViewById(Resource.Id.time_range_next_button);
			
			// Invisible rather than Gone keeps the arrows' space, so the label does not shift when
			// one of them is hidden.
			prevButton.Visibility = _Pm.IsPreviousRangeVisible ? ViewStates.Visible : ViewStates.Invisible;
			nextButton.Visibility = _Pm.IsNextRangeVisible ? ViewStates.Visible : ViewStates.Invisible;
		}
		
		private void _Pm_PropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			UpdateFromModel();
		}
		
		public View CreateTabContent(string tag)
		{
			if (tag == "Day") return _ViewDay.View;
			if (tag == "Week") return _ViewWeek.View;
			if (tag == "Month") return _ViewMonth.View;
			if (tag == "Year") return _ViewYear.View;
			throw new Exception("Tab view not found");
		}
		
		public void OnTabChanged (string tabId)
		{
			if (tabId == "Day")
			{
				_Pm.RangeType = TimeRangeType.Day;
			}
			else if (tabId == "Week")
			{
				_Pm.RangeType = TimeRangeType.Week;
			}
			else if (tabId == "Month")
			{
				_Pm.RangeType = TimeRangeType.Month;
			}
			else if (tabId == "Year")
			{
				_Pm.RangeType = TimeRangeType.Year;
			}
			else
			{
				throw new Exception("Invalid tab");
			}
		}
		
		public void OnClick(View v)
		{
			// Previous moves the range one step back (-1) and next one step forward (+1); clicks
			// from any other view are ignored.
			if (v.Id == Resource.Id.time_range_previous_button)
			{
				_Pm.IncRange(-1);
			}
			else if (v.Id == Resource.Id.time_range_next_button)
			{
				_Pm.IncRange(1);
			}
		}
	}
}
