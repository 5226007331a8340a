using System;
using System.Collections.Generic;

namespace MobileFramework.UI.PresentationModels
{
    /*
	    This is a base class for all presentation model implementations.
	    It asserts that:

	    1. Every presentation model will have the context property. It must be set at least once before any operations are performed.
	    2. Overridable methods may be used to detect at which point presentation model was set to Stopped or Started state.
	    3. State should be checked when starting any background operation, and when it's done or an exception happens.
     */
    public class PmContextAwareBase : PmBase, IDisposable
    {
        public enum PresentationModelState
        {
            Created,
            Started,
            Stopped
        }

        private IContextProxy _ContextProxy;
        private PresentationModelState _State = PresentationModelState.Created;

        /// <summary>
        /// Set from the runtime type, so log entries carry the derived class name.
        /// </summary>
        private string TAG;

        public event CloseRequestedEventHandler CloseRequested;
        public delegate void CloseRequestedEventHandler(object sender);

        /// <summary>
        /// Protected so that derived classes (see DataLoaded) can make result handling atomic with
        /// state changes.
        /// </summary>
        protected object _StateLock = new object();

        public PmContextAwareBase(IContextProxy proxy)
        {
            TAG = GetType().Name;

            // Goes through the setter, so any later assignment of a non-null proxy throws.
            // RemoveContextProxy is the only way to clear it.
            ContextProxy = proxy;
        }

        public enum PresentationModelExecutionResult
        {
            Ok,
            Cancel
        }

        public event CloseWithResultRequestedEventHandler CloseWithResultRequested;
        public delegate void CloseWithResultRequestedEventHandler(
            object sender,
            PresentationModelExecutionResult result,
            Dictionary<string, object> resultData);

        public IContextProxy ContextProxy
        {
            get { return _ContextProxy; }
            set
            {
                // Write-once while non-null. Setting it after RemoveContextProxy is allowed.
                if (_ContextProxy != null)
                    throw new Exception("Context already set");

                _ContextProxy = value;
            }
        }

        /*
		    Context keeps a reference to adapter UIThreadDispatcher object 
		    along with its other references. This interferes with garbage collection.
		    This must be called after the adapter's threads are shut down.
         */
        public void RemoveContextProxy()
        {
            // After this call, NotifyPropertyChanged and any dispatcher use will fail on the null
            // proxy.
            _ContextProxy = null;
        }

        protected virtual void RequestClose()
        {
            if (CloseRequested != null)
                CloseRequested(this);
        }

        protected virtual void RequestCloseWithResult(
            object sender,
            PresentationModelExecutionResult result,
            Dictionary<string, object> resultData)
        {
            if (CloseWithResultRequested != null)
                CloseWithResultRequested(this, result, resultData);
        }

        /*
		    Consumer calls this and passes result received from another presentation model.
         */
        public virtual void ExecutionResultReceived(
            int requestCode,
            PresentationModelExecutionResult executionResult,
            Dictionary<string, object> resultData)
        {
        }

        /// <summary>
        /// Allowed transitions are Created→Started, Created→Stopped, Started↔Stopped. Moving back
        /// to Created throws. Setting the current value does nothing. OnStart and OnStop run inside
        /// _StateLock.
        /// </summary>
        public PresentationModelState State
        {
            get { return _State; }
            protected set
            {
                lock (_StateLock)
                {
                    if (_State != value)
                    {
                        PmLogger.Default.Log(TAG, string.Format("State {0} => {1}", _State, value));

                        switch (_State)
                        {
                            case PresentationModelState.Created:
                                switch (value)
                                {
                                    case PresentationModelState.Started:
                                        _State = value;
                                        OnStart();
                                        break;
                                    case PresentationModelState.Stopped:
                                        // Created→Stopped does not call OnStop.
                                        _State = value;
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            case PresentationModelState.Started:
                                switch (value)
                                {
                                    case PresentationModelState.Created:
                                        throw new Exception("Invalid state change: " + _State + " -> " + value);
                                    case PresentationModelState.Stopped:
                                        _State = value;
                                        OnStop();
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            case PresentationModelState.Stopped:
                                switch (value)
                                {
                                    case PresentationModelState.Created:
                                        throw new Exception("Invalid state change: " + _State + " -> " + value);
                                    case PresentationModelState.Started:
                                        _State = value;
                                        OnStart();
                                        break;
                                    default:
                                        break;
                                }

                                break;
                            default:
                                break;
                        }
                    }
                }
            }
        }

        protected virtual void OnStop()
        {
            PmLogger.Default.Log(TAG, "OnStop");
        }
        protected virtual void OnStart()
        {
            PmLogger.Default.Log(TAG, "OnStart");
        }

        public void Start()
        {
            State = PresentationModelState.Started;
        }

        public void Stop()
        {
            State = PresentationModelState.Stopped;
        }

        protected override void NotifyPropertyChanged(string propertyName)
        {
            // All property-change notifications are routed to the UI thread, whatever thread
            // raised them.
            InvokeOnUIThread(() => base.NotifyPropertyChanged(propertyName));
        }

        /// <summary>
        /// Runs the action through the proxy's dispatcher; a model created without a proxy runs it
        /// on the calling thread.
        /// </summary>
        protected void InvokeOnUIThread(Action action)
        {
            if (ContextProxy == null)
                action();
            else
                ContextProxy.Dispatcher.Invoke(action);
        }

        public virtual void Dispose()
        {
        }
    }
}
