/*
 * Handles the client's server calls, mostly in one pattern. Each public request method passes
 * ServerCall a closure. The closure builds a typed request from device identity, preferences and
 * its own arguments, runs it on ZaltarioFlyServer.Default and hands a Result to the callback.
 * ServerCall runs that closure on a new thread and splits exceptions into communication failures
 * and other failures. On a communication failure it asks the Disconnected handlers whether to run
 * the closure again. The server address depends on account type and network state: the radio
 * server for Orderman accounts with radio connected, otherwise the primary or secondary standard
 * server from preferences. Initialize must create the single instance before Default is read.
 */
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Requests;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Server.Interface.Types;
using Zaltario.Fly.Client.ServerWrapper;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System;
using System.Collections.Generic;
using System.Threading;

namespace Zaltario.Fly.Client.UI
{
    /// <summary>
    /// There is one instance per process, reached through Default. Its only own state is the device
    /// type. The server endpoint, token and logged-in user are read from ZaltarioFlyServer,
    /// PmPreferences and PmApplication each time a request is built.
    /// </summary>
    public class ServerProxy
    {
        /// <summary>
        /// Log tag taken from the class name.
        /// </summary>
        private static string TAG = typeof(ServerProxy).Name;

        /// <summary>
        /// The single instance, created only by Initialize. Default throws until then.
        /// </summary>
        private static ServerProxy _Default;

        /// <summary>
        /// Assigned once in the constructor and nowhere else in this class. Every request built
        /// here carries it.
        /// </summary>
        private DeviceType _DeviceType;

        /// <summary>
        /// Reading this before Initialize throws instead of returning null, so a missing startup
        /// call fails at its first use rather than later with a NullReferenceException.
        /// </summary>
        public static ServerProxy Default
        {
            get
            {
                if (_Default == null)
                    throw new Exception("ServerProxy not initialized. Call Initialize() first.");

                return _Default;
            }
        }

        /// <summary>
        /// Must be called exactly once before Default is used. A second call throws rather than
        /// replacing the instance.
        /// </summary>
        public static void Initialize(int clientVersion, int minimumServerVersion, int connectTimeout, int sendTimeout, int receiveTimeout)
        {
            if (_Default != null)
                throw new Exception("ServerProxy already initialized");

            // _Default is assigned only after the constructor returns. If the constructor throws,
            // Default keeps throwing its not-initialized exception.
            _Default = new ServerProxy(clientVersion, minimumServerVersion, connectTimeout, sendTimeout, receiveTimeout);
        }

        /// <summary>
        /// The server layer is initialized here with the same version and timeout values. Cache and
        /// configuration changes are persisted through PmStorage on every change event.
        /// </summary>
        private ServerProxy(int clientVersion, int minimumServerVersion, int connectTimeout, int sendTimeout, int receiveTimeout)
        {
            // Logged before ZaltarioFlyServer is initialized, so this entry appears even when that
            // step throws.
            PmLogger.Default.Log(TAG, string.Format("ServerProxy constructor; clientVersion = {0}, minimumServerVersion = {1}", clientVersion, minimumServerVersion));

            // ZaltarioFlyServer.Default is read by the subscriptions that follow, so this call
            // must come before any of them.
            ZaltarioFlyServer.Initialize(clientVersion, minimumServerVersion, connectTimeout, sendTimeout, receiveTimeout);
            // Server log entries are forwarded with their own tag and exception, so they appear in
            // the same PmLogger output as this class's entries.
            ZaltarioFlyServer.Default.Log += (tag, message, e) =>
            {
                PmLogger.Default.Log(tag, message, e);
            };

            // Each cache change triggers a full save. PmStorage.Default is read when the event
            // fires, so storage must be set up before the server raises it.
            ZaltarioFlyServer.Default.CacheChanged += () =>
            {
                PmStorage.Default.SaveClientCache();
            };

            // Configuration data is saved the same way on every change. Both handlers are lambdas
            // held by no variable, so they cannot be unsubscribed later.
            ZaltarioFlyServer.Default.ConfigurationDataChanged += () =>
            {
                PmStorage.Default.SaveConfigurationData();
            };

            // Loading the client cache is deferred until ClientCache asks for its default
            // instance.
            ClientCache.InitializeDefaultInstance += ClientCache_InitializeDefaultInstance;

            // The device type is fixed at construction. A device with a radio available reports
            // Orderman and any other reports Standard, and this never changes later even if the network
            // does.
            _DeviceType = NetworkState.GetCurrentState().RadioAvailable ? DeviceType.Orderman : DeviceType.Standard;
        }

        /// <summary>
        /// The client cache is loaded from storage only when ClientCache raises this event, not in
        /// the constructor.
        /// </summary>
        private void ClientCache_InitializeDefaultInstance()
        {
            PmStorage.Default.LoadClientCache();
        }

        /// <summary>
        /// Returns the value fixed at construction. Every request builder reads it through this
        /// property.
        /// </summary>
        public DeviceType DeviceType
        {
            get
            {
                return _DeviceType;
            }
        }

        /// <summary>
        /// Handlers set retry to true to repeat the failed request. Leaving it false reports the
        /// failure to the caller.
        /// </summary>
        public delegate void DisconnectedEventHandler(out bool retry);
        /// <summary>
        /// Raised from OnDisconnected on the ServerCall worker thread after a communication
        /// exception and, for Orderman accounts, after the server address was picked again. The
        /// worker waits for the handlers to return before it retries or reports, so a handler may
        /// block, for example while it waits for a user's choice.
        /// </summary>
        public event DisconnectedEventHandler Disconnected;

        public delegate void ConnectedEventHandler();
        /// <summary>
        /// Raised by OnConnected on the worker thread after every attempt whose action and callback
        /// finished without an exception, not only when a lost connection comes back.
        /// </summary>
        public event ConnectedEventHandler Connected;

        public delegate void WaitingForEthernetStartedEventHandler();
        /// <summary>
        /// Raised only while a GetConfigurationData request is held back on a radio connection. It
        /// fires on the worker thread before the first one-second sleep.
        /// </summary>
        public event WaitingForEthernetStartedEventHandler WaitingForEthernetStarted;

        public delegate void WaitingForEthernetFinishedEventHandler();
        /// <summary>
        /// Raised on the same path once the connection type is no longer Radio, before the optional
        /// five-second pause.
        /// </summary>
        public event WaitingForEthernetFinishedEventHandler WaitingForEthernetFinished;


        /// <summary>
        /// timeoutOverrides is passed through to ExecuteRequest. Null keeps the server's configured
        /// timeouts.
        /// </summary>
        public void GetTableStatuses(Request<GetTableStatusesResponse> request, long regionId, long userId, Action<Result<GetTableStatusesResponse>> callback, Tuple<int, int, int> timeoutOverrides = null)
        {
            // The lambda captures the method arguments, but reads the device id, token and device
            // type inside its body. A retried attempt therefore sends the values current at that
            // moment, not those at the time of the call.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetTableStatuses; regionId = {0}, userId = {1}", regionId, userId));
                // If the response is of another type, the cast throws InvalidCastException and
                // ServerCall reports it as a non-communication failure. Unlike the other methods,
                // this one forwards timeoutOverrides as a second argument to ExecuteRequest.
                callback(new Result<GetTableStatusesResponse>(request, (GetTableStatusesResponse)Server.ExecuteRequest(new GetTableStatusesRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, RegionId = regionId, UserId = userId }, timeoutOverrides)));
            }, callback);
        }

        /// <summary>
        /// Returns the folio status list for one user. The response goes to the callback without
        /// any success check.
        /// </summary>
        public void GetFolioStatuses(Request<GetFolioStatusesResponse> request, long userId, Action<Result<GetFolioStatusesResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetFolioStatuses; userId = {0}", userId));
                // ExecuteRequest is called with one argument here, so this method applies no
                // timeout overrides.
                callback(new Result<GetFolioStatusesResponse>(request, (GetFolioStatusesResponse)Server.ExecuteRequest(new GetFolioStatusesRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, UserId = userId })));
            }, callback);
        }

        /// <summary>
        /// Returns all orders of one table. A failed send reaches the callback as the failed Result
        /// built in ServerCall.
        /// </summary>
        public void GetTableOrders(Request<GetAllTableOrdersResponse> request, long tableId, Action<Result<GetAllTableOrdersResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetTableOrders; tableId = {0}", tableId));
                // The cast response is wrapped as it is. The callback runs inside ServerCall's try
                // block, so an exception the callback throws is caught there as well.
                callback(new Result<GetAllTableOrdersResponse>(request, (GetAllTableOrdersResponse)Server.ExecuteRequest(new GetAllTableOrdersRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, TableId = tableId })));
            }, callback);
        }

        /// <summary>
        /// Folio counterpart of GetTableOrders, looked up by folioId instead of tableId.
        /// </summary>
        public void GetFolioOrders(Request<GetFolioOrdersResponse> request, long folioId, Action<Result<GetFolioOrdersResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetTableOrders; folioId = {0}", folioId));
                // As in the table version, the request object is built again on every attempt with
                // the current authentication token.
                callback(new Result<GetFolioOrdersResponse>(request, (GetFolioOrdersResponse)Server.ExecuteRequest(new GetFolioOrdersRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, FolioId = folioId })));
            }, callback);
        }

        /// <summary>
        /// A response with Success not true is turned into an exception. The caller then gets a
        /// failed Result carrying FailureReason instead of the response.
        /// </summary>
        public void IssueTableOrder(Request<IssueTableOrderResponse> request, long tableId, short tableGroupNumber, List<OrderItem> orderItems, long representId, long companyId, long clientId, double? discount, bool returnOrdersAfterIssueOrder, int numberOfGuests, Action<Result<IssueTableOrderResponse>> callback)
        {
            // The whole request, including the success check, runs inside the ServerCall action.
            // The exception thrown for a failed response therefore takes the non-communication
            // path and is never retried.
            ServerCall(request, () =>
            {
                // The log line reads orderItems.Count, so a null list throws
                // NullReferenceException before anything is sent. The caller gets it as a
                // non-communication failure.
                PmLogger.Default.Log(TAG, string.Format("IssueTableOrder; tableId = {0}, tableGroupNumber = {1}, numItems = {2}, returnOrdersAfterIssueOrder = {3}", tableId, tableGroupNumber, orderItems.Count, returnOrdersAfterIssueOrder));
                // The user id comes from PmApplication.Default.LoggedInUser and the print flag
                // from preferences, both at send time, so a retry picks up any change between
                // attempts. The second argument passes null timeout overrides explicitly.
                IssueTableOrderResponse response = (IssueTableOrderResponse)Server.ExecuteRequest(new IssueTableOrderRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    TableId = tableId,
                    OrderGroupNumber = tableGroupNumber,
                    ReturnOrdersAfterIssueOrder = returnOrdersAfterIssueOrder,
                    OrderItems = orderItems,
                    Discount = discount,
                    RepresentId = representId,
                    CompanyId = companyId,
                    ClientId = clientId,
                    NumberOfGuests = numberOfGuests,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                }, null);
                // The comparison is written as != true so that a missing (null) Success also
                // counts as failure.
                if (response.Success != true) throw new Exception(response.FailureReason);
                // Reached only when Success is true. The callback is invoked from inside the try
                // block.
                callback(new Result<IssueTableOrderResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// A null folioId is passed through unchanged to the server.
        /// </summary>
        public void IssueFolioOrder(Request<IssueFolioOrderResponse> request, long? folioId, string folioName, List<OrderItem> orderItems, long representId, long companyId, long clientId, double? discount, bool returnOrdersAfterIssueOrder, bool takeaway, Action<Result<IssueFolioOrderResponse>> callback)
        {
            // Same flow as IssueTableOrder, but addressed by folio id and name instead of table
            // and group. It adds a takeaway flag and sends no guest count.
            ServerCall(request, () =>
            {
                // folioId is nullable, and string.Format writes a null argument as an empty
                // string, so the log shows nothing after the equals sign when there is no folio
                // id.
                PmLogger.Default.Log(TAG, string.Format("IssueFolioOrder; folioId = {0}, folioName = {1}, numItems = {2}, returnOrdersAfterIssueOrder = {3}", folioId, folioName, orderItems.Count, returnOrdersAfterIssueOrder));
                // Sent through the one-argument ExecuteRequest, whereas IssueTableOrder passes
                // null overrides explicitly.
                IssueFolioOrderResponse response = (IssueFolioOrderResponse)Server.ExecuteRequest(new IssueFolioOrderRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    FolioId = folioId,
                    FolioName = folioName,
                    ReturnOrdersAfterIssueOrder = returnOrdersAfterIssueOrder,
                    OrderItems = orderItems,
                    Discount = discount,
                    RepresentId = representId,
                    CompanyId = companyId,
                    ClientId = clientId,
                    Takeaway = takeaway,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // A response with Success not true is turned into a failed Result with
                // FailureReason, as for table orders.
                if (response.Success != true) throw new Exception(response.FailureReason);
                // Reached only when Success is true.
                callback(new Result<IssueFolioOrderResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Changes folio details only. No order items are sent, and no ReturnOrdersAfterIssueOrder
        /// flag is set.
        /// </summary>
        public void ChangeFolioOrder(Request<ChangeFolioOrderResponse> request, long folioId, string folioName, long representId, long companyId, long clientId, bool takeaway, Action<Result<ChangeFolioOrderResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("ChangeFolioOrder; folioId = {0}, folioName = {1}", folioId, folioName));
                // FolioId is a plain long here, unlike the nullable id in IssueFolioOrder, so a
                // value is always sent.
                ChangeFolioOrderResponse response = (ChangeFolioOrderResponse)Server.ExecuteRequest(new ChangeFolioOrderRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    FolioId = folioId,
                    FolioName = folioName,
                    RepresentId = representId,
                    CompanyId = companyId,
                    ClientId = clientId,
                    Takeaway = takeaway,
                });
                // A response with Success not true is reported as an exception.
                if (response.Success != true) throw new Exception(response.FailureReason);
                // Reached only after the Success check passes. A failed change never delivers the
                // response itself to the callback.
                callback(new Result<ChangeFolioOrderResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Only the Error status is turned into an exception. Every other IssuedStatus reaches the
        /// callback as a normal response.
        /// </summary>
        public void IssueReceipt(Request<IssueReceiptResponse> request, long tableId, short tableGroupNumber, int guestCount, PaymentSpec paymentSpec, double? discount, List<OrderItem> currentOrderItems, bool returnOrdersAfterIssueReceipt, Action<Result<IssueReceiptResponse>> callback)
        {
            // The guest count, payment spec, discount and current items all travel in the one
            // receipt request.
            ServerCall(request, () =>
            {
                // paymentSpec is formatted through its ToString, and currentOrderItems.Count is
                // read, so a null item list throws here, before sending.
                PmLogger.Default.Log(TAG, string.Format("IssueReceipt; tableId = {0}, tableGroupNumber = {1}, guestCount = {2}, paymentSpec = {3}, orderItemCount = {4}, returnOrdersAfterIssueReceipt = {5}", tableId, tableGroupNumber, guestCount, paymentSpec, currentOrderItems.Count, returnOrdersAfterIssueReceipt));
                // Parameter and field names differ: tableGroupNumber goes to OrderGroupNumber and
                // returnOrdersAfterIssueReceipt to ReturnOrdersAfterIssueReceipt. The print flag
                // comes from preferences.
                IssueReceiptResponse response = (IssueReceiptResponse)Server.ExecuteRequest(new IssueReceiptRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    TableId = tableId,
                    OrderGroupNumber = tableGroupNumber,
                    GuestCount = guestCount,
                    CurrentOrderItems = currentOrderItems,
                    ReturnOrdersAfterIssueReceipt = returnOrdersAfterIssueReceipt,
                    PaymentSpec = paymentSpec,
                    Discount = discount,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // Only the NotIssued status throws, with the response's Error text as the message.
                // Every other status reaches the callback unchanged.
                if (response.Status == IssueReceiptResponse.IssuedStatus.NotIssued) throw new Exception(response.Error);
                // The callback receives every status except NotIssued as a successful Result, so
                // callers must inspect Status themselves.
                callback(new Result<IssueReceiptResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Folio version of IssueReceipt. folioId may be null, and a takeaway flag is sent as well.
        /// </summary>
        public void IssueFolioReceipt(Request<IssueFolioReceiptResponse> request, long? folioId, string folioName, int guestCount, PaymentSpec paymentSpec, double? discount, List<OrderItem> currentOrderItems, bool returnOrdersAfterIssueReceipt, bool takeaway, Action<Result<IssueFolioReceiptResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("IssueReceipt; folioId = {0}, folioName = {1}, guestCount = {2}, paymentSpec = {3}, orderItemCount = {4}, returnOrdersAfterIssueReceipt = {5}", folioId, folioName, guestCount, paymentSpec, currentOrderItems.Count, returnOrdersAfterIssueReceipt));
                // Built fresh on each attempt like the other requests. A null folioId is sent as
                // null.
                IssueFolioReceiptResponse response = (IssueFolioReceiptResponse)Server.ExecuteRequest(new IssueFolioReceiptRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    FolioId = folioId,
                    FolioName = folioName,
                    GuestCount = guestCount,
                    CurrentOrderItems = currentOrderItems,
                    ReturnOrdersAfterIssueReceipt = returnOrdersAfterIssueReceipt,
                    PaymentSpec = paymentSpec,
                    Discount = discount,
                    Takeaway = takeaway,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // As for table receipts, only the Error status fails the Result.
                if (response.Status == IssueFolioReceiptResponse.IssuedStatus.NotIssued) throw new Exception(response.Error);
                // Reached for every status except NotIssued.
                callback(new Result<IssueFolioReceiptResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// A quick order carries its items and payment in one request, with no table, group or
        /// folio.
        /// </summary>
        public void IssueQuickOrder(Request<IssueQuickOrderResponse> request, int guestCount, PaymentSpec paymentSpec, double? discount, List<OrderItem> currentOrderItems, Action<Result<IssueQuickOrderResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("IssueQuickOrder; guestCount = {0}, paymentSpec = {1}, orderItemCount = {2}", guestCount, paymentSpec, currentOrderItems.Count));
                // The items go to OrderItems here, not to CurrentOrderItems as in the receipt
                // requests.
                IssueQuickOrderResponse response = (IssueQuickOrderResponse)Server.ExecuteRequest(new IssueQuickOrderRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    GuestCount = guestCount,
                    OrderItems = currentOrderItems,
                    PaymentSpec = paymentSpec,
                    Discount = discount,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // A response with Success not true is reported as an exception with FailureReason.
                if (response.Success != true) throw new Exception(response.FailureReason);
                // Reached only when Success is true. Otherwise the thrown exception becomes a
                // failed Result with false as its third argument.
                callback(new Result<IssueQuickOrderResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// No success check is made here. A server-side refusal reaches the callback as an ordinary
        /// response and must be inspected by the caller.
        /// </summary>
        public void CancelItem(Request<CancelItemResponse> request, long itemId, long tableId, int groupNumber, string cancellationReason, bool returnOrders, Action<Result<CancelItemResponse>> callback)
        {
            // The cancellation reason is written to the log in clear text, together with the ids.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("CancelItem; itemId = {0}, tableId = {1}, groupNumber = {2}, cancellationReason = {3}, returnOrders = {4}", itemId, tableId, groupNumber, cancellationReason, returnOrders));
                // The target is identified by item, table and group number. The print flag from
                // preferences is sent on cancellations too.
                CancelItemResponse response = (CancelItemResponse)Server.ExecuteRequest(new CancelItemRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    ItemId = itemId,
                    TableId = tableId,
                    GroupNumber = groupNumber,
                    CancellationReason = cancellationReason,
                    ReturnOrders = returnOrders,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // The response is passed on whatever its outcome.
                callback(new Result<CancelItemResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Folio version of CancelItem, with no group number. Like CancelItem, it makes no success
        /// check.
        /// </summary>
        public void CancelFolioItem(Request<CancelFolioItemResponse> request, long itemId, long folioId, string cancellationReason, bool returnOrders, Action<Result<CancelFolioItemResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("CancelFolioItem; itemId = {0}, folioId = {1}, cancellationReason = {2}, returnOrders = {3}", itemId, folioId, cancellationReason, returnOrders));
                CancelFolioItemResponse response = (CancelFolioItemResponse)Server.ExecuteRequest(new CancelFolioItemRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    ItemId = itemId,
                    FolioId = folioId,
                    CancellationReason = cancellationReason,
                    ReturnOrders = returnOrders,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // The response is wrapped whatever its content. Only an exception produces a
                // failed Result.
                callback(new Result<CancelFolioItemResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// No success check is made. The caller inspects the response.
        /// </summary>
        public void CancelOrder(Request<CancelOrderResponse> request, long itemId, long tableId, int groupNumber, string cancellationReason, bool returnOrders, Action<Result<CancelOrderResponse>> callback)
        {
            // Takes the same parameters as CancelItem but builds a CancelOrderRequest, still
            // sending itemId as ItemId.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("CancelOrder; itemId = {0}, tableId = {1}, groupNumber = {2}, cancellationReason = {3}, returnOrders = {4}", itemId, tableId, groupNumber, cancellationReason, returnOrders));
                CancelOrderResponse response = (CancelOrderResponse)Server.ExecuteRequest(new CancelOrderRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    ItemId = itemId,
                    TableId = tableId,
                    GroupNumber = groupNumber,
                    CancellationReason = cancellationReason,
                    ReturnOrders = returnOrders,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // The response is passed on without inspection.
                callback(new Result<CancelOrderResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Folio counterpart of CancelOrder, addressed by folioId with no group number.
        /// </summary>
        public void CancelFolioOrder(Request<CancelFolioOrderResponse> request, long itemId, long folioId, string cancellationReason, bool returnOrders, Action<Result<CancelFolioOrderResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("CancelOrder; itemId = {0}, folioId = {1}, cancellationReason = {2}, returnOrders = {3}", itemId, folioId, cancellationReason, returnOrders));
                CancelFolioOrderResponse response = (CancelFolioOrderResponse)Server.ExecuteRequest(new CancelFolioOrderRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    ItemId = itemId,
                    FolioId = folioId,
                    CancellationReason = cancellationReason,
                    ReturnOrders = returnOrders,
                    PrintReceiptOnZaltarioFly = PmPreferences.Default.PrintOnZaltarioFly
                });
                // No success check; the caller reads the outcome from the response.
                callback(new Result<CancelFolioOrderResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// The list is sent as given. An empty list is not checked here.
        /// </summary>
        public void JoinOrderGroups(Request<JoinOrderGroupsResponse> request, List<JoinOrderGroupsRequest.OrderGroup> orderGroupsToMerge, long tableId, bool returnOrders, Action<Result<JoinOrderGroupsResponse>> callback)
        {
            // The log reads orderGroupsToMerge.Count, so a null list fails before sending, as a
            // non-communication failure.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("JoinOrderGroups; groupCount = {0}, tableId = {1}, returnOrders = {2}", orderGroupsToMerge.Count, tableId, returnOrders));
                JoinOrderGroupsResponse response = (JoinOrderGroupsResponse)Server.ExecuteRequest(new JoinOrderGroupsRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    ReturnOrders = returnOrders,
                    OrderGroupsToMerge = orderGroupsToMerge,
                    TableId = tableId
                });
                // No success check is made. The response goes to the callback as received.
                callback(new Result<JoinOrderGroupsResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// The two table ids are sent as given. They are not compared here, so equal ids still
        /// reach the server.
        /// </summary>
        public void TransferCharges(Request<TransferChargesResponse> request, long fromTableId, long toTableId, Action<Result<TransferChargesResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("TransferCharges; fromTableId = {0}, toTableId = {1}", fromTableId, toTableId));
                TransferChargesResponse response = (TransferChargesResponse)Server.ExecuteRequest(new TransferChargesRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    FromTableId = fromTableId,
                    ToTableId = toTableId
                });
                // The response is passed on without a success check.
                callback(new Result<TransferChargesResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Requests the balance of one table group, identified by table id and group number.
        /// </summary>
        public void TableBalance(Request<TableBalanceResponse> request, long tableId, int groupNumber, Action<Result<TableBalanceResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("TableBalance; tableId = {0}, groupNumber = {1}", tableId, groupNumber));
                TableBalanceResponse response = (TableBalanceResponse)Server.ExecuteRequest(new TableBalanceRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    TableId = tableId,
                    GroupNumber = groupNumber
                });
                callback(new Result<TableBalanceResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Fires a single item of a table group. FireAllForGroup does the same for a whole group.
        /// </summary>
        public void FireItem(Request<FireItemResponse> request, long tableId, int groupNumber, long itemId, Action<Result<FireItemResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("FireItem; tableId = {0}, groupNumber = {1}, itemId = {2}", tableId, groupNumber, itemId));
                // The initializer lists ItemId before GroupNumber, but the fields are assigned by
                // name, so the order has no effect.
                FireItemResponse response = (FireItemResponse)Server.ExecuteRequest(new FireItemRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    TableId = tableId,
                    ItemId = itemId,
                    GroupNumber = groupNumber
                });
                callback(new Result<FireItemResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Group-wide variant of FireItem, with no item id.
        /// </summary>
        public void FireAllForGroup(Request<FireAllForGroupResponse> request, long tableId, int groupNumber, Action<Result<FireAllForGroupResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("FireAllForGroup; tableId = {0}, groupNumber = {1}", tableId, groupNumber));
                FireAllForGroupResponse response = (FireAllForGroupResponse)Server.ExecuteRequest(new FireAllForGroupRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    TableId = tableId,
                    GroupNumber = groupNumber
                });
                callback(new Result<FireAllForGroupResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Unlocks one table group. The request carries the same ids as TableBalance.
        /// </summary>
        public void TableUnlock(Request<TableUnlockResponse> request, long tableId, int groupNumber, Action<Result<TableUnlockResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("TableBalance; tableId = {0}, groupNumber = {1}", tableId, groupNumber));
                TableUnlockResponse response = (TableUnlockResponse)Server.ExecuteRequest(new TableUnlockRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    TableId = tableId,
                    GroupNumber = groupNumber
                });
                callback(new Result<TableUnlockResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// Exactly one of the three ids receives guestId, chosen by guestType, and the others stay
        /// at -1. An unlisted guestType sends all three as -1.
        /// </summary>
        public void AddTableGuest(Request<AddTableGuestResponse> request, long tableId, int groupNumber, long guestId, GuestType guestType, double? discount, Action<Result<AddTableGuestResponse>> callback)
        {
            // These locals are computed on the calling thread before ServerCall starts. The worker
            // lambda captures their final values.
            long idReprezenta = -1;
            long idKomitenta = -1;
            long idClanaKluba = -1;
            // Example: guestType Client with guestId 42 gives idKomitenta = 42, while idReprezenta
            // and idClanaKluba stay -1.
            switch (guestType)
            {
                case GuestType.VipGuest:
                    idClanaKluba = guestId;
                    break;
                case GuestType.Client:
                    idKomitenta = guestId;
                    break;
                case GuestType.Represent:
                    idReprezenta = guestId;
                    break;
                // The default branch assigns nothing, so all three ids keep their starting value.
                default:
                    break;
            }

            ServerCall(request, () =>
            {
                // discount is nullable, so a missing discount prints as an empty string in this
                // log line.
                PmLogger.Default.Log(TAG, string.Format("AddTableGuest; tableId = {0}, groupNumber = {1}, guestId = {2}, guestType = {3}, discount = {4},", tableId, groupNumber, guestId, guestType, discount));
                // All three ids are always set, one possibly holding guestId, and Discount passes
                // the caller's nullable double unchanged.
                AddTableGuestResponse response = (AddTableGuestResponse)Server.ExecuteRequest(new AddTableGuestRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    TableId = tableId,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    GroupNumber = groupNumber,
                    IdReprezenta = idReprezenta,
                    IdKomitenta = idKomitenta,
                    IdClanaKluba = idClanaKluba,
                    Discount = discount
                });
                callback(new Result<AddTableGuestResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// The decimal discount is narrowed to double for the request. Null stays null.
        /// </summary>
        public void SetDiscountOnPreviousOrderItem(Request<SetDiscountResponse> request, long tableId, int orderGroupNumber, long previousOrderItemId, decimal? discount, Action<Result<SetDiscountResponse>> callback)
        {
            // Targets one previously ordered item within a table group.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("SetDiscountOnPreviousOrderItem; tableId = {0}, orderGroupNumber = {1}, previousOrderItemId = {2}, discount = {3}", tableId, orderGroupNumber, previousOrderItemId, discount));
                // The decimal is cast to double? inside the initializer. For example, 12.5m
                // becomes 12.5, while a value such as 0.1m becomes the nearest double.
                SetDiscountResponse response = (SetDiscountResponse)Server.ExecuteRequest(new SetDiscountRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    TableId = tableId,
                    OrderGroupNumber = orderGroupNumber,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    PreviousOrderItemId = previousOrderItemId,
                    Discount = (double?)discount
                });
                callback(new Result<SetDiscountResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// The discount is not nullable here and is narrowed to double. orderGroupNumber is logged
        /// but not sent.
        /// </summary>
        public void SetDiscountOnPreviousFolioOrderItem(Request<SetFolioDiscountResponse> request, long foliodId, int orderGroupNumber, long previousOrderItemId, decimal discount, Action<Result<SetFolioDiscountResponse>> callback)
        {
            // The parameter spelled foliodId is the folio id, sent as FolioId.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("SetDiscountOnPreviousFolioOrderItem; folioId = {0}, orderGroupNumber = {1}, previousOrderItemId = {2}, discount = {3}", foliodId, orderGroupNumber, previousOrderItemId, discount));
                // The cast starts from a non-nullable decimal, so a discount value is always sent,
                // never null.
                SetFolioDiscountResponse response = (SetFolioDiscountResponse)Server.ExecuteRequest(new SetFolioDiscountRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    FolioId = foliodId,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    PreviousOrderItemId = previousOrderItemId,
                    Discount = (double)discount
                });
                callback(new Result<SetFolioDiscountResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// PreviousOrderItemId is fixed at -1 for a discount on the whole group rather than on one
        /// item. This matches the -1 used for unset guest ids above.
        /// </summary>
        public void SetDiscountOnOrderGroup(Request<SetDiscountResponse> request, long tableId, long idReprezenta, long idKomitenta, long idClanaKluba, int orderGroupNumber, double? discount, Action<Result<SetDiscountResponse>> callback)
        {
            // The three guest ids are sent exactly as the caller gives them. There is no -1
            // defaulting here as in AddTableGuest.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("SetDiscountOnOrderGroup; tableId = {0} orderGroupNumber = {1} , discount = {2}", tableId, orderGroupNumber, discount));
                // Reuses SetDiscountRequest, the same request type as
                // SetDiscountOnPreviousOrderItem, with the guest id fields set as well.
                SetDiscountResponse response = (SetDiscountResponse)Server.ExecuteRequest(new SetDiscountRequest(request.RequestId)
                {
                    DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(),
                    AuthenticationToken = PmPreferences.Default.AuthenticationToken,
                    DeviceType = this.DeviceType,
                    TableId = tableId,
                    OrderGroupNumber = orderGroupNumber,
                    UserId = PmApplication.Default.LoggedInUser.Id,
                    PreviousOrderItemId = -1,
                    Discount = discount,
                    IdReprezenta = idReprezenta,
                    IdKomitenta = idKomitenta,
                    IdClanaKluba = idClanaKluba,
                });
                callback(new Result<SetDiscountResponse>(request, response));
            }, callback);
        }

        /// <summary>
        /// The password is masked in the log and sent only in the request.
        /// </summary>
        public void Login(Request<LoginResponse> request, string password, Action<Result<LoginResponse>> callback)
        {
            // Login sends the currently stored AuthenticationToken along with the password.
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("Login; password = ******"));
                // The LoginResponse is passed on without a success check, so the caller decides
                // how to treat a rejected password.
                callback(new Result<LoginResponse>(request, (LoginResponse)Server.ExecuteRequest(new LoginRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, Password = password })));
            }, callback);
        }

        /// <summary>
        /// This is the only request type that ServerCall may hold back: when the account is
        /// Orderman, the connection is radio and the client cache needs a sync.
        /// </summary>
        public void GetConfigurationData(Request<GetConfigurationDataResponse> request, long userId, Action<Result<GetConfigurationDataResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetConfigurationData; userId = {0}", userId));
                // userId comes from the argument, not from LoggedInUser.
                callback(new Result<GetConfigurationDataResponse>(request, (GetConfigurationDataResponse)Server.ExecuteRequest(new GetConfigurationDataRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, UserId = userId })));
            }, callback);
        }

        /// <summary>
        /// This request carries no AuthenticationToken. The device id and access code are
        /// concatenated into RequestString with no separator, so the format of both must stay fixed
        /// for the server to split them.
        /// </summary>
        public void GetAuthenticationData(Request<GetAuthenticationDataResponse> request, string accessCode, Action<Result<GetAuthenticationDataResponse>> callback)
        {
            // Unlike the other requests, this one sets no DeviceId field. The device id travels
            // only inside RequestString.
            ServerCall(request, () =>
            {
                // The access code is masked in the log, while the device name and id are written
                // out.
                PmLogger.Default.Log(TAG, string.Format("GetAuthenticationData; deviceName = {0}, deviceId = {1}, accessCode = ******, ", PmApplication.Default.DeviceIdProvider.GetDeviceName(), PmApplication.Default.DeviceIdProvider.GetDeviceId()));
                // Example: device id ABC and access code 1234 give RequestString ABC1234.
                // DeviceType here resolves to this instance's property.
                callback(new Result<GetAuthenticationDataResponse>(request, (GetAuthenticationDataResponse)Server.ExecuteRequest(new GetAuthenticationDataRequest(request.RequestId) { RequestString = PmApplication.Default.DeviceIdProvider.GetDeviceId() + accessCode, DeviceName = PmApplication.Default.DeviceIdProvider.GetDeviceName(), DeviceType = DeviceType } )));
            }, callback);
        }

        /// <summary>
        /// clientVersion is supplied by the caller and is independent of the value given to
        /// Initialize.
        /// </summary>
        public void CheckVersion(Request<CheckVersionResponse> request, int clientVersion, Action<Result<CheckVersionResponse>> callback)
        {
            ServerCall(request, () =>
            {
                // The token is masked in the log but is sent in the request.
                PmLogger.Default.Log(TAG, string.Format("CheckVersion; clientVersion = {0}, deviceId = {1}, authenticationToken = ******, ", clientVersion, PmApplication.Default.DeviceIdProvider.GetDeviceId()));
                callback(new Result<CheckVersionResponse>(request, (CheckVersionResponse)Server.ExecuteRequest(new CheckVersionRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, ClientVersion = clientVersion })));
            }, callback);
        }

        /// <summary>
        /// Queries the cash register status of one work station. The response is passed on with no
        /// success check.
        /// </summary>
        public void GetCashRegisterStatus(Request<GetCashRegisterStatusResponse> request, long workStationId, Action<Result<GetCashRegisterStatusResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetCashRegisterStatus; workStationId = {0}", workStationId));
                callback(new Result<GetCashRegisterStatusResponse>(request, (GetCashRegisterStatusResponse)Server.ExecuteRequest(new GetCashRegisterStatusRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, WorkStationId = workStationId })));
            }, callback);
        }
        /// <summary>
        /// Sends only the device identity, token and device type. The response is passed on
        /// unchecked.
        /// </summary>
        public void GetUpdate(Request<GetUpdateResponse> request, Action<Result<GetUpdateResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetUpdate; deviceId = {0}, authenticationToken = ******, ", PmApplication.Default.DeviceIdProvider.GetDeviceId()));
                callback(new Result<GetUpdateResponse>(request, (GetUpdateResponse)Server.ExecuteRequest(new GetUpdateRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType})));
            }, callback);

        }

        /// <summary>
        /// revision is sent in the request but not logged; only userId appears in the log line.
        /// </summary>
        public void GetNotifications(Request<GetNotificationsResponse> request, long userId, long revision, Action<Result<GetNotificationsResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetNotifications; userId = {0}", userId));
                callback(new Result<GetNotificationsResponse>(request, (GetNotificationsResponse)Server.ExecuteRequest(new GetNotificationsRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, UserId = userId, Revision = revision })));
            }, callback);
        }
        /// <summary>
        /// Marks one notification as read, identified by work order id.
        /// </summary>
        public void NotificationRead(Request<NotificationReadResponse> request, long workOrderId, Action<Result<NotificationReadResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("NotificationRead; workOrderId = {0}", workOrderId));
                callback(new Result<NotificationReadResponse>(request, (NotificationReadResponse)Server.ExecuteRequest(new NotificationReadRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, WorkOrderId = workOrderId })));
            }, callback);
        }
        /// <summary>
        /// Sends the user id and gang order, and passes the GetNextGangResponse to the callback
        /// without a check.
        /// </summary>
        public void GetNextGangRequest(Request<GetNextGangResponse> request, int gangOrder, long userId, Action<Result<GetNextGangResponse>> callback)
        {
            ServerCall(request, () =>
            {
                PmLogger.Default.Log(TAG, string.Format("GetNextGang; userId = {0}, gangOrder ={1}", userId, gangOrder));
                callback(new Result<GetNextGangResponse>(request, (GetNextGangResponse)Server.ExecuteRequest(new GetNextGangRequest(request.RequestId) { DeviceId = PmApplication.Default.DeviceIdProvider.GetDeviceId(), AuthenticationToken = PmPreferences.Default.AuthenticationToken, DeviceType = this.DeviceType, UserId = userId, GangOrder = gangOrder })));
            }, callback);
        }

        /// <summary>
        /// Every request runs on its own new thread, so callbacks arrive off the UI thread and
        /// several requests can be in flight at once. The callback is invoked exactly once per
        /// attempt that ends without a retry. On success it is called from inside executeAction. On
        /// a non-communication exception it gets a Result with the exception and false. On a
        /// communication failure (an IOException, a refused or timed-out connection) that no
        /// Disconnected handler asks to retry, it gets a Result with the exception and true.
        /// </summary>
        public void ServerCall<T>(Request<T> request, Action executeAction, Action<Result<T>> callbackAction)
        {
            // The thread is created with default settings, so it is a foreground thread. Nothing
            // here joins it or limits how many threads run at once.
            new Thread(() =>
            {
                // The loop keeps repeating the whole action, including building a fresh request
                // object, for as long as the Disconnected handler sets retry to true. With no
                // handler subscribed the loop runs once.
                bool retry = true;
                // Each pass is one attempt. retry is true after a pass only when a communication
                // exception occurred and a Disconnected handler asked to try again.
                while (retry)
                {
                    try
                    {
                        // Cleared first so that success and non-IO failures leave the loop. Only
                        // the IOException branch can set it back to true.
                        retry = false;
                        // request.GetType() logs the type of the Request<T> wrapper, not of the
                        // server request built inside executeAction.
                        PmLogger.Default.Log(TAG, string.Format("ServerCall: execute action(), Server.ServerConnectionType={0}, request is {1}", Server.ServerConnectionType, request.GetType()));
                        // For Orderman accounts on radio, a configuration download is held back
                        // while the client cache needs a sync. It waits until the connection type
                        // is no longer Radio.
                        if (PmPreferences.Default.AccountType == AccountType.Orderman && Server.ServerConnectionType == ServerConnectionType.Radio && request is Request<GetConfigurationDataResponse>)
                        {
                            PmLogger.Default.Log(TAG, "ServerCall: trying to GetConfigurationData on radio connection, checking cache sync status");
                            // When no sync is needed, a configuration download on radio proceeds
                            // at once and no waiting events are raised.
                            if (ClientCache.Default.NeedsSync)
                            {
                                PmLogger.Default.Log(TAG, "ServerCall: ClientCache.Default.NeedsSync is true, waiting for ethernet");

                                // Records whether the polling loop ran at least once. It governs
                                // both the single Started event and the later five-second pause.
                                var waitForEthernetStarted = false;
                                // This polls once per second and re-evaluates the network state
                                // each time, so the loop ends only when
                                // UpdateServerBasedOnNetworkState switches the server away from
                                // Radio. If radio stays connected, the thread waits indefinitely.
                                while (Server.ServerConnectionType == ServerConnectionType.Radio)
                                {
                                    // WaitingForEthernetStarted fires once per wait, on the first
                                    // pass only.
                                    if (!waitForEthernetStarted)
                                        this.WaitingForEthernetStarted?.Invoke();

                                    waitForEthernetStarted = true;

                                    // The worker thread is blocked for the whole wait, and the
                                    // request's callback is not invoked until the wait ends.
                                    Thread.Sleep(1000);
                                    PmLogger.Default.Log(TAG, "ServerCall: ClientCache.Default.NeedsSync is true, waiting for ethernet...");

                                    // Reads the network state again and may call SetServer. If
                                    // radio is down but ActiveServerType is neither Primary nor
                                    // Secondary, no setter runs, the connection type stays Radio
                                    // and polling continues.
                                    this.UpdateServerBasedOnNetworkState();
                                }

                                // This fires even when the while loop never ran, so Finished can
                                // be raised without a matching Started.
                                this.WaitingForEthernetFinished?.Invoke();

                                // The extra 5 seconds is applied only after a real wait. A request
                                // that found ethernet already active proceeds at once.
                                if (waitForEthernetStarted)
                                    Thread.Sleep(5000);

                                // From here on, the request runs like any other, and an exception
                                // during it is handled by the catch blocks below.
                                PmLogger.Default.Log(TAG, "ServerCall: ClientCache.Default.NeedsSync is true, got ethernet, proceed with request");
                            }
                        }

                        // Logged after any wait, immediately before the request is built and sent.
                        PmLogger.Default.Log(TAG, "ServerCall: executing action()");
                        // executeAction both performs the request and invokes the callback. An
                        // exception thrown by the callback itself is therefore caught below and
                        // reported through the callback again.
                        executeAction();
                        // Connected is raised only after the action and its callback returned
                        // without throwing.
                        OnConnected();
                    }
                    catch (Exception e) when (e is System.IO.IOException || e is TimeoutException || e is System.Net.Sockets.SocketException || e.InnerException is System.Net.Sockets.SocketException)
                    {
                        // The filter checks only one level of InnerException, so a SocketException
                        // nested deeper is treated as a non-communication failure.
                        PmLogger.Default.Log(TAG, "ServerCall: catch; Communication exception occurred while executing action", e);

                        // Orderman accounts re-pick radio or ethernet before asking about a retry,
                        // so a retried attempt uses the address for the current network.
                        if (PmPreferences.Default.AccountType == AccountType.Orderman)
                        {
                            PmLogger.Default.Log(TAG, "ServerCall: PmPreferences.Default.ServerKind == ServerKind.Orderman; Checking network state and calling UpdateServerBasedOnNetworkState");
                            // A failure while reading network state is logged and swallowed, so
                            // the Disconnected handler is still consulted.
                            try
                            {
                                // The state is read fresh at the time of the failure, not taken
                                // from any earlier reading.
                                NetworkState networkState = NetworkState.GetCurrentState();
                                this.UpdateServerBasedOnNetworkState(networkState);
                            }
                            catch (Exception ex)
                            {
                                // Only ex is logged here. The original communication exception e
                                // is still the one reported to the callback later.
                                PmLogger.Default.Log(TAG, "ServerCall: Error occurred while fetching cetwork state, resuming main exception handler", ex);
                            }
                        }

                        // Handlers decide through the out parameter. With several subscribers, the
                        // last one to run sets the value.
                        retry = OnDisconnected();
                        // When retry is true, no callback runs for this attempt, and the while
                        // loop builds and sends the request again.
                        if (!retry)
                        {
                            PmLogger.Default.Log(TAG, "ServerCall: no retry, executing errorAction");
                            // The third argument true marks a failure from the communication
                            // catch, in contrast to the false passed in the general catch below.
                            callbackAction(new Result<T>(request, e, true));
                        }
                    }
                    catch (Exception e)
                    {
                        // Covers the exceptions thrown by the request methods for failed
                        // responses, cast failures, null-argument errors, and exceptions thrown by
                        // the callback itself.
                        PmLogger.Default.Log(TAG, "ServerCall: Non-communication exception occurred while executing action", e);
                        PmLogger.Default.Log(TAG, "ServerCall: Executing errorAction");
                        // retry is still false here because it was cleared at the start of the
                        // attempt, so the loop ends after this call.
                        callbackAction(new Result<T>(request, e, false));
                    }
                    // Only logs. The while condition above does the actual repeat.
                    if (retry)
                        PmLogger.Default.Log(TAG, "ServerCall: retrying");
                }
            }).Start();
        }

        /// <summary>
        /// This always resolves to the current ZaltarioFlyServer.Default rather than a captured
        /// copy.
        /// </summary>
        private ZaltarioFlyServer Server
        {
            get
            {
                // Each read goes to ZaltarioFlyServer.Default, so a SetServer change made by the
                // methods below shows in the next read of Server.ServerConnectionType.
                return ZaltarioFlyServer.Default;
            }
        }

        /// <summary>
        /// Overload that samples the current network state. The configuration-data wait loop calls
        /// it once per second.
        /// </summary>
        public void UpdateServerBasedOnNetworkState()
        {
            NetworkState networkState = NetworkState.GetCurrentState();
            this.UpdateServerBasedOnNetworkState(networkState);
        }

        /// <summary>
        /// An Orderman account with radio connected targets the radio server. All other cases fall
        /// back to the primary or secondary ethernet server from preferences.
        /// </summary>
        public void UpdateServerBasedOnNetworkState(NetworkState networkState)
        {
            // The AccountType from preferences chooses the path. The DeviceType fixed at
            // construction is not consulted here.
            if (PmPreferences.Default.AccountType == AccountType.Orderman)
            {
                PmLogger.Default.Log(TAG, "UpdateServerBasedOnNetworkState: ServerKind == Orderman, checking radio state");
                // This checks RadioConnected, while the constructor used RadioAvailable to choose
                // the device type.
                if (networkState.RadioConnected)
                {
                    PmLogger.Default.Log(TAG, "UpdateServerBasedOnNetworkState: ServerKind == Orderman, RadioConnected");
                    // The address is scoped with "%" plus the radio interface index, in the
                    // zone-id style used for link-local IPv6 addresses. The radio path always uses
                    // PrimaryPort.
                    var server = PmPreferences.Default.RadioServer + "%" + OrdermanRadioInterface.GetRadioInterfaceIndex().ToString();
                    // Example: RadioServer fe80::1 with interface index 3 gives fe80::1%3.
                    // SetServer runs on every call while radio is connected, without the host and
                    // port comparison used for the standard server.
                    ZaltarioFlyServer.Default.SetServer(ServerConnectionType.Radio, server, PmPreferences.Default.PrimaryPort, PmPreferences.Default.ConnectTimeout, PmPreferences.Default.SendTimeout, PmPreferences.Default.ReceiveTimeout);
                }
                else
                {
                    PmLogger.Default.Log(TAG, "UpdateServerBasedOnNetworkState: ServerKind == Orderman, Radio NOT Connected");
                    // With radio down, falls back to the standard server chosen by
                    // ActiveServerType. That moves the connection type away from Radio only when
                    // the chosen host or port differs from the current one.
                    this.UpdateStandardServerAddressFromPreferences();
                }
            }
            else
            {
                PmLogger.Default.Log(TAG, "UpdateServerBasedOnNetworkState: ServerKind == Standard, setting ethernet server parameters");
                // Non-Orderman accounts never use the radio server, whatever the network state.
                this.UpdateStandardServerAddressFromPreferences();
            }
        }

        /// <summary>
        /// ActiveServerType is read from preferences on each call, so a change in preferences takes
        /// effect at the next update.
        /// </summary>
        private void UpdateStandardServerAddressFromPreferences()
        {
            PmLogger.Default.Log(TAG, "UpdateStandardServerAddressFromPreferences");
            UpdateStandardServerAddressForServerType(PmPreferences.Default.ActiveServerType);
        }

        /// <summary>
        /// Only Primary and Secondary are handled. Any other value leaves the current server
        /// unchanged.
        /// </summary>
        public void UpdateStandardServerAddressForServerType(StandardServerConnectionServerType serverType)
        {
            PmLogger.Default.Log(TAG, "UpdateStandardServerAddressForServerType");

            // Two separate if statements rather than else-if. At most one can match, since
            // serverType holds a single value.
            if (serverType == StandardServerConnectionServerType.Primary)
            {
                PmLogger.Default.Log(TAG, "UpdateStandardServerAddressForServerType; Using Primary server");
                InternalSetStandardServer(PmPreferences.Default.PrimaryServer, PmPreferences.Default.PrimaryPort, PmPreferences.Default.ConnectTimeout, PmPreferences.Default.SendTimeout, PmPreferences.Default.ReceiveTimeout);
            }

            if (serverType == StandardServerConnectionServerType.Secondary)
            {
                PmLogger.Default.Log(TAG, "UpdateStandardServerAddressForServerType; Using Secondary server");
                InternalSetStandardServer(PmPreferences.Default.SecondaryServer, PmPreferences.Default.SecondaryPort, PmPreferences.Default.ConnectTimeout, PmPreferences.Default.SendTimeout, PmPreferences.Default.ReceiveTimeout);
            }
        }

        /// <summary>
        /// When it calls SetServer, it always sets ServerConnectionType.Standard, whatever the
        /// previous connection type was.
        /// </summary>
        private void InternalSetStandardServer(string server, int port, int connectTimeout, int sendTimeout, int receiveTimeout)
        {
            // SetServer is skipped when the host and port already match, so repeated polling does
            // not reset the connection. A change of timeouts alone is not applied. The check is
            // made outside the lock, so two threads may both pass it.
            if (Server.Server != server || Server.Port != port)
            {
                // lock(this) serializes the SetServer calls made through this method. Any other
                // code that locks this instance contends for the same lock.
                lock (this)
                {
                    PmLogger.Default.Log(TAG, string.Format("SetServerAddress; server:port = {0}:{1}; timeouts=C{2},S{3},R{4}", server, port, connectTimeout, sendTimeout, receiveTimeout));
                    Server.SetServer(ServerConnectionType.Standard, server, port, connectTimeout, sendTimeout, receiveTimeout);
                }
            }
        }

        /// <summary>
        /// Returns false when no Disconnected handler is subscribed, so the failure goes straight
        /// to the callback.
        /// </summary>
        private bool OnDisconnected()
        {
            PmLogger.Default.Log(TAG, "OnDisconnected");
            // C# requires an out parameter to be assigned before a handler returns, so each
            // subscribed handler leaves retry with a defined value.
            bool retry = false;
            // Handlers run on the ServerCall worker thread, not on the UI thread.
            if (Disconnected != null)
                Disconnected(out retry);
            PmLogger.Default.Log(TAG, string.Format("Disconnected handler: retry = {0}", retry));

            return retry;
        }

        /// <summary>
        /// Called after every successful attempt, so Connected fires once per successful request.
        /// </summary>
        private void OnConnected()
        {
            PmLogger.Default.Log(TAG, "OnConnected");

            // Handlers run on the worker thread. An exception from one propagates into
            // ServerCall's try block and is reported to the request's callback as a failure, after
            // that callback has already received its successful Result.
            if (Connected != null)
                Connected();
        }
    }
}
