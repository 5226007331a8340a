/*
 * Builds TimeRange values for hour, day, week, month and year periods, with the shortcut ranges
 * anchored on the application's Workday through Today. It moves a range forward or back by whole
 * periods. Both ends are stored as DateTimeKind.Unspecified. Day ranges have equal ends, week,
 * month and year ranges end on their last day, and ContainsDate includes both ends. Labels for
 * display use the current culture for dates and a fixed local table for month names.
 */
using System;
using Zaltario.Analytics.Client.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI
{
	public class TimeRangeHelper
	{
		/// <summary>
		/// SpecifyKind only relabels the Kind and keeps the clock value unchanged, so no time-zone
		/// shift happens here.
		/// </summary>
		private static TimeRange CreateTimeRange(TimeRangeType rangeType, System.DateTime rangeFrom, System.DateTime rangeTo)
		{
			return new TimeRange()
			{
				RangeType = rangeType,
				RangeFrom = System.DateTime.SpecifyKind(rangeFrom, System.DateTimeKind.Unspecified),
				RangeTo = System.DateTime.SpecifyKind(rangeTo, System.DateTimeKind.Unspecified)
			};
		}

		public static TimeRange GetHourRange(System.DateTime startOfHour)
		{
			// An hour range ends at the start of the next hour, while the other types end on their
			// last included day.
			return CreateTimeRange(TimeRangeType.Hour, startOfHour, startOfHour.AddHours(1));
		}

		public static TimeRange GetDayRange(System.DateTime day)
		{
			return CreateTimeRange(TimeRangeType.Day, day, day);
		}

		public static TimeRange GetWeekRange(System.DateTime firstDay)
		{
			return CreateTimeRange(TimeRangeType.Week, firstDay, firstDay.AddDays(6));
		}

		public static TimeRange GetMonthRange(System.DateTime firstDay)
		{
			// For example, a first day of Feb 1 gives Mar 1 minus one day, so the range ends on
			// Feb 28, or Feb 29 in a leap year.
			return CreateTimeRange(TimeRangeType.Month, firstDay, firstDay.AddMonths(1).AddDays(-1));
		}

		public static TimeRange GetYearRange(System.DateTime firstDay)
		{
			return CreateTimeRange(TimeRangeType.Year, firstDay, firstDay.AddYears(1).AddDays(-1));
		}

		public static TimeRange Today
		{
			get
			{
				return TimeRangeHelper.GetDayRange(PmApplication.Default.Workday);
			}
		}

		public static TimeRange Yesterday
		{
			get
			{
				return PreviousRange(TimeRangeHelper.Today);
			}
		}

		#region Shortcut properties
		public static TimeRange ThisWeek
		{
			get
			{
				var firstDay = Today.RangeFrom;
				// The offset counts days since Monday: (DayOfWeek + 6) % 7 maps Monday to 0 and
				// Sunday to 6, so a Wednesday (3) gives 2 and moves back two days.
				var firstDateOfWeek = firstDay.AddDays(-1 * (((int)firstDay.DayOfWeek + 6) % 7));
				return TimeRangeHelper.GetWeekRange(firstDateOfWeek);
			}
		}

		public static TimeRange LastWeek
		{
			get
			{
				return PreviousRange(ThisWeek);
			}
		}

		public static TimeRange PastWeek
		{
			get
			{
				// Seven days back plus GetWeekRange's six gives a window that ends yesterday, for
				// example the 3rd through the 9th when today is the 10th.
				var firstDateOfWeek = TimeRangeHelper.Today.RangeFrom.AddDays(-7);
				return TimeRangeHelper.GetWeekRange(firstDateOfWeek);
			}
		}

		public static TimeRange ThisMonth
		{
			get
			{
				var firstDay = Today.RangeFrom;
				// Subtracting Day - 1 lands on the 1st, for example the 17th moves back 16 days,
				// and the time of day is kept.
				var firstDateOfMonth = firstDay.AddDays(-1 * (firstDay.Day - 1));
				return TimeRangeHelper.GetMonthRange(firstDateOfMonth);
			}
		}

		public static TimeRange LastMonth
		{
			get
			{
				return TimeRangeHelper.PreviousRange(ThisMonth);
			}
		}

		public static TimeRange PastMonth
		{
			get
			{
				// Starts one month before today and ends yesterday, with today not included.
				var lastDay = TimeRangeHelper.Today.RangeFrom.AddDays(-1);
				// AddMonths clamps to shorter months, so from Mar 31 the start is Feb 28 or 29.
				var firstDateOfMonth = TimeRangeHelper.Today.RangeFrom.AddMonths(-1);
				return CreateTimeRange(TimeRangeType.Month, firstDateOfMonth, lastDay);
			}
		}

		public static TimeRange ThisYear
		{
			get
			{
				// A new DateTime at midnight Jan 1, so any time of day in Workday is dropped.
				var firstDateOfYear = new DateTime(TimeRangeHelper.Today.RangeFrom.Year, 1, 1);
				return TimeRangeHelper.GetYearRange(firstDateOfYear);
			}
		}

		public static TimeRange LastYear
		{
			get
			{
				return TimeRangeHelper.PreviousRange(ThisYear);
			}
		}

		public static TimeRange PastYear
		{
			get
			{
				// Built as a one-year range starting a year before today.
				var firstDateOfYear = TimeRangeHelper.Today.RangeFrom.AddYears(-1);
				// A start one year back plus a year minus a day ends the range yesterday; a Feb 29
				// start is clamped by AddYears.
				return TimeRangeHelper.GetYearRange(firstDateOfYear);
			}
		}
		#endregion

		#region Navigation Methods
		public static TimeRange NextRange(TimeRange range)
		{
			return IncRange(range, 1);
		}

		public static TimeRange PreviousRange(TimeRange range)
		{
			return IncRange(range, -1);
		}

		/// <summary>
		/// A negative incAmount moves back; each case shifts by whole periods of the range's own
		/// type.
		/// </summary>
		public static TimeRange IncRange(TimeRange range, int incAmount)
		{
			switch(range.RangeType)
			{
				case TimeRangeType.Hour:
					return CreateTimeRange(range.RangeType, range.RangeFrom.AddHours(incAmount), range.RangeTo.AddHours(incAmount));
				case TimeRangeType.Day:
					return CreateTimeRange(range.RangeType, range.RangeFrom.AddDays(incAmount), range.RangeTo.AddDays(incAmount));
				case TimeRangeType.Week:
					return CreateTimeRange(range.RangeType, range.RangeFrom.AddDays(7 * incAmount), range.RangeTo.AddDays(7 * incAmount));
				case TimeRangeType.Month:
				{
					// The end is recomputed from the new start instead of shifting RangeTo, so the
					// length follows the new month: Jan 1 plus 1 gives Feb 1, and 28 - 1 = 27 days
					// later gives Feb 28.
					DateTime newFrom = range.RangeFrom.AddMonths(incAmount);
					var daysInNewMonth = DateTime.DaysInMonth(newFrom.Year, newFrom.Month) - 1;
					DateTime newTo = newFrom.AddDays(daysInNewMonth);
					return  CreateTimeRange(range.RangeType, newFrom, newTo);
				}
				case TimeRangeType.Year:
					// Both ends move by years; AddYears clamps Feb 29 to Feb 28 in non-leap years.
					return CreateTimeRange(range.RangeType, range.RangeFrom.AddYears(incAmount), range.RangeTo.AddYears(incAmount));
				default:
					throw new System.Exception("Unknown range");
			}
		}
		#endregion

		#region DisplayLabel
		public static string GetRangeDisplayLabel(TimeRange range)
		{
			switch (range.RangeType)
			{
				case TimeRangeType.Hour:
					// The "#00" format pads to two digits, so 9:05 gives "09:05".
					return string.Format("{0}:{1}", range.RangeFrom.Hour.ToString("#00"), range.RangeFrom.Minute.ToString("#00"));
				case TimeRangeType.Day:
					// ToShortDateString follows the current culture, so the label text depends on
					// device settings.
					return range.RangeFrom.ToShortDateString();
				case TimeRangeType.Week:
					return string.Format("{0} - {1}", range.RangeFrom.ToShortDateString(), range.RangeTo.ToShortDateString());
				case TimeRangeType.Month:
					return string.Format("{0} {1}", GetMonthName(range.RangeFrom.Month), range.RangeFrom.Year);
				case TimeRangeType.Year:
					return range.RangeFrom.Year.ToString();

			}
			throw new System.Exception("Unknown range");
		}

		/// <summary>
		/// Same as GetRangeDisplayLabel except that a month shows only its name, without the year.
		/// </summary>
		public static string GetRangeChartDisplayLabel(TimeRange range)
		{
			switch (range.RangeType)
			{
				case TimeRangeType.Hour:
					return string.Format("{0}:{1}", range.RangeFrom.Hour.ToString("#00"), range.RangeFrom.Minute.ToString("#00"));
				case TimeRangeType.Day:
					return range.RangeFrom.ToShortDateString();
				case TimeRangeType.Week:
					return string.Format("{0} - {1}", range.RangeFrom.ToShortDateString(), range.RangeTo.ToShortDateString());
				case TimeRangeType.Month:
					return GetMonthName(range.RangeFrom.Month);
				case TimeRangeType.Year:
					return range.RangeFrom.Year.ToString();

			}
			throw new System.Exception("Unknown range");
		}

		/// <summary>
		/// Numbers outside 1 to 12 give an empty string instead of throwing.
		/// </summary>
		private static string GetMonthName(int month)
		{
			switch (month)
			{
				case 1:
					return "Januar";
				case 2:
					return "Februar";
				case 3:
					return "Mart";
				case 4:
					return "April";
				case 5:
					return "Maj";
				case 6:
					return "Jun";
				case 7:
					return "Jul";
				case 8:
					return "Avgust";
				case 9:
					return "Septembar";
				case 10:
					return "Oktobar";
				case 11:
					return "Novembar";
				case 12:
					return "Decembar";
			}
			return "";
		}
		#endregion
		#region
		public static bool ContainsDate(TimeRange range, System.DateTime date)
		{
			// Both ends are included and the full DateTime is compared, including time of day.
			return range.RangeFrom <= date && date <= range.RangeTo;
		}
		#endregion

	}
}
