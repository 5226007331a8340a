/*
 * Wraps the generated WCF client for the live server and runs the data requests through one
 * retrying call path. Initialize creates the single instance, and Default returns it.
 * SetServerAddress stores the URL and drops the client, and the Client property lazily builds a
 * new one from that URL and a BasicHttpBinding. Each Get method logs, reads authentication data
 * from PmApplication and passes ServerCall a lambda that runs a Begin/End pair as a Task.
 * CreateAsyncServerCall probes the connection, runs the lambda, reports through the callback and
 * the Connected and Disconnected events, and asks the Disconnected handler whether to retry.
 */
using System;
using System.Threading.Tasks;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;
using System.ServiceModel.Channels;
using System.ServiceModel;
using MobileFramework.UI.PresentationModels;
using MobileFramework.UI;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// Results reach callers only through the callbacks they pass in; none of the Get methods
    /// return data.
    /// </summary>
    public class ServerProxy
    {
        /// <summary>
        /// Interpreted as seconds: _Timeout is built as TimeSpan(0, 0, 250), which is 4 minutes 10
        /// seconds.
        /// </summary>
        private const int DEFAULT_TIMEOUT = 250;
        //
        // Mandatory
        //
        private static string TAG = typeof(ServerProxy).Name;

        //
        // Singleton
        //
        private static ServerProxy _Default;
        /// <summary>
        /// Throws until Initialize has run; there is no lazy creation of the instance.
        /// </summary>
        public static ServerProxy Default
        {
            get
            {
                if (_Default == null)
                {
                    throw new Exception("ServerProxy not initialized. Call Initialize() first.");
                }
                return _Default;
            }
        }
        /// <summary>
        /// Created on the first read of Client and set to null by InvalidateService; null here
        /// means the next read builds a new client from _Url.
        /// </summary>
        private ZaltarioLiveServerClient _Client;

        //
        // Server address
        //
        private string _Url;

        //
        // Events
        //
        public event DisconnectedEventHandler Disconnected;
        public event ConnectedEventHandler Connected;

        //
        // State
        //
        static TimeSpan _Timeout = new TimeSpan(0, 0, DEFAULT_TIMEOUT);

        /// <summary>
        /// Builds the client only when none exists, using the current _Url and a binding built from
        /// the current _Timeout; later reads return the cached client. Throws when no URL has been
        /// set through SetServerAddress.
        /// </summary>
        public ZaltarioLiveServerClient Client
        {
            get
            {
                lock(this)
                {
                    if (_Client == null)
                    {
                        try
                        {
                            if (string.IsNullOrEmpty(_Url))
                                throw new Exception("Server url not filled");

                            // The binding timeouts take _Timeout's value at this moment, so a
                            // later SetTimeout changes only OperationTimeout on this client.
                            _Client = new ZaltarioLiveWS.ZaltarioLiveServerClient(CreateBasicHttp(), new EndpointAddress(_Url));
                        }
                        catch (Exception ex)
                        {
                            throw ex;
                        }
                    }
                    return _Client;
                }
            }
        }

        /// <summary>
        /// Same object as Client, typed as the service interface that the Begin/End calls are made
        /// through.
        /// </summary>
        IZaltarioLiveServer WcfService
        {
            get
            {
                return Client;
            }
        }
        /// <summary>
        /// All four binding timeouts come from _Timeout. Both message size limits are set to
        /// int.MaxValue and kept equal, as buffered transfer requires.
        /// </summary>
        private static BasicHttpBinding CreateBasicHttp()
        {
            BasicHttpBinding binding = new BasicHttpBinding();
            binding.Name = "basicHttpBinding";
            binding.MaxBufferSize = int.MaxValue;
            binding.MaxReceivedMessageSize = int.MaxValue;
            binding.OpenTimeout = _Timeout;
            binding.CloseTimeout = _Timeout;
            binding.ReceiveTimeout = _Timeout;
            binding.SendTimeout = _Timeout;
            return binding;
        }

        /// <summary>
        /// Updates the static _Timeout used for future bindings and the operation timeout of the
        /// current client. Reading Client here creates the client if none exists, so this throws
        /// when no URL is set.
        /// </summary>
        public void SetTimeout(int hours, int minutes, int seconds)
        {
            _Timeout = new TimeSpan(hours, minutes, seconds);
            Client.InnerChannel.OperationTimeout = _Timeout;
        }
        /// <summary>
        /// Unlike the Initialize methods of PmPreferences and PmStrings, a second call throws
        /// instead of keeping the first instance.
        /// </summary>
        public static void Initialize()
        {
            if (_Default != null)
                throw new Exception("ServerProxy already initialized");
            _Default = new ServerProxy();
        }

        private ServerProxy()
        {
        }

#region API methods

        /// <summary>
        /// The method-group form of FromAsync takes the Begin and End methods plus up to three
        /// arguments; methods with more arguments call Begin themselves and pass its IAsyncResult
        /// instead.
        /// </summary>
        public void GetTotalByWaiters(Request<TotalByWaitersData> request, TimeRange timeRange, Action<Result<TotalByWaitersData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetTotalByWaiters; waiterId = {0}", timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            // authenticationData and posId are read once before ServerCall, so a retry sends the
            // same values. WcfService is read inside the lambda, so a retry after
            // InvalidateService uses a new client.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TotalByWaitersData>.Factory.FromAsync(WcfService.BeginGetTotalByWaiters, WcfService.EndGetTotalByWaiters, authenticationData, posId, timeRange, null));
        }

        public void GetWaiterSummary(Request<WaiterSummaryData> request, long waiterId, TimeRange timeRange, Action<Result<WaiterSummaryData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetWaiterSummary; waiterId = {0}, timeRange = {1}", waiterId, timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            // Begin runs only when CreateAsyncServerCall invokes the lambda, which happens after
            // CheckConnection; the IAsyncResult overload of FromAsync then waits for the End call.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.WaiterSummaryData>.Factory.FromAsync(WcfService.BeginGetWaiterSummary(authenticationData, posId, waiterId, timeRange, null, null), WcfService.EndGetWaiterSummary));
        }
        public void GetTotalByPaymentType(Request<TotalByPaymentTypeData> request, TimeRange timeRange, Action<Result<TotalByPaymentTypeData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetTotalByPaymentType; timeRange = {0}", timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TotalByPaymentTypeData>.Factory.FromAsync(WcfService.BeginGetTotalByPaymentType, WcfService.EndGetTotalByPaymentType, authenticationData, posId, timeRange, null));
        }

        public void GetItemGroupsTurnover(Request<ItemGroupsTurnoverData> request, TimeRange timeRange, long? parentGroupId, long? parentBackofficeGroupId, string parentGroupExternalKey, string parentGroupName, int parentGroupLevel, Action<Result<ItemGroupsTurnoverData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetItemGroupsTurnover; timeRange = {0}, parentGroupName = {1}, parentGroupLevel = {2}", timeRange, parentGroupName, parentGroupLevel));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            // Seven arguments go to Begin directly, more than the method-group FromAsync overloads
            // accept.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.ItemGroupsTurnoverData>.Factory.FromAsync(WcfService.BeginGetItemGroupsTurnover(authenticationData, posId, parentGroupId, parentBackofficeGroupId, parentGroupExternalKey, timeRange, null, null), WcfService.EndGetItemGroupsTurnover));
        }
        public void GetItemsSales(Request<ItemsSalesData> request, TimeRange timeRange, Action<Result<ItemsSalesData>> callback, long? groupId, string groupName, long? backOfficeGroupId)
        {
            PmLogger.Default.Log(TAG, string.Format("GetItemsSales; timeRange = {0}", timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            // The arguments are bundled into one request object, so the method-group overload with
            // a single argument fits.
            GetItemSalesRequest req = new GetItemSalesRequest {AuthenticationData = authenticationData, PosId = posId, Range = timeRange, GroupName = groupName, GroupId = groupId, BackOfficeGroupId = backOfficeGroupId };
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.ItemsSalesData>.Factory.FromAsync(WcfService.BeginGetItemsSales, WcfService.EndGetItemsSales, req, null)); 
        }

        public void GetTotalSalesTimeData(Request<TimeRangeValuesData> request, TimeRange timeRange, Action<Result<TimeRangeValuesData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetTotalSalesTimeData; timeRange = {0}", timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TimeRangeValuesData>.Factory.FromAsync(WcfService.BeginGetTotalSalesTimeData, WcfService.EndGetTotalSalesTimeData, authenticationData, posId, timeRange, null));
        }
        public void GetWaiterSalesTimeData(Request<TimeRangeValuesData> request, TimeRange timeRange, long waiterId, Action<Result<TimeRangeValuesData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetWaiterSalesTimeData; itemId = {0}, timeRange = {1}", timeRange, waiterId));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TimeRangeValuesData>.Factory.FromAsync(WcfService.BeginGetWaiterSalesTimeData(authenticationData, posId, waiterId, timeRange, null, null), WcfService.EndGetWaiterSalesTimeData));
        }
        public void GetItemSalesTimeData(Request<TimeRangeValuesData> request, long itemId, TimeRange timeRange, Action<Result<TimeRangeValuesData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetItemSalesTimeData; itemId = {0}, timeRange = {1}", itemId, timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TimeRangeValuesData>.Factory.FromAsync(WcfService.BeginGetItemSalesTimeData(authenticationData, posId, itemId, timeRange, null, null), WcfService.EndGetItemSalesTimeData));
        }
        public void GetItemGroupSalesTimeData(Request<TimeRangeValuesData> request, long itemGroupId, TimeRange timeRange, Action<Result<TimeRangeValuesData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetItemGroupSalesTimeData; itemGroupId = {0}, timeRange = {1}", itemGroupId, timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TimeRangeValuesData>.Factory.FromAsync(WcfService.BeginGetItemGroupSalesTimeData(authenticationData, posId, itemGroupId, timeRange, null, null), WcfService.EndGetItemGroupSalesTimeData));
        }

        public void GetReceipts(Request<ReceiptListData> request, long? waiterId, long? tableId, TimeRange timeRange, Action<Result<ReceiptListData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetReceipts; waiterId = {0}, tableId = {1}, timeRange = {2}", waiterId, tableId, timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.ReceiptListData>.Factory.FromAsync(WcfService.BeginGetCurrentWorkdayReceipts(authenticationData, posId, waiterId, tableId, null, null), WcfService.EndGetCurrentWorkdayReceipts));
        }

        public void GetPeriodStatistics(Request<PeriodStatisticsData> request, TimeRange timeRange, Action<Result<PeriodStatisticsData>>  callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetPeriodStatistics; timeRange = {0}", timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.PeriodStatisticsData>.Factory.FromAsync(WcfService.BeginGetPeriodStatistics, WcfService.EndGetPeriodStatistics, authenticationData, posId, timeRange, null));
        }

        public void GetTotalTurnoverTimeData(Request<TimeRangeValuesData> request, TimeRange timeRange, Action<Result<TimeRangeValuesData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetTotalTurnoverTimeData; timeRange = {0}", timeRange));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            // Calls the same BeginGetTotalSalesTimeData/EndGetTotalSalesTimeData pair as
            // GetTotalSalesTimeData.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TimeRangeValuesData>.Factory.FromAsync(WcfService.BeginGetTotalSalesTimeData, WcfService.EndGetTotalSalesTimeData, authenticationData, posId, timeRange, null));
        }

        public void GetEstablishmentData(Request<EstablishmentData> request, Action<Result<EstablishmentData>> callback)
        {
            PmLogger.Default.Log(TAG, "GetEstablishmentData");
            var authenticationData = PmApplication.Default.AuthenticationData;
            // Only authentication data is sent; no POS id is read for this call.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.EstablishmentData>.Factory.FromAsync(WcfService.BeginGetEstablishmentData, WcfService.EndGetEstablishmentData, authenticationData, null));
        }

        public void GetTableInfoData(Request<TableInfoData> request, Action<Result<TableInfoData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetTableInfoData;"));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TableInfoData>.Factory.FromAsync(WcfService.BeginGetTableInfoData, WcfService.EndGetTableInfoData, authenticationData, posId, null));
        }

        public void GetTableOrderData(Request<TableOrderData> request, long tableId, Action<Result<TableOrderData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetTableOrderData; tableId = {0}", tableId));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.TableOrderData>.Factory.FromAsync(WcfService.BeginGetTableOrderData(authenticationData, posId, tableId, null, null), WcfService.EndGetTableOrderData));
        }

        public void GetOldItems(Request<EventLogData> request, DateTime toTime, DateTime workday, int? maxReturnedItems, Action<Result<EventLogData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetOldItems; toTime = {0}, maxReturnedItems = {1}", toTime, maxReturnedItems));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            // toTime goes where GetNewItems passes DateTime.Now, and null goes where GetNewItems
            // passes fromTime.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.EventLogData>.Factory.FromAsync(WcfService.BeginGetEventLogData(authenticationData, posId, toTime, null, workday, maxReturnedItems, null, null), WcfService.EndGetEventLogData));
        }

        public void GetNewItems(Request<EventLogData> request, DateTime? fromTime, DateTime workday, int? maxReturnedItems, Action<Result<EventLogData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetNewItems; fromTime = {0}, maxReturnedItems = {1}", fromTime, maxReturnedItems));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            // DateTime.Now is read each time the lambda runs, so a retry sends a later time than
            // the first attempt.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.EventLogData>.Factory.FromAsync(WcfService.BeginGetEventLogData(authenticationData, posId, DateTime.Now, fromTime, workday, maxReturnedItems, null, null), WcfService.EndGetEventLogData));
        }

        public void GetVersionInfoData(Request<VersionInfoData> request, int clientVersion, Action<Result<VersionInfoData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetVersionInfoData; clientVersion = {0}", clientVersion));
            var authenticationData = PmApplication.Default.AuthenticationData;
            var posId = PmApplication.Default.PosId;
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.VersionInfoData>.Factory.FromAsync(WcfService.BeginGetVersionInfoData, WcfService.EndGetVersionInfoData, authenticationData, posId, clientVersion, null));
        }

        public void GetUpdateData(Request<UpdateData> request, Action<Result<UpdateData>> callback)
        {
            PmLogger.Default.Log(TAG, string.Format("GetUpdateData;"));
            // Authentication data and POS id are read inside the lambda here, so each attempt
            // reads them afresh.
            ServerCall(request, callback, async () => await Task<ZaltarioLiveWS.UpdateData>.Factory.FromAsync(WcfService.BeginGetUpdateData, WcfService.EndGetUpdateData, PmApplication.Default.AuthenticationData, PmApplication.Default.PosId, null));
        }

        /// <summary>
        /// Bypasses ServerCall, so there is no connection check, no retry and no Connected or
        /// Disconnected event. Every exception, whatever its kind, is reported with the
        /// communication flag set to true. Being async void, it tells callers the outcome only
        /// through the callback.
        /// </summary>
        public async void GetAuthenticationToken(Request<string> request, string accessCode, Action<Result<string>> callback)
        {
            try
			{
				PmLogger.Default.Log(TAG, string.Format("GetAuthenticationToken; deviceName = {0}, deviceId = {1}, accessCode = ***, ", PmApplication.Default.DeviceIdProvider.GetDeviceName(), PmApplication.Default.DeviceIdProvider.GetDeviceId()));
                // The value sent is the device id with the access code appended, so device id "D"
                // and code "1234" give "D1234"; the log line above masks the code.
                var _accessCode = PmApplication.Default.DeviceIdProvider.GetDeviceId() + accessCode;
                var deviceName = PmApplication.Default.DeviceIdProvider.GetDeviceName();
                var result = await Task<string>.Factory.FromAsync(WcfService.BeginGetAuthenticationToken, WcfService.EndGetAuthenticationToken, _accessCode, deviceName, null);
                callback(new Result<string>(request, result));
            }
            catch (Exception ex)
            {
                callback(new Result<string>(request, ex, true));
            }
        }

        #endregion

        #region Call management

        /// <summary>
        /// async void: callers cannot await it and learn the outcome only through the callback,
        /// which receives both results and errors.
        /// </summary>
        public async void ServerCall<T>(Request<T> request, Action<Result<T>> errorAction, Func<Task<T>> createServerTask)
        {
            await CreateAsyncServerCall(request, errorAction, createServerTask);
        }

        /// <summary>
        /// Each pass runs the connection check and then the real call. The loop repeats for as long
        /// as the Disconnected handler asks for a retry, not a fixed number of times.
        /// </summary>
        private async Task CreateAsyncServerCall<T>(Request<T> request, Action<Result<T>> resultAction, Func<Task<T>> createServerTask)
        {
            var retry = false;
            // One retry after a failover; a call that went through ends the loop.
            do
            {
                // Reset at the top of each pass, so a success or a non-communication error ends
                // the loop.
                retry = false;
                try
                {
                    PmLogger.Default.Log(TAG, "ServerCall: executing action()");
                    // A failed probe throws before the real call starts and is classified by the
                    // same catch below.
                    await CheckConnection();
                    // createServerTask is invoked anew on each attempt, so Begin runs again after
                    // a retry.
                    var result = await createServerTask();
                    // An exception thrown by resultAction, or by a Connected handler just after
                    // it, is caught below and reported through resultAction again as a failure.
                    resultAction(new Result<T>(request, result));
                    // Raised after each successful call, not only after a recovery.
                    OnConnected();
                }
                catch (Exception ex)
                {
                    // A refused connection comes as a plain CommunicationException on .NET; a fault
                    // the server sent is one too, but it is no communication error.
                    if (ex is System.Net.WebException || ex is TimeoutException || ex is EndpointNotFoundException
                        || (ex is CommunicationException && !(ex is FaultException)))
                    {
                        PmLogger.Default.Log(TAG, "ServerCall: Communication exception occurred while executing action", ex);
                        // With no Disconnected subscriber, retry stays false.
                        retry = OnDisconnected();
                        // Runs whether or not a retry follows, so the next attempt or call builds
                        // a fresh client from the current _Url.
                        InvalidateService();
                        if (!retry)
                        {
                            PmLogger.Default.Log(TAG, "ServerCall: no retry, executing errorAction");
                            // Reported only when no retry follows; on a retry the caller hears
                            // nothing until a later attempt finishes.
                            resultAction(new Result<T>(request, ex, true));
                        }
                    }
                    else
                    {
                        PmLogger.Default.Log(TAG, "ServerCall: Non-communication exception occurred while executing action", ex);
                        PmLogger.Default.Log(TAG, "ServerCall: Executing errorAction");
                        // Other errors, FaultException included, are reported with the flag false;
                        // the client is kept and no retry happens.
                        resultAction(new Result<T>(request, ex, false));
                    }
                }
                if (retry)
                    PmLogger.Default.Log(TAG, "ServerCall: retrying");
            } while (retry);
        }

        /// <summary>
        /// Probes the server with a five-second limit before each call and restores the default
        /// timeout in finally, even when the probe fails. If the first SetTimeout here creates the
        /// client, its binding timeouts are built from the five-second value.
        /// </summary>
        private async Task CheckConnection()
        {
            try
            {
                SetTimeout(0, 0, 5);
                await Task.Factory.FromAsync(WcfService.BeginCheckConnection, WcfService.EndCheckConnection, null);
            }
            finally
            {
                // Also sets OperationTimeout on the current client back to 250 seconds.
                SetTimeout(0, 0, DEFAULT_TIMEOUT);
            }
        }

        /// <summary>
        /// Returns false when nobody listens, so a communication error then goes straight to the
        /// callback.
        /// </summary>
        private bool OnDisconnected()
        {
            PmLogger.Default.Log(TAG, "OnDisconnected");
            var retry = false;
            if (Disconnected != null)
            {
                // With several subscribers each one is invoked, and the out value written by the
                // last one is what remains in retry.
                Disconnected(out retry);
            }
            PmLogger.Default.Log(TAG, string.Format("Disconnected handler: retry = {0}", retry));
            return retry;
        }

        /// <summary>
        /// Connected takes no arguments and is raised without checking the previous state.
        /// </summary>
        private void OnConnected()
        {
            PmLogger.Default.Log(TAG, "OnConnected");
            if (Connected != null)
            {
                Connected();
            }
        }

        #endregion

        #region Invalidation

        /// <summary>
        /// Only drops the reference; the next read of Client builds a new client.
        /// </summary>
        private void InvalidateService()
        {
            PmLogger.Default.Log(TAG, "InvalidateService");
            _Client = null;
        }
        #endregion

        #region Set server address
        internal void SetServerAddress(string server, int port)
        {
            string newUrl = string.Format("http://{0}:{1}/", server, port);
            // Only a changed URL drops the client, so setting the same address again keeps the
            // existing client.
            if (newUrl != _Url)
            {
                PmLogger.Default.Log(TAG, string.Format("SetServerAddress; server:port = {0}:{1} ", server, port));
                _Url = newUrl;
                InvalidateService();
            }
        }
        #endregion

    }
}
