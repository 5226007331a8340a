using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    /// <summary>
    /// State and logic for the application as a whole: the device, the current account's
    /// authentication, the establishment and the chosen point of sale. PmPreferences must be
    /// initialized first.
    /// </summary>
    public class PmApplication : PmApplicationBase<ActivityId>
    {
        private static PmApplication _Default;
        public static PmApplication Default
        {
            get
            {
                if (_Default == null)
                {
                    throw new Exception("PmApplication not initialized. Call Initialize() first.");
                }
                return _Default;
            }
        }

        /// <summary>
        /// Repeated calls keep the first instance and ignore the new arguments.
        /// </summary>
        public static void Initialize(IDeviceIdProvider deviceIdProvider, int clientVersionCode, string clientVersionName)
        {
            if (_Default != null)
            {
                return;
            }
            _Default = new PmApplication(deviceIdProvider, clientVersionCode, clientVersionName);
        }

        /// <summary>
        /// The proxy starts at the current account's primary server, if there is an account yet.
        /// </summary>
        private PmApplication(IDeviceIdProvider deviceIdProvider, int clientVersionCode, string clientVersionName)
        {
            DeviceIdProvider = deviceIdProvider;
            ClientVersionCode = clientVersionCode;
            ClientVersionName = clientVersionName;
            LogFile = new LogFile();

            var account = PmPreferences.Default.CurrentAccount;
            ServerProxy.Initialize(account == null ? null : String.Format("http://{0}:{1}/", account.PrimaryServer, account.PrimaryPort));
        }

        public IDeviceIdProvider DeviceIdProvider { get; private set; }
        public LogFile LogFile { get; private set; }
        public int ClientVersionCode { get; private set; }
        public string ClientVersionName { get; private set; }

        /// <summary>
        /// The login is the device id with the current account's token appended, no separator.
        /// </summary>
        public AuthenticationData AuthenticationData
        {
            get
            {
                return new AuthenticationData
                {
                    Login = DeviceIdProvider.GetDeviceId() + PmPreferences.Default.CurrentAccount.AuthenticationToken,
                    ClientVersion = ClientVersionCode
                };
            }
        }

        private long? _PosId;
        public long? PosId
        {
            get { return _PosId; }
            set
            {
                if (_PosId != value)
                {
                    _PosId = value;
                    UpdateWorkday();
                    NotifyPropertyChanged("PosId");
                }
            }
        }

        private DateTime _Workday;
        public DateTime Workday
        {
            get { return _Workday; }
            set
            {
                if (_Workday != value)
                {
                    _Workday = value;
                    NotifyPropertyChanged("Workday");
                }
            }
        }

        /// <summary>
        /// For a chosen point of sale, its workday; with none chosen, the latest workday of all, or
        /// today if none has one.
        /// </summary>
        private void UpdateWorkday()
        {
            if (EstablishmentData == null)
            {
                return;
            }

            var workday = DateTime.MinValue;
            foreach (var p in EstablishmentData.PointsOfSale)
            {
                if (p.Workday != null && (PosId == null ? p.Workday > workday : p.Id == PosId))
                {
                    workday = p.Workday.Value;
                }
            }
            Workday = workday == DateTime.MinValue ? DateTime.Today : workday;
        }

        private EstablishmentData _EstablishmentData;
        public EstablishmentData EstablishmentData
        {
            get { return _EstablishmentData; }
            set
            {
                // A new establishment clears the chosen point of sale.
                if (_EstablishmentData != value)
                {
                    _EstablishmentData = value;
                    _PosId = null;
                    UpdateWorkday();
                    NotifyPropertyChanged("EstablishmentData");
                }
            }
        }

        public PosInfo ActivePos
        {
            get
            {
                if (PosId == null || EstablishmentData == null)
                {
                    return null;
                }
                foreach (var p in EstablishmentData.PointsOfSale)
                {
                    if (p.Id == PosId.Value)
                    {
                        return p;
                    }
                }
                return null;
            }
        }

        public bool HasSinglePos
        {
            get { return EstablishmentData == null || EstablishmentData.PointsOfSale.Length == 1; }
        }

        public string FormatNumber(decimal number)
        {
            return FormatNumber(number, true);
        }

        public string FormatNumber(double number)
        {
            return FormatNumber(number, true);
        }

        /// <summary>
        /// Values above one million drop their decimals when autoHideDecimals is set.
        /// </summary>
        public string FormatNumber(decimal number, bool autoHideDecimals)
        {
            return number.ToString(autoHideDecimals && number > 1000000M ? "#,0" : "#,0.00");
        }

        public string FormatNumber(double number, bool autoHideDecimals)
        {
            return number.ToString(autoHideDecimals && number > 1000000 ? "#,0" : "#,0.00");
        }
    }
}
