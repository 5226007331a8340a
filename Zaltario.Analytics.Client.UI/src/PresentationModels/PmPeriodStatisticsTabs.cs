/*
 * Presents day, week, month and year statistics as four tabs, with exactly one child model active
 * at a time. Each child is subscribed to in the constructor so that its close requests and
 * TimeRange changes surface on this model. Changing RangeType picks the matching child and reloads
 * it. IncRange moves the active child's range backward or forward, and forward moves are allowed
 * only while that range does not already hold today. Start and stop are passed to all four
 * children, whichever one is active.
 */
using System;
using MobileFramework.UI.PresentationModels;
using MobileFramework.UI;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    public class PmPeriodStatisticsTabs : PmContextAwareBase
    {

        public PmPeriodStatistics PmDay { get; private set; }
        public PmPeriodStatistics PmWeek { get; private set; }
        public PmPeriodStatistics PmMonth { get; private set; }
        public PmPeriodStatistics PmYear { get; private set; }


        private PmPeriodStatistics _ActivePm;
        private TimeRangeType _RangeType;

        public PmPeriodStatisticsTabs(IContextProxy proxy, bool loadFirst, bool loadAll) : base(proxy)
        {
            // Only the day tab honours loadFirst, while every tab loads when loadAll is set.
            this.PmDay = new PmPeriodStatistics(proxy, TimeRangeHelper.Today, loadFirst || loadAll);
            this.PmWeek = new PmPeriodStatistics(proxy, TimeRangeHelper.ThisWeek, loadAll);
            this.PmMonth = new PmPeriodStatistics(proxy, TimeRangeHelper.ThisMonth, loadAll);
            this.PmYear = new PmPeriodStatistics(proxy, TimeRangeHelper.ThisYear, loadAll);
                        
            this.PmDay.CloseRequested += PmChild_CloseRequested;
            this.PmWeek.CloseRequested += PmChild_CloseRequested;
            this.PmMonth.CloseRequested += PmChild_CloseRequested;
            this.PmYear.CloseRequested += PmChild_CloseRequested;

            this.PmDay.PropertyChanged += Pm_PropertyChanged;
            this.PmWeek.PropertyChanged += Pm_PropertyChanged;
            this.PmMonth.PropertyChanged += Pm_PropertyChanged;
            this.PmYear.PropertyChanged += Pm_PropertyChanged;

            // This goes through the setter, which acts only when the value differs from the
            // current field.
            this.RangeType = TimeRangeType.Day;
        }

        /// <summary>
        /// Any child's TimeRange change is re-raised under this model's TimeRange name, including
        /// changes from inactive children, so bindings on this model refresh.
        /// </summary>
        private void Pm_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "TimeRange")
            {
                this.NotifyPropertyChanged("TimeRange");
            }
        }

        /// <summary>
        /// A close request from any child closes the whole tab set.
        /// </summary>
        private void PmChild_CloseRequested(object sender)
        {
            this.RequestClose();
        }

        public TimeRangeType RangeType { get { return this._RangeType; } 
            set {
                if (value != this._RangeType) {
                    this._RangeType = value;
                    // The active child is assigned before Reload and the notification, so
                    // listeners that read TimeRange see the newly selected child.
                    this._ActivePm = this.GetPmForRangeType(this._RangeType);
                    this._ActivePm.Reload();
                    NotifyPropertyChanged("RangeType");
                }
            }
        }

        public TimeRange TimeRange
        {
            get
            {
                return this._ActivePm.TimeRange;
            }
        }

        public String TimeRangeString
        {
            get
            {
                if (this._ActivePm != null)
                {
                    return TimeRangeHelper.GetRangeDisplayLabel(this._ActivePm.TimeRange);
                }
                else
                {
                    // Placeholder label shown while no child is active.
                    return "#";
                }
            }
        }

        public Boolean IsNextRangeVisible
        {
            get
            {
                // This is false once the active range contains the start of today, so the user
                // cannot page into the future, for example while the week tab shows the current
                // week.
                return this._ActivePm == null || !TimeRangeHelper.ContainsDate(this._ActivePm.TimeRange, TimeRangeHelper.Today.RangeFrom);
            }
        }

        public Boolean IsPreviousRangeVisible
        {
            get
            {
                return true;
            }
        }

        private PmPeriodStatistics GetPmForRangeType(TimeRangeType _RangeType)
        {
            switch (_RangeType)
            {
                case TimeRangeType.Day:
                    return this.PmDay;
                case TimeRangeType.Week:
                    return this.PmWeek;
                case TimeRangeType.Month:
                    return this.PmMonth;
                case TimeRangeType.Year:
                    return this.PmYear;
                default:
                    return null;
            }
        }

        public void IncRange(Int32 incAmount)
        {
            // A positive step needs IsNextRangeVisible, a negative step is always allowed, and
            // zero changes nothing.
            if (incAmount > 0 && this.IsNextRangeVisible || incAmount < 0 && this.IsPreviousRangeVisible)
            {
                this._ActivePm.TimeRange = TimeRangeHelper.IncRange(this._ActivePm.TimeRange, incAmount);
            }            
        }

        protected override void OnStart()
        {
            // All four children are started, not just the active one.
            this.PmDay.Start();
            this.PmWeek.Start();
            this.PmMonth.Start();
            this.PmYear.Start();
        }

        protected override void OnStop()
        {
            this.PmDay.Stop();
            this.PmWeek.Stop();
            this.PmMonth.Stop();
            this.PmYear.Stop();
        }
    }
}
