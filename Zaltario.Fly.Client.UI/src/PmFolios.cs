/*
 * Keeps the list of open folios shown to the logged-in user and opens the order screen for one of
 * them. A folio-status request runs either at once from OnStart or through the base class's auto
 * update. Its loaded callback merges the server's free and client folios into the observable
 * Folios collection, filtered by the user's privileges, drops folios the server no longer returns,
 * and reorders the rest newest first. The _LoadingInMainThread flag is shared between OnStart and
 * that callback, so auto update is started by the callback and not by OnStart while an explicit
 * load is pending.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Responses;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI
{
    public class PmFolios : PmAsyncLoaderAppBase
    {
        /// <summary>
        /// Set by OnStart just before an explicit load and cleared by the loaded callback; while it
        /// is true, OnStart leaves starting auto update to the callback.
        /// </summary>
        private bool _LoadingInMainThread;

        /// <summary>
        /// Copied from the AllowTakeaway configuration on every load and read by
        /// GetWaiterTimeWithTakeaway when it builds each WaiterTime string.
        /// </summary>
        private bool _TakeawayVisible;

        /// <summary>
        /// The shown code only reads this, in OnStart, where true forces an immediate load; nothing
        /// here resets it.
        /// </summary>
        public bool NeedsRefresh
        {
            get;
            set;
        }

        public ObservableCollection<PmFolioItem> Folios { get; set; }

        public string ProgressMessage
        {
            // Returns the Initializing string on every read, whatever the load state.
            get { return PmStrings.Default[StringId.Initializing]; }
        }

        public event ShowNewFreeFolioDialogRequestedHandler ShowNewFreeFolioDialogRequested;

        public bool TakeawayVisible
        {
            get
            {
                return _TakeawayVisible;
            }
            set
            {
                if (_TakeawayVisible != value)
                {
                    _TakeawayVisible = value;
                    NotifyPropertyChanged("TakeawayVisible");
                }
            }
        }

        /// <summary>
        /// Read from the logged-in user's privileges on each get, with no change notification.
        /// </summary>
        public bool CanCreateFolios
        {
            get { return PmApplication.Default.LoggedInUser.Privileges.CanCreateFolios; }
        }

        /// <summary>
        /// Shared base for both folio kinds; each setter notifies only when the value changes. Id
        /// has no notification and is the key that matches server statuses to items, so ids must be
        /// unique across free and client folios.
        /// </summary>
        public abstract class PmFolioItem : PmBase
        {
            private string _WaiterTime;

            private DateTime _Time;

            private decimal _Price;

            public long Id { get; set; }

            public string WaiterTime
            {
                get
                {
                    return _WaiterTime;
                }
                set
                {
                    if (_WaiterTime != value)
                    {
                        _WaiterTime = value;
                        NotifyPropertyChanged("WaiterTime");
                    }
                }
            }

            public DateTime Time
            {
                get
                {
                    return _Time;
                }
                set
                {
                    if (_Time != value)
                    {
                        _Time = value;
                        NotifyPropertyChanged("Time");
                    }
                }
            }

            public decimal Price
            {
                get
                {
                    return _Price;
                }
                set
                {
                    if (_Price != value)
                    {
                        _Price = value;
                        NotifyPropertyChanged("Price");
                    }
                }
            }

            protected PmFolioItem()
            {
            }
        }

        /// <summary>
        /// Free folio; RefreshFolios fills its Name and Takeaway, and ShowFolioOrder passes them
        /// back to FreeFolioOrder.
        /// </summary>
        public class PmFreeFolioItem : PmFolioItem
        {
            private string _Name;

            private bool _Takeaway;

            public string Name
            {
                get
                {
                    return _Name;
                }
                set
                {
                    if (_Name != value)
                    {
                        _Name = value;
                        NotifyPropertyChanged("Name");
                    }
                }
            }

            public bool Takeaway
            {
                get
                {
                    return _Takeaway;
                }
                set
                {
                    if (_Takeaway != value)
                    {
                        _Takeaway = value;
                        NotifyPropertyChanged("Takeaway");
                    }
                }
            }
        }

        /// <summary>
        /// Client folio; RefreshFolios copies the three nullable ids from the status without
        /// notification, and ShowFolioOrder opens the folio by Id alone.
        /// </summary>
        public class PmClientFolioItem : PmFolioItem
        {
            private string _ClientName;
            private bool _Takeaway;

            public long? ClientId { get; set; }
            public long? RepresentId { get; set; }
            public long? VipGuestId { get; set; }

            public string ClientName
            {
                get
                {
                    return _ClientName;
                }
                set
                {
                    if (_ClientName != value)
                    {
                        _ClientName = value;
                        NotifyPropertyChanged("ClientName");
                    }
                }
            }

            public bool Takeaway
            {
                get
                {
                    return _Takeaway;
                }
                set
                {
                    if (_Takeaway != value)
                    {
                        _Takeaway = value;
                        NotifyPropertyChanged("Takeaway");
                    }
                }
            }
        }

        /// <summary>
        /// Raises the event only when a handler is attached; otherwise the call does nothing.
        /// </summary>
        public void ShowNewFreeFolioDialog()
        {
            if (ShowNewFreeFolioDialogRequested != null)
                ShowNewFreeFolioDialogRequested();
        }

        /// <summary>
        /// Tag passed to PmLogger with each load message.
        /// </summary>
        private String TAG = "PmFolios";

        public PmFolios(IContextProxy proxy)
            : base(proxy)
        {
            // Starts in Loading so the view shows its loading state until the first result
            // arrives.
            LoadState = DataLoadState.Loading;
            Folios = new ObservableCollection<PmFolioItem>();
            AutoUpdateInterval = 10000;
        }

        #region Web Calls
        /// <summary>
        /// Passes null as the folio id, where ShowFolioOrder passes an existing Id; progress is
        /// shown only around this synchronous call.
        /// </summary>
        public void NewFolio(string name, bool takeaway)
        {
            IsProgressVisible = true;
            new OrderManager().FreeFolioOrder(ContextProxy.Context, null, name, takeaway);
            IsProgressVisible = false;
        }

        /// <summary>
        /// The position indexes the sorted Folios collection; a position at or past Count returns
        /// without showing progress.
        /// </summary>
        public void ShowFolioOrder(int position)
        {
            if (position >= Folios.Count)
                return;

            IsProgressVisible = true;

            var folio = Folios[position];
            var freeFolio = folio as PmFreeFolioItem;
            // The free-folio type is tested first and sends its name and takeaway flag; a client
            // folio is opened by Id only, and any other subtype throws.
            if (freeFolio != null)
            {
                new OrderManager().FreeFolioOrder(ContextProxy.Context, folio.Id, freeFolio.Name, freeFolio.Takeaway);
            }
            else if (folio is PmClientFolioItem)
            {
                new OrderManager().ClientFolioOrder(ContextProxy.Context, folio.Id);
            }
            else
            {
                throw new Exception("Unrecongnized folio type");
            }

            IsProgressVisible = false;
        }

        /// <summary>
        /// Empty subclass that gives the request its response type GetFolioStatusesResponse.
        /// </summary>
        private class GetFolioStatusesRequest : Request<GetFolioStatusesResponse>
        {
        }

        private Request CreateGetFolioStatusesRequest()
        {
            var request = new GetFolioStatusesRequest();

            // The server call gets the logged-in user id and the base class's DataLoaded as its
            // completion callback.
            request.OnExecute = () => ServerProxy.Default.GetFolioStatuses(request, PmApplication.Default.LoggedInUser.Id, DataLoaded);

            request.OnLoaded = (result) =>
            {
                // The logged count is the server total before privilege filtering, so it can be
                // larger than the number of folios shown.
                var count = result.FreeFolioStatuses.Count + result.ClientFolioStatuses.Count;
                PmLogger.Default.Log(TAG, String.Format("Loaded folios, UserId = {0}. Folios count = {1}", PmApplication.Default.LoggedInUser.Id, count));
                RefreshFolios(result.FreeFolioStatuses, result.ClientFolioStatuses);

                // Cleared after the refresh so a later OnStart may start auto update again; the
                // next line restarts polling after every successful load, including auto-update
                // loads.
                _LoadingInMainThread = false;

                StartAutoUpdate();
            };

            request.OnError = (isCommunicationError, error) =>
            {
                // A communication error shows the localized generic string and any other error
                // shows the server's message. The flag also goes to Toast. On error, neither the
                // flag nor Folios change and auto update is not started.
                var message = isCommunicationError ? PmStrings.Default[StringId.CommunicationError] : error.Message;
                PmApplication.Default.Toast(ContextProxy.Context, message, isCommunicationError);
            };

            return request;
        }

        /// <summary>
        /// For example, name "Ann", time "14:05", type 4 and TakeawayVisible true give "Ann@14:05
        /// (" plus the TakeawayTrue string plus ")". With TakeawayVisible false the result is just
        /// "Ann@14:05".
        /// </summary>
        private String GetWaiterTimeWithTakeaway(String name, String time, long suborderingType)
        {
            String resultName = name + "@" + time;
            if(TakeawayVisible)
            {
                String takeaway = (suborderingType == 4) ? PmStrings.Default[StringId.TakeawayTrue] : PmStrings.Default[StringId.TakeawayFalse];
                resultName += " (" + takeaway + ")";
            }
            return resultName;
        }

        private void RefreshFolios(System.Collections.Generic.List<Zaltario.Fly.Server.Interface.Types.FreeFolioStatus> freeFolios, System.Collections.Generic.List<Zaltario.Fly.Server.Interface.Types.ClientFolioStatus> clientFolios)
        {
            // Set before the loops so every WaiterTime built below uses the current configuration.
            TakeawayVisible = ClientConfiguration.Default.Configuration.AllowTakeaway;

            // Filter folios based on user privileges
            var canSeeOwnFolios = PmApplication.Default.LoggedInUser.Privileges.CanSeeOwnFolios;
            var canSeeOthersFolios = PmApplication.Default.LoggedInUser.Privileges.CanSeeOthersFolios;

            // The owner of a folio needs CanSeeOwnFolios and other users need CanSeeOthersFolios.
            // With own true and others false, only statuses whose UserId equals the user's id are
            // kept.
            foreach (var status in freeFolios)
            {
                // User has access to folio
                var isFolioOwner = status.UserId == PmApplication.Default.LoggedInUser.Id;
                if (isFolioOwner && !canSeeOwnFolios)
                    continue;
                if (!isFolioOwner && !canSeeOthersFolios)
                    continue;

                // Create if needed!
                var folio = Folios.SingleOrDefault(x => x.Id == status.Id);
                if (folio == null)
                {
                    folio = new PmFreeFolioItem();
                    Folios.Add(folio);
                }

                folio.Id = status.Id;
                folio.WaiterTime = GetWaiterTimeWithTakeaway(status.UserName, status.Time.ToShortTimeString(), status.SubOrderingType);
                folio.Time = status.Time;
                // The server's Balance is converted to decimal for display.
                folio.Price = (decimal)status.Balance;

                var freeFolio = (PmFreeFolioItem)folio;
                freeFolio.Name = status.Name;
                // Subordering type 4 counts as takeaway, the same test GetWaiterTimeWithTakeaway
                // uses.
                freeFolio.Takeaway = (status.SubOrderingType == 4);
            }

            foreach (var status in clientFolios)
            {
                // User has access to folio
                var isFolioOwner = status.UserId == PmApplication.Default.LoggedInUser.Id;
                if (isFolioOwner && !canSeeOwnFolios)
                    continue;
                if (!isFolioOwner && !canSeeOthersFolios)
                    continue;

                // Create if needed!
                var folio = Folios.SingleOrDefault(x => x.Id == status.Id);
                // A new client item is added only when no item of either kind has this Id.
                if (folio == null)
                {
                    folio = new PmClientFolioItem();
                    Folios.Add(folio);
                }

                folio.Id = status.Id;
                folio.WaiterTime = GetWaiterTimeWithTakeaway(status.UserName, status.Time.ToShortTimeString(), status.SubOrderingType);
                folio.Time = status.Time;
                folio.Price = (decimal)status.Balance;

                var clientFolio = (PmClientFolioItem)folio;
                clientFolio.ClientId = status.ClientId;
                clientFolio.RepresentId = status.RepresentId;
                clientFolio.VipGuestId = status.VipGuestId;
                clientFolio.Takeaway = (status.SubOrderingType == 4);
            }

            // Remove folios that are no more
            var list = new System.Collections.Generic.List<PmFolioItem>(Folios);

            foreach (var folio in list)
            {
                if (!freeFolios.Any(x => x.Id == folio.Id) && !clientFolios.Any(x => x.Id == folio.Id))
                {
                    Folios.Remove(folio);
                }
            }

            // Reorders in place with Move so bound views get move notifications instead of a
            // reset. For times [10:00, 12:00, 11:00]: at i=0, Move(1,0) gives [12,10,11]; at i=1,
            // Move(2,1) gives [12,11,10]; at i=2 nothing moves.
            var sorted = System.Linq.Enumerable.OrderByDescending(Folios, (x => x.Time)).ToList();
            for (int i = 0; i < sorted.Count; i++)
            {
                var index = Folios.IndexOf(sorted[i]);
                if (index != i)
                    Folios.Move(index, i);
            }

            // Notifies Folios as a whole in addition to the collection's own change events.
            NotifyPropertyChanged("Folios");
        }

        /// <summary>
        /// Builds a fresh request for each auto-update cycle, because each request's callbacks are
        /// bound at creation.
        /// </summary>
        protected override Request GetAutoUpdateRequest()
        {
            return CreateGetFolioStatusesRequest();
        }

        /// <summary>
        /// Unlike OnStart, this leaves _LoadingInMainThread unchanged.
        /// </summary>
        public void RefreshNow()
        {
            ExecuteRequest(CreateGetFolioStatusesRequest());
            return;
        }

        protected override void OnStart()
        {
            // Reloads at once after a failed load or when a refresh was requested; the loaded
            // callback then starts auto update.
            if (LoadState == DataLoadState.LoadError || NeedsRefresh)
            {
                // Should be executed in main thread to keep View in Loading...
                _LoadingInMainThread = true;
                ExecuteRequest(CreateGetFolioStatusesRequest());
                return;
            }

            // Don't create Auto Update in dispatcher thread, if Loading is in main thread
            if (!_LoadingInMainThread)
            {
                StartAutoUpdate();
            }
        }

        protected override void OnStop()
        {
            // Polling stops whenever the screen stops and resumes through OnStart.
            StopAutoUpdate(false);
        }
        #endregion

        #region [ProgressVisibility]

        private bool _IsProgressVisible;

        /// <summary>
        /// Set around the OrderManager calls; notifies only when the value changes.
        /// </summary>
        public bool IsProgressVisible
        {
            get
            {
                return _IsProgressVisible;
            }
            set
            {
                if (_IsProgressVisible != value)
                {
                    _IsProgressVisible = value;
                    NotifyPropertyChanged("IsProgressVisible");
                }
            }
        }
        #endregion

        /// <summary>
        /// The handler takes no arguments, so the dialog gets no folio data from the event.
        /// </summary>
        public delegate void ShowNewFreeFolioDialogRequestedHandler();
    }
}
