/*
 * Holds application-wide state as one shared instance: the chosen point of sale, the workday
 * derived from it, the establishment data, and the login data sent to the server. It also picks
 * the server address from preferences and flips between primary and secondary servers when the
 * connection drops. Static methods turn UI requests such as alerts, dialogs and page changes into
 * static events for a handler to display. Initialize must run before Default is read, and the
 * constructor reads PmPreferences.Default, so preferences must be initialized first.
 */
using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System.ServiceModel;
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

namespace Zaltario.Live.Client.XamarinForms.UI
{
	// Presentation Model - State and logic for the application as a whole
	[PresentationModel]
	public class PmApplication : PmApplicationBase<ActivityId>
	{
	    #region Constructors
		#region Events

		/// <summary>
		/// Each static Show method wraps its arguments in event args and raises the matching event
		/// with a null sender.
		/// </summary>
		public static event EventHandler<ShowAlertMessageEventArgs> ShowAlertMessageRequested;
		public static void ShowAlertMessage(string title, string message)
		{
			var e=new ShowAlertMessageEventArgs(title,message);
			ShowAlertMessageRequested(null,e);
		}

		public static event EventHandler<ShowPageRequestedEventArgs> ShowPageRequested;
		public static void ShowPage(object presenter)
		{
			var e = new ShowPageRequestedEventArgs(presenter);
			ShowPageRequested(null, e);
		}

		public static event EventHandler<EventArgs> ShowMainPageRequested;
		public static void ShowMainPage()
		{
			var e = new EventArgs();
			ShowMainPageRequested(null, e);
		}

		public static event EventHandler<EventArgs> ShowPairingPageRequested;
		public static void ShowPairingPage()
		{
			var e = new EventArgs();
			ShowPairingPageRequested(null, e);
		}

		public static event EventHandler<ShowYesNoCancelDialogEventArgs> ShowYesNoCancelDialogRequested;
		public static void ShowYesNoCancelDialog(string message,Action yesAction,string yesText,Action noAction,string noText,Action cancelAction,string cancelText)
		{
			var e = new ShowYesNoCancelDialogEventArgs(message,yesAction,yesText,noAction,noText,cancelAction,cancelText);
			ShowYesNoCancelDialogRequested(null, e);
		}

		public static event EventHandler<ShowYesNoCancelDialogEventArgs> ShowYesNoDialogRequested;
		public static void ShowYesNoDialog(string message, Action yesAction, string yesText, Action noAction, string noText)
		{
			// The yes/no dialog reuses the yes/no/cancel args with the cancel action and text left
			// null, but raises its own separate event.
			var e = new ShowYesNoCancelDialogEventArgs(message, yesAction, yesText, noAction, noText,null, null);
			ShowYesNoDialogRequested(null, e);
		}

		public static event EventHandler<ShowOkDialogEventArgs> ShowOkDialogRequested;
		public static void ShowOkDialog(string message, Action action, string okText)
		{
			var e = new ShowOkDialogEventArgs(message,action,okText);
			ShowOkDialogRequested(null, e);
		}
		#endregion
		#endregion
		
		#region ZaltarioLive specific
		#region Properties
		/// <summary>
		/// Device id and stored token are joined with no separator; device id "abc" with token
		/// "xyz" gives "abcxyz".
		/// </summary>
		public string LoginString
		{
			get
			{
				return DeviceIdProvider.GetDeviceId() + PmPreferences.Default.AuthenticationToken;
			}
		}

		/// <summary>
		/// A new object is built on every read, so a changed token or preference shows up on the
		/// next call.
		/// </summary>
		public AuthenticationData AuthenticationData
		{
			get
			{
				return new AuthenticationData
				       {
				       	Login = LoginString,
						ClientVersion = ClientVersionCode
				       };
			}
		}
		#endregion
		#endregion

	    #region Properties
		
		public int ClientVersionCode { get; private set; }
		public string ClientVersionName { get; private set; }
		#endregion
		
		/// <summary>
		/// Null means no point of sale is chosen; UpdateWorkday then uses the latest workday across
		/// all points of sale.
		/// </summary>
		private long? _PosId;
    	private DateTime _Workday;

    	#region Singleton Implementation
    	private static PmApplication _Default;
        public static PmApplication Default
        {
            get
            {
				// Default cannot create the instance itself because construction needs the device
				// id provider and version values that only Initialize receives.
				if (_Default == null)
                {
					throw new Exception("PmApplication not initialized. Call Initialize() first.");
                }
                return _Default;
            }
        }
		public static void Initialize(
			IDeviceIdProvider deviceIdProvider, int clientVersionCode, string clientVersionName)
		{
			// Any later Initialize call is ignored, including its arguments.
			if (_Default != null)
			{
				return;
			}
			_Default = new PmApplication(deviceIdProvider, clientVersionCode, clientVersionName);
		}
		#endregion

		#region Construction
		private PmApplication(
			IDeviceIdProvider deviceIdProvider,int clientVersionCode,string clientVersionName)
    	{
			// _PosId is already null, so the setter finds no change and does nothing here.
			PosId = null;
			// The candidate starts at the persisted active server, and the retry flag allows one
			// switch on the first disconnect.
			_CandidateServerType = PmPreferences.Default.ActiveServerType;
			_TryAnotherServerOnDisconnect = true;

			// ServerProxy.Default is used by the next lines and by
			// UpdateServerAddressFromPreferences, so the proxy must be initialized first.
			ServerProxy.Initialize();
			ServerProxy.Default.Connected += ServerProxy_Connected;
			ServerProxy.Default.Disconnected += ServerProxy_Disconnected;
			DeviceIdProvider = deviceIdProvider;
			deviceIdProvider.GetDeviceId();
			ClientVersionCode = clientVersionCode;
			ClientVersionName = clientVersionName;

			// The address is applied before the preferences handler is attached, so later
			// preference changes re-apply it.
			UpdateServerAddressFromPreferences();
			PmPreferences.Default.PreferencesChanged += Default_PreferencesChanged;
		}
		#endregion

		#region Error handling
		public void ResolveOnErrorAction(bool isCommunicationError, Exception error, string identifier)
		{
			// An adapter-unavailable fault gets an alert naming the point of sale from the fault
			// detail. Any other error gets a title with the identifier and exception type, e.g.
			// "<error text> (Table info data - TimeoutException)", and a message taken from the
			// inner exception when one exists.
			var fault = error as FaultException<AdapterUnavailableException>;
			if (fault!=null)
			{
				var title= PmStrings.Default[StringId.CommunicationError];
				var message = PmStrings.Default[StringId.AdapterUnavailable];
				var posIdMessage = fault.Detail.PosId.ToString();
				ShowAlertMessage(title, String.Format("{0}, pos id: {1}", message, posIdMessage));
			}
			else
			{
				ShowAlertMessage(PmStrings.Default[StringId.CommunicationError] + " (" + identifier + " - " +
								error.GetType().Name + ")", error.InnerException != null ? error.InnerException.Message : error.Message);
			}
		}
		#endregion

		#region PosId
		public long? PosId
		{
			get
			{
				return _PosId;
			}
			set
			{
				// UpdateWorkday runs before the PosId notification, so PosId listeners already see
				// the new Workday.
				if (_PosId!=value)
				{
					_PosId = value;
					UpdateWorkday();
					NotifyPropertyChanged("PosId");
				}
			}
		}

		/// <summary>
		/// With no establishment data, nothing changes. With a chosen point of sale, it takes that
		/// point's workday, or MinValue if it has none, and leaves Workday untouched if the id is
		/// not found. With none chosen, it takes the latest workday of all points, e.g. null, day 3
		/// and day 5 give day 5, and falls back to today when every workday is null.
		/// </summary>
		private void UpdateWorkday()
		{
			if (EstablishmentData==null)
			{
				return;
			}

			if (PosId != null)
			{
				foreach (var p in EstablishmentData.PointsOfSale)
				{
					if (p.Id == PosId)
					{
						Workday = p.Workday != null ? p.Workday.Value : DateTime.MinValue;
						return;
					}
				}
				return;
			}

			var lastOpenedPosWorkday = DateTime.MinValue;
			foreach (var p in EstablishmentData.PointsOfSale)
			{
				if (p.Workday!=null &&
					p.Workday > lastOpenedPosWorkday)
				{
					lastOpenedPosWorkday = p.Workday.Value;
				}
			}
			// MinValue works as the "none found" marker, so a point whose workday is exactly
			// MinValue also counts as having none.
			if (lastOpenedPosWorkday == DateTime.MinValue)
			{
				lastOpenedPosWorkday = DateTime.Today;
			}
			Workday = lastOpenedPosWorkday;
		}
		#endregion

		#region Workday
		public DateTime Workday
		{
			get
			{
				return _Workday;
			}
			set
			{
				if (_Workday!=value)
				{
					_Workday = value;
					NotifyPropertyChanged("Workday");
				}
			}
		}
		#endregion

		#region Device ID Routines
		public IDeviceIdProvider DeviceIdProvider { get; set; }
		#endregion

		#region Server Settings Handling

		private ConnectionServerType _CandidateServerType;
		private bool _TryAnotherServerOnDisconnect;

		/// <summary>
		/// A preference change resets the candidate to the saved active server, re-arms one switch
		/// and re-applies the address.
		/// </summary>
		private void Default_PreferencesChanged()
		{
			_CandidateServerType = PmPreferences.Default.ActiveServerType;
			_TryAnotherServerOnDisconnect = true;
			UpdateServerAddressFromPreferences();
		}

		private void UpdateServerAddressFromPreferences()
		{
			if (PmPreferences.Default.ActiveServerType == ConnectionServerType.Primary)
			{
				ServerProxy.Default.SetServerAddress(PmPreferences.Default.PrimaryServer, PmPreferences.Default.PrimaryPort);
			}
			else
			{
				ServerProxy.Default.SetServerAddress(PmPreferences.Default.SecondaryServer, PmPreferences.Default.SecondaryPort);
			}
		}

		private void UpdateServerAddressFromCandidateServer()
		{
			if (_CandidateServerType == ConnectionServerType.Primary)
			{
				ServerProxy.Default.SetServerAddress(PmPreferences.Default.PrimaryServer, PmPreferences.Default.PrimaryPort);
			}
			else
			{
				ServerProxy.Default.SetServerAddress(PmPreferences.Default.SecondaryServer, PmPreferences.Default.SecondaryPort);
			}
		}

		/// <summary>
		/// A successful connect re-arms switching and saves the server that worked as the active
		/// one if it differs.
		/// </summary>
		private void ServerProxy_Connected()
		{
			_TryAnotherServerOnDisconnect = true;

			if (PmPreferences.Default.ActiveServerType == _CandidateServerType)
			{
				return;
			}
			PmPreferences.Default.ActiveServerType = _CandidateServerType;
		}

		/// <summary>
		/// Switching happens only when SwitchOnDisconnect is on and the other server's address is
		/// set; the candidate flips and the proxy address follows it. retry is true only on the
		/// first flip since the last connect or preference change. For example, with candidate
		/// Primary, a secondary configured and the flag set, the result is retry true and candidate
		/// Secondary. A second failure flips back to Primary with retry false.
		/// </summary>
		private void ServerProxy_Disconnected(out bool retry)
		{
			retry = false;

			if (PmPreferences.Default.SwitchOnDisconnect)
			{
				var primaryServer = PmPreferences.Default.PrimaryServer;
				var secondaryServer = PmPreferences.Default.SecondaryServer;

				if (_CandidateServerType == ConnectionServerType.Primary && !String.IsNullOrEmpty(PmPreferences.Default.SecondaryServer))
				{
					retry = _TryAnotherServerOnDisconnect;
					_TryAnotherServerOnDisconnect = false;

					_CandidateServerType = ConnectionServerType.Secondary;
					UpdateServerAddressFromCandidateServer();
				}
				else if (_CandidateServerType==ConnectionServerType.Secondary && !String.IsNullOrEmpty(PmPreferences.Default.PrimaryServer))
				{
					retry = _TryAnotherServerOnDisconnect;
					_TryAnotherServerOnDisconnect = false;

					_CandidateServerType = ConnectionServerType.Primary;
					UpdateServerAddressFromCandidateServer();
				}
			}
		}

		#endregion

		#region Number formatting
		public string FormatNumber(decimal number)
		{
			return FormatNumber(number, true);
		}

		public string FormatNumber(double number)
		{
			return FormatNumber(number, true);
		}

		/// <summary>
		/// Decimals are dropped only above 1,000,000 when autoHideDecimals is true: 2500000.4 gives
		/// "2,500,000", but exactly 1000000 gives "1,000,000.00". Separators follow the current
		/// culture.
		/// </summary>
		public string FormatNumber(decimal number, bool autoHideDecimals)
		{
			if (autoHideDecimals && number > 1000000M)
			{
				return number.ToString("#,0");
			}
			else
			{
				return number.ToString("#,0.00");
			}
		}

		/// <summary>
		/// Uses the same threshold and formats as the decimal overload, applied to a double.
		/// </summary>
		public string FormatNumber(double number, bool autoHideDecimals)
		{
			if (autoHideDecimals && number > 1000000)
			{
				return number.ToString("#,0");
			}
			else
			{
				return number.ToString("#,0.00");
			}
		}
		#endregion

		#region Establishment Data
		private EstablishmentData _EstablishmentData;

		public EstablishmentData EstablishmentData
		{
			get
			{
				return _EstablishmentData;
			}
			set
			{
				// New data (a refresh) keeps the chosen point of sale while it still holds it;
				// otherwise the choice is cleared through PosId, so the change is told. Then the
				// workday is recomputed.
				if (_EstablishmentData != value)
				{
					_EstablishmentData = value;
					if (value == null || Array.Find(value.PointsOfSale, p => p.Id == _PosId) == null)
						PosId = null;
					// This runs even if the PosId setter already recomputed the workday, because
					// that setter only acts when the id actually changes.
					UpdateWorkday();
					NotifyPropertyChanged("EstablishmentData");
				}
			}
		}

		/// <summary>
		/// Scans the loaded points of sale for the id held by the Default instance; returns null
		/// when no id is chosen or none matches.
		/// </summary>
		public PosInfo ActivePos
		{
			get
			{
				if (Default.PosId == null)
				{
					return null;
				}
				foreach (var p in EstablishmentData.PointsOfSale)
				{
					if (p.Id == Default.PosId.Value)
					{
						return p;
					}
				}
				return null;
			}
		}

		public bool HasSinglePos
		{
			get
			{
				// Also true before any establishment data is loaded.
				return EstablishmentData == null || (EstablishmentData.PointsOfSale.Length == 1);
			}
		}
		#endregion
	}
}
