/*
 * Base for presentation models tied to a host context. It holds an IContextProxy that can be set
 * only once, and sends property-changed notifications through that proxy's dispatcher when one is
 * present. Start and Stop drive the State setter, which moves between Created, Started and Stopped
 * under _StateLock and calls OnStart or OnStop. Close requests and results are raised as events
 * for the host to act on.
 */
using System;
using System.Collections.Generic;

namespace MobileFramework.UI2.PresentationModels
{
    public class PmContextAwareBase : PmBase, IDisposable
    {
        public enum PresentationModelState { Created, Started, Stopped };
        public enum PresentationModelExecutionResult { Ok, Cancel };

        private IContextProxy _ContextProxy;
        private PresentationModelState _State = PresentationModelState.Created;
        private string TAG;
        public delegate void CloseRequestedEventHandler(object sender);
        public delegate void CloseWithResultRequestedEventHandler(object sender, PresentationModelExecutionResult result, Dictionary<string, object> resultData);

        public event CloseRequestedEventHandler CloseRequested;
        public event CloseWithResultRequestedEventHandler CloseWithResultRequested;

        /// <summary>
        /// Protected so subclasses can hold it while they read State; PmAsyncLoaderBase takes it in
        /// DataLoaded.
        /// </summary>
        protected object _StateLock = new object();

        public PmContextAwareBase(IContextProxy proxy)
        {
            TAG = GetType().Name;
            this.ContextProxy = proxy;
        }

        /// <summary>
        /// With no proxy the event is raised on the caller's thread; with one it goes through
        /// Dispatcher.Invoke.
        /// </summary>
        protected override void NotifyPropertyChanged(string propertyName)
        {
            if (ContextProxy == null)
            {
                base.NotifyPropertyChanged(propertyName);
            }
            else
            {
                ContextProxy.Dispatcher.Invoke(() =>
                {
                    base.NotifyPropertyChanged(propertyName);
                });
            }
        }

        public IContextProxy ContextProxy
        {
            get
            {
                return _ContextProxy;
            }
            // Set once: assigning while a proxy is held throws, so replacing it needs
            // RemoveContextProxy first. The constructor goes through this setter, so a proxy
            // passed there counts as the first assignment.
            set
            {
                if (_ContextProxy != null)
                {
                    throw new Exception("Context already set");
                }

                _ContextProxy = value;
            }
        }

        public void RemoveContextProxy()
        {
            // After this, NotifyPropertyChanged raises on the caller's thread and a new proxy may
            // be assigned.
            _ContextProxy = null;
        }

        protected virtual void RequestClose()
        {
            if (CloseRequested != null) CloseRequested(this);
        }

        protected virtual void RequestCloseWithResult(object sender, PresentationModelExecutionResult result, Dictionary<string, object> resultData)
        {
            if (CloseWithResultRequested != null) CloseWithResultRequested(this, result, resultData);
        }

        public virtual void ExecutionResultReceived(int requestCode, PresentationModelExecutionResult executionResult, Dictionary<string, object> resultData)
        {
        }

        public PresentationModelState State
        {
            get
            {
                return _State;
            }
            protected set
            {
                lock (_StateLock)
                {
                    // Setting the current state does nothing and logs nothing.
                    if (_State == value) return;

                    PmLogger.Default.Log(TAG, string.Format("State {0} => {1}", _State, value));
                    // Allowed moves are Created to Started or Stopped, Started to Stopped, and
                    // Stopped to Started. Going back to Created from Started or Stopped throws.
                    // Created to Stopped calls no hook.
                    switch (_State)
                    {
                        case PresentationModelState.Created:
                            switch (value)
                            {
                                case PresentationModelState.Started:
                                    // _State changes before the hook runs, so OnStart already sees
                                    // Started. The hooks run while _StateLock is held.
                                    _State = value;
                                    OnStart();
                                    break;
                                case PresentationModelState.Stopped:
                                    _State = value;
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
                            }
                            break;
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

        public virtual void Dispose()
        {
        }
    }
}
