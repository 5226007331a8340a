/*
 * Picks a price list for an order time. It scans the cached price-list rules and takes the first
 * one whose date range, time-of-day window and weekday flag all cover that moment. It returns
 * (true, id) on a match and (false, -1) when no rule matches.
 */
using System;
using System.Linq;

using Zaltario.Fly.Client.ServerWrapper.Cache;

namespace Zaltario.Fly.Client.UI
{
    internal class PriceListRules
    {
        public static (bool success, long priceListId) GetActiveRulePriceList(DateTime orderEntryDate)
        {
            var time = orderEntryDate.TimeOfDay;
            var day = orderEntryDate.DayOfWeek;

            // The first match in the cache's value order wins; overlapping rules are not ranked
            // against each other.
            var rule = ClientCache.Default.PravilaCenovnika.Values.ToList().FirstOrDefault(Rule);
            if (rule != null)
            {
                return (true, rule.PriceListId);
            }

            return (false, -1);

            bool Rule(Server.Interface.Types.PriceListRule rule)
            {
                // A rule that lacks any of the four bounds never matches.
                if (!rule.ValidFromDate.HasValue) return false;
                if (!rule.ValidToDate.HasValue) return false;
                if (!rule.TimeFrom.HasValue) return false;
                if (!rule.TimeTo.HasValue) return false;

                // Only the hour, minute and second of TimeFrom and TimeTo are used.
                var timeFrom = new TimeSpan(rule.TimeFrom.Value.Hour, rule.TimeFrom.Value.Minute, rule.TimeFrom.Value.Second);
                var timeTo = new TimeSpan(rule.TimeTo.Value.Hour, rule.TimeTo.Value.Minute, rule.TimeTo.Value.Second);

                // All bounds are inclusive. The date test uses the full DateTime, so an entry at
                // 14:00 on the last valid day matches only if ValidToDate's own time is 14:00 or
                // later. The time window does not wrap past midnight: a 22:00 to 02:00 rule
                // matches no time at all.
                if ((orderEntryDate >= rule.ValidFromDate) && (orderEntryDate <= rule.ValidToDate) && (time >= timeFrom) && (time <= timeTo))
                {
                    switch (day)
                    {
                        case DayOfWeek.Monday:
                            return rule.Monday;
                        case DayOfWeek.Tuesday:
                            return rule.Tuesday;
                        case DayOfWeek.Wednesday:
                            return rule.Wednesday;
                        case DayOfWeek.Thursday:
                            return rule.Thursday;
                        case DayOfWeek.Friday:
                            return rule.Friday;
                        case DayOfWeek.Saturday:
                            return rule.Saturday;
                        case DayOfWeek.Sunday:
                            return rule.Sunday;
                        default:
                            return false;
                    }
                }

                return false;
            }
        }
    }
}
