/*
 * Holds the single application-wide model and runs failover between the primary and secondary
 * standard servers. Initialize builds the one instance. That instance subscribes to the server
 * proxy's Connected and Disconnected events and to preference changes. These handlers share the
 * candidate server type and a one-retry flag: a disconnect can switch the server address and ask
 * for a single retry, and for standard accounts a later successful connect saves the candidate as
 * the active server. The instance also passes notification requests from its polling service on to
 * its own CreateNotification handlers, formats numbers for display and picks a payment manager
 * from the device build data.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    using System;
    using System.Collections.Generic;
    using MobileFramework.UI.PresentationModels;
    using MobileFramework.UI;
    using Server.Interface.Types;
    using Client.ServerWrapper;
    using Zaltario.Fly.Client.PrintingService;

    /// <summary>
    /// Process-wide application model; Initialize must be called exactly once before Default is
    /// read.
    /// </summary>
    public class PmApplication : PmApplicationBase<ActivityId>
    {
        static string TAG = typeof(PmApplication).Name;

        private UserInfo _LoggedInUser;

        public UserInfo LoggedInUser
        {
            get 
            {
                return _LoggedInUser;
            }
            // Context is saved on every change except while context data is being loaded, so
            // restoring it does not write it back.
            set
            {
                // Setting an equal value neither stores it nor saves, so repeated assignments of
                // the same user cause no extra writes.
                if (_LoggedInUser != value)
                {
                    _LoggedInUser = value;
                    if (!PmStorage.Default.LoadingContextData)
                        PmStorage.Default.SaveContextData();
                }
            }
        }

        private static PmApplication _Default;
        public static PmApplication Default
        {
            get
            {
                if (_Default == null)
                    throw new Exception("PmApplication not initialized. Call Initialize() first.");
                else
                    return _Default;
            }
        }

        public delegate void StartServiceRequestedEventHandler(object context, ServiceId serviceId, Dictionary<string,string> parameters);
        public event StartServiceRequestedEventHandler StartServiceRequested;

        public int ClientVersionCode { get; private set; }
        public string ClientVersionName { get; private set; }
        public ZaltarioFlyScreenOrientation CurrentOrientation { get; set; }

        public static void Initialize(IDeviceIdProvider deviceIdProvider, int clientVersionCode, string clientVersionName, int minimumServerVersion, int connectTimeout, int sendTimeout, int receiveTimeout)
        {
            PmLogger.Default.Log(TAG, "Initialize");

            // A second call throws before anything is built, so ServerProxy.Initialize and the
            // event subscriptions run only once per process.
            if (_Default != null)
                throw new Exception("PmApplication already initialized");

            _Default = new PmApplication(deviceIdProvider, clientVersionCode, clientVersionName, minimumServerVersion, connectTimeout, sendTimeout, receiveTimeout);
        }

        /// <summary>
        /// The server type being tried; it is written to preferences as ActiveServerType only after
        /// a connect to it succeeds.
        /// </summary>
        StandardServerConnectionServerType _CandidateServerType;
        /// <summary>
        /// The next switch hands this value back as its retry answer and then clears it, so only
        /// one retry is asked for between successful connects or preference changes.
        /// </summary>
        bool _TryAnotherServerOnDisconnect;

        PmNotificationsService _NotificationsService;

        /// <summary>
        /// The candidate server starts as the saved active one; the failover flag allows a single
        /// switch per connection attempt.
        /// </summary>
        private PmApplication(IDeviceIdProvider deviceIdProvider, int clientVersionCode, string clientVersionName, int minimumServerVersion, int connectTimeout, int sendTimeout, int receiveTimeout)
        {
            _CandidateServerType = PmPreferences.Default.ActiveServerType;
            _TryAnotherServerOnDisconnect = true;

            ServerProxy.Initialize(clientVersionCode, minimumServerVersion, connectTimeout, sendTimeout, receiveTimeout);
            // The failover handlers are attached before UpdateServerBasedOnNetworkState is called
            // below, so they handle any Connected or Disconnected event that call raises.
            ServerProxy.Default.Connected += ServerProxy_Connected;
            ServerProxy.Default.Disconnected += ServerProxy_Disconnected;

            DeviceIdProvider = deviceIdProvider;
            ClientVersionCode = clientVersionCode;
            ClientVersionName = clientVersionName;

            ServerProxy.Default.UpdateServerBasedOnNetworkState();

            PmPreferences.Default.PreferencesChanged += Default_PreferencesChanged;

            _NotificationsService = new PmNotificationsService();
            _NotificationsService.CreateNotification += _NotificationsService_CreateNotification;
        }

        public delegate void CreateNotificationEventHandler(NotificationsEventArgs eventArgs, out int notificationId);
        public event CreateNotificationEventHandler CreateNotification;

        private void _NotificationsService_CreateNotification(NotificationsEventArgs eventArgs, out int notificationId)
        {
            // With no handler attached the caller receives -1. With several handlers, the out
            // value is the one set by the last handler invoked.
            notificationId = -1;

            if (this.CreateNotification != null)
                this.CreateNotification(eventArgs, out notificationId);
        }

        public IDeviceIdProvider DeviceIdProvider
        {
            get;
            set;
        }

        private void Default_PreferencesChanged()
        {
            // Only standard accounts reset failover here. The candidate goes back to the saved
            // active server and one switch is allowed again, so each preference edit starts a
            // fresh attempt.
            if (PmPreferences.Default.AccountType == AccountType.Standard)
            {
                _CandidateServerType = PmPreferences.Default.ActiveServerType;
                _TryAnotherServerOnDisconnect = true;

                ServerProxy.Default.UpdateServerBasedOnNetworkState();
            }

            // The printing service is initialized the first time PrintOnZaltarioFly is seen as
            // true; turning the preference off later does not stop it here.
            if (PmPreferences.Default.PrintOnZaltarioFly && !Client.PrintingService.PrintingServiceService.IsInitialized)
            {
                Client.PrintingService.PrintingServiceService.Initialize(PmPreferences.Default, PmPrintingServiceLogger.Default);
            }
        }

        /// <summary>
        /// The candidate is saved as the active server only after a connection to it succeeds, and
        /// the one-switch allowance is reset.
        /// </summary>
        private void ServerProxy_Connected()
        {
            if (PmPreferences.Default.AccountType == AccountType.Standard)
            {
                _TryAnotherServerOnDisconnect = true;

                // When the candidate already is the active server, nothing is written, so an
                // ordinary reconnect causes no save.
                if (PmPreferences.Default.ActiveServerType == _CandidateServerType)
                    return;

                PmPreferences.Default.ActiveServerType = _CandidateServerType;
                PmPreferences.Default.Save();
            }
        }

        /// <summary>
        /// With switching enabled and the other server configured, the first disconnect moves to
        /// the other server and retries once; a second disconnect before a successful connect only
        /// switches the address, with no retry.
        /// </summary>
        private void ServerProxy_Disconnected(out bool retry)
        {
            // No retry is requested for other account types, when SwitchOnDisconnect is off, or
            // when the other server's address is empty, because then no branch below runs.
            retry = false;

            if (PmPreferences.Default.AccountType == AccountType.Standard && PmPreferences.Default.SwitchOnDisconnect)
            {
                // Example trace: the candidate is Primary, a secondary address is set and the flag
                // is true. The first disconnect returns retry true and moves the candidate to
                // Secondary. If that also disconnects, retry is false and the address flips back
                // to Primary.
                if (_CandidateServerType == StandardServerConnectionServerType.Primary && !string.IsNullOrEmpty(PmPreferences.Default.SecondaryServer))
                {
                    retry = _TryAnotherServerOnDisconnect;
                    _TryAnotherServerOnDisconnect = false;

                    _CandidateServerType = StandardServerConnectionServerType.Secondary;
                    ServerProxy.Default.UpdateStandardServerAddressForServerType(_CandidateServerType);
                }
                else if (_CandidateServerType == StandardServerConnectionServerType.Secondary && !string.IsNullOrEmpty(PmPreferences.Default.PrimaryServer))
                {
                    retry = _TryAnotherServerOnDisconnect;
                    _TryAnotherServerOnDisconnect = false;

                    _CandidateServerType = StandardServerConnectionServerType.Primary;
                    ServerProxy.Default.UpdateStandardServerAddressForServerType(_CandidateServerType);
                }
            }
        }

        public string FormatNumber(decimal number)
        {
            // Both short overloads turn on dropping the decimals for large numbers.
            return FormatNumber(number, true);
        }

        public string FormatNumber(double number)
        {
            return FormatNumber(number, true);
        }

        /// <summary>
        /// Above one million the decimals are dropped: 1234567.89 gives "1,234,568" and 999.5 gives
        /// "999.50". Grouping and decimal separators follow the current culture.
        /// </summary>
        public string FormatNumber(decimal number, bool autoHideDecimalsForLargeNumbers)
        {
            // The test is strict, so exactly 1000000 keeps its decimals and gives "1,000,000.00",
            // while 1000000.01 gives "1,000,000".
            if (autoHideDecimalsForLargeNumbers && number > 1000000m)
                return number.ToString("#,0");
            else
                return number.ToString("#,0.00");
        }

        public string FormatNumber(double number, bool autoHideDecimalsForLargeNumbers)
        {
            // Same rule as the decimal overload, applied to a double, with the same strict
            // comparison against one million.
            if (autoHideDecimalsForLargeNumbers && number > 1000000.0)
                return number.ToString("#,0");
            else
                return number.ToString("#,0.00");
        }

        public void StartService(object context, ServiceId serviceId, Dictionary<string, string> parameters)
        {
            PmLogger.Default.Log(TAG, string.Format("StartService: {0}", serviceId));

            // Throws if no StartServiceRequested handler is attached.
            StartServiceRequested(context, serviceId, parameters);
        }

        internal void StartNotificationsService(long userId)
        {    
            // Polling is started for the given user id and runs until StopNotificationsService is
            // called; the service reports through CreateNotification.
            _NotificationsService.StartPolling(userId);
        }

        internal void StopNotificationsService()
        {
            _NotificationsService.StopPolling();
        }

        private IPaymentManager _PaymentManager;
        /// <summary>
        /// Created lazily on first access from the device manufacturer and model, then kept for the
        /// process lifetime.
        /// </summary>
        public IPaymentManager PaymentManager {
            get
            {
                if (_PaymentManager == null)
                {
                    CreatePaymentManager();
                }

                return _PaymentManager;
            }
        }

        private void CreatePaymentManager()
        {
            string manufacturer = Android.OS.Build.Manufacturer;
            string model = Android.OS.Build.Model;

            // Manufacturer names are compared exactly and with case. The SUNMI branch also needs a
            // model name whose first character is 'P'. Any other device, including a SUNMI device
            // with an empty model or one starting with another letter, falls through to
            // IntesaPaymentManager.
            if (manufacturer == "lephone")
            {
                _PaymentManager = new PaxPaymentManager();
            } else if (manufacturer == "SUNMI" && !string.IsNullOrEmpty(model) && model[0]=='P')
            {
                _PaymentManager = new UniPosPaymentManager();
            }
            else
            {
                _PaymentManager = new IntesaPaymentManager();
            }
        }
    }
}
