/*
 * Presents the total turnover chart as four tabs, Day, Week, Month and Year, each page a
 * TotalTurnoverTimeChartView on the matching child model of PmTotalTurnoverTimeChartTabs. Above
 * the pages sit a label and previous/next arrows for the time range. It reuses the
 * period_statistics_tabs layouts and tab labels of PeriodStatisticsTabsView. Tab selection sets
 * RangeType and the arrows call IncRange. Every PropertyChanged from the model re-runs
 * UpdateFromModel, which picks the tab, fills the label and shows or hides the arrows. The four
 * tab strings must match across AddTab, CreateTabContent, OnTabChanged and UpdateFromModel.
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
	public class TotalTurnoverTimeChartTabsView : Java.Lang.Object, TabHost.ITabContentFactory, TabHost.IOnTabChangeListener, View.IOnClickListener
	{
		private Activity _ParentActivity;
		private TextView _DateLabel;
		private PmTotalTurnoverTimeChartTabs _Pm;
		private TabHost _TabHost;
		
		private TotalTurnoverTimeChartView _ViewDay;
		private TotalTurnoverTimeChartView _ViewWeek;
		private TotalTurnoverTimeChartView _ViewMonth;
		private TotalTurnoverTimeChartView _ViewYear;
		
		/// <summary>
		/// Inflated without attaching it to parentView; the caller adds View to its own parent.
		/// </summary>
		private View _View;
		public View View 
		{
			get { return _View; }
		}
		
		public TotalTurnoverTimeChartTabsView(Activity parentActivity, ViewGroup parentView, PmTotalTurnoverTimeChartTabs pm)
		{
			_ParentActivity = parentActivity;
			
			InitPm(pm);
			
			_View = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.period_statistics_tabs, parentView, false);
			
			// The chart pages must exist before InitTabs, since the TabHost may ask
			// CreateTabContent for the first page while tabs are added.
			InitTabViews(parentActivity, parentView);
			
			ImageView prevButton = _View.FindViewById<ImageView>(Resource.Id.time_range_previous_button);
			ImageView nextButton = _View.FindViewById<ImageView>(Resource.Id.time_range_next_button);
			_DateLabel = _View.FindViewById<TextView>(Resource.Id.time_range_label);
			
			prevButton.SetOnClickListener(this);
			nextButton.SetOnClickListener(this);
			
			InitTabs();
			
			// Called once all views are wired, so the tab matching the model's RangeType is
			// selected from the start.
			UpdateFromModel();
		}
		
		private void InitTabViews(Activity parentActivity, ViewGroup parentView)
		{
			_ViewDay = new TotalTurnoverTimeChartView(parentActivity, parentView, _Pm.PmDay);
			_ViewWeek = new TotalTurnoverTimeChartView(parentActivity, parentView, _Pm.PmWeek);
			_ViewMonth = new TotalTurnoverTimeChartView(parentActivity, parentView, _Pm.PmMonth);
			_ViewYear = new TotalTurnoverTimeChartView(parentActivity, parentView, _Pm.PmYear);
		}
		
		private void InitPm(PmTotalTurnoverTimeChartTabs pm)
		{
			_Pm = pm;
			
			_Pm.PropertyChanged += _Pm_PropertyChanged;
		}
		
		private void InitTabs()
		{
			// Looked up by the tag "T" from the layout; Setup is required before tabs can be
			// added.
			_TabHost = (TabHost)_View.FindViewWithTag("T");
			
			_TabHost.Setup();
			
			AddTab("Day", Resource.String.period_statistics_day, -1);
			AddTab("Week", Resource.String.period_statistics_week, -1);
			AddTab("Month", Resource.String.period_statistics_month, -1);
			AddTab("Year", Resource.String.period_statistics_year, -1);
			
			// Registered after all tabs are added, so selecting the first tab during AddTab cannot
			// reach OnTabChanged and overwrite the model's RangeType with Day.
			_TabHost.SetOnTabChangedListener(this);
		}
		
		private void AddTab(string tabId, int labelId, int drawableId)
		{
			TabHost.TabSpec spec = _TabHost.NewTabSpec(tabId);
			View tabIndicator = _ParentActivity.LayoutInflater.Inflate(Resource.Layout.period_statistics_tabs_tab, _TabHost.TabWidget, false);

			tabIndicator.FindViewById<TextView>(Resource.Id.tab_title_text).SetText(labelId);
			
			// All four calls pass -1, so no tab gets an icon.
			if (drawableId != -1)
			{
    			tabIndicator.FindViewById<ImageView>(Resource.Id.tab_icon).SetImageResource(drawableId);
			}
			
			spec.SetIndicator(tabIndicator);
			spec.SetContent(this);

			_TabHost.AddTab(spec);
		}
		
		/// <summary>
		/// Updates the view from the model.
		/// </summary>
		private void UpdateFromModel()
		{
			// Values other than the four listed keep the current tab.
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
			
			// Hidden arrows are Invisible, not Gone, so they keep their space and the label stays
			// in place.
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
			// Tags other than the four added in InitTabs throw.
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
			// The previous arrow calls IncRange(-1) and the next arrow IncRange(1); other views
			// are ignored.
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
