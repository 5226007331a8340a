/*
 * Connects the platform-neutral presentation layer to Android. A single instance, created once
 * through Initialize, subscribes to PmApplication's request events and turns each one into a call
 * on a WindowLauncher, mapping ActivityId and ServiceId values to concrete activity and service
 * classes. It also registers a connectivity broadcast receiver that forwards network changes to
 * ServerProxy. It posts and cancels order notifications, and tapping or dismissing one starts
 * NotificationExecutorService. Initialize must run once, before Default is read, and the parent
 * application object it receives is kept for string resources and the notification manager.
 */
using System;
using Android.App;
using Android.Content;
using Android.Media;
using Zaltario.Fly.Client.AndroidGui.Activities;
using Zaltario.Fly.Client.AndroidGui.Zxing;
using MobileFramework.AndroidGUI.Utils;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;
using AndroidX.Core.App;

namespace Zaltario.Fly.Client.AndroidGui.Views
{
    /// <summary>
    /// Add methods according to application requirements.
    /// </summary>
    public class ApplicationView
    {
        /// <summary>
        /// Performs every actual window, dialog, toast and service launch; the handlers below only
        /// adapt arguments and resolve types before delegating to it.
        /// </summary>
        WindowLauncher _L;
        static string TAG = typeof(PmStrings).Name;

        /// <summary>
        /// singleton instance
        /// </summary>
        private static ApplicationView _Default;
        /// <summary>
        /// Throws instead of creating the instance lazily, because construction needs the
        /// GfApplication that only Initialize supplies.
        /// </summary>
        public static ApplicationView Default
        {
            get
            {
                if (_Default == null)
                {
                    throw new System.Exception("ApplicationView not initialized. Call Initialize() first.");
                }

                return _Default;
            }
        }

        /// <summary>
        /// Initializes the package and registers for events
        /// </summary>
        public static void Initialize(GfApplication parent)
        {
            PmLogger.Default.Log(TAG, "Initialize");
            // A second call throws, which prevents a second set of event subscriptions and a
            // second connectivity receiver.
            if (_Default != null)
            {
                throw new System.Exception("ApplicationView already initialized");
            }

            _Default = new ApplicationView(parent);
        }

        /// <summary>
        /// Counter shared by Notify ids and PendingIntent request codes. It starts at 0 for the
        /// instance, grows by one per notification and is never reset, so ids 0, 1, 2 and so on are
        /// handed out in order.
        /// </summary>
        int _NotificationNumber;

        GfApplication _Parent;

        /// <summary>
        /// Channel id that every notification built here is posted under.
        /// </summary>
        const string channelId = "zaltarioFlyChannelId";

        public const string TitleKey = "title";
        public const string MessageKey = "message";

        private ApplicationView(GfApplication parent)
        {
            _L = new WindowLauncher();

            //assign event handlers
            //no need to listen for changes since ApplicationView is a singleton.

            PmApplication.Default.StartActivityRequested += Default_StartActivityRequested;
            PmApplication.Default.BringActivityToFrontForResultRequested += Default_BringActivityToFrontForResultRequested;
            PmApplication.Default.BringActivityToFrontRequested += Default_BringActivityToFrontRequested;
            PmApplication.Default.StartActivityForResultRequested += Default_StartActivityForResultRequested;
            PmApplication.Default.StartActivityForResultWithLaunchIntentRequested += Default_StartActivityForResultWithLaunchIntentRequested;
            PmApplication.Default.ShowTryAgainCancelDialogRequested += Default_ShowTryAgainCancelDialogRequested;
            PmApplication.Default.ShowOkCancelDialogRequested += Default_ShowOkCancelDialogRequested;
            PmApplication.Default.ShowInputStringDialogRequested += Default_ShowInputStringDialogRequested;
            PmApplication.Default.ShowAlertRequested += Default_ShowAlertRequested;
            PmApplication.Default.ToastRequested += Default_ToastRequested;
            PmApplication.Default.ShowChoiceListRequested += Default_ShowChoiceListRequested;
            PmApplication.Default.ShowInputNumberDialogRequested += Default_ShowInputNumberDialogRequested;
            PmApplication.Default.ShowOkDialogRequested += Default_ShowOkDialogRequested;
            PmApplication.Default.CancelAlertDialogRequested += Default_CancelAlertDialogRequested;
            PmApplication.Default.ShowYesNoCancelDialogRequested += Default_ShowYesNoCancelDialogRequested;
            PmApplication.Default.StartServiceRequested += Default_StartServiceRequested;

            RegisterConnectionChangeReceiver();

            // Set before the two notification handlers are subscribed, because both read _Parent
            // to reach the notification manager and string resources.
            _Parent = parent;
            PmApplication.Default.CreateNotification += Default_CreateNotification;
            NotificationServiceManager.Default.ClearNotification += Default_ClearNotification;
        }

        private void Default_ClearNotification(int notificationId)
        {
            // Cancel takes the same id Notify was given in Default_CreateNotification, so passing
            // the value that method returned through its out parameter removes that notification.
            NotificationManager notificationManager = (NotificationManager)_Parent.GetSystemService(Context.NotificationService);

            Android.Util.Log.Debug("FLY", $"Clearing notification id={notificationId}");
            notificationManager.Cancel(notificationId); 

        }

        private void RegisterConnectionChangeReceiver()
        {
            // Without a connectivity service nothing is registered and only an error is logged, so
            // network changes then never reach the server proxy.
            if (Android.App.Application.Context.GetSystemService(Android.Content.Context.ConnectivityService) != null)
            {
                Android.Content.IntentFilter filter = new Android.Content.IntentFilter();
                filter.AddAction("android.net.conn.CONNECTIVITY_CHANGE");

                // Registered on the application context rather than an activity, so the receiver
                // is tied to the application's lifetime.
                Android.App.Application.Context.RegisterReceiver(
                    new ConnectivityActionReceiver((networkInfos) => 
                    {
                        PmLogger.Default.Log(TAG, "Connectivity changed, checking infos");
                        // A null info set ends the callback without contacting the server.
                        if (networkInfos == null)
                        {
                            PmLogger.Default.Log(TAG, "Error, infos == null");
                            return;
                        }

                        PmLogger.Default.Log(TAG, "Connectivity changed, infos ok, proceed to update server");
                        // The infos are condensed into one network state before the proxy decides
                        // what to update.
                        ServerProxy.Default.UpdateServerBasedOnNetworkState(NetworkState.GetNetworkStateFromInfos(networkInfos));
                    }
                    ), 
                    filter);
            }
            else
            {
                PmLogger.Default.Log(TAG, "Error, connectivity manager is null");
            }
        }

		/// <summary>
		/// defines which activity class will be used for each ActivityId
		/// </summary>
		protected Type ResolveActivity(Zaltario.Fly.Client.UI.PresentationModels.ActivityId activityId)
		{
			// Each new ActivityId value needs a case here; an unmapped one throws, so the request
			// that raised it fails instead of opening a window.
			switch (activityId)
			{
                case ActivityId.GlobalPreferences:
                    return typeof(GlobalPreferencesActivity);

                case ActivityId.CaptureBarcode:
                    return typeof(CaptureActivity);

                case ActivityId.OrderEntry:
                    return typeof(OrderEntryActivity);

                case ActivityId.Regions:
                    return typeof(RegionsActivity);

                case ActivityId.Login:
                    return typeof(LoginActivity);

                case ActivityId.Pairing:
                    return typeof(PairingActivity);
                case ActivityId.CashRegisterStatus:
                    return typeof(CashRegisterStatusActivity);

                default:
                    throw new Exception("Cannot resolve activity");
            }
        }

		/// <summary>
		/// defines which service class will be used for each serviceID
		/// </summary>
		protected Type ResolveService(Zaltario.Fly.Client.UI.PresentationModels.ServiceId serviceId)
        {
			// Only NotificationExecutorService is mapped; any other ServiceId throws.
			switch (serviceId)
			{
                case ServiceId.NotificationExecutorService:
                    return typeof(Zaltario.Fly.Client.AndroidGui.Services.NotificationExecutorService);

				default:
					throw new Exception("Cannot resolve service");
			}
		}
        private void Default_BringActivityToFrontForResultRequested(object context, ActivityId activityId, System.Collections.Generic.Dictionary<string, string> parameters, int requestCode)
        {
            // The as cast yields null instead of throwing when context is not an Activity;
            // result-returning launches take an Activity, while the plain launches take a Context.
            _L.BringActivityToFrontForResult(context as Activity, ResolveActivity(activityId), parameters, requestCode);
        }
        private void Default_BringActivityToFrontRequested(object context, ActivityId activityId, System.Collections.Generic.Dictionary<string, string> parameters)
        {
            _L.BringActivityToFront(context as Context, ResolveActivity(activityId), parameters);
        }

        // Notification functionality
        private void Default_CreateNotification(NotificationsEventArgs e, out int notificationId)
        {
            // The format string's placeholders receive TableCode and then DepartmentName, in that
            // order.
            string msg = string.Format(_Parent.GetString(Resource.String.NewOrderToConfirmText), e.TableCode, e.DepartmentName);

            // The vibration pattern is a delay followed by alternating on and off times in
            // milliseconds: no wait, then three 200 ms pulses separated by 200 ms pauses. The
            // sound is the user's current default notification ringtone, and auto-cancel removes
            // the notification once it is tapped.
            AndroidX.Core.App.NotificationCompat.Builder builder = new NotificationCompat.Builder(Android.App.Application.Context, channelId)
                .SetContentTitle(_Parent.GetString(Resource.String.NewOrderToConfirmOrReadyToServe))
                .SetContentText(msg)
                .SetSmallIcon(Resource.Drawable.ic_stat_icone_carteira)
                .SetVibrate(new long[] { 0, 200, 200, 200, 200, 200 })
                .SetTicker(_Parent.GetString(Resource.String.NewOrderToConfirmOrReadyToServe) + ": " + msg)
                .SetSound(RingtoneManager.GetActualDefaultRingtoneUri(Android.App.Application.Context, RingtoneType.Notification))
                .SetAutoCancel(true)
                ;

            // Explicit intent targeting the service that reports the work order's notification as
            // read.
            Intent resultIntent = new Intent(Android.App.Application.Context, typeof(Zaltario.Fly.Client.AndroidGui.Services.NotificationExecutorService));
            resultIntent.PutExtra("WorkOrderId", e.WorkOrderId);

            // UpdateCurrent refreshes the extras when a matching PendingIntent already exists.
            var pendingIntentFlags = PendingIntentFlags.UpdateCurrent;

            // Android 12 (API 31) and later require each PendingIntent to declare its mutability,
            // so Immutable is added only on those versions.
            if (Android.OS.Build.VERSION.SdkInt >= Android.OS.BuildVersionCodes.S)
            {
                pendingIntentFlags = pendingIntentFlags | PendingIntentFlags.Immutable;
            }

            // Using the counter as the request code gives each notification its own PendingIntent.
            // Intents that differ only in their extras would otherwise match, and UpdateCurrent
            // would overwrite the earlier WorkOrderId. For example, the third notification uses
            // request code 2 and keeps its own work order id.
            PendingIntent resultPendingIntent = PendingIntent.GetService(Android.App.Application.Context, _NotificationNumber, resultIntent, pendingIntentFlags);

            // The same intent serves as both tap and delete action, so opening the notification
            // and swiping it away both report it as read.
            builder.SetContentIntent(resultPendingIntent);
            builder.SetDeleteIntent(resultPendingIntent);

            NotificationManager notificationManager = (NotificationManager)_Parent.GetSystemService(Context.NotificationService);
            notificationManager.Notify(_NotificationNumber, builder.Build());
            // The id is handed back to whoever raised CreateNotification before the counter
            // advances, so the caller holds the exact value Default_ClearNotification must receive
            // to remove this notification.
            notificationId = _NotificationNumber;
            _NotificationNumber++;
        }

        private void Default_ShowYesNoCancelDialogRequested(object context, string message, string yesCaption, string noCaption, string cancelCaption, Action yesAction, Action noAction, Action cancelAction)
        {
            _L.ShowYesNoCancelDialog(context as Context, message, yesCaption, noCaption, cancelCaption, yesAction, noAction, cancelAction);
        }

        private void Default_ShowInputNumberDialogRequested(object context, string message, string okCaption, string cancelCaption, Action<int> okAction, Action cancelAction)
        {
            _L.ShowInputNumberDialog(context as Context, message, okCaption, cancelCaption, okAction, cancelAction);
        }

        private void Default_ShowInputStringDialogRequested(object context, string message, string okCaption, string cancelCaption, Action<string> okAction, Action cancelAction)
        {
            _L.ShowInputStringDialog(context as Context, message, okCaption, cancelCaption, okAction, cancelAction);
        }

        private void Default_ShowChoiceListRequested(object context, string title, string[] items, int checkedItem, Action<int> clickAction)
        {
            _L.ShowChoiceList(context as Context, title, items, checkedItem, clickAction);
        }
        private void Default_ToastRequested(object context, string message, bool shortDuration)
        {
            _L.Toast(context as Context, message, shortDuration);
        }

        private void Default_ShowAlertRequested(object context, string title, string message)
        {
            _L.ShowAlert(context as Context, title, message);
        }

        private void Default_ShowOkCancelDialogRequested(object context, string message, string okCaption, string cancelCaption, Action okAction, Action cancelAction)
        {
            _L.ShowOkCancelDialog(context as Context, message, okCaption, cancelCaption, okAction, cancelAction);
        }

        private void Default_CancelAlertDialogRequested(object alertDialog)
        {
            _L.CancelAlertDialog(alertDialog);
        }

        /// <summary>
        /// The created dialog object is handed back so the caller can later close it through
        /// CancelAlertDialogRequested.
        /// </summary>
        private void Default_ShowOkDialogRequested(object context, string message, string okCaption, Action okAction, out object alertDialog)
        {
            alertDialog = _L.ShowOkDialog(context as Context, message, okCaption, okAction);
        }

        private void Default_ShowTryAgainCancelDialogRequested(object context, string message, string tryAgainLabel, string cancelLabel, Action tryAgainAction, Action cancelAction)
        {
            _L.ShowTryAgainCancelDialog(context as Context, message, tryAgainLabel, cancelLabel, tryAgainAction, cancelAction);
        }

        private void Default_StartActivityForResultRequested(object context, ActivityId activityId, System.Collections.Generic.Dictionary<string, string> parameters, int requestCode)
        {
            _L.StartActivityForResult(context as Activity, ResolveActivity(activityId), parameters, requestCode);
        }

        /// <summary>
        /// Builds an intent for another package's activity and launches it through a launcher the
        /// caller registered. With a null or empty className the intent has no explicit component
        /// and carries only the extra. launcher must be an ActivityResultLauncher, or the cast
        /// throws InvalidCastException.
        /// </summary>
        private void Default_StartActivityForResultWithLaunchIntentRequested(object context, object launcher, string targetPackageName, string className, string extraName, string extraValue)
        {
            Android.Content.Intent intent = new Android.Content.Intent();
            if (!string.IsNullOrEmpty(className)) {
                intent.SetClassName(targetPackageName, className);
            }
            intent.PutExtra(extraName, extraValue);

            ((AndroidX.Activity.Result.ActivityResultLauncher)launcher).Launch(intent);
        }

        private void Default_StartActivityRequested(object context, ActivityId activityId, System.Collections.Generic.Dictionary<string, string> parameters)
        {
            _L.StartActivity(context as Context, ResolveActivity(activityId), parameters);

        }
        /// <summary>
        /// The service type comes from ResolveService, so only mapped ServiceIds reach the
        /// launcher.
        /// </summary>
        private void Default_StartServiceRequested(object context, ServiceId serviceId, System.Collections.Generic.Dictionary<string, string> parameters)
        {
            _L.StartService(context as Context, ResolveService(serviceId), parameters);
        }
    }
}
