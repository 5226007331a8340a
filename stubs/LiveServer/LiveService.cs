// Stand-in for ZaltarioLiveWS, the SOAP (basicHttp) server of the Live app, which is not in the
// repository. It serves the operations that the client's ServerProxy calls, under the client's
// contract namespace and actions, and computes every answer from LiveData (livedata.json) and the
// arguments. Pairing hands out a token for a known access code; every later call must carry a login
// (device id + token) that pairing handed out, or it gets a fault.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace LiveServer
{
    [ServiceContract(Namespace = LiveService.Ns, Name = "IZaltarioLiveServer")]
    public interface ILiveService
    {
        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetAuthenticationToken", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetAuthenticationTokenResponse")]
        string GetAuthenticationToken(string request, string deviceName);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/CheckConnection", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/CheckConnectionResponse")]
        void CheckConnection();

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetVersionInfoData", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetVersionInfoDataResponse")]
        VersionInfoData GetVersionInfoData(AuthenticationData authenticationData, long? posId, int clientVersion);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetEstablishmentData", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetEstablishmentDataResponse")]
        EstablishmentData GetEstablishmentData(AuthenticationData authenticationData);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetTotalByWaiters", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetTotalByWaitersResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        TotalByWaitersData GetTotalByWaiters(AuthenticationData authenticationData, long? posId, TimeRange range);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetWaiterSummary", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetWaiterSummaryResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        WaiterSummaryData GetWaiterSummary(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange range);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetTotalByPaymentType", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetTotalByPaymentTypeResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        TotalByPaymentTypeData GetTotalByPaymentType(AuthenticationData authenticationData, long? posId, TimeRange range);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetItemGroupsTurnover", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetItemGroupsTurnoverResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        ItemGroupsTurnoverData GetItemGroupsTurnover(AuthenticationData authenticationData, long? posId, long? parentGroupId, long? parentBackofficeGroupId, string parentGroupExternalKey, TimeRange range);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetItemsSales", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetItemsSalesResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        ItemsSalesData GetItemsSales(GetItemSalesRequest req);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetTotalSalesTimeData", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetTotalSalesTimeDataResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        TimeRangeValuesData GetTotalSalesTimeData(AuthenticationData authenticationData, long? posId, TimeRange timeRange);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetCurrentWorkdayReceipts", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetCurrentWorkdayReceiptsResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        ReceiptListData GetCurrentWorkdayReceipts(AuthenticationData authenticationData, long? posId, long? waiterId, long? tableId);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetPeriodStatistics", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetPeriodStatisticsResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        PeriodStatisticsData GetPeriodStatistics(AuthenticationData authenticationData, long? posId, TimeRange timeRange);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetTableInfoData", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetTableInfoDataResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        TableInfoData GetTableInfoData(AuthenticationData authenticationData, long? posId);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetTableOrderData", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetTableOrderDataResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        TableOrderData GetTableOrderData(AuthenticationData authenticationData, long? posId, long? tableId);

        [OperationContract(Action = LiveService.Ns + "IZaltarioLiveServer/GetEventLogData", ReplyAction = LiveService.Ns + "IZaltarioLiveServer/GetEventLogDataResponse")]
        [FaultContract(typeof(AdapterUnavailableException), Name = "AdapterUnavailableException")]
        EventLogData GetEventLogData(AuthenticationData authenticationData, long? posId, DateTime? toTime, DateTime? fromTime, DateTime workday, int? maxReturnedItems);
    }

    public class LiveService : ILiveService
    {
        public const string Ns = "http://www.teltemex.com/Zaltario/Live/";

        private readonly LiveData _Data;
        /// <summary>
        /// Logins (device id + token) handed out by pairing since the server started.
        /// </summary>
        private readonly HashSet<string> _Logins = new HashSet<string>();

        public LiveService(LiveData data)
        {
            _Data = data;
        }

        #region Pairing, access and points of sale

        /// <summary>
        /// The request is the device id followed by the access code from the pairing code.
        /// </summary>
        public string GetAuthenticationToken(string request, string deviceName)
        {
            var code = _Data.AccessCodes.FirstOrDefault(c => request != null && request.EndsWith(c, StringComparison.Ordinal));
            if (code == null)
                throw new FaultException("Unknown access code");

            var token = Guid.NewGuid().ToString("N");
            lock (_Logins)
                _Logins.Add(request.Substring(0, request.Length - code.Length) + token);
            return token;
        }

        public void CheckConnection()
        {
        }

        private void Authenticate(AuthenticationData authenticationData)
        {
            lock (_Logins)
                if (authenticationData == null || authenticationData.Login == null || !_Logins.Contains(authenticationData.Login))
                    throw new FaultException("Authentication failed: this device is not paired");
        }

        /// <summary>
        /// The points of sale a call covers: the one asked for, or all available ones. Asking for
        /// an unavailable one gets the AdapterUnavailableException fault.
        /// </summary>
        private HashSet<long> Access(AuthenticationData authenticationData, long? posId)
        {
            Authenticate(authenticationData);
            if (posId == null)
                return new HashSet<long>(_Data.PointsOfSale.Where(p => p.Available).Select(p => p.Id));

            var pos = _Data.PointsOfSale.FirstOrDefault(p => p.Id == posId.Value);
            if (pos == null)
                throw new FaultException("Unknown point of sale " + posId.Value);
            if (!pos.Available)
                throw new FaultException<AdapterUnavailableException>(new AdapterUnavailableException { PosId = pos.Id }, pos.ErrorDescription);
            return new HashSet<long> { pos.Id };
        }

        /// <summary>
        /// With all points of sale asked for, the unavailable ones are reported beside the data.
        /// </summary>
        private UnavaliableAdapter[] Unavailable(long? posId)
        {
            if (posId != null)
                return new UnavaliableAdapter[0];
            return _Data.PointsOfSale.Where(p => !p.Available).Select(p => new UnavaliableAdapter
            {
                PosId = p.Id, PosCode = p.PosCode, Address = p.Address, Description = p.Name, ErrorDescription = p.ErrorDescription
            }).ToArray();
        }

        public VersionInfoData GetVersionInfoData(AuthenticationData authenticationData, long? posId, int clientVersion)
        {
            Authenticate(authenticationData);
            return new VersionInfoData
            {
                LatestClientVersionCode = _Data.LatestClientVersionCode,
                LatestClientVersionName = _Data.LatestClientVersionName,
                UpdateRequired = _Data.UpdateRequired && clientVersion < _Data.LatestClientVersionCode
            };
        }

        public EstablishmentData GetEstablishmentData(AuthenticationData authenticationData)
        {
            Authenticate(authenticationData);
            return new EstablishmentData
            {
                EstablishmentName = _Data.EstablishmentName,
                PointsOfSale = _Data.PointsOfSale.Select(p => new PosInfo { Id = p.Id, Name = p.Name, ShortName = p.ShortName, Workday = p.Workday }).ToArray(),
                UnavailableAdapters = Unavailable(null)
            };
        }

        #endregion

        #region Sums

        /// <summary>
        /// An hour range is [from, to); the other ranges hold whole days from RangeFrom to RangeTo.
        /// </summary>
        private static bool InRange(DateTime time, TimeRange range)
        {
            if (range.RangeType == TimeRangeType.Hour)
                return range.RangeFrom <= time && time < range.RangeTo;
            return range.RangeFrom.Date <= time.Date && time.Date <= range.RangeTo.Date;
        }

        private decimal Amount(LiveData.Line line)
        {
            return line.Quantity * _Data.FindItem(line.ItemId).Price;
        }

        private decimal Amount(LiveData.TableEvent e)
        {
            var amount = e.Lines.Sum(Amount);
            var receipt = e as LiveData.Receipt;
            return receipt != null ? amount - receipt.Discount : amount;
        }

        private IEnumerable<T> Select<T>(IEnumerable<T> events, HashSet<long> pos, TimeRange range) where T : LiveData.TableEvent
        {
            return events.Where(e => pos.Contains(e.PosId) && (range == null || InRange(e.Time, range)));
        }

        /// <summary>
        /// Paid (non-void) receipts.
        /// </summary>
        private IEnumerable<LiveData.Receipt> Paid(HashSet<long> pos, TimeRange range)
        {
            return Select(_Data.Receipts, pos, range).Where(r => !r.Void);
        }

        /// <summary>
        /// Charged is what paid receipts brought in, uncharged what open orders still hold.
        /// </summary>
        private void PaymentTotals(HashSet<long> pos, TimeRange range, long? waiterId,
            out TotalByPaymentTypeItemData[] items, out decimal charged, out decimal uncharged, out decimal discount, out decimal cancelledBills, out decimal cancelledItems)
        {
            Func<LiveData.TableEvent, bool> ofWaiter = e => waiterId == null || e.WaiterId == waiterId.Value;
            var paid = Paid(pos, range).Where(e => ofWaiter(e)).ToList();
            items = paid.GroupBy(r => r.PaymentTypeId).OrderBy(g => g.Key).Select(g => new TotalByPaymentTypeItemData
            {
                PaymentMethod = _Data.PaymentTypes.First(p => p.Id == g.Key).Name,
                Amount = g.Sum(Amount)
            }).ToArray();
            charged = paid.Sum(Amount);
            uncharged = Select(_Data.Orders, pos, range).Where(e => ofWaiter(e)).Sum(Amount);
            discount = paid.Sum(r => r.Discount);
            cancelledBills = Select(_Data.Receipts, pos, range).Where(r => r.Void).Where(e => ofWaiter(e)).Sum(Amount);
            cancelledItems = Select(_Data.Cancellations, pos, range).Where(e => ofWaiter(e)).Sum(Amount);
        }

        public TotalByPaymentTypeData GetTotalByPaymentType(AuthenticationData authenticationData, long? posId, TimeRange range)
        {
            var pos = Access(authenticationData, posId);
            var result = new TotalByPaymentTypeData { UnavailableAdapters = Unavailable(posId) };
            TotalByPaymentTypeItemData[] items;
            decimal charged, uncharged, discount, cancelledBills, cancelledItems;
            PaymentTotals(pos, range, null, out items, out charged, out uncharged, out discount, out cancelledBills, out cancelledItems);
            result.Items = items;
            result.TotalCharged = charged;
            result.TotalUncharged = uncharged;
            result.Total = charged + uncharged;
            result.TotalDiscount = discount;
            result.TotalCancelledBills = cancelledBills;
            result.TotalCancelledItems = cancelledItems;
            return result;
        }

        public WaiterSummaryData GetWaiterSummary(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange range)
        {
            var pos = Access(authenticationData, posId);
            var result = new WaiterSummaryData { WaiterName = _Data.WaiterName(waiterId), UnavailableAdapters = Unavailable(posId) };
            TotalByPaymentTypeItemData[] items;
            decimal charged, uncharged, discount, cancelledBills, cancelledItems;
            PaymentTotals(pos, range, waiterId, out items, out charged, out uncharged, out discount, out cancelledBills, out cancelledItems);
            result.WaiterSummaryItems = items.Select(i => new PaymentMethodAmountData { PaymentMethod = i.PaymentMethod, Amount = i.Amount }).ToArray();
            result.TotalCharged = charged;
            result.TotalUncharged = uncharged;
            result.Total = charged + uncharged;
            result.TotalDiscount = discount;
            result.TotalCancelledBills = cancelledBills;
            result.TotalCancelledItems = cancelledItems;
            return result;
        }

        public TotalByWaitersData GetTotalByWaiters(AuthenticationData authenticationData, long? posId, TimeRange range)
        {
            var pos = Access(authenticationData, posId);
            var paid = Paid(pos, range).ToList();
            var open = Select(_Data.Orders, pos, range).ToList();
            var waiters = paid.Select(r => r.WaiterId).Concat(open.Select(o => o.WaiterId)).Distinct().OrderBy(x => x);
            return new TotalByWaitersData
            {
                WaiterTurnoverItems = waiters.Select(w =>
                {
                    var charged = paid.Where(r => r.WaiterId == w).Sum(Amount);
                    var uncharged = open.Where(o => o.WaiterId == w).Sum(Amount);
                    return new WaiterTurnoverData { WaiterId = w, WaiterName = _Data.WaiterName(w), Charged = charged, Uncharged = uncharged, Total = charged + uncharged };
                }).ToArray(),
                UnavailableAdapters = Unavailable(posId)
            };
        }

        #endregion

        #region Items and groups

        /// <summary>
        /// Every line sold (on a paid receipt) in the range.
        /// </summary>
        private IEnumerable<LiveData.Line> SoldLines(HashSet<long> pos, TimeRange range)
        {
            return Paid(pos, range).SelectMany(r => r.Lines);
        }

        private bool IsInGroup(long groupId, long ancestorId)
        {
            for (long? g = groupId; g != null; g = _Data.FindGroup(g.Value).ParentId)
                if (g.Value == ancestorId)
                    return true;
            return false;
        }

        private int Level(long groupId)
        {
            var level = 0;
            for (long? g = groupId; g != null; g = _Data.FindGroup(g.Value).ParentId)
                level++;
            return level;
        }

        /// <summary>
        /// One row per child group of the parent (top-level groups when there is none) that sold
        /// anything, summing its whole subtree; items filed directly under the parent get the row
        /// with GroupId -1.
        /// </summary>
        public ItemGroupsTurnoverData GetItemGroupsTurnover(AuthenticationData authenticationData, long? posId, long? parentGroupId, long? parentBackofficeGroupId, string parentGroupExternalKey, TimeRange range)
        {
            var pos = Access(authenticationData, posId);
            var lines = SoldLines(pos, range).ToList();
            var rows = new List<ItemGroupsTurnoverItemData>();
            foreach (var group in _Data.Groups.Where(g => g.ParentId == parentGroupId))
            {
                var sold = lines.Where(l => IsInGroup(_Data.FindItem(l.ItemId).GroupId, group.Id)).ToList();
                if (sold.Count == 0)
                    continue;
                rows.Add(new ItemGroupsTurnoverItemData
                {
                    GroupId = group.Id,
                    BackOfficeGroupId = group.BackOfficeId,
                    GroupExternalKey = group.ExternalKey,
                    GroupName = group.Name,
                    GroupHierarchyLevel = Level(group.Id),
                    HasChildGroups = _Data.Groups.Any(g => g.ParentId == group.Id),
                    Amount = sold.Sum(Amount)
                });
            }
            if (parentGroupId != null)
            {
                var own = lines.Where(l => _Data.FindItem(l.ItemId).GroupId == parentGroupId.Value).ToList();
                if (own.Count > 0)
                    rows.Add(new ItemGroupsTurnoverItemData
                    {
                        GroupId = -1, BackOfficeGroupId = -1, GroupName = _Data.FindGroup(parentGroupId.Value).Name,
                        GroupHierarchyLevel = Level(parentGroupId.Value) + 1, Amount = own.Sum(Amount)
                    });
            }
            return new ItemGroupsTurnoverData { Items = rows.ToArray(), UnavailableAdapters = Unavailable(posId) };
        }

        /// <summary>
        /// Sales per item, of one group's own items when a group is given (-1 or none: all items).
        /// </summary>
        public ItemsSalesData GetItemsSales(GetItemSalesRequest req)
        {
            var pos = Access(req.AuthenticationData, req.PosId);
            var lines = SoldLines(pos, req.Range);
            if (req.GroupId != null && req.GroupId.Value != -1)
                lines = lines.Where(l => _Data.FindItem(l.ItemId).GroupId == req.GroupId.Value);
            return new ItemsSalesData
            {
                Items = lines.GroupBy(l => l.ItemId).Select(g => new ItemSalesItemData
                {
                    ItemName = _Data.FindItem(g.Key).Name, Quantity = g.Sum(l => l.Quantity), Amount = g.Sum(Amount)
                }).ToArray(),
                UnavailableAdapters = Unavailable(req.PosId)
            };
        }

        /// <summary>
        /// Paid turnover over time: a day by hours, a week or month by days, a year by months;
        /// periods without sales are left out.
        /// </summary>
        public TimeRangeValuesData GetTotalSalesTimeData(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            var pos = Access(authenticationData, posId);
            Func<DateTime, TimeRange> period;
            switch (timeRange.RangeType)
            {
                case TimeRangeType.Hour:
                case TimeRangeType.Day:
                    period = t => { var h = t.Date.AddHours(t.Hour); return new TimeRange { RangeType = TimeRangeType.Hour, RangeFrom = h, RangeTo = h.AddHours(1) }; };
                    break;
                case TimeRangeType.Year:
                    period = t => { var m = new DateTime(t.Year, t.Month, 1); return new TimeRange { RangeType = TimeRangeType.Month, RangeFrom = m, RangeTo = m.AddMonths(1).AddDays(-1) }; };
                    break;
                default:
                    period = t => new TimeRange { RangeType = TimeRangeType.Day, RangeFrom = t.Date, RangeTo = t.Date };
                    break;
            }
            return new TimeRangeValuesData
            {
                Items = Paid(pos, timeRange).GroupBy(r => period(r.Time).RangeFrom).OrderBy(g => g.Key)
                    .Select(g => new TimeRangeValueItemData { TimeRange = period(g.Key), Value = g.Sum(Amount) }).ToArray(),
                UnavailableAdapters = Unavailable(posId)
            };
        }

        #endregion

        #region Receipts, statistics and tables

        /// <summary>
        /// The workday of the point of sale asked for, or the latest one of all.
        /// </summary>
        private DateTime CurrentWorkday(HashSet<long> pos)
        {
            return _Data.PointsOfSale.Where(p => pos.Contains(p.Id) && p.Workday != null).Select(p => p.Workday.Value).DefaultIfEmpty(DateTime.Today).Max();
        }

        public ReceiptListData GetCurrentWorkdayReceipts(AuthenticationData authenticationData, long? posId, long? waiterId, long? tableId)
        {
            var pos = Access(authenticationData, posId);
            var workday = CurrentWorkday(pos);
            return new ReceiptListData
            {
                Items = _Data.Receipts.Where(r => pos.Contains(r.PosId) && r.Time.Date == workday.Date
                        && (waiterId == null || r.WaiterId == waiterId.Value) && (tableId == null || r.TableId == tableId.Value))
                    .Select(r => new ReceiptListItemData
                    {
                        ReceiptId = r.Id, ReceiptNo = r.No, IssuedTime = r.Time,
                        WaiterId = r.WaiterId, WaiterName = _Data.WaiterName(r.WaiterId),
                        TableId = r.TableId, TableName = _Data.FindTable(r.TableId).Name,
                        PaymentTypeId = r.PaymentTypeId, PaymentTypeString = _Data.PaymentTypes.First(p => p.Id == r.PaymentTypeId).Name,
                        Void = r.Void, Amount = Amount(r)
                    }).ToArray(),
                UnavailableAdapters = Unavailable(posId)
            };
        }

        private TopNameAmountData Top<T>(IEnumerable<T> events, Func<T, string> name) where T : LiveData.TableEvent
        {
            return events.GroupBy(name).Select(g => new TopNameAmountData { Name = g.Key, Amount = g.Sum(e => Amount(e)) })
                .OrderByDescending(x => x.Amount).FirstOrDefault() ?? new TopNameAmountData { Name = "" };
        }

        public PeriodStatisticsData GetPeriodStatistics(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            var pos = Access(authenticationData, posId);
            var paid = Paid(pos, timeRange).ToList();
            var items = paid.SelectMany(r => r.Lines).GroupBy(l => l.ItemId)
                .Select(g => new { Name = _Data.FindItem(g.Key).Name, Amount = g.Sum(Amount), Quantity = g.Sum(l => l.Quantity) }).ToList();
            var byAmount = items.OrderByDescending(i => i.Amount).FirstOrDefault();
            var byQuantity = items.OrderByDescending(i => i.Quantity).FirstOrDefault();

            // Open time counts from a table's first order still open.
            var oldest = Select(_Data.Orders, pos, null).GroupBy(o => o.TableId).Select(g => new { Table = g.Key, Since = g.Min(o => o.Time) })
                .OrderBy(x => x.Since).FirstOrDefault();
            var openTime = new TopTableByOpenTimeData { Name = "" };
            if (oldest != null)
            {
                var open = DateTime.Now - oldest.Since;
                openTime = new TopTableByOpenTimeData { Name = _Data.FindTable(oldest.Table).Name, OpenTimeHours = (int)open.TotalHours, OpenTimeMinutes = open.Minutes };
            }

            return new PeriodStatisticsData
            {
                TopItemByAmount = byAmount == null ? new TopItemByAmountData { ItemName = "" } : new TopItemByAmountData { ItemName = byAmount.Name, Amount = byAmount.Amount },
                TopItemByQuantity = byQuantity == null ? new TopItemByQuantityData { ItemName = "" } : new TopItemByQuantityData { ItemName = byQuantity.Name, Quantity = byQuantity.Quantity },
                TopWaiterByTurnover = Top(paid, r => _Data.WaiterName(r.WaiterId)),
                TopTableByTurnover = Top(paid, r => _Data.FindTable(r.TableId).Name),
                TopTableByUncharged = Top(Select(_Data.Orders, pos, null), o => _Data.FindTable(o.TableId).Name),
                TopTableByCurrentOpenTime = openTime,
                GuestCount = new GuestCountData { GuestCount = paid.Sum(r => r.Guests) },
                UnavailableAdapters = Unavailable(posId)
            };
        }

        /// <summary>
        /// The tables with open orders and what they hold.
        /// </summary>
        public TableInfoData GetTableInfoData(AuthenticationData authenticationData, long? posId)
        {
            var pos = Access(authenticationData, posId);
            return new TableInfoData
            {
                Items = Select(_Data.Orders, pos, null).GroupBy(o => o.TableId)
                    .Select(g => new TableInfoItemData { TableId = g.Key, TableName = _Data.FindTable(g.Key).Name, Amount = g.Sum(Amount) }).ToArray(),
                UnavailableAdapters = Unavailable(posId)
            };
        }

        public TableOrderData GetTableOrderData(AuthenticationData authenticationData, long? posId, long? tableId)
        {
            var pos = Access(authenticationData, posId);
            var orders = Select(_Data.Orders, pos, null).Where(o => o.TableId == tableId).ToList();
            return new TableOrderData
            {
                TableName = tableId == null ? null : _Data.FindTable(tableId.Value).Name,
                Orders = orders.Select(o => new TableOrderOrderData
                {
                    Group = o.Group, OrderingTime = o.Time, WaiterName = _Data.WaiterName(o.WaiterId), Items = OrderItems(o)
                }).ToArray(),
                Total = orders.Sum(Amount),
                UnavailableAdapters = Unavailable(posId)
            };
        }

        private TableOrderItemData[] OrderItems(LiveData.TableEvent e)
        {
            return e.Lines.Select(l => new TableOrderItemData { ItemName = _Data.FindItem(l.ItemId).Name, Quantity = l.Quantity, Amount = Amount(l) }).ToArray();
        }

        private ItemSalesItemData[] SalesItems(LiveData.TableEvent e)
        {
            return e.Lines.Select(l => new ItemSalesItemData { ItemName = _Data.FindItem(l.ItemId).Name, Quantity = l.Quantity, Amount = Amount(l) }).ToArray();
        }

        #endregion

        #region Event log

        /// <summary>
        /// The events of the workday between fromTime and toTime (each bound optional), newest
        /// first, at most maxReturnedItems of them: orders issued, receipts and invoices paid,
        /// void ones as cancelled, and the items and orders cancelled.
        /// </summary>
        public EventLogData GetEventLogData(AuthenticationData authenticationData, long? posId, DateTime? toTime, DateTime? fromTime, DateTime workday, int? maxReturnedItems)
        {
            var pos = Access(authenticationData, posId);
            var events = Select(_Data.Orders, pos, null).Cast<LiveData.TableEvent>()
                .Concat(Select(_Data.Receipts, pos, null)).Concat(Select(_Data.Cancellations, pos, null))
                .Where(e => e.Time.Date == workday.Date && (toTime == null || e.Time <= toTime.Value) && (fromTime == null || e.Time >= fromTime.Value))
                .OrderByDescending(e => e.Time);
            var records = events.Take(maxReturnedItems ?? int.MaxValue).Select(Record).ToArray();
            return new EventLogData { EventLogRecords = records, UnavailableAdapters = Unavailable(posId) };
        }

        private EventLogRecord Record(LiveData.TableEvent e)
        {
            EventLogRecord record;
            var receipt = e as LiveData.Receipt;
            var cancellation = e as LiveData.Cancellation;
            var kind = receipt != null ? (receipt.Void ? "Cancel" : "") + receipt.Kind : cancellation != null ? cancellation.Kind : "IssueOrder";
            switch (kind)
            {
                case "IssueOrder": record = new IssueOrderEventLogRecord { Items = OrderItems(e) }; break;
                case "Receipt":
                    record = new ReceiptEventLogRecord
                    {
                        Items = SalesItems(e), NumberOfGuests = receipt.Guests,
                        PaymentMethod = _Data.PaymentTypes.First(p => p.Id == receipt.PaymentTypeId).Name
                    };
                    break;
                case "Invoice": record = new InvoiceEventLogRecord { Items = SalesItems(e) }; break;
                case "CashInvoice": record = new CashInvoiceEventLogRecord { Items = SalesItems(e) }; break;
                case "CancelReceipt": record = new CancelReceiptEventLogRecord { Items = SalesItems(e), NumberOfGuests = receipt.Guests }; break;
                case "CancelInvoice": record = new CancelInvoiceEventLogRecord { Items = SalesItems(e) }; break;
                case "CancelCashInvoice": record = new CancelCashInvoiceEventLogRecord { Items = SalesItems(e) }; break;
                case "CancelItem": record = new CancelItemEventLogRecord { Item = SalesItems(e).First() }; break;
                case "CancelOrder": record = new CancelOrderEventLogRecord { Items = SalesItems(e) }; break;
                default: record = new EventLogRecord(); break;
            }
            record.EventTime = e.Time;
            record.Description = kind;
            record.OrderingTime = e.Time;
            record.WaiterName = _Data.WaiterName(e.WaiterId);
            record.TableName = _Data.FindTable(e.TableId).Name;
            record.Amount = Amount(e);
            return record;
        }

        #endregion
    }
}
