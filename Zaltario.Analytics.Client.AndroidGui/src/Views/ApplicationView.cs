/*
 * Singleton that turns UI requests raised by the presentation layer into Android screens, dialogs
 * and toasts. Initialize must be called exactly once before Default is read. The private
 * constructor subscribes nine handlers to PmApplication.Default, and each handler casts the
 * untyped context and forwards the call to a WindowLauncher. Activity requests are first mapped
 * from ActivityId to a concrete activity type by ResolveActivity. The static field keeps the
 * instance alive, and the code never removes these subscriptions.
 */
using System;
using System.Collections.Generic;

using Android.App;
using Android.Content;

using Zaltario.Analytics.Client.UI.PresentationModels;
using MobileFramework.AndroidGUI.Utils;

using Android.Runtime;

namespace Zaltario.Analytics.Client.AndroidGui.Views
{
    public class ApplicationView : Java.Lang.Object
    {
        /// <summary>
        /// Reading Default before Initialize throws instead of returning null.
        /// </summary>
        public static ApplicationView Default
        {
            get
            {
                if (_Default == null)
                    throw new Exception("ApplicationView not initialized. Call Initialize() first.");

                return _Default;
            }
        }
        /// <summary>
        /// A second call throws, so only one instance ever subscribes to the application events.
        /// </summary>
        public static void Initialize()
        {
            if (_Default != null)
                throw new Exception("ApplicationView already initialized");

            _Default = new ApplicationView();
        }

        /// <summary>
        /// Constructor used by the Android runtime to wrap an existing Java peer; it does not
        /// subscribe to any events.
        /// </summary>
        public ApplicationView(IntPtr handle, JniHandleOwnership transfer) : base(handle, transfer){}

        /// <summary>
        /// Needs PmApplication.Default to exist already, because every event subscription below
        /// goes through it.
        /// </summary>
        private ApplicationView()
        {
            _L = new WindowLauncher();

            PmApplication.Default.StartActivityRequested += Default_StartActivityRequested;
            PmApplication.Default.StartActivityForResultRequested += Default_StartActivityForResultRequested;
            PmApplication.Default.ShowTryAgainCancelDialogRequested += Default_ShowTryAgainCancelDialogRequested;
            PmApplication.Default.ShowOkCancelDialogRequested += Default_ShowOkCancelDialogRequested;
            PmApplication.Default.ShowAlertRequested += Default_ShowAlertRequested;
            PmApplication.Default.ToastRequested += Default_ToastRequested;
            PmApplication.Default.ShowChoiceListRequested += Default_ShowChoiceListRequested;
            PmApplication.Default.ShowInputStringDialogRequested += Default_ShowInputStringDialogRequested;
            PmApplication.Default.ShowYesNoCancelDialogRequested += Default_ShowYesNoCancelDialogRequested;
        }



        /// <summary>
        /// The as cast yields null when the context is not an Android Context, and that null is
        /// passed on to the launcher unchanged.
        /// </summary>
        void Default_ShowYesNoCancelDialogRequested(object context, string message, string yesCaption, string noCaption, string cancelCaption, Action yesAction, Action noAction, Action cancelAction)
        {
            _L.ShowYesNoCancelDialog(context as Context, message, yesCaption, noCaption, cancelCaption, yesAction, noAction, cancelAction);
        }
        void Default_ShowInputStringDialogRequested(object context, string message, string okCaption, string cancelCaption, Action<String> okAction, Action cancelAction)
        {
            _L.ShowInputStringDialog(context as Context, message, okCaption, cancelCaption, okAction, cancelAction);
        }
        void Default_ShowChoiceListRequested(object context, string title, string[] items, int checkedItem, Action<int> clickAction)
        {
            _L.ShowChoiceList(context as Context, title, items, checkedItem, clickAction);
        }

        void Default_ToastRequested(object context, string message, bool shortDuration)
        {
            _L.Toast(context as Context, message, shortDuration);
        }

        void Default_ShowAlertRequested(object context, string title, string message)
        {
            _L.ShowAlert(context as Context, title, message);
        }

        void Default_ShowOkCancelDialogRequested(object context, string message, string okCaption, string cancelCaption, Action okAction, Action cancelAction)
        {
            _L.ShowOkCancelDialog(context as Context, message, okCaption, cancelCaption, okAction, cancelAction);
        }

        void Default_ShowTryAgainCancelDialogRequested(object context, string message, string tryAgainLabel, string cancelLabel, Action tryAgainAction, Action cancelAction)
        {
            _L.ShowTryAgainCancelDialog(context as Context, message, tryAgainLabel, cancelLabel, tryAgainAction, cancelAction);
        }

        /// <summary>
        /// Casts to Activity rather than Context because a result can only be delivered back to an
        /// Activity.
        /// </summary>
        void Default_StartActivityForResultRequested(object context, ActivityId activityId, Dictionary<string, string> parameters, int requestCode)
        {
            // ResolveActivity runs before the launcher is called, so an unmapped id throws and
            // nothing is started.
            _L.StartActivityForResult(context as Activity, ResolveActivity(activityId), parameters, requestCode);
        }

        void Default_StartActivityRequested(object context, ActivityId activityId, Dictionary<string, string> parameters)
        {
            _L.StartActivity(context as Context, ResolveActivity(activityId), parameters);
        }

        /// <summary>
        /// Maps model-level activity ids to concrete Android types; several ids lead to tab host
        /// activities, and CaptureBarcode leads to the barcode capture screen.
        /// </summary>
        private Type ResolveActivity(ActivityId activityId)
        {
            switch (activityId)
            {
                case ActivityId.Main:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.MainActivity);

                case ActivityId.Pairing:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.PairingActivity);

                case ActivityId.GlobalPreferences:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.GlobalPreferencesActivity);

                case ActivityId.WaiterSummary:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.WaiterSummaryActivity);

                case ActivityId.ItemsSalesTabs:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.ItemsSalesTabsActivity);

                case ActivityId.TotalByWaitersTabs:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.TotalByWaitersTabsActivity);

                case ActivityId.TotalByPaymentTypeTabs:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.TotalByPaymentTypeTabsActivity);

                case ActivityId.ItemGroupsTurnoverTabs:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.ItemGroupsTurnoverTabsActivity);

                case ActivityId.TotalTurnoverTimeChartTabs:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.TotalTurnoverTimeChartTabsActivity);

                case ActivityId.PeriodStatisticsTabs:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Activities.PeriodStatisticsTabsActivity);

                // The barcode screen lives in the Zxing namespace, not in Activities.
                case ActivityId.CaptureBarcode:
                    return typeof(Zaltario.Analytics.Client.AndroidGui.Zxing.CaptureActivity);

                // Any ActivityId not listed above throws, and the exception propagates out of the
                // event handler that requested the launch.
                default:
                    throw new Exception("Cannot resolve activity");
            }
        }

        private static String TAG = typeof(ApplicationView).Name;
        /// <summary>
        /// Holds the single instance created by Initialize; null until then.
        /// </summary>
        private static ApplicationView _Default;


        /// <summary>
        /// Performs all of the dialogs, toasts and activity starts for the handlers above.
        /// </summary>
        private WindowLauncher _L;
    }
}
