/*
 * Broadcast receiver that passes network state to a delegate supplied at construction. Each
 * broadcast first invokes the delegate with null. Only for the connectivity change action does it
 * then query ConnectivityManager and invoke the delegate again with every NetworkInfo. Any
 * exception is logged with the class name as tag and not rethrown.
 */
using System;
using Android.Content;
using Android.Net;
using Android.Util;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.AndroidGui
{
    public class ConnectivityActionReceiver : BroadcastReceiver
    {
        private Action<NetworkInfo[]> _Action;
        string TAG;

        public ConnectivityActionReceiver(Action<NetworkInfo[]> action)
        {
            // The tag comes from the runtime type, so a subclass logs under its own name.
            TAG = GetType().Name;
            _Action = action;
        }

        public override void OnReceive(Context context, Intent intent)
        {
            try
            {
                _Action?.Invoke(null);
                if (intent.Action.Equals("android.net.conn.CONNECTIVITY_CHANGE"))
                {
                    var cm = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
                    var allNetworks = cm.GetAllNetworkInfo();
                    _Action?.Invoke(allNetworks);
                }
            }
            catch (Exception exc)
            {
                PmLogger.Default.Log(TAG, "Error occurred during OnReceive", exc);
            }
        }
    }
}
