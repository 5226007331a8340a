/*
 * Presentation model for one region's table map. Init builds it from the cached region entry: the
 * background stream plus one PmRegionTable per table button. The tables are kept both in a list,
 * which keeps button order for index access, and in a dictionary keyed by id. A periodic
 * auto-update and explicit refreshes send a table-status request. Its response writes state, entry
 * rights and ready-order flags onto the matching tables. Events from NotificationServiceManager
 * toggle each table's ready-order indicator through the dispatcher. The nested PmRegionTable and
 * PmTableActions handle taps and the transfer-charges flow, which keeps its source and mode on the
 * parent PmRegions.
 */
namespace Zaltario.Fly.Client.UI.PresentationModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using MobileFramework.UI.PresentationModels;
    using Server.Interface;
    using Server.Interface.Types;
    using Server.Interface.Responses;
    using WrapperCache = ServerWrapper.Cache;
    using MobileFramework.UI;

    /// <summary>
    /// OnStart and OnStop bracket the periodic polling. Dispose must run to unhook this instance
    /// from the process-wide NotificationServiceManager and from every table.
    /// </summary>
    public class PmRegion : PmAsyncLoaderAppBase
    {
        private string TAG = "PmRegion";

        /// <summary>
        /// LongClick raises this event right after it sets TableActions, so a handler can read
        /// TableActions to build the dialog.
        /// </summary>
        public delegate void ShowTableActionsRequestedHandler();
        public event ShowTableActionsRequestedHandler ShowTableActionsDialogRequested;

        /// <summary>
        /// Id must be assigned before Init, because Init looks up the cached region by Id.
        /// </summary>
        public PmRegion(IContextProxy proxy, long regionId, PmRegions parent) : base(proxy)
        {
            Id = regionId;
            Parent = parent;

            Init();
        }

        /// <summary>
        /// Each call builds a new request that closes over this region's Id and the logged-in
        /// user's id. OnLoaded and OnError both clear NeedsRefresh. If a foreground refresh is in
        /// progress, both also hand control back to periodic polling, so a failed refresh still
        /// resumes auto-update.
        /// </summary>
        private Request CreateGetTableStatusesRequest()
        {
            var request = new GetTableStatusesRequest();

            request.OnExecute = () => ServerProxy.Default.GetTableStatuses(request, Id, PmApplication.Default.LoggedInUser.Id, DataLoaded);

            request.OnLoaded = (GetTableStatusesResponse result) =>
            {
                PmLogger.Default.Log(TAG,
                    string.Format("Loaded tables, RegionId = {0}, UserId = {1}. TableStatuses = {2}",
                        Id, PmApplication.Default.LoggedInUser.Id, result.TableStatuses != null ? result.TableStatuses.Count : 0));

                // Load active table statuses
                if (result.TableStatuses != null)
                {
                    // Statuses for tables that are not in this region are skipped, because
                    // GetTableById returns null for them.
                    foreach (var ts in result.TableStatuses)
                    {
                        var table = GetTableById(ts.TableId);
                        if (table != null)
                        {
                            // Any server state outside these four becomes Unknown rather than
                            // keeping the table's previous state.
                            if (ts.State == TableStatus.TableState.Free)
                                table.State = PmRegionTable.TableState.Free;
                            else if (ts.State == TableStatus.TableState.Occupied)
                                table.State = PmRegionTable.TableState.Occupied;
                            else if (ts.State == TableStatus.TableState.Inactive)
                                table.State = PmRegionTable.TableState.Inactive;
                            else if (ts.State == TableStatus.TableState.Balance)
                                table.State = PmRegionTable.TableState.Balance;
                            else
                                table.State = PmRegionTable.TableState.Unknown;

                            table.CanEnter = ts.HasOpenTableRights;
                        }
                    }
                }
                // This handler only ever sets OrderReady to true. Ready orders for table ids
                // outside this region are ignored.
                if (result.ReadyOrders != null)
                {
                    foreach (OrderReadyInfo orderReady in result.ReadyOrders)
                    {
                        if (_TablesDict.ContainsKey(orderReady.TableId))
                        {
                            _TablesDict[orderReady.TableId].OrderReady = true;
                        }
                    }
                }

                NeedsRefresh = false;
                // Only requests started by RefreshInMainThread set this flag. Polling requests and
                // Refresh leave it false, so their completion does not restart auto-update.
                if (_LoadingInMainThread)
                {
                    _LoadingInMainThread = false;
                    StartAutoUpdate();
                }
            };

            request.OnError = (bool isCommunicationError, Exception error) =>
            {
                NeedsRefresh = false;
                if (_LoadingInMainThread)
                {
                    _LoadingInMainThread = false;
                    StartAutoUpdate();
                }

                // The same communication-error toast is shown whether or not isCommunicationError
                // is set.
                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.CommunicationError], true);
            };

            return request;
        }

        /// <summary>
        /// The base auto-update gets a new status request from this override each time it asks.
        /// </summary>
        protected override Request GetAutoUpdateRequest()
        {
            return CreateGetTableStatusesRequest();
        }

        public Stream BackgroundStream { get; private set; }
        /// <summary>
        /// Holds the same PmRegionTable instances as Tables, keyed by table id. If the region has
        /// duplicate button ids, the list keeps both entries but the dictionary keeps only the last
        /// one.
        /// </summary>
        private Dictionary<long, PmRegionTable> _TablesDict;
        /// <summary>
        /// True from RefreshInMainThread until its request completes. While it is true, OnStart
        /// does not start polling, because the completion handler will start it.
        /// </summary>
        private bool _LoadingInMainThread;
        /// <summary>
        /// When true, Click refuses to open a table. OrderEntryResultReceived clears it.
        /// </summary>
        private bool _IsLoadingTable;

        public long Id { get; private set; }
        /// <summary>
        /// Holds the tables in the order of region.TableButtons, which is the order GetTableAt
        /// uses.
        /// </summary>
        private List<PmRegionTable> Tables { get; set; }
        public PmTableActions TableActions { get; set; }
        public PmRegions Parent { get; set; }
        /// <summary>
        /// When true, the next OnStart runs a foreground refresh instead of only resuming polling.
        /// It is cleared when any status request finishes.
        /// </summary>
        public bool NeedsRefresh { get; set; }

        private void Init()
        {
            var region = WrapperCache.ClientCache.Default.Reoni[Id];

            BackgroundStream = region.BackgroundStream;

            Tables = new List<PmRegionTable>();
            _TablesDict = new Dictionary<long, PmRegionTable>();

            // These subscriptions tie this instance to a singleton; Dispose removes them.
            NotificationServiceManager.Default.NotificationAdded += Default_NotificationAdded;
            NotificationServiceManager.Default.NotificationRemoved += Default_NotificationRemoved;

            foreach (TableButton stoInfo in region.TableButtons)
            {
                PmRegionTable table = new PmRegionTable(this, stoInfo);
                table.PropertyChanged += PmRegionTable_PropertyChanged;
                Tables.Add(table);
                _TablesDict[table.Id] = table;
            }

            this.AutoUpdateInterval = 10000;
        }

        /// <summary>
        /// Unknown table ids are ignored. The flag change, and the PropertyChanged it raises, run
        /// through the context's dispatcher instead of on the thread that raised the event.
        /// </summary>
        private void Default_NotificationRemoved(long tableId, long workOrderId)
        {
            PmRegionTable pmTable;
            if (_TablesDict.TryGetValue(tableId, out pmTable))
            {
                ContextProxy.Dispatcher.Invoke(() =>
                {
                    pmTable.IsNotifyingOrderReady = false;
                });
            }
        }

        /// <summary>
        /// This mirrors Default_NotificationRemoved but sets the ready-order indicator on.
        /// </summary>
        private void Default_NotificationAdded(long tableId, long workOrderId)
        {
            PmRegionTable pmTable;
            if (_TablesDict.TryGetValue(tableId, out pmTable))
            {
                ContextProxy.Dispatcher.Invoke(() =>
                {
                    pmTable.IsNotifyingOrderReady = true;
                });
            }
        }

        public int TableCount
        {
            get { return Tables.Count; }
        }

        /// <summary>
        /// There is no range check: the index must be from 0 to TableCount - 1, or List throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public PmRegionTable GetTableAt(int index)
        {
            return Tables[index];
        }

        /// <summary>
        /// Returns null for ids that are not in this region, so callers must check the result.
        /// </summary>
        internal PmRegionTable GetTableById(long id)
        {
            PmRegionTable pmTable;
            if (_TablesDict.TryGetValue(id, out pmTable))
                return pmTable;

            return null;
        }

        private void PmRegionTable_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        /// <summary>
        /// Example: after a load error, OnStart sets _LoadingInMainThread and sends a request, and
        /// polling starts only when that request completes. In the normal case polling starts at
        /// once, unless a foreground refresh is still running.
        /// </summary>
        protected override void OnStart()
        {
            if (LoadState == DataLoadState.LoadError || NeedsRefresh)
            {
                RefreshInMainThread();
            }
            else
            {
                if (!_LoadingInMainThread)
                    StartAutoUpdate();
            }
        }

        private void RefreshInMainThread()
        {
            // The flag is set before the request executes, so the completion handlers always see
            // it.
            _LoadingInMainThread = true;
            ExecuteRequest(CreateGetTableStatusesRequest());
        }

        public void RefreshFromMenuTap()
        {
            RefreshInMainThread();
        }

        protected override void OnStop()
        {
            StopAutoUpdate(false);
        }

        public bool IsProgressVisible
        {
            get
            {
                return IsLoadingInForeground;
            }
        }

        /// <summary>
        /// This is the region-wide guard that Click checks. It is separate from each table's
        /// IsLoadingTable spinner flag.
        /// </summary>
        public bool IsLoadingTable
        {
            get { return _IsLoadingTable; }
            set { _IsLoadingTable = value; }
        }

        /// <summary>
        /// Table handlers and singleton subscriptions are removed before the base disposes.
        /// </summary>
        public override void Dispose()
        {
            if (_TablesDict.Count > 0)
            {
                foreach (PmRegionTable table in _TablesDict.Values)
                {
                    table.PropertyChanged -= PmRegionTable_PropertyChanged;
                }
            }

            NotificationServiceManager.Default.NotificationAdded -= Default_NotificationAdded;
            NotificationServiceManager.Default.NotificationRemoved -= Default_NotificationRemoved;

            base.Dispose();
        }

        /// <summary>
        /// Unlike RefreshInMainThread, this leaves _LoadingInMainThread untouched, so its
        /// completion does not start polling.
        /// </summary>
        internal void Refresh()
        {
            ExecuteRequest(CreateGetTableStatusesRequest());
        }

        /// <summary>
        /// Applies an order-entry result to the local table so it is current before the next poll.
        /// The region's loading guard is cleared first, even when tableId is not in this region.
        /// Example: totalAmount 0 with only tableBalanceChanged set gives Free, and then
        /// TableAmountText is empty.
        /// </summary>
        public void OrderEntryResultReceived(long tableId, decimal totalAmount, bool tableBalanceChanged, bool tableBalanceIssued)
        {
            _IsLoadingTable = false;

            PmRegionTable pmTable;
            if (!_TablesDict.TryGetValue(tableId, out pmTable))
                return;

            // Asked before the state changes: WaiterName returns empty for Free and Unknown tables,
            // so a table becoming occupied here takes the logged-in user's name.
            if (string.IsNullOrWhiteSpace(pmTable.WaiterName))
            {
                pmTable.WaiterName = PmApplication.Default.LoggedInUser.UserName;
            }

            if (tableBalanceChanged)
            {
                pmTable.State = totalAmount == 0 ? PmRegionTable.TableState.Free : PmRegionTable.TableState.Occupied;
            }
            // This runs after the balance-changed step, so Balance wins when both flags are set.
            if (tableBalanceIssued)
            {
                pmTable.State = PmRegionTable.TableState.Balance;
            }

            // The amount is written after the state, because TableAmountText, which this setter
            // notifies, depends on State.
            pmTable.TableAmount = totalAmount;

            pmTable.IsLoadingTable = false;
        }

        /// <summary>
        /// A typed request whose handlers are attached in CreateGetTableStatusesRequest.
        /// </summary>
        private class GetTableStatusesRequest : Request<GetTableStatusesResponse>
        {
        }

        /// <summary>
        /// One table button in the region. Position, size and kind come from the cached
        /// TableButton. Parent.Parent is the PmRegions that holds the transfer-charges mode and
        /// source.
        /// </summary>
        public class PmRegionTable : PmBase
        {
            private string TAG = "PmRegionTable";

            public enum TableKind { Round, Square }
            /// <summary>
            /// A table stays Unknown from construction until a status response maps it.
            /// </summary>
            public enum TableState { Unknown, Free, Occupied, Inactive, Balance }

            private bool _CanEnter;
            private string _WaiterName;
            private decimal _TableAmount;
            private bool _IsLoadingTable;
            private TableState _State;
            private bool _OrderReady;
            private bool _IsNotifyingOrderReady;

            public PmRegion Parent { get; private set; }
            public long Id { get; private set; }
            public string Name { get; private set; }
            public TableKind Kind { get; private set; }
            public int Top { get; private set; }
            public int Left { get; private set; }
            public int Width { get; private set; }
            public int Height { get; private set; }

            /// <summary>
            /// IsNotifyingOrderReady is seeded from the manager, so a ready notification that was
            /// pending before this region was built still shows.
            /// </summary>
            public PmRegionTable(PmRegion parent, TableButton stoInfo)
            {
                Parent = parent;
                Id = stoInfo.Id;
                Name = stoInfo.Code;
                // Every kind other than Square maps to Round.
                Kind = stoInfo.Kind == Server.Interface.Types.TableKind.Square ? TableKind.Square : TableKind.Round;
                State = PmRegionTable.TableState.Unknown;
                Top = stoInfo.ButtonTop;
                Left = stoInfo.ButtonLeft;
                Width = stoInfo.ButtonWidth;
                Height = stoInfo.ButtonHeight;

                IsNotifyingOrderReady = NotificationServiceManager.Default.IsTableOrderReady(this.Id);
            }

            /// <summary>
            /// The setter is internal and raises PropertyChanged only when the value actually
            /// changes.
            /// </summary>
            public bool CanEnter 
            { 
                get
                {
                    return _CanEnter;
                }
                internal set
                {
                    if (_CanEnter != value)
                    {
                        _CanEnter = value;
                        NotifyPropertyChanged("CanEnter");
                    }
                }
            }

            /// <summary>
            /// Shows the waiter only for Occupied, Inactive or Balance tables; it is empty for Free
            /// and Unknown.
            /// </summary>
            public string WaiterNameText 
            {
                get 
                {
                    if (State == TableState.Occupied || State == TableState.Inactive || State == TableState.Balance)
                        return _WaiterName; 
                    else
                        return "";
                }
            }

            internal string WaiterName
            {
                get
                {
                    if (State == TableState.Occupied || State == TableState.Inactive || State == TableState.Balance)
                        return _WaiterName; 
                    else
                        return "";
                }
                // The setter stores the name for every state but notifies WaiterNameText, which is
                // the property views read.
                set
                {
                    if (_WaiterName != value)
                    {
                        _WaiterName = value;
                        NotifyPropertyChanged("WaiterNameText");
                    }
                }
            }

            /// <summary>
            /// Raw amount used by the transfer checks. Changes notify TableAmountText, not this
            /// property.
            /// </summary>
            internal decimal TableAmount
            {
                get { return _TableAmount; }
                set
                {
                    if (_TableAmount != value)
                    {
                        _TableAmount = value;
                        NotifyPropertyChanged("TableAmountText");
                    }
                }
            }

            /// <summary>
            /// The amount is formatted by PmApplication.FormatNumber with true, and is empty unless
            /// the table is Occupied, Inactive or Balance.
            /// </summary>
            public string TableAmountText
            {
                get
                {
                    if (State == TableState.Occupied || State == TableState.Inactive || State == TableState.Balance)
                        return PmApplication.Default.FormatNumber(_TableAmount, true);
                    else
                        return "";
                }
            }

            /// <summary>
            /// Per-table spinner flag. OrderEntryResultReceived clears it.
            /// </summary>
            public bool IsLoadingTable
            {
                get
                {
                    return _IsLoadingTable;
                }
                set
                {
                    if (_IsLoadingTable != value)
                    {
                        _IsLoadingTable = value;
                        NotifyPropertyChanged("IsLoadingTable");
                    }
                }
            }

            public TableState State 
            { 
                get
                {
                    return _State;
                }
                set
                {
                    if (_State != value)
                    {
                        _State = value;
                        NotifyPropertyChanged("State");
                    }
                }
            }

            public bool OrderReady
            {
                get { return _OrderReady; }
                set
                {
                    if (_OrderReady != value)
                    {
                        _OrderReady = value;
                        NotifyPropertyChanged("OrderReady");
                    }
                }
            }

            public bool IsNotifyingOrderReady
            {
                get { return _IsNotifyingOrderReady; }
                set
                {
                    if (_IsNotifyingOrderReady != value)
                    {
                        _IsNotifyingOrderReady = value;
                        NotifyPropertyChanged("IsNotifyingOrderReady");
                    }
                }
            }

            /// <summary>
            /// The checks run in order. First, a pending ready notification is dismissed and that
            /// consumes the tap. Second, in transfer-charges mode this table is treated as the
            /// target. Otherwise, order entry opens when entry is allowed and no other table is
            /// loading.
            /// </summary>
            public void Click()
            {
                if (IsNotifyingOrderReady)
                {
                    PmLogger.Default.Log(TAG, string.Format("Click; IsNotifyingOrderReady = {0}, Id = {1}, TableAmount = {2}", IsNotifyingOrderReady.ToString(), Id, TableAmount));
                    
                    PmLogger.Default.Log(TAG, string.Format("Click; removing notification for table id: {0}", Id));
                    NotificationServiceManager.Default.RemoveFromTables(Id);
                    
                    IsNotifyingOrderReady = false;
                    return;
                }

                PmLogger.Default.Log(TAG, string.Format("Click; IsInTransferChargesMode = {0}, Id = {1}, TableAmount = {2}", Parent.Parent.IsInTransferChargesMode, Id, TableAmount));

                if (this.Parent.Parent.IsInTransferChargesMode)
                {
                    // The target must be empty. Here that means a raw amount of 0, whatever its
                    // State.
                    if (TableAmount == 0)
                    {
                        // The same-table check compares names, not ids.
                        if (Parent.Parent.TableToTransferChargesFromName != Name)
                        {
                            PmApplication.Default.ShowOkCancelDialog(
                                this.Parent.ContextProxy.Context,
                                string.Format(PmStrings.Default[StringId.TransferChargesConfirmation], this.Parent.Parent.TableToTransferChargesFromAmountText, this.Parent.Parent.TableToTransferChargesFromName, this.Name),
                                PmStrings.Default[StringId.Yes],
                                PmStrings.Default[StringId.No],
                                () =>
                                {
                                    // The source region is found by the index recorded at long
                                    // click. A non-PmRegion entry there skips the whole transfer.
                                    PmAsyncLoaderAppBase pmBase = Parent.Parent.GetRegionAt(Parent.Parent.RegionToTransferChargesFromIndex);
                                    if (pmBase is PmRegion)
                                    {
                                        PmRegionTable pmTable = ((PmRegion)pmBase).GetTableById(Parent.Parent.TableToTransferChargesFromId);
                                        // The source table is cleared locally before
                                        // TransferChargesToTable runs.
                                        pmTable.State = PmRegionTable.TableState.Free;
                                        pmTable.TableAmount = 0;
                                        Parent.Parent.TransferChargesToTable(this.Id);
                                    }
                                },
                                () =>
                                {
                                    Parent.Parent.IsInTransferChargesMode = false;
                                }
                            );
                        }
                        else
                        {
                            PmApplication.Default.Toast(this.Parent.ContextProxy.Context, PmStrings.Default[StringId.CannotTransferChargesToTheSameTable], true);
                        }
                    }
                    else
                    {
                        PmApplication.Default.Toast(this.Parent.ContextProxy.Context, PmStrings.Default[StringId.TableMustBeEmpty], true);
                    }
                }
                else
                {
                    {
                        // Both the table's entry right and the region-wide loading guard are
                        // checked. The region is stopped before order entry opens.
                        if (CanEnter && !Parent._IsLoadingTable)
                        {
                            Parent.Stop();

                            new OrderManager().TableOrder(Parent.ContextProxy.Context, this.Id, this.Name);
                        }
                    }
                }
            }

            public void ShowTestInfo(string text, bool visible)
            {
                PmApplication.Default.ShowAlert(Parent.ContextProxy.Context, "test", "Waiter text: " + text + " visible: " + visible);
            }

            /// <summary>
            /// Unlike Click, dismissing a pending notification does not end the handling here. In
            /// transfer mode a long press acts as a normal tap. Otherwise this table becomes the
            /// transfer source, and the actions dialog is requested.
            /// </summary>
            public void LongClick()
            {
                if (IsNotifyingOrderReady)
                {
                    PmLogger.Default.Log(TAG, string.Format("LongClick; IsNotifyingOrderReady = {0}, Id = {1}, TableAmount = {2}", IsNotifyingOrderReady.ToString(), Id, TableAmount));

                    PmLogger.Default.Log(TAG, string.Format("LongClick; removing notification for table id: {0}", Id));
                    NotificationServiceManager.Default.RemoveFromTables(Id);

                    IsNotifyingOrderReady = false;
                }

                if (this.Parent.Parent.IsInTransferChargesMode)
                {
                    Click();
                    return;
                }

                this.Parent.Parent.TableToTransferChargesFromId = this.Id;
                this.Parent.Parent.TableToTransferChargesFromName = this.Name;
                // This is a snapshot of the display text. It is empty if the table is Free or
                // Unknown at this moment.
                this.Parent.Parent.TableToTransferChargesFromAmountText = this.TableAmountText;
                this.Parent.Parent.RegionToTransferChargesFromIndex = this.Parent.Parent.ActiveRegionIndex;

                this.Parent.TableActions = new PmTableActions(this.Parent, this);
                this.Parent.ShowTableActionsDialogRequested();
            }

            /// <summary>
            /// Writes the backing fields directly without raising PropertyChanged, so bound views
            /// keep their old values until a later notification.
            /// </summary>
            internal void SetStateCaneEnterSilently(TableState newState, bool canEnter)
            {
                _State = newState;
                _CanEnter = canEnter;
            }
        }

        /// <summary>
        /// Model for the per-table actions dialog. It is built by LongClick for the table just
        /// pressed.
        /// </summary>
        public class PmTableActions : PmBase
        {
            private PmRegionTable _RegionTable;

            public PmRegion ParentRegion { get; private set; }
            private long _TableFromId;
            public bool TransferChargesEnabled { get; set; }

            public PmTableActions(PmRegion parentRegion, PmRegionTable regionTable)
            {
                ParentRegion = parentRegion;
                _RegionTable = regionTable;
                _TableFromId = regionTable.Id;

                // Computed once, at construction. Example: an Occupied table with CanEnter true,
                // for a user with CanTransferAllCharges, is enabled. A Free or Unknown table is
                // not.
                TransferChargesEnabled = regionTable.CanEnter && regionTable.State != PmRegionTable.TableState.Unknown 
                    && regionTable.State != PmRegionTable.TableState.Free && PmApplication.Default.LoggedInUser.Privileges.CanTransferAllCharges;
            }

            public delegate void RequestedCloseHandler();
            public event RequestedCloseHandler RequestClose;

            /// <summary>
            /// If enabled, the dialog's OK switches PmRegions into transfer mode, so the next table
            /// tap picks the target. Otherwise an information dialog is shown. In both cases
            /// RequestClose is raised right after the dialog is shown, without waiting for OK.
            /// </summary>
            public void TransferChargesClick()
            {
                if (TransferChargesEnabled)
                {
                    PmApplication.Default.ShowOkDialog(
                        ParentRegion.ContextProxy.Context,
                        PmStrings.Default[StringId.SelectTableToTransferCharges], 
                        PmStrings.Default[StringId.Ok], 
                        () =>
                        {
                            this.ParentRegion.Parent.IsInTransferChargesMode = true;
                        }
                    );
                }
                else
                {
                    PmApplication.Default.ShowOkDialog(
                        ParentRegion.ContextProxy.Context,
                        PmStrings.Default[StringId.TransferChargesNotAvailable], 
                        PmStrings.Default[StringId.Ok],
                        () =>
                        {
                        }
                    );
                }
                RequestClose();
            }
        }
    }
}
