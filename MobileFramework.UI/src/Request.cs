/*
 * Wraps an asynchronous load as an object. The non-generic base gives each request an id and holds
 * the action that starts the work. The generic subclass adds callbacks for a result or a failure.
 * Result<T> pairs a finished request with either its value or its error, so a loader can send it
 * back to the right callbacks.
 */
using System;

namespace MobileFramework.UI
{
    public class Request<TResult> : Request
    {
        public Action<TResult> OnLoaded { get; set; }
        public Action<bool, Exception> OnError { get; set; }

        public Request(Action executeAction, Action<TResult> loadedAction, Action<bool, Exception> errorAction)
        {
            OnExecute = executeAction;
            OnLoaded = loadedAction;
            OnError = errorAction;
        }

        public Request(Action executeAction, Action<TResult> loadedAction) : this(executeAction, loadedAction, null) { }

        public Request() { }

        /// <summary>
        /// Throws when no OnLoaded callback is set, so a delivered result cannot go unnoticed.
        /// </summary>
        internal void Loaded(TResult result)
        {
            if (OnLoaded != null) OnLoaded(result);
            else throw new Exception("Loaded action not assigned. You must either provide laodedAction in constructor, or override OnLoaded method");
        }

        /// <summary>
        /// Unlike Loaded, a missing OnError is not treated as a mistake: the failure is simply
        /// ignored here.
        /// </summary>
        internal void Error(bool isCommunicationError, Exception error)
        {
            if (OnError != null) OnError(isCommunicationError, error);
        }
    }

    public class Request
    {
        /// <summary>
        /// Shared by every request, including the generic ones, whose constructors run this base
        /// constructor. The lock gives concurrent constructors distinct ids counting up from 0,
        /// e.g. the third request created gets Id 2.
        /// </summary>
        private static long _RequestIdGenerator;
        private static object _RequestIdLock = new object();

        public Request()
        {
            lock (_RequestIdLock)
            {
                Id = _RequestIdGenerator++;
            }
        }

        public long Id { get; private set; }

        /// <summary>
        /// The id a server call sends on the wire; it stays the same for the request's lifetime,
        /// so a resent request is recognised as the same one.
        /// </summary>
        public Guid RequestId { get; private set; } = Guid.NewGuid();

        public string IdForLogging { get { return Id.ToString(); } }

        public Action OnExecute { get; set; }

        /// <summary>
        /// A request built with a parameterless constructor needs OnExecute assigned before this
        /// runs, or it throws.
        /// </summary>
        internal void Execute()
        {
            if (OnExecute != null) OnExecute();
            else throw new Exception("Execute action not assigned. You must either provide executeAction in constructor, or override OnExecute method");
        }
    }

    public class Result<T>
    {
        public Exception Error { get; private set; }
        public Request<T> Request { get; private set; }
        public bool IsCommunicationError { get; set; }
        public T Value { get; private set; }

        /// <summary>
        /// On success Error stays null, which is how DataLoaded tells success from failure.
        /// </summary>
        public Result(Request<T> request, T value)
        {
            Request = request;
            Value = value;
        }

        /// <summary>
        /// Value keeps default(T) for an error result.
        /// </summary>
        public Result(Request<T> request, Exception error, bool isCommunicationError)
        {
            Request = request;
            IsCommunicationError = isCommunicationError;
            Error = error;
        }
    }
}
