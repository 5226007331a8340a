/*
 * Data types exchanged with the analytics web service. Requests carry AuthenticationData,
 * TimeRange and plain ids, and each report call answers with one of the Data types, most of which
 * wrap an array of records. All of them are plain property holders with no logic. When
 * XmlSerializer writes them, each public read-write property becomes an element of the same name
 * in the shared XML namespace, so renaming a property changes the wire format.
 */
namespace Zaltario.Analytics.Client.UI.AnalyticsWS
{
    using System;
    using System.Xml.Serialization;

    // The data types of the AnalyticsWS web service, with the fields the client reads; all share
    // TimeRangeType's XML namespace.

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class TimeRange
    {
        public TimeRangeType RangeType { get; set; }
        /// <summary>
        /// RangeFrom and RangeTo are plain DateTime values with no time zone handling here. Their
        /// Kind is whatever the caller or the deserializer sets.
        /// </summary>
        public DateTime RangeFrom { get; set; }
        public DateTime RangeTo { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class AuthenticationData
    {
        /// <summary>
        /// Passed as the first argument of every AnalyticsServer call except
        /// GetAuthenticationToken, which takes the login as a plain string.
        /// </summary>
        public string Login { get; set; }
        public int ClientVersion { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class AuthenticationInfo
    {
        /// <summary>
        /// Returned by AnalyticsServer.GetAuthenticationToken.
        /// </summary>
        public string AuthenticationToken { get; set; }
        public string EstablishmentName { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class PosInfo
    {
        /// <summary>
        /// Id has the same type as the nullable long posId argument that the AnalyticsServer report
        /// calls take.
        /// </summary>
        public long Id { get; set; }
        public string Name { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// Nullable, so a point of sale can arrive without a workday; readers must check HasValue
        /// before using it.
        /// </summary>
        public DateTime? Workday { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class EstablishmentData
    {
        /// <summary>
        /// The deserializer leaves an array like this null, not empty, when its element is absent
        /// from the response, so readers should check for null before iterating.
        /// </summary>
        public PosInfo[] PointsOfSale { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class WaiterTurnoverData
    {
        /// <summary>
        /// WaiterId has the type of the waiterId argument of GetWaiterSummary and
        /// GetWaiterSalesTimeData.
        /// </summary>
        public long WaiterId { get; set; }
        public string WaiterName { get; set; }
        public decimal Charged { get; set; }
        public decimal Uncharged { get; set; }
        /// <summary>
        /// The amounts are kept as sent; nothing here checks that Total equals Charged plus
        /// Uncharged. Decimal keeps money exact: 0.10 plus 0.20 is exactly 0.30, which double would
        /// not give.
        /// </summary>
        public decimal Total { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class TotalByWaitersData
    {
        public WaiterTurnoverData[] WaiterTurnoverItems { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class WaiterSummaryItemData
    {
        /// <summary>
        /// Payment methods are free strings, not an enum, so any name the service sends is kept as
        /// it is.
        /// </summary>
        public string PaymentMethod { get; set; }
        public decimal Amount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class WaiterSummaryData
    {
        public string WaiterName { get; set; }
        public decimal Total { get; set; }
        public decimal TotalCharged { get; set; }
        public decimal TotalUncharged { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalCancelledBills { get; set; }
        public decimal TotalCancelledItems { get; set; }
        public WaiterSummaryItemData[] WaiterSummaryItems { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class TotalByPaymentTypeItemData
    {
        public string PaymentMethod { get; set; }
        public decimal Amount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class TotalByPaymentTypeData
    {
        /// <summary>
        /// The per-method lines sit in Items, beside the same six totals that WaiterSummaryData
        /// carries.
        /// </summary>
        public TotalByPaymentTypeItemData[] Items { get; set; }
        public decimal Total { get; set; }
        public decimal TotalCharged { get; set; }
        public decimal TotalUncharged { get; set; }
        public decimal TotalDiscount { get; set; }
        public decimal TotalCancelledBills { get; set; }
        public decimal TotalCancelledItems { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class ItemGroupsTurnoverItemData
    {
        /// <summary>
        /// GroupId has the type of the parentGroupId argument of GetItemGroupsTurnover and
        /// GetItemsSales, and of itemGroupId in GetItemGroupSalesTimeData.
        /// </summary>
        public long GroupId { get; set; }
        public string GroupName { get; set; }
        public bool HasChildGroups { get; set; }
        public decimal Amount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class ItemGroupsTurnoverData
    {
        public ItemGroupsTurnoverItemData[] Items { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class ItemSalesItemData
    {
        public string ItemName { get; set; }
        /// <summary>
        /// Quantity is decimal, so fractional quantities such as 0.5 are kept.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal Amount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class ItemsSalesData
    {
        public ItemSalesItemData[] Items { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class TimeRangeValueItemData
    {
        /// <summary>
        /// Each item pairs one time slice with one value. The four SalesTimeData calls of
        /// AnalyticsServer return lists of these.
        /// </summary>
        public TimeRange TimeRange { get; set; }
        public decimal Value { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class TimeRangeValuesData
    {
        public TimeRangeValueItemData[] Items { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class ItemAmountStatRecord
    {
        public string ItemName { get; set; }
        public decimal Amount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class ItemQuantityStatRecord
    {
        public string ItemName { get; set; }
        public decimal Quantity { get; set; }
        public string Um { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class NameAmountStatRecord
    {
        public string Name { get; set; }
        public decimal Amount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class OpenTimeStatRecord
    {
        public string Name { get; set; }
        public int OpenTimeHours { get; set; }
        /// <summary>
        /// Open time comes split into whole hours and minutes. Hours 2 and minutes 15 give 2 * 60 +
        /// 15 = 135 minutes; nothing here keeps the minutes below 60.
        /// </summary>
        public int OpenTimeMinutes { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class GuestCountStatRecord
    {
        public int GuestCount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class PeriodStatisticsData
    {
        /// <summary>
        /// Each top entry is a single record, not an array, and any of them is null when its
        /// element is absent.
        /// </summary>
        public ItemAmountStatRecord TopItemByAmount { get; set; }
        public ItemQuantityStatRecord TopItemByQuantity { get; set; }
        public NameAmountStatRecord TopWaiterByTurnover { get; set; }
        public NameAmountStatRecord TopTableByTurnover { get; set; }
        public NameAmountStatRecord TopTableByUncharged { get; set; }
        public OpenTimeStatRecord TopTableByCurrentOpenTime { get; set; }
        public GuestCountStatRecord GuestCount { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class VersionInfoData
    {
        public int LatestClientVersionCode { get; set; }
        public string LatestClientVersionName { get; set; }
        /// <summary>
        /// UpdateRequired comes from the service; nothing here compares LatestClientVersionCode
        /// with the client's own version.
        /// </summary>
        public bool UpdateRequired { get; set; }
    }

    [XmlType(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    public class UpdateData
    {
        /// <summary>
        /// The whole update payload comes in one array, so it must fit in memory. The client
        /// binding accepts messages up to int.MaxValue bytes to allow for it.
        /// </summary>
        public byte[] Data { get; set; }
    }
}
