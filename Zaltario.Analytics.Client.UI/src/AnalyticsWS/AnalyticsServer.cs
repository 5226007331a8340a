/*
 * Puts the analytics web service behind synchronous methods. Each public method passes one lambda
 * to Call, which runs it against a channel built lazily and turns transport errors into
 * WebException. The channel is built on first use from Url and Timeout and then kept. Both must
 * therefore be set before the first call, and later changes to them do not reach the existing
 * channel.
 */
namespace Zaltario.Analytics.Client.UI.AnalyticsWS
{
    using System;
    using System.Net;
    using System.ServiceModel;

    /// <summary>
    /// Synchronous client of the AnalyticsWS service at Url, with Timeout in milliseconds. A failure
    /// to reach the service comes out as WebException, a fault sent by the service as
    /// FaultException.
    /// </summary>
    public class AnalyticsServer
    {
        /// <summary>
        /// Created once by Channel and reused by every later call.
        /// </summary>
        private IAnalyticsServer _Channel;

        public string Url { get; set; }
        public int Timeout { get; set; }

        private IAnalyticsServer Channel
        {
            get
            {
                // The lock makes concurrent first calls build only one channel.
                lock (this)
                {
                    if (_Channel == null)
                    {
                        // Lifting MaxReceivedMessageSize above the binding's default limit lets
                        // large responses through, such as UpdateData's byte array.
                        var binding = new BasicHttpBinding() { MaxReceivedMessageSize = int.MaxValue };
                        // Timeout is read once, here, as milliseconds: 30000 gives send and
                        // receive timeouts of 30 seconds.
                        binding.SendTimeout = binding.ReceiveTimeout = TimeSpan.FromMilliseconds(Timeout);
                        _Channel = new ChannelFactory<IAnalyticsServer>(binding, new EndpointAddress(Url)).CreateChannel();
                    }
                    return _Channel;
                }
            }
        }

        /// <summary>
        /// Runs one service operation and keeps two kinds of error apart. Faults sent by the
        /// service pass through unchanged, while transport failures and timeouts become
        /// WebException with the original as inner exception. Other exceptions propagate as they
        /// are.
        /// </summary>
        private T Call<T>(Func<IAnalyticsServer, T> operation)
        {
            try
            {
                return operation(Channel);
            }
            catch (FaultException)
            {
                // FaultException derives from CommunicationException, so it must be caught first.
                // Otherwise service faults would also become WebException.
                throw;
            }
            catch (CommunicationException ex)
            {
                throw new WebException(ex.Message, ex);
            }
            catch (TimeoutException ex)
            {
                // TimeoutException is not a CommunicationException, so it needs its own catch to
                // become WebException as well.
                throw new WebException(ex.Message, ex);
            }
        }

        public AuthenticationInfo GetAuthenticationToken(string login, string deviceName)
        {
            // Only this call takes no AuthenticationData; the login goes as a plain string
            // together with the device name.
            return Call(s => s.GetAuthenticationToken(login, deviceName));
        }

        public EstablishmentData GetEstablishmentData(AuthenticationData authenticationData)
        {
            return Call(s => s.GetEstablishmentData(authenticationData));
        }

        public TotalByWaitersData GetTotalByWaiters(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            return Call(s => s.GetTotalByWaiters(authenticationData, posId, timeRange));
        }

        public WaiterSummaryData GetWaiterSummary(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange timeRange)
        {
            return Call(s => s.GetWaiterSummary(authenticationData, posId, waiterId, timeRange));
        }

        public TotalByPaymentTypeData GetTotalByPaymentType(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            return Call(s => s.GetTotalByPaymentType(authenticationData, posId, timeRange));
        }

        public ItemGroupsTurnoverData GetItemGroupsTurnover(AuthenticationData authenticationData, long? posId, long? parentGroupId, TimeRange timeRange)
        {
            return Call(s => s.GetItemGroupsTurnover(authenticationData, posId, parentGroupId, timeRange));
        }

        public ItemsSalesData GetItemsSales(AuthenticationData authenticationData, long? posId, TimeRange timeRange, long? parentGroupId)
        {
            // Here timeRange comes before parentGroupId, unlike GetItemGroupsTurnover, and the
            // arguments reach the channel in that same order.
            return Call(s => s.GetItemsSales(authenticationData, posId, timeRange, parentGroupId));
        }

        public TimeRangeValuesData GetTotalSalesTimeData(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            return Call(s => s.GetTotalSalesTimeData(authenticationData, posId, timeRange));
        }

        public TimeRangeValuesData GetWaiterSalesTimeData(AuthenticationData authenticationData, long? posId, long waiterId, TimeRange timeRange)
        {
            return Call(s => s.GetWaiterSalesTimeData(authenticationData, posId, waiterId, timeRange));
        }

        public TimeRangeValuesData GetItemSalesTimeData(AuthenticationData authenticationData, long? posId, long itemId, TimeRange timeRange)
        {
            return Call(s => s.GetItemSalesTimeData(authenticationData, posId, itemId, timeRange));
        }

        public TimeRangeValuesData GetItemGroupSalesTimeData(AuthenticationData authenticationData, long? posId, long itemGroupId, TimeRange timeRange)
        {
            return Call(s => s.GetItemGroupSalesTimeData(authenticationData, posId, itemGroupId, timeRange));
        }

        public PeriodStatisticsData GetPeriodStatistics(AuthenticationData authenticationData, long? posId, TimeRange timeRange)
        {
            return Call(s => s.GetPeriodStatistics(authenticationData, posId, timeRange));
        }

        public VersionInfoData GetVersionInfoData(AuthenticationData authenticationData, long? posId, int clientVersion)
        {
            return Call(s => s.GetVersionInfoData(authenticationData, posId, clientVersion));
        }

        public UpdateData GetUpdateData(AuthenticationData authenticationData, long? posId)
        {
            // The response holds the whole payload in memory, within the message size limit set in
            // Channel.
            return Call(s => s.GetUpdateData(authenticationData, posId));
        }
    }
}
