/*
 * Works like the payment-type tab container, but over four waiter-turnover models for the current
 * day, week, month and year. RangeType chooses the active child and reloads it. IncRange shifts
 * that child's range, forward only while it does not hold today. TimeRange notifications and close
 * requests from the children are raised again on this model. Start and Stop reach all four
 * children.
 */
using MobileFramework.UI;
using System.ComponentModel;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
	public class PmTotalByWaitersTabs :
		PmContextAwareBase
	{
		public PmTotalByWaiters PmDay { get; private set; }
		public PmTotalByWaiters PmWeek { get; private set; }
		public PmTotalByWaiters PmMonth { get; private set; }
		public PmTotalByWaiters PmYear { get; private set; }

		private PmTotalByWaiters _ActivePm;
		private TimeRangeType _RangeType;

		/// <summary>
		/// Only PmDay loads when loadFirst is set. Every child loads when loadAll is set. Children
		/// left unloaded load when they are first selected.
		/// </summary>
		public PmTotalByWaitersTabs (IContextProxy proxy, bool loadFirst, bool loadAll)
			: base(proxy)
		{
			PmDay = new PmTotalByWaiters (proxy, TimeRangeHelper.Today, loadFirst || loadAll);
			PmWeek = new PmTotalByWaiters (proxy, TimeRangeHelper.ThisWeek, loadAll);
			PmMonth = new PmTotalByWaiters (proxy, TimeRangeHelper.ThisMonth, loadAll);
			PmYear = new PmTotalByWaiters (proxy, TimeRangeHelper.ThisYear, loadAll);
			PmDay.CloseRequested += PmChild_CloseRequested;
			PmWeek.CloseRequested += PmChild_CloseRequested;
			PmMonth.CloseRequested += PmChild_CloseRequested;
			PmYear.CloseRequested += PmChild_CloseRequested;
			PmDay.PropertyChanged += Pm_PropertyChanged;
			PmWeek.PropertyChanged += Pm_PropertyChanged;
			PmMonth.PropertyChanged += Pm_PropertyChanged;
			PmYear.PropertyChanged += Pm_PropertyChanged;

			RangeType = TimeRangeType.Day;
		}

		/// <summary>
		/// Any child's range change is raised again, whether or not that child is the active one.
		/// </summary>
		void Pm_PropertyChanged (object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "TimeRange") {
				NotifyPropertyChanged ("TimeRange");
			}
		}

		/// <summary>
		/// A close request from any single child closes the whole container.
		/// </summary>
		void PmChild_CloseRequested (object sender)
		{
			RequestClose ();
		}

		public TimeRangeType RangeType {
			get {
				return _RangeType;
			}
			// Each selection reloads the chosen child, then announces RangeType.
			set {
				if (value != _RangeType) {
					_RangeType = value;
					_ActivePm = GetPmForRangeType (_RangeType);
					_ActivePm.Reload ();
					NotifyPropertyChanged ("RangeType");
				}
			}
		}

		/// <summary>
		/// Depends on an active child that RangeType has already chosen.
		/// </summary>
		public TimeRange TimeRange {
			get {
				return _ActivePm.TimeRange;
			}
		}

		public string TimeRangeString {
			get {
				if (_ActivePm != null) {
					return TimeRangeHelper.GetRangeDisplayLabel (_ActivePm.TimeRange);
				}
				return "#";
			}
		}

		/// <summary>
		/// With the active range set to "this month", today's start lies inside it, so stepping
		/// forward is hidden. After one step back it shows again.
		/// </summary>
		public bool IsNextRangeVisible {
			get {
				return _ActivePm == null || !TimeRangeHelper.ContainsDate(_ActivePm.TimeRange, TimeRangeHelper.Today.RangeFrom);
			}
		}

		/// <summary>
		/// Stepping back is never limited.
		/// </summary>
		public bool IsPreviousRangeVisible {
			get {
				return true;
			}
		}

		/// <summary>
		/// Any value other than the four cases yields null.
		/// </summary>
		private PmTotalByWaiters GetPmForRangeType (TimeRangeType _RangeType)
		{
			switch (_RangeType) {
			case TimeRangeType.Day:
				return PmDay;
			case TimeRangeType.Week:
				return PmWeek;
			case TimeRangeType.Month:
				return PmMonth;
			case TimeRangeType.Year:
				return PmYear;
			}
			return null;
		}

		public void IncRange (int incAmount)
		{
			// A positive step runs only when IsNextRangeVisible is true. A negative step always
			// runs, and zero is ignored. The child's TimeRange setter starts the new load.
			if ((incAmount > 0 && IsNextRangeVisible) ||
				(incAmount < 0 && IsPreviousRangeVisible)) {
				_ActivePm.TimeRange = TimeRangeHelper.IncRange (_ActivePm.TimeRange, incAmount);
			}
		}

		/// <summary>
		/// Inactive children are started and stopped as well.
		/// </summary>
		protected override void OnStart ()
		{
			PmDay.Start ();
			PmWeek.Start ();
			PmMonth.Start ();
			PmYear.Start ();
		}

		protected override void OnStop ()
		{
			PmDay.Stop ();
			PmWeek.Stop ();
			PmMonth.Stop ();
			PmYear.Stop ();
		}
	}
}
