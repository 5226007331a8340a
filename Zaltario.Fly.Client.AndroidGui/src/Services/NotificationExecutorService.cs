/*
 * Runs on the intent a notification fires when it is tapped or dismissed: it reads the work order
 * id extra and passes it to the presentation model as read.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using AndroidX.AppCompat.App;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;
using MobileFramework.UI.PresentationModels;

using Android.Graphics;
using Android.Media;

namespace Zaltario.Fly.Client.AndroidGui.Services
{
    [Service()]
    class NotificationExecutorService : Android.App.IntentService
    {
        PmNotificationsExecutor _Pm = new PmNotificationsExecutor();

        protected override void OnHandleIntent(Android.Content.Intent intent)
        {
            // An absent extra yields 0, which is still passed on.
            long workOrderId = intent.GetLongExtra("WorkOrderId", 0);

            _Pm.NotificationRead(workOrderId);
        }
    }
}
