/*
 * One bar of a turnover-by-time chart, scaled against the largest value passed in as maxTotal, or
 * the closing total row. Values are rounded to whole numbers and stored as doubles, with the
 * filled part, the empty remainder and the percentages the bar needs.
 */
using System;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmTotalTurnoverTimeChartItem
    {
        public TimeRange TimeRange { get; set; }

        public String TimeRangeText { get; set; }

        public Double ValueFull { get; set; }
        public Double ValueEmpty { get; set; }
        public String ValueText { get; set; }
        public Double Percent { get; set; }
        public Double RestOfPercent { get; set; }
        public PmTotalTurnoverTimeChartItemType ItemType { get; set; }
        public Boolean BarVisible { get; set; }

        public static PmTotalTurnoverTimeChartItem GetRegularItem(TimeRangeValueItemData item, decimal maxTotal)
        {
            PmTotalTurnoverTimeChartItem pm = new PmTotalTurnoverTimeChartItem();
            pm.TimeRange = item.TimeRange;
            pm.TimeRangeText = TimeRangeHelper.GetRangeChartDisplayLabel(item.TimeRange);
            // Math.Round on a decimal rounds halves to even, so 12.5 gives 12 and 13.5 gives 14;
            // the string round trip turns it into a double and Floor leaves the whole number
            // unchanged.
            pm.ValueFull = Math.Floor(Double.Parse(Math.Round(item.Value).ToString()));

            decimal val = maxTotal - item.Value;
            // The empty part is what remains up to the maximum, e.g. max 200 and value 150 give
            // 50.
            pm.ValueEmpty = Math.Floor(Double.Parse(Math.Round(val).ToString()));
            pm.ValueText = item.Value.ToString("N2");

            // A zero maxTotal yields 0 percent instead of dividing by zero.
            decimal perc = maxTotal == 0 ? 0 : (item.Value / maxTotal);
            perc = perc * 100;
            // E.g. 150 of 200 gives 0.75, then 75, so RestOfPercent is 25.
            pm.Percent = Math.Floor(Double.Parse(Math.Round(perc).ToString()));
            pm.RestOfPercent = 100 - pm.Percent;
            pm.ItemType = PmTotalTurnoverTimeChartItemType.Regular;
            // A value that rounds to 0 percent, e.g. 0.4%, gets no visible bar.
            pm.BarVisible = pm.Percent != 0;

            return pm;
        }

        public static PmTotalTurnoverTimeChartItem GetTotalItem(decimal totalAmount)
        {
            PmTotalTurnoverTimeChartItem pm = new PmTotalTurnoverTimeChartItem();
            // Only the formatted total and ItemType are set; TimeRange and the bar values stay at
            // their defaults.
            pm.ValueText = totalAmount.ToString("N2");
            pm.ItemType = PmTotalTurnoverTimeChartItemType.Total;

            return pm;
        }
    }
}
