/*
 * Presents the tables screen as a list of pages: an optional folios page first, then one page per
 * cached region, or a single empty page when the current work station does not work with tables.
 * ActiveRegion chooses the one running page and stops the previous one. Load-state changes from
 * table pages feed a per-page error map, which decides whether the connection error is shown.
 * Picking another work station updates the client cache and runs a configuration refresh request;
 * on success the pages are rebuilt and WorkStationChangedRequested is raised. The class also
 * carries the transfer-charges mode, quick order, refresh, closing and notification service calls.
 */
using System.Collections.Generic;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using System;
using Zaltario.Fly.Server.Interface;
using Zaltario.Fly.Server.Interface.Responses;
using System.ComponentModel;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmRegions : PmAsyncLoaderAppBase
	{
		/// <summary>
		/// Tag passed to every log call from this class.
		/// </summary>
		private string TAG = typeof (PmRegions).Name;

		/// <summary>
		/// Pages in display order; when folios are used, index 0 holds the folios page and table
		/// regions start at index 1.
		/// </summary>
		private List<PmAsyncLoaderAppBase> _Regions;
		private PmFolios _PmFolios;
        private PmAsyncLoaderAppBase _ActiveRegion;
        private string _ProgressMessage;

		/// <summary>
		/// Evaluated once per instance as a field initializer, before the constructor body, so it
		/// reads the logged-in user's privileges at construction time and a later privilege change
		/// does not rebuild the pages.
		/// </summary>
		bool _UsesFolios = PmApplication.Default.LoggedInUser.Privileges.CanSeeOwnFolios || PmApplication.Default.LoggedInUser.Privileges.CanSeeOthersFolios;

		public List<PmWorkStation> WorkStations { get; set; } 

		public PmAsyncLoaderAppBase ActiveRegion 
		{
			get
			{
				return _ActiveRegion;
			}
			set
			{
				// Setting the same page again does nothing; otherwise the previous page is stopped
				// before the new one starts, so only one page is running.
				if(_ActiveRegion != value)
				{
					if(_ActiveRegion != null)
					{
						_ActiveRegion.Stop();
					}
					_ActiveRegion = value;
					_ActiveRegion.Start();
					this.NotifyPropertyChanged("ActiveRegion");
				}
			}
		}

	    public string ProgressMessage
	    {
            get
            {
                return _ProgressMessage;
            }
            set
            {
                if(_ProgressMessage != value)
                {
                    _ProgressMessage = value;
                    this.NotifyPropertyChanged("ProgressMessage");
                }
            }
	    }

        bool _IsInTransferChargesMode;

        /// <summary>
        /// The setter raises a change only for IsInfoDialogVisible, which is derived from this
        /// flag, and raises it even when the value is unchanged.
        /// </summary>
        public bool IsInTransferChargesMode
        {
            get { return _IsInTransferChargesMode; }
            set 
            { 
                _IsInTransferChargesMode = value;
                this.NotifyPropertyChanged("IsInfoDialogVisible");
            }
        }

        public bool IsInfoDialogVisible { get { return IsInTransferChargesMode; } }

        /// <summary>
        /// Source table of a pending charges transfer; TransferChargesToTable reads it and then
        /// resets it to -1.
        /// </summary>
        public long TableToTransferChargesFromId { get; set; }
        public string TableToTransferChargesFromName { get; set; }
        public string TableToTransferChargesFromAmountText { get; set; }

        public int RegionToTransferChargesFromIndex { get; set; }

        public bool UsesFolios
        {
            get
            {
                return _UsesFolios;
            }
        }

		/// <summary>
		/// Position of the active page in the page list, or -1 when no page is active; with folios
		/// used, the first table region reports 1.
		/// </summary>
		public int ActiveRegionIndex 
		{
			get
			{
				if(_ActiveRegion != null)
				{
					return _Regions.IndexOf(_ActiveRegion);
				}

				return -1;
			}
		}

		public PmRegions(IContextProxy proxy, bool load) : base(proxy)
		{
            // Marked loaded immediately because the pages are built synchronously from the client
            // cache in Init.
            LoadState = DataLoadState.Loaded;

			_Regions = new List<PmAsyncLoaderAppBase>();
			WorkStations = new List<PmWorkStation>();

			Init();
		}

		/// <summary>
		/// Builds the pages from the cached data. Example with folios and two cached regions A and
		/// B: the list becomes [folios, A, B] and ActiveRegion becomes A at index 1; without folios
		/// it is [A, B] with A at index 0. With no cached regions and tables in use, no table page
		/// is added and ActiveRegion stays null.
		/// </summary>
		void Init()
		{
			if(_UsesFolios)
			{
				_PmFolios = new PmFolios(ContextProxy);
				_Regions.Add(_PmFolios);
			}

			// Created before any table region subscribes, since region_PropertyChanged writes into
			// it.
			_ChildErrors = new Dictionary<object, bool>();

			// check if it doesnt work with tables
			var wsInCache = ClientCache.Default.WorkStations.Find(x => x.Id == ClientCache.Default.CurrentRadnaStanicaId);
			if(wsInCache.DoNotWorkWithTables)
			{
				var r = new PmRegionEmpty(ContextProxy, this);
				_Regions.Add(r);

				// The empty page is not subscribed to PropertyChanged, so it never adds entries to
				// the error map.
				ActiveRegion = _Regions[_UsesFolios ? 1 : 0];
			}
			else if(ClientCache.Default.Reoni != null && ClientCache.Default.Reoni.Count > 0)
			{
				foreach(var i in ClientCache.Default.Reoni)
				{
					var r = new PmRegion(ContextProxy, i.Value.Id, this);
				    r.PropertyChanged += region_PropertyChanged;
					_Regions.Add(r);
				}

				ActiveRegion = _Regions[_UsesFolios ? 1 : 0];
			}

			// Rebuilds the work station list with Selected true only for the one matching the
			// current work station id in the cache.
			WorkStations.Clear();

			foreach(var r in ClientCache.Default.WorkStations)
			{
				var ws = new PmWorkStation{Id = r.Id, Name = r.Name};
				ws.Selected = ClientCache.Default.CurrentRadnaStanicaId == r.Id;
				WorkStations.Add(ws);
			}

			// Only a table region gets an explicit refresh here; the folios or empty page relies
			// on Start from the ActiveRegion setter.
			if ((ActiveRegion != null) && (ActiveRegion is PmRegion))
			{
				(ActiveRegion as PmRegion).Refresh();
			}
		}

	    /// <summary>
	    /// Rebuilds the page list after the current work station changed, following the same layout
	    /// as Init, then flags every page for refresh. ActiveRegion is left as it was;
	    /// SetActiveRegionOnFirst is the method that picks the first table or empty page.
	    /// </summary>
	    void RefreshRegionsForCurrentWorkStation()
	    {
            PmLogger.Default.Log(TAG, "RefreshRegionsForCurrentWorkStation starting for work station id: " + ClientCache.Default.CurrentRadnaStanicaId.ToString());

	        // clean regions
            foreach(var r in _Regions)
            {
                // Old pages are disposed before the list is cleared; the folios page is kept
                // because it is added back below.
                if (r != _PmFolios)
                {
                    r.Dispose();
                }
            }

            PmLogger.Default.Log(TAG, "Old regions count: " + _Regions.Count.ToString());

            _Regions.Clear();

            // prepare regions
            if (_UsesFolios)
            {
                // The existing folios page is reused when present, so its state survives the
                // rebuild.
                if (_PmFolios == null)
                {
                    _PmFolios = new PmFolios(ContextProxy);
                }

                _Regions.Add(_PmFolios);
            }

            // check if it doesnt work with tables
			var wsInCache = ClientCache.Default.WorkStations.Find(x => x.Id == ClientCache.Default.CurrentRadnaStanicaId);
			if(wsInCache.DoNotWorkWithTables)
			{
                PmLogger.Default.Log(TAG, "Selected work station is set to not working with tables, adding empty region to regions");
				var r = new PmRegionEmpty(ContextProxy, this);
				_Regions.Add(r);
			}
            else
            {
				// Logs zero when Reoni is null.
				PmLogger.Default.Log(TAG, "Adding new regions. New regions count: " + (ClientCache.Default.Reoni != null ? ClientCache.Default.Reoni.Count : 0).ToString());

				if(ClientCache.Default.Reoni != null && ClientCache.Default.Reoni.Count > 0)
				{
					foreach (var i in ClientCache.Default.Reoni)
					{
						PmLogger.Default.Log(TAG, "Adding region with id: " + i.Value.Id.ToString());
						var r = new PmRegion(ContextProxy, i.Value.Id, this);
						r.PropertyChanged += region_PropertyChanged;
						_Regions.Add(r);
					}
				}
				else 
				{
					PmLogger.Default.Log(TAG, "ClientCache.Default.Reoni is empty");
				}
            }

	        // Flags the new table regions and the kept folios page so they reload when next shown.
	        SetNeedsRefreshForRegions();
	    }

	    /// <summary>
	    /// Activates the first page that is a table region or the empty page, skipping folios.
	    /// Example: for [folios, A, B] it activates A. An empty list throws; a list holding only
	    /// the folios page leaves ActiveRegion unchanged and returns without throwing.
	    /// </summary>
	    public void SetActiveRegionOnFirst()
	    {
	        PmLogger.Default.Log(TAG, "SetActiveRegionOnFirst starting");

            var count = _Regions.Count;

            if (count > 0)
            {
                for (var i = 0; i < count; i++)
                {
                    var r = _Regions[i];

                    var pmRegion = r as PmRegion;
                    var pmTr = r as PmRegionEmpty;

                    if (pmRegion != null || pmTr != null)
                    {
                        ActiveRegion = _Regions[i];
						if(pmRegion != null)
						{
							PmLogger.Default.Log(TAG, "New ActiveRegion id: " + (ActiveRegion as PmRegion).Id.ToString());
							return;
						}
						else if(pmTr != null)
						{
							PmLogger.Default.Log(TAG, "New ActiveRegion is region empty");
							return;
						}
                    }
                }
            }
            else
            {
				PmLogger.Default.Log(TAG, "_Regions are empty for work station id: " + ClientCache.Default.CurrentRadnaStanicaId.ToString());
				throw new Exception("Regions are empty for work station id: " + ClientCache.Default.CurrentRadnaStanicaId.ToString());
            }
	    }

        object _ErrorLock = new object();
        Dictionary<object,bool> _ChildErrors;
        /// <summary>
        /// Only LoadState changes matter. A LoadError state marks the sender as failing and Loaded
        /// clears it; any other state keeps the sender's previous flag. The cast relies on the
        /// sender being a PmRegion, because only table regions are subscribed.
        /// </summary>
        void region_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
            if (e.PropertyName == "LoadState")
		    {
                lock (_ErrorLock)
                {
                    var pmChild = sender as PmRegion;
                    if (pmChild.LoadState == DataLoadState.LoadError)
                    {
                        _ChildErrors[sender] = true;
                    }
                    else if (pmChild.LoadState == DataLoadState.Loaded)
                    {
                        _ChildErrors[sender] = false;
                    }

                    // Recomputed on every change so the banner follows the active page only; an
                    // error on a page that is not active is recorded but not shown.
                    RefreshErrorState();
                }
		    }
		}

        /// <summary>
        /// The error is shown only when the map holds a true flag for the page that is currently
        /// active. The lock is taken again inside region_PropertyChanged's lock; C# locks are
        /// reentrant on the same thread, so this does not block.
        /// </summary>
        void RefreshErrorState()
        {
            lock (_ErrorLock)
            {
                bool isError = false;
                foreach (var pair in _ChildErrors)
                {
                    if (pair.Key == this.ActiveRegion && pair.Value)
                    {
                        isError = true;
                    }
                }

                this.IsConnectionErrorShown = isError;
            }
        }

    	bool _IsConnectionErrorShown = false;
		/// <summary>
		/// Raises a change only when the value actually changes.
		/// </summary>
		public bool IsConnectionErrorShown
        {
        	get
        	{
        		return _IsConnectionErrorShown;
			}
			set
			{
				if (_IsConnectionErrorShown != value)
				{
					_IsConnectionErrorShown = value;
					this.NotifyPropertyChanged("IsConnectionErrorShown");
				}
			}
        }

        /// <summary>
        /// Only the active page is started; the others stay stopped until they become active.
        /// </summary>
        protected override void OnStart()
        {
			if (ActiveRegion != null)
			{
				ActiveRegion.Start();
			}
        }

        /// <summary>
        /// Stops every page, not only the active one.
        /// </summary>
        protected override void OnStop()
        {
            foreach(var child in _Regions)
				child.Stop();
        }

        /// <summary>
        /// The log line is written only when the active page is a table region; an index outside
        /// the list throws from the list indexer.
        /// </summary>
        public PmAsyncLoaderAppBase GetRegionAt(int index)
        {
            if (ActiveRegion is PmRegion)
            {
                PmLogger.Default.Log(TAG, string.Format("GetRegionAt; IsInTransferChargesMode = {0}, ActiveRegion.Id = {1}, index = {2}",
                    this.IsInTransferChargesMode, (ActiveRegion as PmRegion).Id, index));
            }
            return _Regions[index];
        }

		public void SetActiveRegion(int position)
		{
			ActiveRegion = _Regions[position];
		}

		public PmFolios GetPmFolios()
		{
			return _PmFolios;
		}

		public delegate void WorkStationChangedRequestedHandler();
		public event WorkStationChangedRequestedHandler WorkStationChangedRequested;

		/// <summary>
		/// Clicking the current work station does nothing. Otherwise the progress message is set
		/// and the cache is switched first, so the refresh request and the Selected flags below
		/// both use the new id.
		/// </summary>
		public void WorkStationClicked(int position)
		{
			PmLogger.Default.Log(TAG, "WorkStationClicked, position: " + position.ToString());

			var clickedWorkstation = WorkStations[position];
			if(clickedWorkstation.Id != ClientCache.Default.CurrentRadnaStanicaId)
			{
				PmLogger.Default.Log(TAG, "WorkStation is different starting change of current work station");
				PmLogger.Default.Log(TAG, string.Format("New work station id: {0}; old work station id: {1}", clickedWorkstation.Id, ClientCache.Default.CurrentRadnaStanicaId));

				// progress starting
				this.ProgressMessage = PmStrings.Default[StringId.WorkStationChange];

				ClientCache.Default.ChangeCurrentRadnaStanica(clickedWorkstation.Id);

                PmLogger.Default.Log(TAG, "ExecuteRequest -> RefreshConfigurationDataRequest");
                this.ExecuteRequest(this.CreateRefreshConfigurationDataRequest());

				foreach(var ws in WorkStations)
				{
					ws.Selected = ClientCache.Default.CurrentRadnaStanicaId == ws.Id;
				}

				// CurrentWorkstationName is computed from the cache, so it is announced here after
				// the switch.
				this.NotifyPropertyChanged("CurrentWorkstationName");
			}
		}

		public string CurrentWorkstationName 
		{
		get
			{
				return WorkStations.Find(x => x.Id == ClientCache.Default.CurrentRadnaStanicaId).Name;
			}
		}

        /// <summary>
        /// Builds the request that reloads configuration for the logged-in user after a work
        /// station change; the server result is delivered through DataLoaded.
        /// </summary>
        Request CreateRefreshConfigurationDataRequest()
        {
            PmLogger.Default.Log(TAG, "CreateRefreshConfigurationDataRequest starting");

            var request = new GetConfigurationDataRequest();
            request.OnExecute = () => ServerProxy.Default.GetConfigurationData(request, PmApplication.Default.LoggedInUser.Id, DataLoaded);

            request.OnLoaded = delegate(GetConfigurationDataResponse result)
                                   {
                                       PmLogger.Default.Log(TAG, "RefreshConfigurationDataRequest OnLoaded");
                                       // Pages are rebuilt before the event is raised, so handlers
                                       // see the regions of the new work station.
                                       this.RefreshRegionsForCurrentWorkStation();

                                       // DATA ARE RELOADED
									   PmLogger.Default.Log(TAG, "WorkStationChangedRequested");
                                       WorkStationChangedRequested();

                                       this.LoadState = DataLoadState.Loaded;
                                   };

            request.OnError = delegate(bool isComunicationError, Exception ex)
                {
                    PmLogger.Default.Log(TAG, "CreateRefreshConfigurationDataRequest error: " + ex.ToString());
                    // On failure the pages are not rebuilt and the old regions remain in the list.
                    this.LoadState = DataLoadState.LoadError;
                };
            return request;
        }

    	private class GetConfigurationDataRequest : Request<GetConfigurationDataResponse>
		{
		}

        /// <summary>
        /// Row model for the work station picker; Name and Selected raise change notifications only
        /// when their value changes.
        /// </summary>
        public class PmWorkStation : PmBase
        {
            public long Id { get; set; }

            string _Name;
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

            bool _Selected;

            public bool Selected
            {
                get
                {
                    return _Selected;
                }
                set
                {
                    if (_Selected != value)
                    {
                        _Selected = value;
                        NotifyPropertyChanged("Selected");
                    }
                }
            }
        }

        public int RegionCount
        {
            get
            {
                return _Regions.Count;
            }
        }

        /// <summary>
        /// The source id is copied into a local before the transfer state is reset below, so the
        /// request built here keeps it. Example: with TableToTransferChargesFromId 12 and id 30,
        /// the request transfers from 12 to 30 and the stored id is then set back to -1.
        /// </summary>
        internal void TransferChargesToTable(long id)
        {
            var fromTableId = TableToTransferChargesFromId;
            var toTableId = id;

            this.ProgressMessage = PmStrings.Default[StringId.TransferingCharges];
            this.ExecuteRequest(CreateTransferChargesRequest(fromTableId, toTableId));

            // Leaving transfer mode also hides the info dialog, since IsInfoDialogVisible follows
            // this flag.
            this.IsInTransferChargesMode = false;
            TableToTransferChargesFromId = -1L;
            TableToTransferChargesFromName = string.Empty;
            TableToTransferChargesFromAmountText = string.Empty;
        }

        public void ExitInfoDialogClick()
        {
            this.IsInTransferChargesMode = false;
        }

	    Request CreateTransferChargesRequest(long fromTableId, long toTableId)
		{
			var request = new TransferChargesRequest();
			request.OnExecute = () => ServerProxy.Default.TransferCharges(request, fromTableId, toTableId, DataLoaded);

			// After a successful transfer only a table region is refreshed; folios and the empty
			// page are left alone.
			request.OnLoaded = delegate (TransferChargesResponse result)
				{
					if(ActiveRegion is PmRegion)
						(ActiveRegion as PmRegion).Refresh();
				};

			return request;
		}

        private class TransferChargesRequest : Request<TransferChargesResponse>
        {
        }

        /// <summary>
        /// Table regions refresh through their menu-tap path and the folios page through
        /// RefreshNow; the empty page has no refresh action.
        /// </summary>
        public void RefreshClick()
        {
            if (_ActiveRegion != null)
            {
                if (this._ActiveRegion is PmRegion)
                {
                    (_ActiveRegion as PmRegion).RefreshFromMenuTap();
                }
                else if (this._ActiveRegion is PmFolios)
                {
                    (_ActiveRegion as PmFolios).RefreshNow();
                }
            }
        }

        public void QuickOrderClick()
        {
            InternalQuickOrder();
        }

        /// <summary>
        /// Without the quick-order privilege an alert is shown and nothing else happens. Otherwise
        /// the active table region is stopped and marked as loading a table before the order flow
        /// opens.
        /// </summary>
        void InternalQuickOrder()
        {
            if (!PmApplication.Default.LoggedInUser.Privileges.CanQuickOrder)
            {
                PmApplication.Default.ShowAlert(ContextProxy.Context, "Zaltario Fly",
                                                   PmStrings.Default[StringId.PrivilegesMissing]);
                return;
            }

            if (ActiveRegion is PmRegion)
            {
                ((ActiveRegion as PmRegion)).Stop();
                ((ActiveRegion as PmRegion)).IsLoadingTable = true;
            }

            var om = new OrderManager();
            om.QuickOrder(ContextProxy.Context);
        }

        public void StartNotificationsService()
        {
            if (PmApplication.Default.LoggedInUser != null)
            {
                PmApplication.Default.StartNotificationsService(PmApplication.Default.LoggedInUser.Id);
            }
        }

        public void StopNotificationsService()
        {
            PmApplication.Default.StopNotificationsService();
        }

        /// <summary>
        /// Stops every page and the notifications service before returning to the login screen with
        /// the login request code.
        /// </summary>
        public void Close()
        {
            this.OnStop();
            StopNotificationsService();
            PmApplication.Default.BringActivityToFrontForResult(ContextProxy.Context, ActivityId.Login, null,
                                                                (int)RequestCode.Login);
        }

        /// <summary>
        /// Called on a new intent: pages are flagged to reload and the notifications service is
        /// started again.
        /// </summary>
        public void NewIntent()
        {
            SetNeedsRefreshForRegions();
            StartNotificationsService();
        }

        /// <summary>
        /// The empty page has no refresh flag, so it is skipped.
        /// </summary>
        private void SetNeedsRefreshForRegions()
        {
            foreach (var r in _Regions)
            {
                var pmRegion = r as PmRegion;
                if (pmRegion != null)
                {
                    pmRegion.NeedsRefresh = true;
                }
                else if (r is PmFolios)
                {
                    (r as PmFolios).NeedsRefresh = true;
                }
            }
        }

        /// <summary>
        /// Users without cash register access get a privileges-missing dialog instead of the status
        /// screen.
        /// </summary>
        public void ShowCashRegisterStatus()
        {
            if (PmApplication.Default.LoggedInUser.Privileges.CashRegisterAccess)
            {
                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.CashRegisterStatus);
            }
            else
            {
                PmApplication.Default.ShowOkDialog(ContextProxy.Context, PmStrings.Default[StringId.PrivilegesMissing], PmStrings.Default[StringId.Ok]);
            }
        }
	}
}
