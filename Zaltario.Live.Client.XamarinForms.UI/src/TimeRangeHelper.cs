/*
 * Builds TimeRange values for hour, day, week, month and year periods, derives current and
 * previous periods from PmApplication.Default.Workday, and formats ranges and dates as display
 * text. Every factory goes through CreateTimeRange, and the Today-based properties feed their
 * start dates into those factories, so each relative range is recomputed from the workday on every
 * property access. Day, week, month and year ranges end on an inclusive last day, while an hour
 * range ends at the start of the next hour. An exception type carrying a nullable id and a message
 * string is declared alongside.
 */
using MobileFramework.UI;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;
using System;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class TimeRangeHelper
    {
        static TimeRange CreateTimeRange(TimeRangeType rangeType, DateTime rangeFrom, DateTime rangeTo)
        {
            // SpecifyKind changes only the Kind flag, not the ticks, so Local or Utc inputs keep
            // their clock values but lose their marking.
            return new TimeRange { RangeType = rangeType, RangeFrom = DateTime.SpecifyKind(rangeFrom, DateTimeKind.Unspecified), RangeTo = DateTime.SpecifyKind(rangeTo, DateTimeKind.Unspecified) };
        }

        public static TimeRange GetHourRange(DateTime startOfHour)
        {
            return CreateTimeRange(TimeRangeType.Hour, startOfHour, startOfHour.AddHours(1));
        }

        public static TimeRange GetDayRange(DateTime day)
        {
            // RangeFrom and RangeTo are equal, so ContainsDate matches only that exact DateTime
            // value.
            return CreateTimeRange(TimeRangeType.Day, day, day);
        }

        public static TimeRange GetWeekRange(DateTime firstDay)
        {
            // Inclusive seven-day span: a first day of the 4th ends on the 10th.
            return CreateTimeRange(TimeRangeType.Week, firstDay, firstDay.AddDays(6));
        }

        public static TimeRange GetMonthRange(DateTime firstDay)
        {
            // Next month minus one day gives the last day, e.g. 1 Feb 2024 gives 29 Feb; AddMonths
            // clamps, so 31 Jan 2024 gives 28 Feb.
            return CreateTimeRange(TimeRangeType.Month, firstDay, firstDay.AddMonths(1).AddDays(-1));
        }

        public static TimeRange GetYearRange(DateTime firstDay)
        {
            return CreateTimeRange(TimeRangeType.Year, firstDay, firstDay.AddYears(1).AddDays(-1));
        }

        public static TimeRange Today
        {
            get { return GetDayRange(PmApplication.Default.Workday); }
        }

        public static TimeRange ThisWeek
        {
            get
            {
                var firstDay = Today.RangeFrom;
                // Steps back to Monday: Sunday (0) gives (0+6)%7 = 6 days back, Wednesday (3)
                // gives 2.
                return GetWeekRange(firstDay.AddDays(-(((int)firstDay.DayOfWeek + 6) % 7)));
            }
        }

        public static TimeRange PastWeek
        {
            // Starts exactly seven days before today rather than on a Monday: Wednesday the 10th
            // gives Wednesday 3rd to Tuesday 9th.
            get { return GetWeekRange(Today.RangeFrom.AddDays(-7)); }
        }

        public static TimeRange ThisMonth
        {
            get
            {
                var firstDay = Today.RangeFrom;
                // Subtracting Day-1 lands on the 1st, e.g. the 15th steps back 14 days.
                return GetMonthRange(firstDay.AddDays(-(firstDay.Day - 1)));
            }
        }

        public static TimeRange PastMonth
        {
            // Keeps today's day of month, so 15 March gives 15 February to 14 March.
            get { return GetMonthRange(Today.RangeFrom.AddMonths(-1)); }
        }

        public static string GetRangeDisplayLabel(TimeRange range)
        {
            switch (range.RangeType)
            {
                case TimeRangeType.Hour:
                    // The "#00" format pads to two digits, so 9:05 gives "09:05".
                    return range.RangeFrom.Hour.ToString("#00") + ":" + range.RangeFrom.Minute.ToString("#00");
                case TimeRangeType.Day:
                    return GetShortDateString(range.RangeFrom);
                case TimeRangeType.Week:
                    return GetShortDateString( range.RangeFrom) + " - " + GetShortDateString( range.RangeTo);
                case TimeRangeType.Month:
                    return GetMonthName(range.RangeFrom.Month) + " " + range.RangeFrom.Year.ToString();
                case TimeRangeType.Year:
                    return range.RangeFrom.Year.ToString();
                default:
                    // Any RangeType value not listed above throws.
                    throw new Exception("Unknown range");
            }
        }

        public static string GetRangeChartDisplayLabel(TimeRange range)
        {
            switch (range.RangeType)
            {
                case TimeRangeType.Hour:
                    return range.RangeFrom.Hour.ToString("#00") + ":" + range.RangeFrom.Minute.ToString("#00");
                case TimeRangeType.Day:
                    return GetShortDateString(range.RangeFrom);
                case TimeRangeType.Week:
                    return GetShortDateString(range.RangeFrom) + " - " + GetShortDateString(range.RangeTo);
                case TimeRangeType.Month:
                    // Same as GetRangeDisplayLabel except that month ranges omit the year.
                    return GetMonthName(range.RangeFrom.Month);
                case TimeRangeType.Year:
                    return range.RangeFrom.Year.ToString();
                default:
                    throw new Exception("Unknown range");
            }
        }

        public static string GetShortDateString(DateTime date)
        {
            string currentShortDate = string.Empty;
            // DateTime.MinValue is rendered as the placeholder "-.-.-" instead of a date.
            if (date == DateTime.MinValue)
            {
                return "-.-.-";
            }
            // No zero padding and a trailing dot: 5 March 2024 gives "5.3.2024.".
            currentShortDate = string.Format("{0}.{1}.{2}.", date.Day, date.Month, date.Year);

            return currentShortDate;
        }

        public static string GetShortTimeString(DateTime date)
        {
            string shortTime = string.Empty;
            shortTime = string.Format("{0}:{1}", date.Hour.ToString("00"), date.Minute.ToString("00"));
            return shortTime;
        }

        static string GetMonthName(int month)
        {
            // Months outside 1 to 12 return an empty string rather than throwing.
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
                default:
                    return "";
            }
        }

        public static bool ContainsDate(TimeRange range, DateTime date)
        {
            // Both ends are inclusive, so an hour range also contains the first instant of the
            // next hour; DateTime comparison ignores Kind.
            return range.RangeFrom <= date && date <= range.RangeTo;
        }
    }

    public class PosUnavalibleException : Exception
    {
        public long? PosId { get; set; }

        public string ExceptionMessage { get; set; }
    }
}
