/*
 * Drives the main screen: it mirrors the stored accounts, tracks whether the current account is
 * paired, checks the client version, downloads updates and opens the report screens. Construction
 * subscribes to application and preference events, lists the accounts and then runs
 * ReloadDataFromAccount. That method reads the current account, sets PairingState and starts the
 * version check. The version result decides what follows: an update dialog, or a toast and, when
 * paired, the establishment data load. Event handlers keep Accounts, PairingState and the
 * forwarded Workday and PosId notifications in step until Dispose detaches them.
 */
using System;
using System.Collections.Generic;
using MobileFramework.UI.PresentationModels;
using System.ComponentModel;
using MobileFramework.UI;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    public class PmMain : PmAsyncLoaderBase
    {
        public enum ActivityRequestCode
        {
            ReadBarcode = 0,
        }

        public enum PairState
        {
            NotPaired,
            Pairing,
            Paired,
            PairingError
        }

        /// <summary>
        /// Pairs a stored account with the text the account list shows for it.
        /// </summary>
        public class PmAccount
        {
            public PmPreferences.AnalyticsAccount Account { get; set; }
            public string Name { get; set; }

            public PmAccount(PmPreferences.AnalyticsAccount account, string name)
            {
                this.Account = account;
                this.Name = name;
            }
        }

        private static String TAG = typeof(PmMain).Name;

        private PmMain.PairState _PairingState;

        /// <summary>
        /// Rebuilt in the order of PmPreferences.Default.Accounts, so a list position is also a
        /// position in the preferences. AccountClicked relies on this.
        /// </summary>
        public List<PmMain.PmAccount> Accounts { get; set; }

        public PmMain.PairState PairingState
        {
            get { return _PairingState; }
            // Setting an equal state raises no notification, so callers can assign it without
            // checking first.
            set
            {
                if (!Object.Equals(_PairingState, value)) {
                    _PairingState = value;
                    NotifyPropertyChanged("PairingState");
                }
            }
        }

        private string _EstablishmentName;

        private bool _IsDownloadingUpdate;

        /// <summary>
        /// Receives the downloaded update bytes. When no handler is attached, Update does nothing
        /// with them. An exception thrown by a handler leads to a retry dialog.
        /// </summary>
        public delegate void UpdateRequestedEventHandler(Byte[] data);
        public event UpdateRequestedEventHandler UpdateRequested;

        /// <summary>
        /// Raised by SendLogClick with this model as sender. Nothing happens when no handler is
        /// attached.
        /// </summary>
        public event EventHandler SendLogRequested;

        public PmMain(IContextProxy proxy) : base(proxy)
        {
            // Each subscription makes PmApplication.Default or PmPreferences.Default hold a
            // delegate to this model until Dispose removes it.
            PmApplication.Default.PropertyChanged += PmApplication_PropertyChanged;
            PmPreferences.Default.CurrentAccountChanged +=Default_CurrentAccountChanged;
            PmPreferences.Default.ShowPairing += Default_ShowPairing;
            PmPreferences.Default.AccountsChanged += Default_AccountsChanged;
            // Accounts must exist before ReloadAccounts clears and fills it.
            this.Accounts = new List<PmMain.PmAccount>();
            this.ReloadAccounts();

            // Dereferences PmPreferences.Default.CurrentAccount, so a current account must be set
            // when the model is built. PmLauncher opens pairing instead when there is none.
            this.ReloadDataFromAccount();
        }

        /// <summary>
        /// Detaches the model from the application's and the preferences' events, so a closed
        /// main screen's model no longer reacts to them.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            PmApplication.Default.PropertyChanged -= PmApplication_PropertyChanged;
            PmPreferences.Default.CurrentAccountChanged -= Default_CurrentAccountChanged;
            PmPreferences.Default.ShowPairing -= Default_ShowPairing;
            PmPreferences.Default.AccountsChanged -= Default_AccountsChanged;
        }

        private void Default_AccountsChanged()
        {
            this.ReloadAccounts();
        }

        private void ReloadAccounts()
        {
            // The list object stays the same; only its contents are replaced, and then a change is
            // raised for the whole list.
            this.Accounts.Clear();
            foreach (PmPreferences.AnalyticsAccount account in PmPreferences.Default.Accounts)
            {
                String name = Object.Equals(account, PmPreferences.Default.CurrentAccount) ? account.EstablishmentName : account.EstablishmentName;
                this.Accounts.Add(new PmAccount(account, name));
            }
            this.NotifyPropertyChanged("Accounts");
        }

        private void Default_ShowPairing()
        {
            // Opens pairing with the extra FromMain set to "True", the same as AddNewAccount.
            Dictionary<String, String> fromMainExtras = new Dictionary<string,string>();
            fromMainExtras.Add("FromMain", "True");
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.Pairing, fromMainExtras);
        }

        private void Default_CurrentAccountChanged()
        {            
            this.ReloadDataFromAccount();
        }

        public void Close() 
        {
            this.RequestClose();
        }

        /// <summary>
        /// Runs on construction and on every current-account change. EstablishmentName and Accounts
        /// are refreshed first. A null or empty token gives NotPaired and any other token gives
        /// Paired. The version check runs in both cases, but Load later requests data only when
        /// Paired.
        /// </summary>
        private void ReloadDataFromAccount()
        {
            this.EstablishmentName = PmPreferences.Default.CurrentAccount.EstablishmentName;
            this.ReloadAccounts();

            if (String.IsNullOrEmpty(PmPreferences.Default.CurrentAccount.AuthenticationToken))
            {
                this.PairingState = PairState.NotPaired;                
            } else {
                this.PairingState = PairState.Paired;
            }

            this.CheckVersion();
        }

        private void PmApplication_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Workday and PosId are read straight from PmApplication, so their change notices are
            // raised again under the same names for this model's listeners. Other property names
            // are ignored.
            if (e.PropertyName == "Workday")
            {
                NotifyPropertyChanged("Workday");
            }
            if (e.PropertyName == "PosId")
            {
                NotifyPropertyChanged("PosId");
            }
        }

        public bool IsProgressVisible { 
            // True before the first load, during any load, and while an update download is
            // flagged.
            get { return this.LoadState == DataLoadState.NotLoaded || this.LoadState == DataLoadState.Loading || this.IsDownloadingUpdate; }
        }

        public bool IsMenuVisible { 
            get { return this.IsLoaded; }
        }

        public bool IsErrorScreenVisible { 
            get { return this.LoadState == DataLoadState.LoadError; }
        }

        public bool IsSubtitleBarVisible { 
            get { return this.IsLoaded; }
        }

        public DateTime Workday
        {
            get
            {
                return PmApplication.Default.Workday;
            }
        }

        public String EstablishmentName
        {
            get { return _EstablishmentName; }
            set
            {
                if (!Object.Equals(_EstablishmentName, value)) {
                    _EstablishmentName = value;
                    NotifyPropertyChanged("EstablishmentName");
                }
            }
        }

        public long? PosId
        {
            get
            {
                return PmApplication.Default.PosId;
            }
        }

        public bool IsDownloadingUpdate
        {
            get
            {
                return this._IsDownloadingUpdate;
            }
            set
            {
                if (!Object.Equals(_IsDownloadingUpdate, value))
                {
                    _IsDownloadingUpdate = value;
                    NotifyPropertyChanged("IsDownloadingUpdate");
                }
            }
        }

        #region Requests

        /// <summary>
        /// Each request type fixes the result type its OnLoaded callback receives. None of them
        /// adds members.
        /// </summary>
        private class GetEstablishmentDataRequest : Request<EstablishmentData>
        {
        }

        private class GetAuthenticationTokenPrimaryServerRequest : Request<String>
        {
        }

        private class GetAuthenticationTokenSecondaryServerRequest : Request<String>
        {
        }

        private class GetVersionInfoDataRequest : Request<VersionInfoData>
        {
        }

        private class GetUpdateDataRequest : Request<UpdateData>
        {
        }

        /// <summary>
        /// Stores the establishment data in PmApplication on success and sets it to null on error,
        /// so a failed refresh leaves no earlier data behind.
        /// </summary>
        private Request CreateGetEstablishmentDataRequest()
        {
            var request = new GetEstablishmentDataRequest();
            request.OnExecute = () => ServerProxy.Default.GetEstablishmentData(request, DataLoaded);
            request.OnLoaded = result =>
            {
                PmApplication.Default.EstablishmentData = result;
            };
            request.OnError = (isCommunicationError, error) =>
            {
                PmApplication.Default.EstablishmentData = null;
            };
            return request;
        }

        private Request CreateGetVersionInfoDataRequest(int clientVersionCode, String clientVersionName)
        {
            var request = new GetVersionInfoDataRequest();
            request.OnExecute = () => ServerProxy.Default.GetVersionInfoData(request, clientVersionCode, DataLoaded);
            request.OnLoaded = result => {
                // With client code 12 and latest 15, a dialog offers the update. OK downloads it.
                // Cancel closes the screen when UpdateRequired is true, or goes on to Load when it
                // is false. With a latest code of 12 or lower, a connection toast is shown and
                // Load runs. Errors go to LoadErrorAction.
                if (result.LatestClientVersionCode > clientVersionCode)
                {
                    if (result.UpdateRequired)
                    {
                        PmApplication.Default.ShowOkCancelDialog(this.ContextProxy.Context, 
                            String.Format(PmStrings.Default[StringId.UpdateRequired], clientVersionName, result.LatestClientVersionName),
                            PmStrings.Default[StringId.Ok],
                            PmStrings.Default[StringId.Cancel],
                            () => this.ExecuteRequest(CreateGetUpdateDataRequest(result.UpdateRequired)),
                            () => this.RequestClose()
                            );
                    }
                    else
                    {
                        PmApplication.Default.ShowOkCancelDialog(this.ContextProxy.Context, 
                            String.Format(PmStrings.Default[StringId.UpdateAvailable], clientVersionName, result.LatestClientVersionName),
                            PmStrings.Default[StringId.Ok],
                            PmStrings.Default[StringId.Cancel],
                            () => this.ExecuteRequest(CreateGetUpdateDataRequest(result.UpdateRequired)),
                            () => this.Load()
                            );
                    }
                }
                else
                {
                    PmApplication.Default.Toast(this.ContextProxy.Context, PmStrings.Default[StringId.ConnectionSuccessful], true);
                    this.Load();
                }
                this.LoadState = DataLoadState.Loaded;
            };
            request.OnError = LoadErrorAction;
            return request;
        }

        /// <summary>
        /// Non-empty data is handed to Update. Null or empty data shows a retry dialog whose Cancel
        /// closes the screen only for a required update. In both cases the download flag is cleared
        /// and LoadState becomes Loaded.
        /// </summary>
        private Request CreateGetUpdateDataRequest(bool updateRequired)
        {
            var request = new GetUpdateDataRequest();
            request.OnExecute = () =>
            {
                ServerProxy.Default.GetUpdateData(request, DataLoaded);
            };
            request.OnLoaded = result => {
                if (result.Data != null && result.Data.Length > 0)
                {
                    this.Update(result.Data, updateRequired);
                }
                else
                {
                    PmApplication.Default.ShowTryAgainCancelDialog(this.ContextProxy.Context,
                        PmStrings.Default[StringId.UpdateDownloadFailed],
                        PmStrings.Default[StringId.TryAgain],
                        PmStrings.Default[StringId.Cancel],
                        () => this.ExecuteRequest(CreateGetUpdateDataRequest(updateRequired)),
                        () => { if (updateRequired) this.RequestClose(); }
                    );

                }
                this.IsDownloadingUpdate = false;
                this.LoadState = DataLoadState.Loaded;
            };
            return request;
        }

        #endregion

        /// <summary>
        /// The message gets the communication-error prefix only for communication errors. Try again
        /// re-runs LatestRequest and cancel does nothing. The third choice goes to
        /// UnpairFromErrorClick, which asks again before removing the account.
        /// </summary>
        protected void LoadErrorAction(bool isCommunicationError, Exception error)
        {
            PmApplication.Default.ShowYesNoCancelDialog(this.ContextProxy.Context,
                isCommunicationError ? PmStrings.Default[StringId.CommunicationError] + error.Message : error.Message,
                PmStrings.Default[StringId.ConnectionErrorTryAgain],
                PmStrings.Default[StringId.ConnectionErrorCancel],
                PmStrings.Default[StringId.DeleteAccount],
                () => this.ExecuteRequest(this.LatestRequest),
                () => { },
                () => this.UnpairFromErrorClick()
                );
        }

        /// <summary>
        /// Hands the bytes to UpdateRequested. A throwing handler gets a retry dialog that
        /// downloads again, and its Cancel closes the screen only when the update is required.
        /// </summary>
        private void Update(Byte[] data, bool updateRequired)
        {
            if (this.UpdateRequested != null)
            {
                try
                {
                    this.UpdateRequested(data);
                }
                catch (Exception e)
                {
                    PmApplication.Default.ShowTryAgainCancelDialog(this.ContextProxy.Context,
                        
                        PmStrings.Default[StringId.UpdateDownloadedButFailedToStart],
                        PmStrings.Default[StringId.TryAgain],
                        PmStrings.Default[StringId.Cancel],
                        () => this.ExecuteRequest(CreateGetUpdateDataRequest(updateRequired)),
                        () => { if (updateRequired) this.RequestClose(); }
                    );
                }
            }
        }

        public bool IsPosNameVisible
        {
            get
            {
                // Hidden when PmApplication reports a single point of sale.
                return !PmApplication.Default.HasSinglePos;
            }
        }

        public void RefreshClick()
        {
            // Reloads only the establishment data; the version check is not repeated.
            this.ExecuteRequest(this.CreateGetEstablishmentDataRequest());
        }

        public void PreferencesClick()
        {
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.GlobalPreferences);
        }

        public void UnpairClick()
        {
            // Confirming clears only the current account's token and saves it. The account stays
            // in the list and the state becomes NotPaired. Declining does nothing.
            PmApplication.Default.ShowOkCancelDialog(
                this.ContextProxy.Context,
                PmStrings.Default[StringId.ConfirmUnpair],
                PmStrings.Default[StringId.Yes],
                PmStrings.Default[StringId.No],
                () =>
                {
                    PmPreferences.Default.CurrentAccount.AuthenticationToken = null;
                    PmPreferences.Default.Save();
                    this.PairingState = PairState.NotPaired;
                },
                null
                );
        }

        public void UnpairFromErrorClick()
        {
            // Offered from the error dialog. Yes removes the current account; No retries the last
            // request instead.
            PmApplication.Default.ShowOkCancelDialog(
                this.ContextProxy.Context,
                PmStrings.Default[StringId.RemoveCurrentAccount],
                PmStrings.Default[StringId.Yes],
                PmStrings.Default[StringId.No],
                () =>
                {
                    PmPreferences.Default.RemoveAccount();                    
                },
                () => 
                {
                    this.ExecuteRequest(this.LatestRequest);
                }
                );
        }

        public void RemoveCurrentAccount()
        {
            // Unlike UnpairFromErrorClick, declining here does nothing.
            PmApplication.Default.ShowOkCancelDialog(
                this.ContextProxy.Context,
                PmStrings.Default[StringId.RemoveCurrentAccount],
                PmStrings.Default[StringId.Yes],
                PmStrings.Default[StringId.No],
                () =>
                {
                    PmPreferences.Default.RemoveAccount();
                },
                null
                );
        }

        public void AccountClicked(int position)
        {
            // The position indexes Accounts, which ReloadAccounts builds in preference order, so
            // the same index selects the account in PmPreferences.
            PmMain.PmAccount account = this.Accounts[position];

            PmPreferences.Default.SetCurrentAccount(position);            
        }

        public void AddNewAccount()
        {
            // Same as Default_ShowPairing, but started from the menu.
            Dictionary<String, String> fromMainExtras = new Dictionary<string, string>();
            fromMainExtras.Add("FromMain", "True");
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.Pairing, fromMainExtras);
        }

        public void TotalByWaitersClick()
        {
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.TotalByWaitersTabs);
        }

        public void TotalByPaymentTypeClick()
        {
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.TotalByPaymentTypeTabs);
        }

        public void ItemsSalesClick()
        {
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.ItemsSalesTabs);
        }

        public void ItemGroupsTurnoverClick()
        {
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.ItemGroupsTurnoverTabs);
        }

        public void TotalTurnoverTimeChartClick()
        {
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.TotalTurnoverTimeChartTabs);
        }

        public void PeriodStatisticsClick()
        {
            PmApplication.Default.StartActivity(this.ContextProxy.Context, ActivityId.PeriodStatisticsTabs);
        }

        /// <summary>
        /// Options are every point of sale, shown as Name or Name(ShortName), followed by
        /// allPointsOfSaleString last. With points Bar (short name B) and Terrace and no active
        /// one, the options are "Bar(B)", "Terrace" and the all entry, and index 2 is preselected.
        /// Choosing the last index sets PosId to null; any other index sets the chosen point's Id.
        /// </summary>
        public void ChoosePos(String allPointsOfSaleString, String pointOfSaleString)
        {
            int parNo = 0;
            String[] optionData = new String[PmApplication.Default.EstablishmentData.PointsOfSale.Length + 1];
            foreach (PosInfo posInfo in PmApplication.Default.EstablishmentData.PointsOfSale)
            {
                optionData[parNo++] = posInfo.Name + (String.IsNullOrWhiteSpace(posInfo.ShortName) ? "" : "(" + posInfo.ShortName + ")");
            }
            optionData[parNo] = allPointsOfSaleString;


            int selected = -1;
            if (PmApplication.Default.ActivePos == null)
            {
                selected = parNo;
            }
            else
            {
                // ActivePos is matched by reference, so it must be the same object held in
                // EstablishmentData.PointsOfSale. With Terrace active in the example above,
                // selected counts up to 1.
                foreach (PosInfo posInfo in PmApplication.Default.EstablishmentData.PointsOfSale)
                {
                    selected++;
                    if (Object.ReferenceEquals(posInfo, PmApplication.Default.ActivePos))
                    {
                        break;
                    }
                }
            }


            PmApplication.Default.ShowChoiceDialog(this.ContextProxy.Context,
                pointOfSaleString,
                optionData,
                selected,
                (sel) =>
                {
                    if (sel == PmApplication.Default.EstablishmentData.PointsOfSale.Length)
                    {
                        PmApplication.Default.PosId = null;
                    }
                    else
                    {
                        PmApplication.Default.PosId = PmApplication.Default.EstablishmentData.PointsOfSale[sel].Id;
                    }
                }
            );
        }


        /// <summary>
        /// Establishment data is requested only for a paired account. Otherwise nothing is loaded.
        /// </summary>
        private void Load()
        {
            if (this.PairingState == PairState.Paired)
            {
                this.ExecuteRequest(this.CreateGetEstablishmentDataRequest());
            }
        }

        private void CheckVersion()
        {
            // Sends the client's version code. The name is used only in the dialog texts.
            this.ExecuteRequest(this.CreateGetVersionInfoDataRequest(PmApplication.Default.ClientVersionCode,PmApplication.Default.ClientVersionName));
        }


        public void SendLogClick()
        {
            if (this.SendLogRequested != null)
            {
                this.SendLogRequested(this, EventArgs.Empty);
            }
        }
    }
}
