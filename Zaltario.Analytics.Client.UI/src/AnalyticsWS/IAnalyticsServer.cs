/*
 * The client side of the analytics web service, one SOAP operation per report.
 * GetAuthenticationToken is the only operation without AuthenticationData, which PmApplication
 * builds from the device id and the stored token. Every other operation takes that
 * AuthenticationData first. Most then take a nullable point-of-sale id and a TimeRange.
 */
namespace Zaltario.Analytics.Client.UI.AnalyticsWS
{
    using System.ServiceModel;

    /// <summary>
    /// The AnalyticsWS operations, SOAP 1.1 with XmlSerializer bodies, as ServerProxy calls them.
    /// </summary>
    [ServiceContract(Namespace = "http://www.teltemex.com/Zaltario/Analytics/")]
    [XmlSerializerFormat]
    public interface IAnalyticsServer
    {
        /// <summary>
        /// The result carries the AuthenticationToken and EstablishmentName that PmPairing stores
        /// as a new account.
        /// </summary>
        [OperationContract]
        AuthenticationInfo GetAuthenticationToken(string login, string deviceName);

        /// <summary>
        /// This takes no point of sale, because its result is where the points of sale, and their
        /// workdays, come from.
        /// </summary>
        [OperationContract]
        EstablishmentData GetEstablishmentData(AuthenticationData authenticationData);

        [OperationContract]
        TotalByWaitersData GetTotalByWaiters(AuthenticationData authenticationData, long? posId, TimeRange timeRange);

        [OperationContract]
        WaiterSummaryData GetWaiterSummary(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange timeRange);

        [OperationContract]
        TotalByPaymentTypeData GetTotalByPaymentType(AuthenticationData authenticationData, long? posId, TimeRange timeRange);

        [OperationContract]
        ItemGroupsTurnoverData GetItemGroupsTurnover(AuthenticationData authenticationData, long? posId, long? parentGroupId, TimeRange timeRange);

        /// <summary>
        /// Here timeRange comes before parentGroupId, the reverse of GetItemGroupsTurnover, so
        /// arguments must follow this order.
        /// </summary>
        [OperationContract]
        ItemsSalesData GetItemsSales(AuthenticationData authenticationData, long? posId, TimeRange timeRange, long? parentGroupId);

        /// <summary>
        /// These four operations share one result type and differ only in the waiter, item or item
        /// group id they filter by.
        /// </summary>
        [OperationContract]
        TimeRangeValuesData GetTotalSalesTimeData(AuthenticationData authenticationData, long? posId, TimeRange timeRange);

        [OperationContract]
        TimeRangeValuesData GetWaiterSalesTimeData(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange timeRange);

        [OperationContract]
        TimeRangeValuesData GetItemSalesTimeData(AuthenticationData authenticationData, long? posId, long itemId, TimeRange timeRange);

        [OperationContract]
        TimeRangeValuesData GetItemGroupSalesTimeData(AuthenticationData authenticationData, long? posId, long itemGroupId, TimeRange timeRange);

        [OperationContract]
        PeriodStatisticsData GetPeriodStatistics(AuthenticationData authenticationData, long? posId, TimeRange timeRange);

        /// <summary>
        /// This takes the client version as an int, the same type as
        /// PmApplication.ClientVersionCode.
        /// </summary>
        [OperationContract]
        VersionInfoData GetVersionInfoData(AuthenticationData authenticationData, long? posId, int clientVersion);

        [OperationContract]
        UpdateData GetUpdateData(AuthenticationData authenticationData, long? posId);
    }
}
