/*
 * Holds one turnover chart model each for the day, week, month and year ranges, and treats the one
 * matching RangeType as the active child. Changing RangeType switches the active child and reloads
 * it. IncRange steps the active child's range back or forward, and stops stepping forward once
 * that range contains today. Close requests from the children are forwarded as this model's own,
 * and their TimeRange changes are raised again here so bound views refresh. Start and Stop are
 * passed on to all four children.
 */
namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    using System.Web;
    using System.ComponentModel;
    using MobileFramework.UI;
    using MobileFramework.UI.PresentationModels;
    using Zaltario.Analytics.Client.UI;
    
    public class PmTotalTurnoverTimeChartTabs : PmContextAwareBase
    {
        private PmTotalTurnoverTimeChart _ActivePm;
        private global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType _RangeType;

        public PmTotalTurnoverTimeChart PmDay { get; private set; }
        public PmTotalTurnoverTimeChart PmWeek { get; private set; }
        public PmTotalTurnoverTimeChart PmMonth { get; private set; }
        public PmTotalTurnoverTimeChart PmYear { get; private set; }

        public PmTotalTurnoverTimeChartTabs(IContextProxy proxy, bool loadFirst, bool loadAll)
            : base(proxy)
        {
            // The day child loads on construction when either loadFirst or loadAll is set; the
            // other three load only when loadAll is set.
            PmDay = new PmTotalTurnoverTimeChart(proxy, TimeRangeHelper.Today, loadFirst || loadAll);
            PmWeek = new PmTotalTurnoverTimeChart(proxy, TimeRangeHelper.ThisWeek, loadAll);
            PmMonth = new PmTotalTurnoverTimeChart(proxy, TimeRangeHelper.ThisMonth, loadAll);
            PmYear = new PmTotalTurnoverTimeChart(proxy, TimeRangeHelper.ThisYear, loadAll);

            PmDay.CloseRequested += new PmContextAwareBase.CloseRequestedEventHandler(PmChild_CloseRequested);
            PmWeek.CloseRequested += new PmContextAwareBase.CloseRequestedEventHandler(PmChild_CloseRequested);
            PmMonth.CloseRequested += new PmContextAwareBase.CloseRequestedEventHandler(PmChild_CloseRequested);
            PmYear.CloseRequested += new PmContextAwareBase.CloseRequestedEventHandler(PmChild_CloseRequested);

            PmDay.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);
            PmWeek.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);
            PmMonth.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);
            PmYear.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);

            // _RangeType starts at Hour, the enum's zero value, so assigning Day passes the
            // setter's inequality check, and the setter makes PmDay active and reloads it.
            RangeType = global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType.Day;
        }

        private void Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changes are raised again from any of the four children, not only the active one.
            if(e.PropertyName == "TimeRange")
            {
                NotifyPropertyChanged("TimeRange");
            }
        }

        private void PmChild_CloseRequested(object sender)
        {
            this.RequestClose();
        }

        public global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType RangeType
        {
            get { return _RangeType; }
            set 
            { 
                if(_RangeType != value)
                {
                    _RangeType = value;
                    // Each time a child becomes active it is reloaded before RangeType is
                    // announced.
                    _ActivePm = GetPmForRangeType(_RangeType);
                    _ActivePm.Reload();
                    NotifyPropertyChanged("RangeType");
                }
            }
        }
    
        public global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRange TimeRange
        {
            get 
            {
                return _ActivePm.TimeRange;
            }
        }

        public string TimeRangeString
        {
            get 
            {
                // "#" is the label shown while no child is active.
                return _ActivePm != null ? TimeRangeHelper.GetRangeDisplayLabel(_ActivePm.TimeRange) : "#";
            }
        }

        public bool IsNextRangeVisible
        {
            get 
            {
                // Forward stepping is hidden while the active range contains the start of today.
                // For example, this week contains it and hides the arrow, but last week does not,
                // so the arrow shows.
                return _ActivePm == null || TimeRangeHelper.ContainsDate(_ActivePm.TimeRange, TimeRangeHelper.Today.RangeFrom) == false;
            }
        }

        public bool IsPreviousRangeVisible
        {
            get
            {
                // Stepping back into earlier ranges is always allowed.
                return true;
            }
        }

        private PmTotalTurnoverTimeChart GetPmForRangeType(global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType _RangeType)
        {
            switch(_RangeType)
            {
                case global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType.Day: return PmDay;
                case global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType.Week: return PmWeek;
                case global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType.Month: return PmMonth;
                case global::Zaltario.Analytics.Client.UI.AnalyticsWS.TimeRangeType.Year: return PmYear;
            }

            return null;
        }
        
        public void IncRange(int incAmount)
        {
            // An incAmount of zero matches neither branch and changes nothing.
            if ((incAmount > 0 && IsNextRangeVisible) || (incAmount < 0 && IsPreviousRangeVisible))
            {
                // Only the active child's range moves; the inactive children keep their own
                // ranges.
                _ActivePm.TimeRange = TimeRangeHelper.IncRange(_ActivePm.TimeRange, incAmount);
            }
        }

        protected override void OnStart()
        {
            // All four children start, whichever one is active.
            PmDay.Start();
            PmWeek.Start();
            PmMonth.Start();
            PmYear.Start();
        }

        protected override void OnStop()
        {
            PmDay.Stop();
            PmWeek.Stop();
            PmMonth.Stop();
            PmYear.Stop();
        }
    }
}
