/*
 * Runs a numeric-keypad login screen as a presentation model. Digit and backspace clicks build a
 * password string, and a private LoginState sets the progress text, clears the keypad and raises
 * StateChanged. Construction attaches handlers to the server proxy's waiting-for-Ethernet events
 * and at once starts a version check; its result fills the client cache's work stations, may offer
 * or force an update download, and then returns to password entry. LoginClick sends the password;
 * on success the user is stored and configuration data is requested, after which the regions
 * activity is brought to front. All four requests share LoadErrorAction, and Dispose detaches the
 * proxy handlers.
 */
using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Responses;
using Zaltario.Fly.Client.ServerWrapper.Cache;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmLogin : PmAsyncLoaderAppBase
	{
        /// <summary>
        /// Digits typed so far, kept as a string; it starts empty and is emptied by Clear whenever
        /// LogState enters EnterPassword or LoginFailed.
        /// </summary>
        private string _Password;
        /// <summary>
        /// Backing store for LogState; assign through the property so the logging, clearing,
        /// progress text and StateChanged all happen.
        /// </summary>
        private LoginState _LogState;
        /// <summary>
        /// Failure status kept from the last unsuccessful login, read only by LoginFailedText to
        /// choose its message.
        /// </summary>
        private LoginResponse.LoginStatus _LoginResponseStatus;
        /// <summary>
        /// Set by the proxy's Ethernet wait events; it only affects the progress text while the
        /// state is Loading.
        /// </summary>
        private bool _IsWaitingForEthernet;
        private string _ProgressMessage;

        /// <summary>
        /// Raised after each real LogState change, after ProgressMessage has already been
        /// recomputed.
        /// </summary>
        public event StateChangedEventHandler StateChanged;
        /// <summary>
        /// Raised whenever the typed password actually changes, so the view can redraw the masked
        /// digits and the button states.
        /// </summary>
        public event ChangedEventHandler Changed;
		/// <summary>
		/// Receives the downloaded update bytes; any exception a handler throws is caught in Update
		/// and turned into a retry dialog.
		/// </summary>
		public event UpdateRequestedEventHandler UpdateRequested;
        public event EventHandler SendLogRequested;

        private static string TAG = typeof(PmLogin).Name;

        /// <summary>
        /// Starts with an empty password in EnterPassword and clears any previously logged-in user
        /// before the version check request is started.
        /// </summary>
        public PmLogin(IContextProxy proxy) : base(proxy)
		{
			_Password = "";
			_LogState = LoginState.EnterPassword;
			PmApplication.Default.LoggedInUser = null;

			ServerProxy.Default.WaitingForEthernetStarted += Default_WaitingForEthernetStarted;
            ServerProxy.Default.WaitingForEthernetFinished += Default_WaitingForEthernetFinished;

			CheckVersion();
        }

        /// <summary>
        /// Both Ethernet handlers only flip the flag and recompute the progress text; they do not
        /// change LogState.
        /// </summary>
        private void Default_WaitingForEthernetFinished()
        {
            _IsWaitingForEthernet = false;
            CalcProgressMessage();
        }

        private void Default_WaitingForEthernetStarted()
        {
            _IsWaitingForEthernet = true;
            CalcProgressMessage();
        }

        /// <summary>
        /// The setter ignores assignments of the current value. On a real change it logs the
        /// transition, wipes the password when entering EnterPassword or LoginFailed, recomputes
        /// ProgressMessage and then raises StateChanged.
        /// </summary>
        private LoginState LogState
		{
			get { return _LogState; }
			set 
			{
                if (_LogState != value)
                {
                    PmLogger.Default.Log(TAG, string.Format("LogState {0} => {1}", _LogState, value));
                    _LogState = value;

					switch(_LogState)
					{
						case LoginState.EnterPassword:
							Clear();
							break;
                        case LoginState.LoginFailed:
                            Clear();
							break;
						case LoginState.Loading:
						case LoginState.Loaded:
						case LoginState.LoggingIn:
						case LoginState.DownloadingUpdate:
						default:
							break;
					}

                    CalcProgressMessage();

                    if (StateChanged != null)
                        StateChanged();
				}
			}
        }

        /// <summary>
        /// Maps the current state to progress text; Loading shows the Ethernet wait text while the
        /// proxy reports a wait, otherwise the initializing text. ProgressMessage only notifies
        /// when the text differs.
        /// </summary>
        private void CalcProgressMessage()
        {
            switch (LogState)
            {
                case LoginState.LoggingIn:
                    ProgressMessage = PmStrings.Default[StringId.LoggingIn];
                    break;
                case LoginState.Loading:
                    if(_IsWaitingForEthernet)
                        ProgressMessage = PmStrings.Default[StringId.WaitingForEthernet];
                    else
                        ProgressMessage = PmStrings.Default[StringId.Initializing];
                    break;
                case LoginState.Loaded:
                    ProgressMessage = PmStrings.Default[StringId.Initializing];
                    break;
                case LoginState.EnterPassword:
                case LoginState.LoginFailed:
                    ProgressMessage = "";
                    break;
                case LoginState.DownloadingUpdate:
                    ProgressMessage = PmStrings.Default[StringId.DownloadingUpdate];
                    break;
                default:
                    // A LoginState value with no case here makes every transition into it throw
                    // from the LogState setter.
                    System.Exception ex = new System.Exception("Unhandled login state");
                    throw ex;
            }
        }

        /// <summary>
        /// Backspace and clear are enabled only while at least one digit has been typed.
        /// </summary>
        public bool IsBackspaceEnabled
        {
            get
            {
                return PasswordLength > 0;
            }
        }

        public bool IsClearEnabled
        {
            get
            {
                return PasswordLength > 0;
            }
        }

        /// <summary>
        /// Loaded is left out even though it has a progress message, so the spinner hides once
        /// configuration has loaded.
        /// </summary>
        public bool IsProgressVisible
        {
            get
            {
                return LogState == LoginState.Loading ||
                       LogState == LoginState.LoggingIn ||
                       LogState == LoginState.DownloadingUpdate;
            }
        }

        /// <summary>
        /// Drops the last digit; on an empty password nothing changes and Changed is not raised.
        /// </summary>
        public void BackspaceClick()
        {
            if (_Password.Length > 0)
            {
                _Password = _Password.Remove(_Password.Length - 1);
                NotifyChanged();
            }
        }

        /// <summary>
        /// A long press on backspace wipes the whole password.
        /// </summary>
        public void BackspaceLongClick()
        {
            Clear();
        }

        /// <summary>
        /// Raises Changed only when there was something to remove.
        /// </summary>
        private void Clear()
        {
            if (_Password.Length > 0)
            {
                _Password = "";
                NotifyChanged();
            }
        }

        public void Num1Click()
        {
            NumPadClick(1);
        }

        public void Num2Click()
        {
            NumPadClick(2);
        }

        public void Num3Click()
        {
            NumPadClick(3);
        }

        public void Num4Click()
        {
            NumPadClick(4);
        }

        public void Num5Click()
        {
            NumPadClick(5);
        }

        public void Num6Click()
        {
            NumPadClick(6);
        }

        public void Num7Click()
        {
            NumPadClick(7);
        }

        public void Num8Click()
        {
            NumPadClick(8);
        }

        public void Num9Click()
        {
            NumPadClick(9);
        }

        public void Num0Click()
        {
            NumPadClick(0);
        }

        /// <summary>
        /// Typing after a failed login first moves back to EnterPassword, which hides
        /// LoginFailedText; the password was already emptied on failure, so pressing 5 leaves it as
        /// "5". No length limit is applied.
        /// </summary>
        private void NumPadClick(int digit)
        {
            if (LogState == LoginState.LoginFailed)
                LogState = LoginState.EnterPassword;

            _Password += digit.ToString();
            NotifyChanged();
        }

        /// <summary>
        /// Sends whatever has been typed, including an empty password.
        /// </summary>
        public void LoginClick()
        {
            ExecuteRequest(CreateLoginRequest());
        }

        private Request CreateLoginRequest()
        {
            LoginRequest request = new LoginRequest();
            // The lambda reads _Password when the request executes, not when it is built, so
            // re-running this request sends the password current at that time.
            request.OnExecute = () => ServerProxy.Default.Login(request, _Password, DataLoaded);

            request.OnLoaded = (result) =>
            {
                // Only LoginSuccess stores the user and chains the configuration request; any
                // other status is kept for LoginFailedText, and entering LoginFailed clears the
                // password.
                if(result.Status == LoginResponse.LoginStatus.LoginSuccess)
                {
                    PmApplication.Default.LoggedInUser = result.User;
                    ExecuteRequest(CreateGetConfigurationDataRequest());
                }
                else
                {
                    _LoginResponseStatus = result.Status;
                    LogState = LoginState.LoginFailed;
                }
            };

            request.OnError = LoadErrorAction;

            return request;
        }

		/// <summary>
		/// clientVersion is compared with the server's latest code and clientVersionName is shown
		/// in the dialogs; every outcome ends in EnterPassword.
		/// </summary>
		private Request CreateCheckVersionRequest(int clientVersion, string clientVersionName)
		{
			CheckVersionRequest request = new CheckVersionRequest();
			request.OnExecute = () => ServerProxy.Default.CheckVersion(request, clientVersion, DataLoaded);

			request.OnLoaded = (result) =>
			{
                ClientCache.Default.WorkStations = result.WorkStations;
                // Assumes the response holds at least one work station; the first one becomes the
                // current one.
                ClientCache.Default.ChangeCurrentRadnaStanica(ClientCache.Default.WorkStations[0].Id);
                // Example: client code 12 with latest 12 only shows the success toast; latest 13
                // shows a dialog chosen by account type and whether the update is required.
                if (result.LatestClientVersionCode <= clientVersion)
				{
                    PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.ConnectionSuccessful], true);
				}
				else
				{
                    // Piccolo accounts can download: on a required update Cancel closes the
                    // screen, on an optional one Cancel does nothing.
                    if (PmPreferences.Default.AccountType == AccountType.Piccolo)
                    {
                        if (result.UpdateRequired)
                        {
                            PmApplication.Default.ShowOkCancelDialog(ContextProxy.Context,
                                                                     string.Format(PmStrings.Default[StringId.UpdateRequired], clientVersionName, result.LatestClientVersionName),
                                                                     PmStrings.Default[StringId.Ok],
                                                                     PmStrings.Default[StringId.Cancel],
                                () => ExecuteRequest(CreateGetUpdateRequest(result.UpdateRequired)),
                                () => RequestClose());
                        }
                        else
                        {
                            PmApplication.Default.ShowOkCancelDialog(ContextProxy.Context,
                                                                     string.Format(PmStrings.Default[StringId.UpdateAvailable], clientVersionName, result.LatestClientVersionName),
                                                                     PmStrings.Default[StringId.Ok],
                                                                     PmStrings.Default[StringId.Cancel],
                                                                     () => ExecuteRequest(CreateGetUpdateRequest(result.UpdateRequired)),
                                                                     () => { });
                        }
                    }
                    else if (PmPreferences.Default.AccountType == AccountType.Orderman)
                    {
                        if (result.UpdateRequired)
                        {
                            PmApplication.Default.ShowOkDialog(ContextProxy.Context,
                                                                    string.Format(PmStrings.Default[StringId.UpdateRequiredOrderman], clientVersionName, result.LatestClientVersionName),
                                                                    PmStrings.Default[StringId.Ok],
                                () => RequestClose());
                        }
                        else
                        {
                            PmApplication.Default.ShowOkDialog(ContextProxy.Context,
                                                                    string.Format(PmStrings.Default[StringId.UpdateAvailableOrderman], clientVersionName, result.LatestClientVersionName),
                                                                    PmStrings.Default[StringId.Ok],
                                () => RequestClose());
                        }
                    }
                    else
                    {
                        PmApplication.Default.ShowOkDialog(ContextProxy.Context,
                                                                "Unrecognized account type for device",
                                                                "Ok",
                            () => RequestClose());
                    }
				}

                // Set right after the toast or dialog is requested, so the keypad is in password
                // entry whichever branch ran.
                LogState = LoginState.EnterPassword;
			};


			request.OnError = LoadErrorAction;

           return request;
        }

		/// <summary>
		/// updateRequired travels with the request so retries keep it and Cancel knows whether to
		/// close the screen.
		/// </summary>
		private Request CreateGetUpdateRequest(bool updateRequired)
		{
			GetUpdateRequest request = new GetUpdateRequest();
			request.OnExecute = () => ServerProxy.Default.GetUpdate(request, DataLoaded);

			request.OnLoaded = (result) =>
			{
				// A null or empty payload is treated as a failed download and offers another
				// attempt; Cancel closes only for a required update.
				if (result.Data != null && result.Data.Length > 0)
				{
					Update(result.Data, updateRequired);
				}
				else
				{
					PmApplication.Default.ShowTryAgainCancelDialog(ContextProxy.Context,
																    PmStrings.Default[StringId.UpdateDownloadFailed], 
																    PmStrings.Default[StringId.TryAgain], 
																    PmStrings.Default[StringId.Cancel],
						() => ExecuteRequest(CreateGetUpdateRequest(updateRequired)),
																    () => { if (updateRequired) RequestClose(); });
				}

				LogState = LoginState.EnterPassword;
			};


			request.OnError = LoadErrorAction;

            return request;
        } 

		/// <summary>
		/// With no UpdateRequested subscriber the bytes are dropped and nothing is shown.
		/// </summary>
		private void Update(Byte[] data, bool updateRequired)
		{
            if (UpdateRequested != null)
			{
                try
                {
                    UpdateRequested(data);
                }
                catch (Exception)
                {
                    // A handler failure downloads the update again on Try again, rather than
                    // reusing the bytes already received.
                    PmApplication.Default.ShowTryAgainCancelDialog(ContextProxy.Context,
                        PmStrings.Default[StringId.UpdateDownloadedButFailedToStart],
                                    PmStrings.Default[StringId.TryAgain],
                                    PmStrings.Default[StringId.Cancel],
                    () => ExecuteRequest(CreateGetUpdateRequest(updateRequired)),
                        ()=>{if (updateRequired) RequestClose();});
                }

            }
        }
        
        /// <summary>
        /// Reads LoggedInUser.Id when it executes, so it must only run after a successful login has
        /// stored the user.
        /// </summary>
        private Request CreateGetConfigurationDataRequest()
        {
            GetConfigurationDataRequest request = new GetConfigurationDataRequest();
            request.OnExecute = () => ServerProxy.Default.GetConfigurationData(request, PmApplication.Default.LoggedInUser.Id, DataLoaded);

            request.OnLoaded = (result) =>
            {
                PmApplication.Default.BringActivityToFrontForResult(ContextProxy.Context, ActivityId.Regions, null, 2);
                // OnStart turns Loaded back into EnterPassword when this screen starts again.
                LogState = LoginState.Loaded;
            };

            request.OnError = LoadErrorAction;

            return request;
        }

        /// <summary>
        /// Communication errors get the CommunicationError text prefixed to the exception message.
        /// The dialog's three choices retry LatestRequest, close the screen, or open the unpair
        /// confirmation.
        /// </summary>
        protected void LoadErrorAction(bool isCommunicationError, Exception error)
        {
            PmApplication.Default.ShowYesNoCancelDialog(ContextProxy.Context,
                                                        isCommunicationError ? PmStrings.Default[StringId.CommunicationError] + error.Message : error.Message,
                                                        PmStrings.Default[StringId.ConnectionErrorTryAgain],
                                                        PmStrings.Default[StringId.ConnectionErrorCancel],
                                                        PmStrings.Default[StringId.RemoveFlyAccount],
                () => ExecuteRequest(LatestRequest),
                () => RequestClose(),
                () => UnpairFromErrorClick());
        }

        /// <summary>
        /// Empty except in LoginFailed with no digits typed; a status other than the three handled
        /// ones throws.
        /// </summary>
        public string LoginFailedText
        {
            get
            {
                if (LogState == LoginState.LoginFailed)
                {
                    if (PasswordLength == 0)
                    {
                        switch (_LoginResponseStatus)
                        {
                            case LoginResponse.LoginStatus.AlreadyLoggedIn:
                                return PmStrings.Default[StringId.AlreadyLoggedIn];
                            case LoginResponse.LoginStatus.WrongPassword:
                                return PmStrings.Default[StringId.WrongPassword];
                            case LoginResponse.LoginStatus.AccessDenied:
                                return PmStrings.Default[StringId.AccessDenied];
                            default:
                                throw new Exception("Unhandled login state");
                        }
                    }
                    else
                    {
                        return "";
                    }
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Raises PropertyChanged only on an actual change of text.
        /// </summary>
        public string ProgressMessage
        {
            get
            {
                return _ProgressMessage;
            }
            set
            {
                if (_ProgressMessage != value)
                {
                    _ProgressMessage = value;
                    NotifyPropertyChanged("ProgressMessage");
                }
            }
        }

        public int PasswordLength
        {
            get { return _Password.Length; }
        }

        private void NotifyChanged()
        {
            if (Changed != null)
                Changed();
        }

        /// <summary>
        /// Resets Loaded to EnterPassword so returning to this screen shows the keypad again.
        /// </summary>
        protected override void OnStart()
        {
            base.OnStart();

            if (LogState == LoginState.Loaded)
				LogState = LoginState.EnterPassword;
        }

        protected override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// Detaches the handlers attached in the constructor.
        /// </summary>
        public override void Dispose()
        {
            ServerProxy.Default.WaitingForEthernetStarted -= Default_WaitingForEthernetStarted;
            ServerProxy.Default.WaitingForEthernetFinished -= Default_WaitingForEthernetFinished;
		}

        public void PreferencesClick()
        {
            PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.GlobalPreferences);
        }

        /// <summary>
        /// Yes removes the authentication token, saves the preferences, empties the client cache
        /// and stored configuration, opens pairing and closes this screen; No passes no action.
        /// </summary>
        public void UnpairClick()
        {
            PmApplication.Default.ShowOkCancelDialog(ContextProxy.Context,
                                                    PmStrings.Default[StringId.ConfirmUnpair],
                                                    PmStrings.Default[StringId.Yes],
                                                    PmStrings.Default[StringId.No],
            () =>
            {
                PmPreferences.Default.AuthenticationToken = null;
                PmPreferences.Default.Save();

                ClientCache.Default.Clear();
                PmStorage.Default.ClearClientCache();
                PmStorage.Default.ClearConfigurationData();

                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Pairing);
                RequestClose();
            },
            null);
        }

        /// <summary>
        /// Same unpair steps as UnpairClick, but reached from the error dialog, so No retries the
        /// request that failed.
        /// </summary>
        public void UnpairFromErrorClick()
        {
            PmApplication.Default.ShowOkCancelDialog(ContextProxy.Context,
                                                    PmStrings.Default[StringId.ConfirmUnpair],
                                                    PmStrings.Default[StringId.Yes],
                                                    PmStrings.Default[StringId.No],
            () =>
            {
                PmPreferences.Default.AuthenticationToken = null;
                PmPreferences.Default.Save();

                ClientCache.Default.Clear();
                PmStorage.Default.ClearClientCache();
                PmStorage.Default.ClearConfigurationData();

                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Pairing);
                RequestClose();
            },
            () => ExecuteRequest(LatestRequest));
        }

        private void CheckVersion()
        {
            ExecuteRequest(CreateCheckVersionRequest(PmApplication.Default.ClientVersionCode, PmApplication.Default.ClientVersionName));
        }

        /// <summary>
        /// Sends this instance as the sender with empty arguments; nothing happens without a
        /// subscriber.
        /// </summary>
        public void SendLogClick()
        {
            if (SendLogRequested != null)
                SendLogRequested(this, EventArgs.Empty);
        }

        /// <summary>
        /// These request classes only bind Request to each response type so the OnLoaded lambdas
        /// receive typed results.
        /// </summary>
        private class LoginRequest : Request<LoginResponse>
        {
            public LoginRequest() : base() { }
        }

        private class CheckVersionRequest : Request<CheckVersionResponse>
        {
            public CheckVersionRequest() : base() { }
        }

        private class GetUpdateRequest : Request<GetUpdateResponse>
        {
            public GetUpdateRequest() : base() { }
        }

        private class GetConfigurationDataRequest : Request<GetConfigurationDataResponse>
        {
            public GetConfigurationDataRequest() : base() { }
        }

        /// <summary>
        /// Only EnterPassword, LoginFailed and Loaded are assigned within this class.
        /// </summary>
        private enum LoginState
        {
            EnterPassword,
            LoggingIn,
            LoginFailed,
            Loading,
            Loaded,
            DownloadingUpdate
        }

        public delegate void UpdateRequestedEventHandler(Byte[] data);
        public delegate void StateChangedEventHandler();
        public delegate void ChangedEventHandler();
	}
}
