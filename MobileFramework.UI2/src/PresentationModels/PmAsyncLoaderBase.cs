/*
 * Tracks one asynchronous load at a time for a presentation model. ExecuteRequest marks the model
 * as loading, records the request as LatestRequest and runs it. The code that finishes the work
 * then hands a Result to DataLoaded. DataLoaded ignores results for any request but the latest,
 * sets LoadState to LoadInterrupted, LoadError or Loaded, and calls the matching callback.
 * _ReloadRequestLock serialises starting a request against handling a result.
 */
using System;
using System.Threading;

namespace MobileFramework.UI2.PresentationModels
{
    public class PmAsyncLoaderBase : PmContextAwareBase
    {
        string TAG = typeof(PmAsyncLoaderBase).Name;
        object _ResponseReceived = new object();
        AutoResetEvent _SleepInterrupted = new AutoResetEvent(false);
        object _AutoUpdateResumed = new object();
        object _ReloadRequestLock = new object();

        public enum DataLoadState
        {
            NotLoaded,
            Loading,
            AutoLoading,
            Loaded,
            LoadInterrupted,
            LoadError,
        }

        private DataLoadState _LoadState;
        private bool _IsLoadingInForeground;

        public PmAsyncLoaderBase(IContextProxy context) : base(context)
        {
            AutoUpdateInterval = 5000;
        }

        /// <summary>
        /// The base version logs a NotImplementedException and then throws it, so any caller needs
        /// a subclass override.
        /// </summary>
        protected virtual Request GetAutoUpdateRequest()
        {
            var e = new NotImplementedException("You must implement GetAutoUpdateRequest if AutoUpdate is set to true.");
            PmLogger.Default.Log(TAG, "GetAutoUpdateRequest", e);
            throw e;
        }

        public int AutoUpdateInterval { get; set; }

        public void StopAutoUpdate(bool killUpdateThread)
        {
        }

        public void StartAutoUpdate()
        {
        }

        public DataLoadState LoadState
        {
            get
            {
                return _LoadState;
            }
            set
            {
                // IsLoading is raised too because it is derived from LoadState; IsLoaded and
                // IsLoadingInForeground get no notification of their own.
                PmLogger.Default.Log(TAG, string.Format("LoadState; Setting to {0}", value));
                _LoadState = value;
                NotifyPropertyChanged("LoadState");
                NotifyPropertyChanged("IsLoading");
            }
        }

        public bool IsLoaded { get { return LoadState == DataLoadState.Loaded; } }

        public bool IsLoading { get { return LoadState == DataLoadState.Loading; } }

        public bool IsLoadingInForeground
        {
            get
            {
                // True from ExecuteRequest until DataLoaded clears the flag, and only while
                // LoadState is still Loading.
                return IsLoading && _IsLoadingInForeground;
            }
        }

        public void ExecuteRequest(Request request)
        {
            var requestType = request.GetType().Name;
            PmLogger.Default.Log(TAG, string.Format("ExecuteRequest; requestType = {0}, requestId = {1}", requestType, request.Id));

            lock (_ReloadRequestLock)
            {
                PmLogger.Default.Log(TAG, string.Format("ExecuteRequest; Entered critical section; requestType = {0}, requestId = {1}", requestType, request.Id));
                _IsLoadingInForeground = true;
                LoadState = DataLoadState.Loading;
                LatestRequest = request;

                PmLogger.Default.Log(TAG, string.Format("ExecuteRequest; Executing request; requestType = {0}, requestId = {1}", requestType, request.Id));
                // Execute runs with the lock held, so a DataLoaded from another thread waits until
                // it returns. A synchronous call back into DataLoaded on this thread still gets
                // in, because Monitor locks are reentrant.
                request.Execute();
            }
        }

        private void ExecuteRequestFromAutoUpdateThread(Request request)
        {
            lock (_ReloadRequestLock)
            {
                // LoadState is set through the dispatcher, so its property-changed handlers run
                // there. Unlike ExecuteRequest, this path leaves _IsLoadingInForeground as it was.
                ContextProxy.Dispatcher.Invoke(() =>
                {
                    LoadState = DataLoadState.Loading;
                });
                LatestRequest = request;

                PmLogger.Default.Log(TAG, string.Format("ExecuteRequestFromAutoUpdateThread; requestType = {0}, requestId = {1}", request.GetType().Name, request.Id));
                request.Execute();
            }
        }

        protected virtual void DataLoaded<V>(Result<V> result)
        {
            PmLogger.Default.Log(TAG, string.Format("DataLoaded; requestType = {0}, requestId = {1}", result.Request.GetType().Name, result.Request.Id));

            // _StateLock is the lock the State setter holds, so Start or Stop cannot change State
            // while a result is being sorted.
            lock (_StateLock)
            lock (_ReloadRequestLock)
            {
                // Compares references: if ExecuteRequest ran A and then B, A's result arrives with
                // LatestRequest == B and is dropped without touching LoadState.
                if (result.Request != LatestRequest)
                {
                    PmLogger.Default.Log(TAG, "DataLoaded; Result data belongs to an outdated request. Skipping.");
                    return;
                }

                lock (_ResponseReceived)
                {
                    PmLogger.Default.Log(TAG, "DataLoaded; ResponseReceived; Pulsing _ResponseReceived");

                    // Pulse wakes at most one thread waiting on _ResponseReceived; if none is
                    // waiting it has no effect.
                    Monitor.Pulse(_ResponseReceived);
                }

                _IsLoadingInForeground = false;
                // Stopped is checked first, so a result arriving after Stop becomes
                // LoadInterrupted and no callback runs, even if the result carries a value.
                if (State == PresentationModelState.Stopped)
                {
                    PmLogger.Default.Log(TAG, "DataLoaded; Request execution was interrupted");
                    LoadState = DataLoadState.LoadInterrupted;
                }
                else if (result.Error != null)
                {
                    PmLogger.Default.Log(TAG, string.Format("DataLoaded; Execution returned an error; isCommunicationError = {0}, error = {1}", result.IsCommunicationError, result.Error));
                    LoadState = DataLoadState.LoadError;

                    // The request's own OnError takes precedence; OnUnhandledLoadError is the
                    // subclass hook for requests without one.
                    if (result.Request.OnError != null)
                    {
                        PmLogger.Default.Log(TAG, "DataLoaded; Error handler was specified, calling handler");
                        result.Request.OnError(result.IsCommunicationError, result.Error);
                    }
                    else 
                    {
                        PmLogger.Default.Log(TAG, "DataLoaded; Error handler was not specified, calling default handler");
                        OnUnhandledLoadError(result.Request, result.IsCommunicationError, result.Error);
                    }
                }                
                else
                {
                    LoadState = DataLoadState.Loaded;
                    PmLogger.Default.Log(TAG, "DataLoaded; Request processed successfully, calling Loaded handler");
                    // If the request has no OnLoaded, this throws after LoadState has already
                    // become Loaded.
                    result.Request.Loaded(result.Value);
                }
            }
        }

        protected virtual void OnUnhandledLoadError<V>(Request<V> request, bool isCommunicationError, Exception error)
        {
        }

        protected override void OnStart()
        {
        }

        /// <summary>
        /// Assigned only inside _ReloadRequestLock; DataLoaded compares against it to skip stale
        /// results.
        /// </summary>
        protected Request LatestRequest { get; private set; }

        public override void Dispose()
        {
            base.Dispose();
            StopAutoUpdate(true);
        }
    }
}
