/*
 * Presentation model for a live event log list. Records live in Items and their display wrappers
 * in EventLogItems, kept in the same order with the newest first. New records arrive through an
 * auto-update loop that polls every 5 seconds while the list is scrolled to the top. Older pages
 * load through the More action. Scrolling away, stopping or any load error pauses polling. A
 * generation counter makes each earlier loop exit when polling resumes. Indexes of rows that
 * arrived through new-item loads are tracked so the view can mark them as new.
 */
using Zaltario.Live.Client.XamarinForms.UI.ZaltarioLiveWS;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmEventLog : PmAsyncLoaderAppBase, IPmBase
    {
        public event EventHandler<NewItemsLoadedEventArgs> NewItemsLoaded;
        public event EventHandler OldItemsLoaded;

        bool _IsMoreVisible;
        public bool IsMoreVisible
        {
            get { return _IsMoreVisible; }
            set
            {
                if (_IsMoreVisible != value)
                {
                    _IsMoreVisible = value;
                    NotifyPropertyChanged("IsMoreVisible");
                }
            }
        }

        /// <summary>
        /// Indexes into EventLogItems of rows still shown as new; they shift whenever rows are
        /// inserted at the top.
        /// </summary>
        private List<int> _ItemsToDisplayAsNew = new List<int>();
        /// <summary>
        /// Starts paused so that the first ResumeAutoUpdate, from OnStart, passes its paused check
        /// and starts the loop.
        /// </summary>
        bool _AutoUpdatePaused = true; 
        /// <summary>
        /// Each resume increments this; a running loop captured the old value and exits when it
        /// differs, which leaves one loop active.
        /// </summary>
        int _AutoUpdateGeneration;

        public PmEventLog(IContextProxy proxy)
            : base(proxy)
        {
            Items = new List<EventLogRecord>();
            EventLogItems = new ObservableCollectionFast<PmEventLogItem>();
            PropertyChanged += PmEventLog_PropertyChanged;
        }

        void PmEventLog_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if(e.PropertyName == "IsLoading" || 
                e.PropertyName == "IsMoreVisible")
            {
                // The footer shows while a load runs or while more old items can be fetched.
                IsFooterLayoutVisible = IsLoading | IsMoreVisible;
            }
            if (e.PropertyName == "IsLoading")
            {
                // Both spinners follow the load.
                NotifyPropertyChanged("IsLoadingOldItemsIndicatorVisible");
                NotifyPropertyChanged("IsProgressVisible");
            }
        }

        public List<EventLogRecord> Items { get; private set; }
        public ObservableCollection<PmEventLogItem> EventLogItems { get; private set; }

        public bool IsLoadingOldItemsIndicatorVisible
        {
            // The spinner for old items shows only when the request in flight is an old-items
            // request.
            get { return IsLoading && LatestRequest != null && LatestRequest is GetOldItemsRequest; }
        }

        public bool IsProgressVisible
        {
            // The full-page progress shows only for a foreground load while nothing is displayed
            // yet.
            get { return IsLoadingInForeground && Items.Count == 0; }
        }

        bool _IsFooterLayoutVisible;
        public bool IsFooterLayoutVisible
        {
            get { return _IsFooterLayoutVisible; }
            set
            {
                if (_IsFooterLayoutVisible != value)
                {
                    _IsFooterLayoutVisible = value;
                    NotifyPropertyChanged("IsFooterLayoutVisible");
                }
            }
        }

        Request CreateLoadNewItemsRequest()
        {
            var request = new GetNewItemsRequest();
            request.OnExecute = delegate
            {
                // Only entries newer than the newest one shown; with none shown yet, the latest page.
                DateTime? fromTime = null;
                // The first load asks for at most 30 records; later loads have no cap but start 1
                // ms after the newest held record, e.g. newest 12:00:00.000 gives 12:00:00.001, so
                // that record is not fetched again.
                int? maxReturnedItems = 30;
                if (Items.Count > 0)
                {
                    fromTime = Items.Max(x => x.EventTime).AddMilliseconds(1);
                    maxReturnedItems = null;
                }
                ServerProxy.Default.GetNewItems(request, fromTime, PmApplication.Default.Workday, maxReturnedItems, DataLoaded);
            };

            request.OnLoaded = delegate(EventLogData result)
            {

                // The adapter list is refreshed even when no records come back.
                UnavaliableAdapters = result.UnavailableAdapters;

                if (result.EventLogRecords == null || result.EventLogRecords.Length==0)
                {
                    return;
                }

                var items =  new List<EventLogRecord>(result.EventLogRecords);
                // The records are sorted oldest first and each is inserted at index 0, so times 1,
                // 2, 3 end up as 3, 2, 1 above the existing rows, keeping the newest first.
                items.Sort((a, b) => { return (a.EventTime.CompareTo(b.EventTime)); });

                foreach (var item in items)
                {
                    Items.Insert(0, item);
                    EventLogItems.Insert(0, new PmEventLogItem(item));
                }

                // Marks the top rows as new, one for each record just inserted.
                AddItemsToNewDisplayList(items.Count);

                if (NewItemsLoaded != null)
                {
                    NewItemsLoaded(this, new NewItemsLoadedEventArgs() { NumberOfLoadedItems = items.Count });
                }
            };

            // A failure pauses polling; only ScrolledToTheTop or OnStart resumes it.
            request.OnError = delegate(bool isCommunicationError, Exception error)
            {
                PauseAutoUpdate();
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Event log");
            };
            return request;
        }

        Request CreateLoadOldItemsRequest()
        {
            var request = new GetOldItemsRequest();

            // toTime is fixed when the request is created, not when it runs, so a retry of the
            // same request reuses it: 1 ms before the oldest held record, or the current time when
            // the list is empty.
            DateTime toTime;
            if (Items.Count > 0)
            {
                toTime = Items.OrderBy(x => x.EventTime).First().EventTime.AddMilliseconds(-1);
            }
            else
            {
                toTime = DateTime.Now;
            }

            // Pages hold 20 records once items exist and 30 for the first page.
            int requestedRecordCount = Items.Count > 0 ? 20 : 30;
            request.OnExecute = delegate
            {
                ServerProxy.Default.GetOldItems(request, toTime, PmApplication.Default.Workday, requestedRecordCount, DataLoaded);
            };

            request.OnLoaded = delegate(EventLogData result)
            {
                try
                {
                    if (result.EventLogRecords == null || result.EventLogRecords.Length == 0)
                    {
                        return;
                    }

                    // A full page suggests more may exist: 20 requested and 20 returned keeps More
                    // visible, 15 returned hides it. An empty result returns earlier and leaves
                    // the flag as it was.
                    IsMoreVisible = result.EventLogRecords.Length >= requestedRecordCount;

                    var records = new List<EventLogRecord>(result.EventLogRecords);
                    // Sorted newest first so the appended rows carry on from newest to oldest
                    // below the existing ones.
                    records.Sort((a, b) => { return (b.EventTime.CompareTo(a.EventTime)); });

                    var itemsToAdd = new List<PmEventLogItem>();
                    foreach (var item in records)
                    {
                        Items.Add(item);
                        var eventLogItem = new PmEventLogItem(item);
                        itemsToAdd.Add(eventLogItem);
                    }

                    foreach (var logItem in itemsToAdd)
                    {
                        // Each Add raises its own collection-change notification.
                        EventLogItems.Add(logItem);
                    }

                    if (OldItemsLoaded != null)
                    {
                        OldItemsLoaded(this, EventArgs.Empty);
                    }
                }
                catch(Exception e)
                {
                    throw e;
                }
            };

            request.OnError = delegate(bool isCommunicationError, Exception error)
            {
                PauseAutoUpdate();
                PmApplication.Default.ResolveOnErrorAction(isCommunicationError, error, "Event log");
            };
            return request;
        }

        /// <summary>
        /// Supplies the base class with a new-items request for its automatic updates.
        /// </summary>
        protected override Request GetAutoUpdateRequest()
        {
            return CreateLoadNewItemsRequest();
        }

        #region Methods

        /// <summary>
        /// Removes every entry equal to the index, so a row marked twice is cleared by one call.
        /// </summary>
        public void MarkItemAsOld(int indexInDisplayedList)
        {
            _ItemsToDisplayAsNew.RemoveAll(x => x == indexInDisplayedList);
        }

        public bool IsItemNew(int indexInDisplayedList)
        {
            return _ItemsToDisplayAsNew.Contains(indexInDisplayedList);
        }

        /// <summary>
        /// Shifts every tracked index down by the number of rows inserted at the top, then tracks
        /// the new rows 0..n-1; e.g. tracked [0, 1] with 3 new rows gives [3, 4, 0, 1, 2].
        /// </summary>
        void AddItemsToNewDisplayList(int numberOfNewItems)
        {
            for (int i = 0; i < _ItemsToDisplayAsNew.Count; i++)
            {
                _ItemsToDisplayAsNew[i] += (numberOfNewItems);
            }

            for (int i = 0; i < numberOfNewItems; i++)
            {
                _ItemsToDisplayAsNew.Add(i);
            }
        }

        #endregion

        public UnavaliableAdapter[] UnavaliableAdapters
        {
            get { return _UnavaliableAdapters; }
            // Raises UnavaliableAdaptersChanged on every assignment, even when the same array is
            // assigned again.
            set
            {
                _UnavaliableAdapters = value;
                if (UnavaliableAdaptersChanged != null)
                {
                    UnavaliableAdaptersChanged(this, EventArgs.Empty);
                }
            }
        }
        UnavaliableAdapter[] _UnavaliableAdapters;

        public void ShowUnavaliableAdapterDetails(UnavaliableAdapter adapter)
        {
            Utils.ShowUnavaliableAdapterDetails(adapter);
        }

        public event EventHandler UnavaliableAdaptersChanged;


        /// <summary>
        /// Marker subclasses that let IsLoadingOldItemsIndicatorVisible tell which kind of request
        /// LatestRequest is.
        /// </summary>
        class GetOldItemsRequest:Request<EventLogData>
        {}

        class GetNewItemsRequest:Request<EventLogData>
        {}


        #region Methods

        public void MoreClick()
        {
            LoadOldItems();
        }

        /// <summary>
        /// Returning to the top resumes polling; loadNewItems also fetches new items at once.
        /// </summary>
        public void ScrolledToTheTop(bool loadNewItems)
        {
            ResumeAutoUpdate(loadNewItems);
        }

        public void ScrolledToMiddle()
        {
            PauseAutoUpdate();
        }
 
        public void LoadOldItems()
        {
            ExecuteRequest(CreateLoadOldItemsRequest());
        }

        void PauseAutoUpdate()
        {
            _AutoUpdatePaused = true;
        }

        /// <summary>
        /// Acts only while paused, so repeated calls during polling do not start a second loop. The
        /// method keeps running until its loop ends.
        /// </summary>
        async void ResumeAutoUpdate(bool loadNewItems)
        {
            if (_AutoUpdatePaused)
            {
                _AutoUpdatePaused = false;
                _AutoUpdateGeneration++;
                if (loadNewItems)
                {
                    ExecuteRequest(CreateLoadNewItemsRequest());
                }
                await RunAutoUpdate();
            }
        }

        #endregion

        #region lifecycle

        protected override void OnStop()
        {
            PauseAutoUpdate();
        }

        protected override void OnStart()
        {
            ResumeAutoUpdate(true);
        }

        #endregion

        #region AutoUpdate


        /// <summary>
        /// The checks run again after the 5 s wait because polling may have been paused or resumed
        /// meanwhile; a tick is skipped while another load is in flight.
        /// </summary>
        async Task RunAutoUpdate()
        {
            int generation = _AutoUpdateGeneration;
            while (!_AutoUpdatePaused && generation == _AutoUpdateGeneration)
            {
                await Task.Delay(5000);
                if (!_AutoUpdatePaused && generation == _AutoUpdateGeneration && !IsLoading)
                {
                    await Task.Run(() =>
                    {
                        // The request is created and executed on the main thread.
                        Device.BeginInvokeOnMainThread(() => ExecuteRequest(CreateLoadNewItemsRequest()));
                    });
                }
            }
        }

        #endregion

        public class NewItemsLoadedEventArgs:EventArgs
        {
            /// <summary>
            /// Number of records inserted at the top by one new-items load.
            /// </summary>
            public int NumberOfLoadedItems { get; set; }
        }
    }
}
