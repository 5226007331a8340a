using System.Linq;
using Android.Content;
using Android.Net;
using AndroidX.AppCompat.App;

namespace MobileFramework.AndroidGUI.Activities
{
    /// <summary>
    /// Base of the apps' activities.
    /// </summary>
    public class ActivityBase : AppCompatActivity
    {
        /// <summary>
        /// Whether any network of the device is connected.
        /// </summary>
        protected bool IsConnected()
        {
            var connectivity = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
            return connectivity.GetAllNetworkInfo().Any(network => network.IsConnected);
        }
    }
}
