using System;
using System.Threading;

namespace MobileFramework.UI.PresentationModels
{
    /// <summary>
    /// Base for presentation models that load data through Request objects, with an optional
    /// low-priority background thread that repeats a request every AutoUpdateInterval ms. Results
    /// of any request other than LatestRequest are dropped.
    /// </summary>
    public class PmAsyncLoaderBase : PmContextAwareBase
    {
        public enum DataLoadState
        {
            NotLoaded,
            Loading,
            AutoLoading,
            Loaded,
            LoadInterrupted,
            LoadError
        }

        private DataLoadState _LoadState;
        private string TAG = typeof(PmAsyncLoaderBase).Name;

        private object _ResponseReceived = new object();
        /// <summary>
        /// Set to cut short either the 1000 ms foreground poll or the interval sleep; an
        /// interruption then either ends the thread or parks it on _AutoUpdateResumed.
        /// </summary>
        private AutoResetEvent _SleepInterrupted = new AutoResetEvent(false);

        private Thread _AutoUpdateThread;
        private ThreadStart _AutoUpdateThreadStart;
        private bool _KillUpdateThread;
        private bool _AutoUpdate;
        private object _AutoUpdateResumed = new object();

        public PmAsyncLoaderBase(IContextProxy context)
            : base(context)
        {
            // Default refresh period is 5000 ms, i.e. one auto-update request roughly every 5 s
            // plus the time the response takes.
            AutoUpdateInterval = 5000;
        }

        private object _ReloadRequestLock = new object();

        private bool _IsLoadingInForeground;

        /*
            Autoupdate thread procedure.

            ## Summary:

                1. AutoUpdateRequest is sent to the Executor.
                2. Thread.Monitor.Wait is executed on _ResponseReceived, 
                    which causes the thread to block.
                3. _ReloadRequestLock is released, 
                    so that re-loading can be triggered by the user.
                4. When the response arrives, Thread.Monitor.Pulse is executed
                    on _ResponseReceived, which will cause the autoupdate 
                    thread to wake up.
                5. This loop waits for AutoUpdateInterval milliseconds
                    or a response if one is being awaited (see step 1.).
         */
        private ThreadStart AutoUpdateThreadStart
        {
            get
            {
                // The delegate is built once and cached, so every thread created by
                // StartAutoUpdate runs the same closure over this instance's fields.
                if (_AutoUpdateThreadStart == null)
                    _AutoUpdateThreadStart = () =>
                    {
                        PmLogger.Default.Log(TAG, "AutoUpdateThread; Starting");

                        bool wasInterrupted = false;

                        while (!_KillUpdateThread)
                        {
                            PmLogger.Default.Log(TAG, string.Format("AutoUpdateThread; Woke up"));

                            /*
                                User initiated a data load.
                             */
                            while (!wasInterrupted &&
                                _IsLoadingInForeground)
                            {
                                // While a user-started load is pending, the thread polls every
                                // 1000 ms rather than sending its own request, so it does not
                                // replace LatestRequest and cause the user's result to be
                                // discarded.
                                var wait = 1000;

                                PmLogger.Default.Log(TAG, string.Format("AutoUpdateThread; IsLoadingInForeground = true; Sleeping for {0}ms", wait));

                                wasInterrupted = _SleepInterrupted.WaitOne(wait);
                            }

                            if (!wasInterrupted)
                            {
                                // _ResponseReceived is held across submit and wait so that the
                                // Pulse in DataLoaded, which also locks it, cannot fire before
                                // Monitor.Wait starts and be lost.
                                lock (_ResponseReceived)
                                {
                                    PmLogger.Default.Log(TAG, "AutoUpdateThread; Executing AutoUpdateRequest");

                                    //
                                    //  Submit AutoUpdateRequest asynchronously to be executed in the processing thread.
                                    //
                                    ExecuteRequestFromAutoUpdateThread(GetAutoUpdateRequest());

                                    PmLogger.Default.Log(TAG, "AutoUpdateThread; Executing AutoUpdateRequest; Waiting for response");

                                    //
                                    //  Wait synchronously until the results arrive.
                                    //  Processing happens in DataLoaded().
                                    //
                                    Monitor.Wait(_ResponseReceived);

                                    PmLogger.Default.Log(TAG, "AutoUpdateThread; AutoUpdateRequest executed; Response received");
                                }
                            }

                            /*
                                  Thread is supposed to be terminated. 
                                  Time to go away. R.I.P.
                            */
                            if (wasInterrupted)
                            {
                                PmLogger.Default.Log(TAG, "AutoUpdateThread; Interrupted");

                                if (_KillUpdateThread)
                                {
                                    PmLogger.Default.Log(TAG, "AutoUpdateThread; Interrupted, killing thread");

                                    // Cleared so that a later StartAutoUpdate creates a fresh
                                    // thread instead of pulsing one that has exited.
                                    _AutoUpdateThread = null;
                                    break;
                                }

                                /* 
                                    Thread is supposed to go to sleep
                                    until command is received to resume.
                                */
                                lock (_AutoUpdateResumed)
                                {
                                    PmLogger.Default.Log(TAG, "AutoUpdateThread; Interrupted, sleeping");

                                    // Parked until StartAutoUpdate pulses _AutoUpdateResumed. A
                                    // pulse sent before this Wait begins is not remembered.
                                    Monitor.Wait(_AutoUpdateResumed);

                                    wasInterrupted = false;

                                    PmLogger.Default.Log(TAG, "AutoUpdateThread; Resuming");
                                }
                            }
                            /*
                                  Wait till next tick.
                            */
                            else
                            {
                                PmLogger.Default.Log(TAG, string.Format("AutoUpdateThread; Sleeping; interval = {0}ms", AutoUpdateInterval));

                                wasInterrupted = _SleepInterrupted.WaitOne(AutoUpdateInterval);
                            }
                        }

                        PmLogger.Default.Log(TAG, "AutoUpdateThread; Thread killed");
                    };

                return _AutoUpdateThreadStart;
            }
        }

        /*
            Override this to define the request object.
         */
        protected virtual Request GetAutoUpdateRequest()
        {
            // Called only from the auto-update thread, so an exception here ends that thread while
            // _AutoUpdateThread stays non-null.
            var ex = new NotImplementedException("You must implement GetAutoUpdateRequest if AutoUpdate is set to true.");

            PmLogger.Default.Log(TAG, "GetAutoUpdateRequest", ex);

            throw ex;
        }

        //
        //  Autoupdate interval in milliseconds.
        //
        public int AutoUpdateInterval { get; set; }

        private bool AutoUpdate
        {
            get
            {
                return _AutoUpdate;
            }
        }

        /*

            Notes:
            Updating the UI when AutoUpdate is set should be implemented by the consumer of the interface.
            Likewise, selecting value of AutoUpdate at the start of the application should also be done by the consumer.
            The consumer must call StartAutoUpdate / StopAutoUpdate as needed.

         */

        /*
            Turn off auto update; optionally kills the thread.
         */
        public void StopAutoUpdate(bool killUpdateThread)
        {
            // Already off: the only remaining work is to end a thread that is parked or still
            // running.
            if (!_AutoUpdate)
            {
                //
                //	There's no reason to set _AutoUpdate if it's not set,
                //	unless the thread still has to be killed.
                //	In this case, make sure to notify the thread that it must go away.
                //
                if (killUpdateThread)
                    if (_AutoUpdateThread != null)
                    {
                        PmLogger.Default.Log(TAG, "AutoUpdate; Thread is sleeping; Killing thread");

                        _KillUpdateThread = true;
                        _SleepInterrupted.Set();
                    }

                return;
            }

            PmLogger.Default.Log(TAG, string.Format("AutoUpdate; Turning off with killUpdateThread={0}", killUpdateThread));

            // Passing false pauses the thread, because the Set below makes it park on
            // _AutoUpdateResumed instead of exiting.
            _KillUpdateThread = killUpdateThread;
            _AutoUpdate = false;
            _SleepInterrupted.Set();

            NotifyPropertyChanged("AutoUpdate");
        }

        /*
            Turn on auto update, will also resume the thread.
         */
        public void StartAutoUpdate()
        {
            if (_AutoUpdate)
                return;

            // Cleared so that a thread interrupted by a kill that has not yet exited is not told
            // to exit after being resumed.
            _KillUpdateThread = false;
            _AutoUpdate = true;

            PmLogger.Default.Log(TAG, "AutoUpdate; Turning on");

            if (_AutoUpdateThread == null)
            {
                PmLogger.Default.Log(TAG, "AutoUpdate; Creating thread");

                _AutoUpdateThread = new Thread(AutoUpdateThreadStart);
                _AutoUpdateThread.Priority = ThreadPriority.Lowest;
                _AutoUpdateThread.Start();
            }
            else
            {
                lock (_AutoUpdateResumed)
                {
                    PmLogger.Default.Log(TAG, "AutoUpdate; Resuming thread");

                    // Wakes the thread parked in the interrupted branch. It has no effect if the
                    // thread is still sleeping or waiting for a response.
                    Monitor.Pulse(_AutoUpdateResumed);
                }
            }

            NotifyPropertyChanged("AutoUpdate");
        }

        /*
            Load state of the model. Initially it's not loaded. This property belongs to the client-side model.

            Notes:

            LoadState can be read by any thread, since no non-atomic write operations are performed on it
            in operations related to other values.
            It is initially set to NotLoaded.
            DataLoaded() is the only entry point for thread changes, and it acquires necessary lock with _StateLock.
            If DataLoaded() is running on the UI thread, operations are performed with no race condition due to this lock.
            If DataLoaded() is running on the server-side model thread, it must return quickly and must not call any UI actions
            directly, which should prevent deadlock hazards.
            For this reason, UI action on model state change must be performed only for
            foreground loads and autoloads on the UI thread (assuming D_L didn't return early, which would be due to code error).
            Addidionally, if State is Stopped, hold off executing any UI operations till State = Started
            performed via OnStart. This could happen if load was initiated and presentation was stopped before the result was received.
         */
        public DataLoadState LoadState
        {
            get
            {
                return _LoadState;
            }
            set
            {
                PmLogger.Default.Log(TAG, string.Format("LoadState; Setting to {0}", value));

                _LoadState = value;

                NotifyPropertyChanged("LoadState");
                NotifyPropertyChanged("IsLoading");
            }
        }

        public bool IsLoaded
        {
            get
            {
                return LoadState == DataLoadState.Loaded;
            }
        }

        public bool IsLoading
        {
            get
            {
                return LoadState == DataLoadState.Loading;
            }
        }

        public bool IsLoadingInForeground
        {
            get
            {
                // True only between ExecuteRequest and the matching DataLoaded. Auto-update
                // requests never set _IsLoadingInForeground.
                return IsLoading && _IsLoadingInForeground;
            }
        }

        /*
        *   Send request to execution thread, set state to loading; no more inbounds will be delivered until response arrives.
        */
        public void ExecuteRequest(Request request)
        {
            var requestType = request.GetType().Name;

            PmLogger.Default.Log(TAG, string.Format("ExecuteRequest; requestType = {0}, requestId = {1}", requestType, request.IdForLogging));

            // Serialises user loads with auto-update submissions so that LatestRequest and the
            // request being executed always match.
            lock (_ReloadRequestLock)
            {
                PmLogger.Default.Log(TAG, string.Format("ExecuteRequest; Entered critical section; requestType = {0}, requestId = {1}", requestType, request.IdForLogging));

                // Makes the auto-update thread skip its next tick until this response arrives.
                _IsLoadingInForeground = true;

                LoadState = DataLoadState.Loading;
                LatestRequest = request;

                PmLogger.Default.Log(TAG, string.Format("ExecuteRequest; Executing request; requestType = {0}, requestId = {1}", requestType, request.IdForLogging));

                request.Execute();
            }
        }

        private void ExecuteRequestFromAutoUpdateThread(Request request)
        {
            lock (_ReloadRequestLock)
            {
                // The state change is marshalled to the UI thread, unlike ExecuteRequest, which
                // sets LoadState on the calling thread.
                InvokeOnUIThread(() => LoadState = DataLoadState.Loading);

                LatestRequest = request;

                PmLogger.Default.Log(TAG, string.Format("ExecuteRequestFromAutoUpdateThread; requestType = {0}, requestId = {1}", request.GetType().Name, request.IdForLogging));

                request.Execute();
            }
        }

        protected virtual void DataLoaded<V>(Result<V> result)
        {
            PmLogger.Default.Log(TAG, string.Format("DataLoaded; requestType = {0}, requestId = {1}", result.Request.GetType().Name, result.Request.IdForLogging));

            // Shares _StateLock with the State setter, so a result cannot be half-handled while
            // the model switches between Started and Stopped.
            lock (_StateLock)
            {
                // Reference equality: only the exact object stored by the most recent
                // ExecuteRequest or auto-update is accepted. Anything older is ignored without
                // pulsing.
                if (!object.ReferenceEquals(result.Request, LatestRequest))
                {
                    PmLogger.Default.Log(TAG, "DataLoaded; Result data belongs to an outdated request. Skipping.");

                    return;
                }

                //
                //	Signal that response has been received.
                //
                lock (_ResponseReceived)
                {
                    PmLogger.Default.Log(TAG, "DataLoaded; ResponseReceived; Pulsing _ResponseReceived");
                    // Wakes the auto-update thread if it is waiting. With no waiter the pulse is
                    // simply lost, which does no harm.
                    Monitor.Pulse(_ResponseReceived);
                }

                _IsLoadingInForeground = false;

                // While stopped, only the latest result is kept, as a deferred action. An error
                // result goes, on start, to OnError (or the default handler), as when running.
                if (State == PresentationModelState.Stopped)
                {
                    PmLogger.Default.Log(TAG, "DataLoaded; State is Stopped. Saving pending Loaded action");

                    _PendingLoadedHandlerAction = () =>
                    {
                        PmLogger.Default.Log(TAG, "DataLoaded; Calling pending Loaded handler");

                        HandleResult(result);
                    };
                }
                else
                {
                    // The callbacks and the LoadState change run on the UI thread. The Loaded
                    // and Error handlers are called from there.
                    InvokeOnUIThread(() => HandleResult(result));
                }
            }
        }

        /// <summary>
        /// Hands a result to its request: an error to OnError (or the default handler), a value to
        /// Loaded, and sets LoadState accordingly.
        /// </summary>
        private void HandleResult<V>(Result<V> result)
        {
            if (result.Error != null)
            {
                PmLogger.Default.Log(TAG, string.Format("DataLoaded; Execution returned an error; isCommunicationError = {0}, error = {1}", result.IsCommunicationError, result.Error));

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

                LoadState = DataLoadState.LoadError;
            }
            else
            {
                PmLogger.Default.Log(TAG, "DataLoaded; Request processed successfully, calling Loaded handler");

                //
                //	Execute the request's Loaded callback.
                //
                result.Request.Loaded(result.Value);

                LoadState = DataLoadState.Loaded;
            }
        }

        protected virtual void OnUnhandledLoadError<V>(Request<V> request, bool isCommunicationError, Exception error)
        {
        }

        protected override void OnStart()
        {
            // The action is taken and the field cleared before dispatching, so the deferred result
            // is delivered only once, even if Start is called again.
            if (_PendingLoadedHandlerAction != null)
            {
                var action = _PendingLoadedHandlerAction;

                _PendingLoadedHandlerAction = null;

                InvokeOnUIThread(() => action());
            }
        }

        /*
            Stores last request to discard outdated ones.
        */
        protected Request LatestRequest { get; private set; }

        public override void Dispose()
        {
            base.Dispose();

            // Runs after base.Dispose, and it needs ContextProxy for NotifyPropertyChanged when
            // auto-update is on.
            StopAutoUpdate(true);
        }

        /*
            Stores callback for requested load in case State==Stopped during D_L()
        */
        private Action _PendingLoadedHandlerAction;
    }
}
