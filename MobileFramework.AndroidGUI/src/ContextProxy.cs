using System;
using Android.App;
using MobileFramework.UI;

namespace MobileFramework.AndroidGUI
{
    /// <summary>
    /// Hands an activity to presentation models: Context is the activity, and the dispatcher runs
    /// work on the activity's UI thread. Tag carries whatever else the app passes along.
    /// </summary>
    public class ContextProxy : IContextProxy, IUIThreadDispatcher
    {
        private readonly Activity _Activity;

        public ContextProxy(Activity activity)
            : this(activity, null)
        {
        }

        public ContextProxy(Activity activity, object tag)
        {
            _Activity = activity;
            Tag = tag;
        }

        public object Context { get { return _Activity; } }
        public object Tag { get; private set; }
        public IUIThreadDispatcher Dispatcher { get { return this; } }

        /// <summary>
        /// Runs at once when called on the UI thread, else queues the action to it.
        /// </summary>
        public void Invoke(Action action)
        {
            _Activity.RunOnUiThread(action);
        }
    }
}
