// Stand-in for the AnalyticsWS service logic: every answer is computed from the receipts in the
// data file and the time range and point of sale asked for.
// A receipt falls in a range by its opening time (whole days for day, week, month and year
// ranges; [from, to) for an hour). Its amount is the sum of its lines less its discount; a
// cancelled line counts only as a cancelled item, a cancelled receipt only as a cancelled bill.
// A closed receipt is charged under its payment type, an open one is uncharged.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text.Json;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Stubs.Server
{
    public class ReceiptsFile
    {
        public string EstablishmentName { get; set; }
        public string[] PairingCodes { get; set; }
        public int LatestClientVersionCode { get; set; }
        public string LatestClientVersionName { get; set; }
        public bool UpdateRequired { get; set; }
        public string UpdateFile { get; set; }
        public PosInfo[] PointsOfSale { get; set; }
        public Group[] Groups { get; set; }
        public Item[] Items { get; set; }
        public Waiter[] Waiters { get; set; }
        public Receipt[] Receipts { get; set; }
    }

    public class Group { public long Id { get; set; } public string Name { get; set; } public long? ParentId { get; set; } }
    public class Item { public long Id { get; set; } public string Name { get; set; } public long GroupId { get; set; } public string Um { get; set; } }
    public class Waiter { public long Id { get; set; } public string Name { get; set; } }
    public class Line { public long ItemId { get; set; } public decimal Quantity { get; set; } public decimal Price { get; set; } public bool Cancelled { get; set; } }

    public class Receipt
    {
        public long PosId { get; set; }
        public string Table { get; set; }
        public long WaiterId { get; set; }
        public int Guests { get; set; }
        public DateTime Opened { get; set; }
        public DateTime? Closed { get; set; }
        public string PaymentType { get; set; }
        public decimal Discount { get; set; }
        public bool Cancelled { get; set; }
        public Line[] Lines { get; set; }

        public decimal Amount { get { return Lines.Where(l => !l.Cancelled).Sum(l => l.Quantity * l.Price) - Discount; } }
        public decimal CancelledItems { get { return Lines.Where(l => l.Cancelled).Sum(l => l.Quantity * l.Price); } }
    }

    public class AnalyticsService : IAnalyticsServer
    {
        private readonly ReceiptsFile _Data;
        private readonly string _Folder;
        /// <summary>Logins (device id + token) of the devices paired since the server started.</summary>
        private readonly ConcurrentDictionary<string, bool> _PairedLogins = new ConcurrentDictionary<string, bool>();

        public AnalyticsService(string dataFile)
        {
            _Data = JsonSerializer.Deserialize<ReceiptsFile>(File.ReadAllText(dataFile));
            _Folder = Path.GetDirectoryName(Path.GetFullPath(dataFile));
        }

        /// <summary>
        /// The login is the device id followed by a pairing code from the data file; the device
        /// then signs in with its id followed by the token returned here.
        /// </summary>
        public AuthenticationInfo GetAuthenticationToken(string login, string deviceName)
        {
            var code = _Data.PairingCodes.FirstOrDefault(c => login != null && login.EndsWith(c, StringComparison.Ordinal));
            if (code == null)
            {
                throw new FaultException("Unknown pairing code");
            }
            var token = Guid.NewGuid().ToString("N");
            _PairedLogins[login.Substring(0, login.Length - code.Length) + token] = true;
            return new AuthenticationInfo() { AuthenticationToken = token, EstablishmentName = _Data.EstablishmentName };
        }

        private void CheckPaired(AuthenticationData auth)
        {
            if (auth == null || auth.Login == null || !_PairedLogins.ContainsKey(auth.Login))
            {
                throw new FaultException("Device not paired");
            }
        }

        private static bool InRange(TimeRange range, DateTime time)
        {
            if (range.RangeType == TimeRangeType.Hour)
            {
                return range.RangeFrom <= time && time < range.RangeTo;
            }
            return range.RangeFrom.Date <= time.Date && time.Date <= range.RangeTo.Date;
        }

        /// <summary>The receipts of the range and point of sale (all points when posId is null).</summary>
        private List<Receipt> Receipts(AuthenticationData auth, long? posId, TimeRange range, bool cancelled = false)
        {
            CheckPaired(auth);
            return _Data.Receipts.Where(r => (posId == null || r.PosId == posId) && InRange(range, r.Opened) && r.Cancelled == cancelled).ToList();
        }

        private IEnumerable<(Line Line, Item Item)> SoldLines(IEnumerable<Receipt> receipts)
        {
            return receipts.SelectMany(r => r.Lines).Where(l => !l.Cancelled).Select(l => (l, _Data.Items.First(i => i.Id == l.ItemId)));
        }

        /// <summary>True when the group is the ancestor group or one of its descendants.</summary>
        private bool InGroup(long groupId, long ancestorId)
        {
            for (long? id = groupId; id != null; id = _Data.Groups.First(g => g.Id == id).ParentId)
            {
                if (id == ancestorId)
                {
                    return true;
                }
            }
            return false;
        }

        private string WaiterName(long waiterId)
        {
            return _Data.Waiters.First(w => w.Id == waiterId).Name;
        }

        public EstablishmentData GetEstablishmentData(AuthenticationData authenticationData)
        {
            CheckPaired(authenticationData);
            return new EstablishmentData() { PointsOfSale = _Data.PointsOfSale };
        }

        public TotalByWaitersData GetTotalByWaiters(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            return new TotalByWaitersData()
            {
                WaiterTurnoverItems = Receipts(authenticationData, posId, timeRange).GroupBy(r => r.WaiterId).Select(g => new WaiterTurnoverData()
                {
                    WaiterId = g.Key,
                    WaiterName = WaiterName(g.Key),
                    Charged = g.Where(r => r.Closed != null).Sum(r => r.Amount),
                    Uncharged = g.Where(r => r.Closed == null).Sum(r => r.Amount),
                    Total = g.Sum(r => r.Amount)
                }).ToArray()
            };
        }

        public WaiterSummaryData GetWaiterSummary(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange timeRange)
        {
            var totals = GetTotals(authenticationData, posId, timeRange, r => r.WaiterId == waiterId);
            return new WaiterSummaryData()
            {
                WaiterName = WaiterName(waiterId),
                Total = totals.Total,
                TotalCharged = totals.TotalCharged,
                TotalUncharged = totals.TotalUncharged,
                TotalDiscount = totals.TotalDiscount,
                TotalCancelledBills = totals.TotalCancelledBills,
                TotalCancelledItems = totals.TotalCancelledItems,
                WaiterSummaryItems = totals.Items.Select(i => new WaiterSummaryItemData() { PaymentMethod = i.PaymentMethod, Amount = i.Amount }).ToArray()
            };
        }

        public TotalByPaymentTypeData GetTotalByPaymentType(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            return GetTotals(authenticationData, posId, timeRange, r => true);
        }

        private TotalByPaymentTypeData GetTotals(AuthenticationData auth, long? posId, TimeRange range, Func<Receipt, bool> filter)
        {
            var receipts = Receipts(auth, posId, range).Where(filter).ToList();
            return new TotalByPaymentTypeData()
            {
                Items = receipts.Where(r => r.Closed != null).GroupBy(r => r.PaymentType)
                    .Select(g => new TotalByPaymentTypeItemData() { PaymentMethod = g.Key, Amount = g.Sum(r => r.Amount) }).ToArray(),
                Total = receipts.Sum(r => r.Amount),
                TotalCharged = receipts.Where(r => r.Closed != null).Sum(r => r.Amount),
                TotalUncharged = receipts.Where(r => r.Closed == null).Sum(r => r.Amount),
                TotalDiscount = receipts.Sum(r => r.Discount),
                TotalCancelledBills = Receipts(auth, posId, range, true).Where(filter).Sum(r => r.Amount),
                TotalCancelledItems = receipts.Sum(r => r.CancelledItems)
            };
        }

        /// <summary>
        /// One row per child group of the parent (top-level groups when it is null) with sales, and
        /// a row with GroupId -1 for the parent group's own items.
        /// </summary>
        public ItemGroupsTurnoverData GetItemGroupsTurnover(AuthenticationData authenticationData, long? posId, long? parentGroupId, TimeRange timeRange)
        {
            var lines = SoldLines(Receipts(authenticationData, posId, timeRange)).ToList();
            var rows = _Data.Groups.Where(g => g.ParentId == parentGroupId).Select(g => new ItemGroupsTurnoverItemData()
            {
                GroupId = g.Id,
                GroupName = g.Name,
                HasChildGroups = _Data.Groups.Any(c => c.ParentId == g.Id),
                Amount = lines.Where(l => InGroup(l.Item.GroupId, g.Id)).Sum(l => l.Line.Quantity * l.Line.Price)
            }).ToList();
            var own = lines.Where(l => l.Item.GroupId == parentGroupId).ToList();
            if (own.Count > 0)
            {
                rows.Add(new ItemGroupsTurnoverItemData() { GroupId = -1, Amount = own.Sum(l => l.Line.Quantity * l.Line.Price) });
            }
            return new ItemGroupsTurnoverData() { Items = rows.Where(r => r.Amount != 0).ToArray() };
        }

        public ItemsSalesData GetItemsSales(AuthenticationData authenticationData, long? posId, TimeRange timeRange, long? parentGroupId)
        {
            return new ItemsSalesData()
            {
                Items = SoldLines(Receipts(authenticationData, posId, timeRange))
                    .Where(l => parentGroupId == null || InGroup(l.Item.GroupId, parentGroupId.Value))
                    .GroupBy(l => l.Item)
                    .Select(g => new ItemSalesItemData() { ItemName = g.Key.Name, Quantity = g.Sum(l => l.Line.Quantity), Amount = g.Sum(l => l.Line.Quantity * l.Line.Price) })
                    .ToArray()
            };
        }

        /// <summary>
        /// The range split into hours (a day), days (a week or month) or months (a year), each with
        /// the value of the receipts opened in it.
        /// </summary>
        private TimeRangeValuesData TimeData(AuthenticationData auth, long? posId, TimeRange range, Func<Receipt, decimal> value)
        {
            var receipts = Receipts(auth, posId, range);
            var parts = new List<TimeRange>();
            for (var from = range.RangeFrom; InRange(range, from);)
            {
                var part = range.RangeType == TimeRangeType.Day ? new TimeRange() { RangeType = TimeRangeType.Hour, RangeFrom = from, RangeTo = from.AddHours(1) }
                    : range.RangeType == TimeRangeType.Year ? new TimeRange() { RangeType = TimeRangeType.Month, RangeFrom = from, RangeTo = from.AddMonths(1).AddDays(-1) }
                    : range.RangeType == TimeRangeType.Hour ? range
                    : new TimeRange() { RangeType = TimeRangeType.Day, RangeFrom = from, RangeTo = from };
                parts.Add(part);
                from = part.RangeType == TimeRangeType.Hour ? part.RangeTo : part.RangeTo.AddDays(1);
            }
            return new TimeRangeValuesData()
            {
                Items = parts.Select(p => new TimeRangeValueItemData() { TimeRange = p, Value = receipts.Where(r => InRange(p, r.Opened)).Sum(value) }).ToArray()
            };
        }

        public TimeRangeValuesData GetTotalSalesTimeData(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            return TimeData(authenticationData, posId, timeRange, r => r.Amount);
        }

        public TimeRangeValuesData GetWaiterSalesTimeData(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange timeRange)
        {
            return TimeData(authenticationData, posId, timeRange, r => r.WaiterId == waiterId ? r.Amount : 0);
        }

        public TimeRangeValuesData GetItemSalesTimeData(AuthenticationData authenticationData, long? posId, long itemId, TimeRange timeRange)
        {
            return TimeData(authenticationData, posId, timeRange, r => r.Lines.Where(l => !l.Cancelled && l.ItemId == itemId).Sum(l => l.Quantity * l.Price));
        }

        public TimeRangeValuesData GetItemGroupSalesTimeData(AuthenticationData authenticationData, long? posId, long itemGroupId, TimeRange timeRange)
        {
            return TimeData(authenticationData, posId, timeRange, r => SoldLines(new[] { r }).Where(l => InGroup(l.Item.GroupId, itemGroupId)).Sum(l => l.Line.Quantity * l.Line.Price));
        }

        /// <summary>
        /// The leaders of the range; with no receipts every record is empty. The longest open
        /// table is measured up to now.
        /// </summary>
        public PeriodStatisticsData GetPeriodStatistics(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            var receipts = Receipts(authenticationData, posId, timeRange);
            var items = SoldLines(receipts).GroupBy(l => l.Item)
                .Select(g => new { Item = g.Key, Quantity = g.Sum(l => l.Line.Quantity), Amount = g.Sum(l => l.Line.Quantity * l.Line.Price) }).ToList();
            var byAmount = items.OrderByDescending(i => i.Amount).FirstOrDefault();
            var byQuantity = items.OrderByDescending(i => i.Quantity).FirstOrDefault();
            var longestOpen = receipts.Where(r => r.Closed == null).OrderBy(r => r.Opened).FirstOrDefault();
            var openTime = longestOpen == null ? TimeSpan.Zero : DateTime.Now - longestOpen.Opened;
            return new PeriodStatisticsData()
            {
                TopItemByAmount = new ItemAmountStatRecord() { ItemName = byAmount?.Item.Name ?? "", Amount = byAmount?.Amount ?? 0 },
                TopItemByQuantity = new ItemQuantityStatRecord() { ItemName = byQuantity?.Item.Name ?? "", Quantity = byQuantity?.Quantity ?? 0, Um = byQuantity?.Item.Um ?? "" },
                TopWaiterByTurnover = Top(receipts, r => WaiterName(r.WaiterId)),
                TopTableByTurnover = Top(receipts, r => r.Table),
                TopTableByUncharged = Top(receipts.Where(r => r.Closed == null), r => r.Table),
                TopTableByCurrentOpenTime = new OpenTimeStatRecord() { Name = longestOpen?.Table ?? "", OpenTimeHours = (int)openTime.TotalHours, OpenTimeMinutes = openTime.Minutes },
                GuestCount = new GuestCountStatRecord() { GuestCount = receipts.Sum(r => r.Guests) }
            };
        }

        private static NameAmountStatRecord Top(IEnumerable<Receipt> receipts, Func<Receipt, string> name)
        {
            return receipts.GroupBy(name).Select(g => new NameAmountStatRecord() { Name = g.Key, Amount = g.Sum(r => r.Amount) })
                .OrderByDescending(t => t.Amount).FirstOrDefault() ?? new NameAmountStatRecord() { Name = "" };
        }

        public VersionInfoData GetVersionInfoData(AuthenticationData authenticationData, long? posId, int clientVersion)
        {
            CheckPaired(authenticationData);
            return new VersionInfoData()
            {
                LatestClientVersionCode = _Data.LatestClientVersionCode,
                LatestClientVersionName = _Data.LatestClientVersionName,
                UpdateRequired = _Data.UpdateRequired && clientVersion < _Data.LatestClientVersionCode
            };
        }

        /// <summary>The update package named in the data file, empty when there is none.</summary>
        public UpdateData GetUpdateData(AuthenticationData authenticationData, long? posId)
        {
            CheckPaired(authenticationData);
            var file = _Data.UpdateFile == null ? null : Path.Combine(_Folder, _Data.UpdateFile);
            return new UpdateData() { Data = file != null && File.Exists(file) ? File.ReadAllBytes(file) : new byte[0] };
        }
    }
}
