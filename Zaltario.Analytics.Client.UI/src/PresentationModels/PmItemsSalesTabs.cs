/*
 * Holds four item sales models for today, this week, this month and this year, all scoped to the
 * same parent group passed in, and shows the one chosen by RangeType. It opens from
 * PmItemGroupsTurnover.ItemClick, which passes the group id and name under the two keys declared
 * here. Children's close requests become this container's close request, and their TimeRange
 * changes are raised again here. IncRange shifts only the active model's range. Start and Stop are
 * passed on to every child.
 */
using System.ComponentModel;


using Zaltario.Analytics.Client.UI.AnalyticsWS;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;


namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    public class PmItemsSalesTabs : PmContextAwareBase
    {
        /// <summary>
        /// Parameter keys for opening this screen; the values are the group id as a string and the
        /// group name.
        /// </summary>
        public static readonly string ITEM_GROUP_ID_PARAM_NAME = "ParentGroupId";
        public static readonly string ITEM_GROUP_NAME_PARAM_NAME = "ParentGroupName";

        public PmItemsSales PmDay { get; private set; }
        public PmItemsSales PmWeek { get; private set; }
        public PmItemsSales PmMonth { get; private set; }
        public PmItemsSales PmYear { get; private set; }
        /// <summary>
        /// Display name for the group whose items are shown; the id is not kept here and goes only
        /// to the children.
        /// </summary>
        public string ParentGroupName { get; private set; }

        public PmItemsSalesTabs(IContextProxy proxy, bool loadFirst, bool loadAll, long? parentGroupId, string parentGroupName)
            : base (proxy)
        {
            ParentGroupName = parentGroupName;
            // Only the day model uses loadFirst; week, month and year load at construction only
            // under loadAll.
            PmDay = new PmItemsSales(proxy, TimeRangeHelper.Today, loadFirst || loadAll, parentGroupId);
            PmWeek = new PmItemsSales(proxy, TimeRangeHelper.ThisWeek, loadAll, parentGroupId);
            PmMonth = new PmItemsSales(proxy, TimeRangeHelper.ThisMonth, loadAll, parentGroupId);
            PmYear = new PmItemsSales(proxy, TimeRangeHelper.ThisYear, loadAll, parentGroupId);

            

            PmDay.CloseRequested += new CloseRequestedEventHandler(PmChild_CloseRequested);
            PmWeek.CloseRequested += new CloseRequestedEventHandler(PmChild_CloseRequested);
            PmMonth.CloseRequested += new CloseRequestedEventHandler(PmChild_CloseRequested);
            PmYear.CloseRequested += new CloseRequestedEventHandler(PmChild_CloseRequested);

            // Only the "TimeRange" name is forwarded; nothing else from the children is raised
            // here.
            PmDay.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);
            PmWeek.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);
            PmMonth.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);
            PmYear.PropertyChanged += new PropertyChangedEventHandler(Pm_PropertyChanged);


            // The field starts at Hour, the enum's first member, so assigning Day runs the
            // setter: _ActivePm becomes PmDay and PmDay is reloaded.
            RangeType = TimeRangeType.Day;
        }

        void Pm_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TimeRange")
            {
                NotifyPropertyChanged("TimeRange");
            }
        }

        void PmChild_CloseRequested(object sender)
        {
            RequestClose();
        }

        private TimeRangeType _RangeType;
        /// <summary>
        /// Only Day, Week, Month and Year map to a child. Switching always reloads the chosen
        /// child, so data is refetched on each tab change.
        /// </summary>
        public TimeRangeType RangeType
        {
            get
            {
                return _RangeType;
            }
            set
            {
                if (value != _RangeType)
                {
                    _RangeType = value;
                    _ActivePm = GetPmForRangeType(_RangeType);
                    _ActivePm.Reload();
                    NotifyPropertyChanged("RangeType");
                }
            }
        }

        /// <summary>
        /// Reads the active child, which is set during construction; TimeRangeString falls back to
        /// "#" when no child is active.
        /// </summary>
        public TimeRange TimeRange { get { return _ActivePm.TimeRange; } }
        public string TimeRangeString { get { return (_ActivePm != null) ? TimeRangeHelper.GetRangeDisplayLabel(_ActivePm.TimeRange) : "#"; } }

        public bool IsNextRangeVisible 
        {
            get 
            { 
                // Forward stepping stops once the active range contains the start of today, so the
                // current day, week, month or year is the last one reachable.
                return _ActivePm == null || !TimeRangeHelper.ContainsDate(_ActivePm.TimeRange, TimeRangeHelper.Today.RangeFrom);
            }
        }

        public bool IsPreviousRangeVisible
        { 
            get
            {
                // No lower bound applies to going back.
                return true;
            }
        }

        private PmItemsSales _ActivePm;
        private PmItemsSales GetPmForRangeType(TimeRangeType _RangeType)
        {
            switch (_RangeType)
            {
                case TimeRangeType.Day:
                    return PmDay;
                case TimeRangeType.Week:
                    return PmWeek;
                case TimeRangeType.Month:
                    return PmMonth;
                case TimeRangeType.Year:
                    return PmYear;
                default:
                    return null;
            }
        }

        public void IncRange(int incAmount)
        {
            // A positive amount needs IsNextRangeVisible, a negative one IsPreviousRangeVisible,
            // and 0 does nothing. Assigning the child's TimeRange reloads it.
            if ((incAmount > 0 && IsNextRangeVisible) || (incAmount < 0 && IsPreviousRangeVisible))
            {
                _ActivePm.TimeRange = TimeRangeHelper.IncRange(_ActivePm.TimeRange, incAmount);
            }
        }

        /// <summary>
        /// Every child is started, including those not shown.
        /// </summary>
        protected override void OnStart()
        {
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
