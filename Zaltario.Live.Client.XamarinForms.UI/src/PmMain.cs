/*
 * Drives the app's main screen from behind its bindings. At construction it starts a version check
 * against the server. When the client is current, or the user confirms an optional update, that
 * check chains into loading the establishment data, which shows the main menu. Failed requests
 * open a dialog offering retry, close or unpair. The class reads shared state from
 * PmApplication.Default and echoes that object's property changes as its own, so bound views
 * refresh. It also offers the point-of-sale picker and the page-opening click handlers for the
 * eight menu entries.
 */
namespace Zaltario.Live.Client.XamarinForms.UI
{
    using System;
    using System.ComponentModel;

    using MobileFramework.UI;
    using MobileFramework.UI.PresentationModels;

    using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;

    public class PmMain : PmAsyncLoaderBase, IPmBase
    {
        private static string TAG = typeof(PmMain).Name;


        public PmMain()
            : this(null)
        {
        }

        /// <summary>
        /// Both handlers are attached before CheckVersion runs, so the LoadState changes from the
        /// first request already reach PmMain_PropertyChanged. PosName is set from the active point
        /// of sale: Name "Bar" with ShortName "B" gives "Bar(B)", and a blank ShortName gives just
        /// "Bar".
        /// </summary>
        public PmMain(IContextProxy proxy)
            : base(proxy)
        {
            PropertyChanged += new PropertyChangedEventHandler(PmMain_PropertyChanged);

            MainMenuItems = new ObservableCollectionFast<PmMainMenuItem>();

            PmApplication.Default.PropertyChanged += new PropertyChangedEventHandler(PmApplication_PropertyChanged);

            CheckVersion();

            var activePos = PmApplication.Default.ActivePos;

            if (activePos != null)
                PosName = activePos.Name + (!string.IsNullOrWhiteSpace(activePos.ShortName) ? "(" + activePos.ShortName + ")" : "");
            else
                PosName = PmStrings.Default[StringId.AllPointsOfSale];


            InitMainMenuItems();
        }

        /// <summary>
        /// Removing with a new delegate instance works because delegates built from the same method
        /// and target compare equal. Without this, the PmApplication.Default singleton would keep
        /// this instance alive and keep calling it.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();

            PropertyChanged -= new PropertyChangedEventHandler(PmMain_PropertyChanged);

            PmApplication.Default.PropertyChanged -= new PropertyChangedEventHandler(PmApplication_PropertyChanged);
        }

        /// <summary>
        /// Derives the error-menu flag and the error text from LoadState. A successful load clears
        /// any earlier error. IsProgressVisible has no backing field, so it has to be announced
        /// here whenever LoadState changes.
        /// </summary>
        void PmMain_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "LoadState")
            {
                IsErrorMenuVisible = LoadState == DataLoadState.LoadError;

                if (LoadState == DataLoadState.Loaded)
                    ErrorText = "";

                NotifyPropertyChanged("IsProgressVisible");
            }
        }

        /// <summary>
        /// Raised by Update with the downloaded update bytes. The subscriber is expected to apply
        /// them, and any exception it throws is caught there.
        /// </summary>
        public delegate void UpdateRequestedEventHandler(byte[] data);
        public event UpdateRequestedEventHandler UpdateRequested;

        public event EventHandler SendLogRequested;

        public ObservableCollectionFast<PmMainMenuItem> MainMenuItems { get; private set; }

        private bool _IsMainMenuVisible;
        public bool IsMainMenuVisible
        {
            get { return _IsMainMenuVisible; }
            set
            {
                if(_IsMainMenuVisible != value)
                {
                    _IsMainMenuVisible = value;
                    NotifyPropertyChanged("IsMainMenuVisible");
                }
            }
        }

        private bool _IsErrorMenuVisible;
        public bool IsErrorMenuVisible
        {
            get { return _IsErrorMenuVisible; }
            set
            {
                if(_IsErrorMenuVisible != value)
                {
                    _IsErrorMenuVisible = value;
                    NotifyPropertyChanged("IsErrorMenuVisible");
                }
            }
        }

        private string _ErrorText;
        public string ErrorText
        {
            get { return _ErrorText; }
            set
            {
                if (_ErrorText != value)
                {
                    _ErrorText = value;
                    NotifyPropertyChanged("ErrorText");
                }
            }
        }

        public Constants ConstantsValue
        {
            get { return Constants.Default; }
        }

        /// <summary>
        /// These three empty subclasses give each server call its own result type. The
        /// Create*Request methods use that type for the result passed to OnLoaded.
        /// </summary>
        private class GetEstablishmentDataRequest : Request<EstablishmentData>
        {
            public GetEstablishmentDataRequest() { }
        }

        private class GetVersionInfoDataRequest : Request<VersionInfoData>
        {
            public GetVersionInfoDataRequest() { }
        }

        private class GetUpdateDataRequest : Request<UpdateData>
        {
            public GetUpdateDataRequest() { }
        }

        private UnavaliableAdapter[] _UnavaliableAdapters;
        public UnavaliableAdapter[] UnavaliableAdapters
        {
            get { return _UnavaliableAdapters; }
            // Unlike the other setters, this one does no equality check, so
            // UnavaliableAdaptersChanged fires on every assignment, including the same array or
            // null.
            set
            {
                _UnavaliableAdapters = value;

                if (UnavaliableAdaptersChanged != null)
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
            }
        }
        public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;


        /// <summary>
        /// Adds the menu entries in a fixed order, which is the order they appear in. Each entry
        /// pairs localized text with an image file and the MainMenuType value that identifies it.
        /// </summary>
        private void InitMainMenuItems()
        {
            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.TotalByPaymentType],
                Detail = PmStrings.Default[StringId.TotalByPaymentTypeDetail],
                ImageSource = "menu_payment.png",
                MainMenuType = MainMenuType.TotalByPaymentType
            });

            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.TotalByWaiters],
                Detail = PmStrings.Default[StringId.TotalByWaitersDetail],
                ImageSource = "menu_waiters.png",
                MainMenuType = MainMenuType.TotalByWaiters
            });

            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.TableInfoData],
                Detail = PmStrings.Default[StringId.TableInfoDataDetail],
                ImageSource = "menu_tables.png",
                MainMenuType = MainMenuType.TableInfoData
            });

            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.ItemSales],
                Detail = PmStrings.Default[StringId.ItemSalesDetail],
                ImageSource = "menu_items.png",
                MainMenuType = MainMenuType.ItemSales
            });

            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.ItemGroupsTurnover],
                Detail = PmStrings.Default[StringId.ItemGroupsTurnoverDetail],
                ImageSource = "menu_item_groups.png",
                MainMenuType = MainMenuType.ItemGroupsTurnover
            });

            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.PeriodStatistics],
                Detail = PmStrings.Default[StringId.PeriodStatisticsDetail],
                ImageSource = "menu_top_list.png",
                MainMenuType = MainMenuType.PeriodStatistics
            });

            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.TotalTurnoverTimeChart],
                Detail = PmStrings.Default[StringId.TotalTurnoverTimeChartDetail],
                ImageSource = "menu_sales_chart.png",
                MainMenuType = MainMenuType.TotalTurnoverTimeChart
            });

            MainMenuItems.Add(new PmMainMenuItem()
            {
                Text = PmStrings.Default[StringId.EventLog],
                Detail = PmStrings.Default[StringId.EventLogDetail],
                ImageSource = "menu_event_log.png",
                MainMenuType = MainMenuType.EventLog
            });
        }

        /// <summary>
        /// Forwards PmApplication changes under this object's own property names. Workday also
        /// refreshes the formatted WorkdayDate, and EstablishmentData affects both the
        /// point-of-sale visibility and the establishment name.
        /// </summary>
        private void PmApplication_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Workday")
            {
                NotifyPropertyChanged("Workday");
                NotifyPropertyChanged("WorkdayDate");
            }

            if (e.PropertyName == "PosId")
                NotifyPropertyChanged("PosId");

            // A choice cleared by new establishment data names all points of sale again.
            if (e.PropertyName == "PosId" && PmApplication.Default.PosId == null)
                PosName = PmStrings.Default[StringId.AllPointsOfSale];

            if (e.PropertyName == "EstablishmentData")
            {
                NotifyPropertyChanged("IsPosNameVisible");
                NotifyPropertyChanged("EstablishmentName");
            }
        }

        /// <summary>
        /// NotLoaded counts as in progress, as does Loading. The update-download path resets
        /// LoadState to NotLoaded when it finishes.
        /// </summary>
        public bool IsProgressVisible
        {
            get { return LoadState == DataLoadState.NotLoaded || LoadState == DataLoadState.Loading || IsDownloadingUpdate; }
        }

        public bool IsMenuVisible
        {
            get { return IsLoaded; }
        }

        public bool IsErrorScreenVisible
        {
            get { return LoadState == DataLoadState.LoadInterrupted || LoadState == DataLoadState.LoadError; }
        }

        public bool IsSubtitleBarVisible
        {
            get { return IsLoaded; }
        }

        public DateTime Workday
        {
            get { return PmApplication.Default.Workday; }
        }

        public string WorkdayDate
        {
            get
            {
                return TimeRangeHelper.GetShortDateString(Workday);
            }
        }

        /// <summary>
        /// Returns an empty string while no establishment data is held, for example after a failed
        /// load clears it.
        /// </summary>
        public string EstablishmentName
        {
            get
            {
                if (PmApplication.Default.EstablishmentData != null)
                    return PmApplication.Default.EstablishmentData.EstablishmentName;
                else
                    return "";
            }
        }

        public long? PosId
        {
            get { return PmApplication.Default.PosId; }
        }

        private string _PosName;
        public string PosName
        {
            get { return _PosName; }
            set
            {
                if (_PosName != value)
                {
                    _PosName = value;
                    NotifyPropertyChanged("PosName");
                }
            }
        }

        private bool _IsDownloadingUpdate;
        public bool IsDownloadingUpdate
        {
            get { return _IsDownloadingUpdate; }
            set
            {
                if (_IsDownloadingUpdate != value)
                {
                    _IsDownloadingUpdate = value;
                    NotifyPropertyChanged("IsDownloadingUpdate");
                }
            }
        }

        /// <summary>
        /// OnLoaded stores the adapters and the establishment data first, then shows the menu, and
        /// sets LoadState to Loaded last. Listeners reacting to Loaded therefore already see the
        /// new data, and the error text is cleared at that point. On error the shared establishment
        /// data is cleared before the error dialog appears.
        /// </summary>
        private Request CreateGetEstablishmentDataRequest()
        {
            var request = new GetEstablishmentDataRequest();

            request.OnExecute = () =>
            {
                LoadState = DataLoadState.Loading;
                ServerProxy.Default.GetEstablishmentData(request, DataLoaded);
            };

            request.OnLoaded = (result) =>
            {
                UnavaliableAdapters = result.UnavailableAdapters;
                PmApplication.Default.EstablishmentData = result;

                IsMainMenuVisible = true;

                LoadState = DataLoadState.Loaded;
            };

            request.OnError = (isCommunicationError, error) =>
            {
                PmApplication.Default.EstablishmentData = null;
                LoadErrorAction(isCommunicationError, error);
            };

            return request;
        }

        /// <summary>
        /// Compares version codes. For example, with latest 12 and client 10, a required update
        /// shows a dialog whose OK closes the page, and an optional one shows a dialog whose OK
        /// proceeds to Load. With latest 10 or lower, Load runs at once. IsMainMenuVisible is set
        /// to true in every branch as soon as the result arrives.
        /// </summary>
        private Request CreateGetVersionInfoDataRequest(int clientVersion, string clientVersionName)
        {
            var request = new GetVersionInfoDataRequest();

            request.OnExecute = () =>
            {
                LoadState = DataLoadState.Loading;
                ServerProxy.Default.GetVersionInfoData(request, clientVersion, DataLoaded);
            };

            request.OnLoaded = (result) =>
            {
                if (result.LatestClientVersionCode > clientVersion)
                {
                    if (result.UpdateRequired)
                    {
                        var message = string.Format(PmStrings.Default[StringId.UpdateRequired], clientVersionName, result.LatestClientVersionName);

                        PmApplication.ShowOkDialog(message, () => RequestClose(), PmStrings.Default[StringId.Ok]);
                    }
                    else
                    {
                        var message = string.Format(PmStrings.Default[StringId.UpdateAvailable], clientVersionName, result.LatestClientVersionName);

                        PmApplication.ShowOkDialog(message, () => Load(), PmStrings.Default[StringId.Ok]);
                    }
                }
                else
                {
                    Load();
                }

                IsMainMenuVisible = true;
            };

            request.OnError = LoadErrorAction;

            return request;
        }

        /// <summary>
        /// A null or empty payload shows a try-again/cancel dialog. Try again builds a fresh
        /// request with the same updateRequired flag. Cancel closes the page only when the update
        /// is required. Either way the download flag is cleared and LoadState returns to NotLoaded.
        /// </summary>
        private Request CreateGetUpdateDataRequest(bool updateRequired)
        {
            var request = new GetUpdateDataRequest();

            request.OnExecute = () =>
            {
                LoadState = DataLoadState.Loading;
                ServerProxy.Default.GetUpdateData(request, DataLoaded);
            };

            request.OnLoaded = (result) =>
            {
                if (result.Data != null && result.Data.Length > 0)
                    Update(result.Data, updateRequired);
                else
                    PmApplication.Default.ShowTryAgainCancelDialog(ContextProxy.Context, PmStrings.Default[StringId.UpdateDownloadFailed], PmStrings.Default[StringId.TryAgain], PmStrings.Default[StringId.Cancel],
                        () => ExecuteRequest(CreateGetUpdateDataRequest(updateRequired)),
                        () => { if (updateRequired) RequestClose(); });

                IsDownloadingUpdate = false;
                LoadState = DataLoadState.NotLoaded;
            };

            return request;
        }

        /// <summary>
        /// Error text and dialog message are the same. A communication error uses the localized
        /// text, and any other error uses error.Message, so error must not be null in that case.
        /// The three choices are: re-run LatestRequest, close the page, or go to the confirmation
        /// step of UnpairFromErrorClick.
        /// </summary>
        protected void LoadErrorAction(bool isCommunicationError, Exception error)
        {
            ErrorText = isCommunicationError ? PmStrings.Default[StringId.CommunicationError] : error.Message;

            PmApplication.ShowYesNoCancelDialog(isCommunicationError ? PmStrings.Default[StringId.CommunicationError] : error.Message,
                () => ExecuteRequest(LatestRequest),
                PmStrings.Default[StringId.ConnectionErrorTryAgain],
                () => RequestClose(),
                PmStrings.Default[StringId.ConnectionErrorCancel],
                () => UnpairFromErrorClick(),
                PmStrings.Default[StringId.Unpair]);
        }

        /// <summary>
        /// Does nothing when no handler is attached. If the handler throws, the user gets the same
        /// retry/cancel choice as for an empty download.
        /// </summary>
        private void Update(byte[] data, bool updateRequired)
        {
            if (UpdateRequested != null)
            {
                try
                {
                    UpdateRequested(data);
                }
                catch (Exception)
                {
                    PmApplication.Default.ShowTryAgainCancelDialog(ContextProxy.Context, PmStrings.Default[StringId.UpdateDownloadedButFailedToStart], PmStrings.Default[StringId.TryAgain], PmStrings.Default[StringId.Cancel],
                        () => ExecuteRequest(CreateGetUpdateDataRequest(updateRequired)),
                        () => { if (updateRequired) RequestClose(); });
                }
            }
        }

        /// <summary>
        /// The point-of-sale name is shown only when the establishment has more than one point of
        /// sale.
        /// </summary>
        public bool IsPosNameVisible
        {
            get { return !PmApplication.Default.HasSinglePos; }
        }

        /// <summary>
        /// Goes straight to the establishment-data load, skipping the version check. Unlike
        /// CheckVersion, it is not guarded by IsLoading.
        /// </summary>
        public void RefreshClick()
        {
            Load();
        }

        public void PreferencesClick()
        {
            PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.GlobalPreferences);
        }

        /// <summary>
        /// Clearing and saving the authentication token before showing the pairing page means the
        /// next start also requires pairing. UnpairFromErrorClick does the same after a
        /// confirmation.
        /// </summary>
        public void UnpairClick()
        {
            PmPreferences.Default.AuthenticationToken = null;
            PmPreferences.Default.Save();

            PmApplication.ShowPairingPage();
        }

        /// <summary>
        /// Answering No re-runs the request that failed, so the user returns to the same load
        /// instead of a dead end.
        /// </summary>
        public void UnpairFromErrorClick()
        {
            PmApplication.ShowYesNoDialog(PmStrings.Default[StringId.ConfirmUnpair],
                () =>
                {
                    PmPreferences.Default.AuthenticationToken = null;
                    PmPreferences.Default.Save();

                    PmApplication.ShowPairingPage();
                },
                PmStrings.Default[StringId.Yes],
                () => ExecuteRequest(LatestRequest),
                PmStrings.Default[StringId.No]);
        }

        /// <summary>
        /// Each of these handlers opens its report page for today's range, passing null and true as
        /// the leading and trailing arguments. The table and event-log pages take no time range.
        /// </summary>
        public void TotalByWaitersClick()
        {
            PmApplication.ShowPage(new PmTotalByWaiters(null, TimeRangeHelper.Today, true));
        }

        public void TotalByPaymentTypeClick()
        {
            PmApplication.ShowPage(new PmTotalByPaymentType(null, TimeRangeHelper.Today, true));
        }

        public void ItemsSalesClick()
        {
            PmApplication.ShowPage(new PmItemsSales(null, TimeRangeHelper.Today, true, null, null, null));
        }

        public void ItemGroupsTurnoverClick()
        {
            PmApplication.ShowPage(new PmItemGroupsTurnover(null, TimeRangeHelper.Today, true));
        }

        public void TotalTurnoverTimeChartClick()
        {
            PmApplication.ShowPage(new PmTotalTurnoverTimeChart(null, TimeRangeHelper.Today, true));
        }

        public void PeriodStatisticsClick()
        {
            PmApplication.ShowPage(new PmPeriodStatistics(null, TimeRangeHelper.Today, true));
        }

        public void TableInfoDataClick()
        {
            PmApplication.ShowPage(new PmTableInfoData(null, true));
        }

        public void EventLogClick()
        {
            PmApplication.ShowPage(new PmEventLog(null));
        }

        public void ShowPreferences()
        {
            PmApplication.ShowPage(PmPreferences.Default);
        }

        /// <summary>
        /// Requires establishment data to be loaded, since it reads PointsOfSale directly. The
        /// returned array holds every point-of-sale name in order, plus the caller's "all" label in
        /// the last slot. For example, 3 points of sale give 4 items, with the label at index 3.
        /// </summary>
        public string[] GetPosInfoItems(string allPointsOfSaleString)
        {
            var length = PmApplication.Default.EstablishmentData.PointsOfSale.Length;

            var items = new string[length + 1];

            var i = 0;

            foreach (var p in PmApplication.Default.EstablishmentData.PointsOfSale)
                items[i++] = p.Name;

            items[i] = allPointsOfSaleString;

            var selectedIndex = -1;

            if (PmApplication.Default.ActivePos == null)
            {
                selectedIndex = i;
            }
            else
            {
                foreach (var p in PmApplication.Default.EstablishmentData.PointsOfSale)
                {
                    ++selectedIndex;

                    if (p == PmApplication.Default.ActivePos)
                        break;
                }
            }

            return items;
        }

        /// <summary>
        /// Indices follow GetPosInfoItems. The index equal to PointsOfSale.Length, meaning the
        /// final "all" entry, sets PosId to null. Any other index selects that point of sale's Id,
        /// and an index outside 0..Length throws.
        /// </summary>
        public void ChoosePos(int selectedIndex)
        {
            if (selectedIndex == PmApplication.Default.EstablishmentData.PointsOfSale.Length)
                PmApplication.Default.PosId = null;
            else
                PmApplication.Default.PosId = PmApplication.Default.EstablishmentData.PointsOfSale[selectedIndex].Id;
        }

        private void Load()
        {
            ExecuteRequest(CreateGetEstablishmentDataRequest());
        }

        /// <summary>
        /// Skipped while a request is loading, so it cannot overlap an in-flight version or data
        /// request. This also makes calling it again from outside harmless during startup.
        /// </summary>
        public void CheckVersion()
        {
            if (!IsLoading)
                ExecuteRequest(CreateGetVersionInfoDataRequest(PmApplication.Default.ClientVersionCode, PmApplication.Default.ClientVersionName));
        }

        /// <summary>
        /// Only raises SendLogRequested. The subscriber decides how the log is gathered and sent,
        /// and nothing happens without one.
        /// </summary>
        public void SendLogClick()
        {
            if (SendLogRequested != null)
                SendLogRequested(this, EventArgs.Empty);
        }
    }
}
