// The data contracts of the ZaltarioLiveWS service, written from the members the client code reads and
// writes; they share the service contract's namespace. The LiveServer stand-in (stubs/LiveServer) compiles
// this file too, so both ends serialize the same shapes.
namespace Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS {
    /// <summary>
    /// AuthenticationData travels inside request contracts such as GetItemSalesRequest. The
    /// serializer takes the contract name from the class name and the namespace from the attribute,
    /// so renaming the class or editing the namespace string changes the XML the other end expects.
    /// With no Order set, members go out alphabetically, so ClientVersion is written before Login.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class AuthenticationData {
        /// <summary>
        /// A null Login is still written, as an element marked nil, because EmitDefaultValue is
        /// left at its default of true.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Login { get; set; }
        /// <summary>
        /// If the element is absent when reading, ClientVersion stays 0, because the member is not
        /// marked IsRequired.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int ClientVersion { get; set; }
    }
    
    /// <summary>
    /// On the wire the order is RangeFrom, RangeTo, RangeType, which is alphabetical rather than
    /// declaration order. Nothing here checks that RangeFrom is not later than RangeTo; a reversed
    /// pair is serialized exactly as given.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TimeRange {
        /// <summary>
        /// TimeRangeType is not declared in this namespace block, so its own contract decides how
        /// this value is written. Changing that type changes every TimeRange on the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TimeRangeType RangeType { get; set; }
        /// <summary>
        /// DataContractSerializer writes a DateTime with its Kind: Utc values get a trailing Z,
        /// Local values get an offset, and Unspecified values get neither. The receiver therefore
        /// reads a value that depends on how the sender created it; 10:00 Local at +02:00 and 08:00
        /// Utc describe the same instant but produce different text.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RangeFrom { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime RangeTo { get; set; }
    }
    
    /// <summary>
    /// The misspelled class name is the contract name, so correcting it would change the element
    /// type name and break matching with the other end. The same type fills the UnavailableAdapters
    /// array of EstablishmentData and of most response classes below.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class UnavaliableAdapter {
        /// <summary>
        /// PosId is a long, as are PosInfo.Id and AdapterUnavailableException.PosId. Nothing in
        /// these classes links those values to each other.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PosId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PosCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Address { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        /// <summary>
        /// ErrorDescription is free text copied as sent; a null string is written as nil.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ErrorDescription { get; set; }
    }
    
    /// <summary>
    /// AdapterUnavailableException is a plain data contract. It does not derive from
    /// System.Exception and carries only PosId, so it can be serialized like any other contract
    /// here.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class AdapterUnavailableException {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PosId { get; set; }
    }
    
    /// <summary>
    /// The wire order is Id, Name, ShortName, Workday.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class PosInfo {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long Id { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ShortName { get; set; }
        /// <summary>
        /// Because this is a Nullable DateTime, a null Workday is written as nil and read back with
        /// HasValue false. Code that reads .Value without checking HasValue throws for such
        /// records.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<System.DateTime> Workday { get; set; }
    }
    
    /// <summary>
    /// EstablishmentData pairs the points of sale with the adapters reported as unavailable, in two
    /// separate arrays.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class EstablishmentData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string EstablishmentName { get; set; }
        /// <summary>
        /// A null array is written as nil and an empty array as an empty element, so a reader can
        /// receive either and should handle both. Elements keep their array order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PosInfo[] PointsOfSale { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// UpdateRequired is a separate member. It is not computed here from LatestClientVersionCode or
    /// from AuthenticationData.ClientVersion, so readers get exactly the flag the sender set.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class VersionInfoData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int LatestClientVersionCode { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string LatestClientVersionName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool UpdateRequired { get; set; }
    }
    
    /// <summary>
    /// A byte array is written as base64 text, so every 3 bytes become 4 characters. For example, a
    /// 3,000,000 byte payload becomes 4,000,000 characters in the message, and the transport's
    /// message size limits have to allow for that growth.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class UpdateData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte[] Data { get; set; }
    }
    
    /// <summary>
    /// Total is an independent member. Nothing here derives it from Charged and Uncharged, so a
    /// reader showing Total sees the sender's figure even when it differs from the sum of the other
    /// two.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class WaiterTurnoverData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WaiterId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaiterName { get; set; }
        /// <summary>
        /// A decimal is written as xs:decimal text, so base-ten amounts such as 0.10 cross the wire
        /// without binary rounding.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Charged { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Uncharged { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Total { get; set; }
    }
    
    /// <summary>
    /// WaiterTurnoverItems holds one entry per row sent; this class does not enforce unique
    /// WaiterId values.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TotalByWaitersData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public WaiterTurnoverData[] WaiterTurnoverItems { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// PaymentMethodAmountData has the same two members as TotalByPaymentTypeItemData, but the
    /// contract names differ. One cannot be sent where the other is declared.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class PaymentMethodAmountData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentMethod { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    /// <summary>
    /// With no Order set, the members are written alphabetically: Total, TotalCancelledBills,
    /// TotalCancelledItems, TotalCharged, TotalDiscount, TotalUncharged, UnavailableAdapters,
    /// WaiterName, WaiterSummaryItems. DataContractSerializer expects this sequence when reading.
    /// An element that arrives out of sequence is not matched to its member, which then keeps its
    /// default value.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class WaiterSummaryData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaiterName { get; set; }
        /// <summary>
        /// Each payment method row carries its own amount. Total and the other totals below are
        /// separate members, not sums computed from these rows.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public PaymentMethodAmountData[] WaiterSummaryItems { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Total { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalCharged { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalUncharged { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalDiscount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalCancelledBills { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalCancelledItems { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TotalByPaymentTypeItemData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentMethod { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    /// <summary>
    /// TotalByPaymentTypeData has the same total members as WaiterSummaryData, with Items in place
    /// of WaiterName and WaiterSummaryItems, so its wire order differs only in those names.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TotalByPaymentTypeData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TotalByPaymentTypeItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Total { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalCharged { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalUncharged { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalDiscount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalCancelledBills { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal TotalCancelledItems { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// GroupHierarchyLevel and HasChildGroups are sent as flat values on each row. Nothing here
    /// builds a tree, so any nesting a reader shows comes from interpreting these two members
    /// together with the row order.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ItemGroupsTurnoverItemData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long GroupId { get; set; }
        /// <summary>
        /// BackOfficeGroupId can be null and is then written as nil, while GroupId is a plain long
        /// and falls back to 0 when its element is missing.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> BackOfficeGroupId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupExternalKey { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GroupHierarchyLevel { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasChildGroups { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ItemGroupsTurnoverData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemGroupsTurnoverItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// GetItemSalesRequest has GroupId, BackOfficeGroupId and GroupName members whose names match
    /// ItemGroupsTurnoverItemData, so values from one of those rows can fill a request. The long
    /// GroupId converts implicitly into the nullable GroupId here. The wire order is
    /// AuthenticationData, BackOfficeGroupId, GroupId, GroupName, PosId, Range.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class GetItemSalesRequest {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthenticationData AuthenticationData { get; set; }
        /// <summary>
        /// A null PosId is written as nil. Unlike a missing element, a nil element is explicit on
        /// the wire.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> PosId { get; set; }
        /// <summary>
        /// Range is a nested TimeRange contract, so its members are written inside this element in
        /// their own alphabetical order.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TimeRange Range { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> GroupId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.Nullable<long> BackOfficeGroupId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string GroupName { get; set; }
    }
    
    /// <summary>
    /// ItemSalesItemData is also the item type of most event log records below, so changing it
    /// changes those records too.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ItemSalesItemData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Quantity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ItemsSalesData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// Each item carries its own TimeRange next to its Value. A reader gets the bounds from that
    /// nested range, not from the position of the item in the array.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TimeRangeValueItemData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TimeRange TimeRange { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Value { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TimeRangeValuesData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TimeRangeValueItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// The wire order is Amount, IssuedTime, PaymentTypeId, PaymentTypeString, ReceiptId,
    /// ReceiptNo, TableId, TableName, Void, WaiterId, WaiterName.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ReceiptListItemData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long ReceiptId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ReceiptNo { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime IssuedTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long WaiterId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaiterName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TableId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long PaymentTypeId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentTypeString { get; set; }
        /// <summary>
        /// Void is a plain bool, so a missing element reads as false, the same value an explicit
        /// false gives.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public bool Void { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ReceiptListData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReceiptListItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// TopItemByAmountData and TopItemByQuantityData differ only in the second member, so each is a
    /// distinct contract even though both have ItemName.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TopItemByAmountData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TopItemByQuantityData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Quantity { get; set; }
    }
    
    /// <summary>
    /// TopNameAmountData is reused by three members of PeriodStatisticsData, so changing it changes
    /// all three.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TopNameAmountData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    /// <summary>
    /// Hours and minutes are two separate ints. No range is enforced on OpenTimeMinutes here, and
    /// nothing combines the two into a TimeSpan.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TopTableByOpenTimeData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Name { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OpenTimeHours { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int OpenTimeMinutes { get; set; }
    }
    
    /// <summary>
    /// GuestCountData wraps a single int in a reference type, so PeriodStatisticsData.GuestCount
    /// can be nil as a whole, unlike a bare int.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class GuestCountData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int GuestCount { get; set; }
    }
    
    /// <summary>
    /// Every Top member and GuestCount is a reference type, so each can arrive as nil
    /// independently. Check for null before reading Name, Amount or Quantity on any of them.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class PeriodStatisticsData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TopItemByAmountData TopItemByAmount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TopItemByQuantityData TopItemByQuantity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TopNameAmountData TopWaiterByTurnover { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TopNameAmountData TopTableByTurnover { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TopNameAmountData TopTableByUncharged { get; set; }
        /// <summary>
        /// TopTableByCurrentOpenTime uses TopTableByOpenTimeData rather than TopNameAmountData, so
        /// it carries Name, OpenTimeHours and OpenTimeMinutes and no Amount.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TopTableByOpenTimeData TopTableByCurrentOpenTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public GuestCountData GuestCount { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TableInfoItemData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public long TableId { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    /// <summary>
    /// TableInfoData follows the Items plus UnavailableAdapters shape used by most responses in
    /// this namespace.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TableInfoData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TableInfoItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TableOrderItemData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string ItemName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Quantity { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    /// <summary>
    /// TableOrderOrderData carries its own WaiterName and OrderingTime, so one table's orders can
    /// differ in both. The wire order is Group, Items, OrderingTime, WaiterName.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TableOrderOrderData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int Group { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OrderingTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaiterName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TableOrderItemData[] Items { get; set; }
    }
    
    /// <summary>
    /// Total is sent as a member. It is not computed here from the Amount of each order item.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class TableOrderData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TableOrderOrderData[] Orders { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Total { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// The KnownType list lets any of the nine subclasses appear wherever EventLogRecord is
    /// declared, as in EventLogData.EventLogRecords. The serializer marks each such element with
    /// xsi:type naming the subclass. Serializing a subclass missing from this list throws a
    /// SerializationException, so any new record class must be added here. Base members are written
    /// first, in alphabetical order: Amount, Description, EventTime, OrderingTime, TableName,
    /// WaiterName. Subclass members follow.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(IssueOrderEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(ReceiptEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(InvoiceEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CashInvoiceEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelItemEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelOrderEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelReceiptEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelInvoiceEventLogRecord))]
    [System.Runtime.Serialization.KnownTypeAttribute(typeof(CancelCashInvoiceEventLogRecord))]
    public class EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime EventTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string WaiterName { get; set; }
        /// <summary>
        /// OrderingTime is a separate DateTime from EventTime, and each is written with its own
        /// Kind.
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        public System.DateTime OrderingTime { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string TableName { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public decimal Amount { get; set; }
    }
    
    /// <summary>
    /// Issue order records use TableOrderItemData for Items, while the other records with item
    /// arrays use ItemSalesItemData. The members match in name and type but the contract names
    /// differ, so the two item types are not interchangeable.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class IssueOrderEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public TableOrderItemData[] Items { get; set; }
    }
    
    /// <summary>
    /// After the base members, this subclass writes Items, NumberOfGuests and PaymentMethod, in
    /// that order.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ReceiptEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string PaymentMethod { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfGuests { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class InvoiceEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CashInvoiceEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
    }
    
    /// <summary>
    /// A cancelled item record carries one ItemSalesItemData in Item rather than an array. A reader
    /// that handles the array-based records generically needs a separate branch for this type.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelItemEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData Item { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelOrderEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
    }
    
    /// <summary>
    /// CancelReceiptEventLogRecord has NumberOfGuests like ReceiptEventLogRecord, but it has no
    /// PaymentMethod member.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelReceiptEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public int NumberOfGuests { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelInvoiceEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelCashInvoiceEventLogRecord : EventLogRecord {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ItemSalesItemData[] Items { get; set; }
    }
    
    /// <summary>
    /// EventLogRecords can mix every subclass in one array. A reader must test the runtime type of
    /// each element, for example with is or a switch on type, to reach members beyond the base
    /// ones.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class EventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public EventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    /// <summary>
    /// Here and in the eight classes that follow, the array element type is a single subclass. A
    /// record of another subclass cannot be placed in these arrays, and elements of the declared
    /// type need no xsi:type marker.
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class IssueOrderEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public IssueOrderEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class ReceiptEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public ReceiptEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class InvoiceEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public InvoiceEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CashInvoiceEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CashInvoiceEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelItemEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancelItemEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelOrderEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancelOrderEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelReceiptEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancelReceiptEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelInvoiceEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancelInvoiceEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.teltemex.com/Zaltario/Live/")]
    public class CancelCashInvoiceEventLogData {
        [System.Runtime.Serialization.DataMemberAttribute()]
        public CancelCashInvoiceEventLogRecord[] EventLogRecords { get; set; }
        [System.Runtime.Serialization.DataMemberAttribute()]
        public UnavaliableAdapter[] UnavailableAdapters { get; set; }
    }
    
}
