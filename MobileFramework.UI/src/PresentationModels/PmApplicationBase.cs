/*
 * Turns navigation, dialog, toast and external-launch requests into events that carry the caller's
 * context object, an activity identifier of the generic struct type, and any callbacks. Most
 * methods first write a line through PmLogger.Default and then invoke the matching event
 * synchronously. The handlers therefore run on the caller's thread before the method returns.
 * PmLogger.Initialize must have run before any logging method is called. Dialog callbacks are
 * passed through untouched; the host decides when, or whether, to invoke them.
 */
using System;
using System.Collections.Generic;

namespace MobileFramework.UI.PresentationModels
{
    /// <summary>
    /// Navigation and dialog calls do nothing themselves: each raises an event that the host
    /// platform must handle.
    /// </summary>
    public class PmApplicationBase<TActivityId> : PmBase where TActivityId : struct
    {
        /// <summary>
        /// Static per closed generic type, so each TActivityId gets its own tag.
        /// </summary>
        private static string TAG = typeof(PmApplicationBase<TActivityId>).Name;

        /// <summary>
        /// The constructor is protected, so only subclasses can create an instance. Event
        /// subscriptions belong to that instance, so the host must subscribe on the same object the
        /// presentation models call.
        /// </summary>
        protected PmApplicationBase() { }

        /// <summary>
        /// These delegates are nested in a generic class, so each closed type gets its own delegate
        /// types. A handler written for PmApplicationBase&lt;A&gt; cannot be attached to
        /// PmApplicationBase&lt;B&gt;.
        /// </summary>
        public delegate void StartActivityRequestedEventHandler(object context, TActivityId activityId, Dictionary<string, string> parameters);
        public delegate void StartSharedElementActivityRequestedEventHandler(object context, TActivityId activityId, Dictionary<string, string> parameters, object sharedElement, string sharedElementName);
        public delegate void StartActivityForResultRequestedEventHandler(object context, TActivityId activityId, Dictionary<string, string> parameters, int requestCode);
        public delegate void BringActivityToFrontForResultRequestedEventHandler(object context, TActivityId activityId, Dictionary<string, string> parameters, int requestCode);
        public delegate void BringActivityToFrontRequestedEventHandler(object context, TActivityId activityId, Dictionary<string, string> parameters);
        public delegate void ShowTryAgainCancelDialogRequestedEventHandler(object context, string message, string tryAgainLabel, string cancelLabel, Action tryAgainAction, Action cancelAction);
        public delegate void ShowOkCancelDialogRequestedEventHandler(object context, string message, string okCaption, string cancelCaption, Action okAction, Action cancelAction);
        public delegate void ShowYesNoCancelDialogRequestedEventHandler(object context, string message, string yesCaption, string noCaption, string cancelCaption, Action yesAction, Action noAction, Action cancelAction);
        public delegate void ShowInputStringDialogRequestedEventHandler(object context, string message, string okCaption, string cancelCaption, Action<string> okAction, Action cancelAction);
        public delegate void ShowChoiceListEventHandler(object context, string title, string[] items, int checkedItem, Action<int> clickAction);
        public delegate void ShowAlertEventHandler(object context, string title, string message);
        public delegate void ToastRequestedEventHandler(object context, string message, bool shortDuration);
        public delegate void ShowInputNumberDialogRequestedEventHandler(object context, string message, string okCaption, string cancelCaption, Action<int> okAction, Action cancelAction);
        /// <summary>
        /// The out parameter forces every handler to assign a dialog handle. With several
        /// subscribers, the caller receives the value written by the last handler invoked.
        /// </summary>
        public delegate void ShowOkDialogRequestedEventHandler(object context, string message, string okCaption, Action okAction, out object alertDialog);
        /// <summary>
        /// Only the handle is passed here, with no context object. The host must be able to close
        /// the dialog from the handle alone.
        /// </summary>
        public delegate void CancelAlertDialogRequestedEventHandler(object alertDialog);
        public delegate void StartActivityForResultWithLaunchIntentRequestedEventHandler(object context, object launcher, string targetPackageName, string className, string extraName, string extraValue);

        /// <summary>
        /// These events are multicast, so handlers run in subscription order. If one handler
        /// throws, the later ones are skipped and the exception reaches the caller of the request
        /// method.
        /// </summary>
        public event StartActivityRequestedEventHandler StartActivityRequested;
        public event StartSharedElementActivityRequestedEventHandler StartSharedElementActivityRequested;
        public event BringActivityToFrontForResultRequestedEventHandler BringActivityToFrontForResultRequested;
        public event BringActivityToFrontRequestedEventHandler BringActivityToFrontRequested;
        public event StartActivityForResultRequestedEventHandler StartActivityForResultRequested;
        public event ShowTryAgainCancelDialogRequestedEventHandler ShowTryAgainCancelDialogRequested;
        public event ShowOkCancelDialogRequestedEventHandler ShowOkCancelDialogRequested;
        public event ShowYesNoCancelDialogRequestedEventHandler ShowYesNoCancelDialogRequested;
        public event ShowInputStringDialogRequestedEventHandler ShowInputStringDialogRequested;
        public event ShowChoiceListEventHandler ShowChoiceListRequested;
        public event ShowAlertEventHandler ShowAlertRequested;
        public event ToastRequestedEventHandler ToastRequested;
        public event ShowInputNumberDialogRequestedEventHandler ShowInputNumberDialogRequested;
        public event ShowOkDialogRequestedEventHandler ShowOkDialogRequested;
        public event CancelAlertDialogRequestedEventHandler CancelAlertDialogRequested;
        public event StartActivityForResultWithLaunchIntentRequestedEventHandler StartActivityForResultWithLaunchIntentRequested;

        /// <summary>
        /// Every request method invokes its event without a null check, so calling it before the
        /// host subscribes throws NullReferenceException.
        /// </summary>
        public void StartActivity(object context, TActivityId activityId, Dictionary<string, string> parameters)
        {
            // Unlike the overload without parameters, this one writes no log line.
            StartActivityRequested(context, activityId, parameters);
        }

        /// <summary>
        /// Like the StartActivity overload that takes parameters, this method writes no log line.
        /// The requestCode is forwarded unchanged.
        /// </summary>
        public void BringActivityToFrontForResult(object context, TActivityId activityId, Dictionary<string, string> parameters, int requestCode)
        {
            BringActivityToFrontForResultRequested(context, activityId, parameters, requestCode);
        }

        public void BringActivityToFront(object context, TActivityId activityId, Dictionary<string, string> parameters)
        {
            // No log line is written here either, so bring-to-front requests never appear in the
            // log buffer.
            BringActivityToFrontRequested(context, activityId, parameters);
        }

        /// <summary>
        /// Passes null parameters, so handlers must accept a null dictionary.
        /// </summary>
        public void StartActivity(object context, TActivityId activityId)
        {
            // activityId is boxed and formatted with its ToString. For an enum TActivityId, the
            // log shows the member name rather than its number.
            PmLogger.Default.Log(TAG, string.Format("StartActivity: {0}", activityId));
            StartActivityRequested(context, activityId, null);
        }

        public void StartSharedElementActivity(object context, TActivityId activityId, Dictionary<string, string> parameters, object sharedElement, string sharedElementName)
        {
            // Only the activity id is logged; the shared element and its name are not written.
            PmLogger.Default.Log(TAG, string.Format("StartSharedElementActivity: {0}", activityId));
            StartSharedElementActivityRequested(context, activityId, parameters, sharedElement, sharedElementName);
        }

        public void StartActivityForResult(object context, TActivityId activityId, Dictionary<string, string> parameters, int requestCode)
        {
            PmLogger.Default.Log(TAG, string.Format("StartActivityForResult: {0}", activityId));
            StartActivityForResultRequested(context, activityId, parameters, requestCode);
        }

        /// <summary>
        /// Same as the overload above with null parameters; handlers see the same requestCode.
        /// </summary>
        public void StartActivityForResult(object context, TActivityId activityId, int requestCode)
        {
            // This log text is identical to the other overload's, so the log cannot tell which
            // overload was used.
            PmLogger.Default.Log(TAG, string.Format("StartActivityForResult: {0}", activityId));
            StartActivityForResultRequested(context, activityId, null, requestCode);
        }

        public void ShowTryAgainCancelDialog(object context, string message, string tryAgainLabel, string cancelLabel, Action tryAgainAction, Action cancelAction)
        {
            // The dialog's message text goes into PmLogger's retained lines, so it can appear in a
            // report built by SendLogEmail.
            PmLogger.Default.Log(TAG, string.Format("ShowTryAgainCancelDialog: {0}", message));
            ShowTryAgainCancelDialogRequested(context, message, tryAgainLabel, cancelLabel, tryAgainAction, cancelAction);
        }

        public void ShowOkCancelDialog(object context, string message, string okCaption, string cancelCaption, Action okAction, Action cancelAction)
        {
            PmLogger.Default.Log(TAG, string.Format("ShowOkCancelDialog: {0}", message));
            // Either callback may be null. Whether a null action is tolerated depends on the host
            // handler.
            ShowOkCancelDialogRequested(context, message, okCaption, cancelCaption, okAction, cancelAction);
        }

        public void ShowYesNoCancelDialog(object context, string message, string yesCaption, string noCaption, string cancelCaption, Action yesAction, Action noAction, Action cancelAction)
        {
            PmLogger.Default.Log(TAG, string.Format("ShowYesNoCancelDialog: {0}", message));
            // All three captions and actions are forwarded in yes, no, cancel order. The host must
            // map its buttons to the actions in that same order.
            ShowYesNoCancelDialogRequested(context, message, yesCaption, noCaption, cancelCaption, yesAction, noAction, cancelAction);
        }

        public void ShowInputStringDialog(object context, string message, string okCaption, string cancelCaption, Action<string> okAction, Action cancelAction)
        {
            PmLogger.Default.Log(TAG, string.Format("ShowInputStringDialog: {0}", message));
            // The okAction receives the entered string as the host supplies it; no trimming or
            // validation happens here.
            ShowInputStringDialogRequested(context, message, okCaption, cancelCaption, okAction, cancelAction);
        }

        public void ShowInputNumberDialog(object context, string message, string okCaption, string cancelCaption, Action<int> okAction, Action cancelAction)
        {
            PmLogger.Default.Log(TAG, string.Format("ShowInputNumberDialog: {0}", message));
            // okAction takes an int, so turning the typed text into a number, and handling text
            // that is not a number, is left to the host.
            ShowInputNumberDialogRequested(context, message, okCaption, cancelCaption, okAction, cancelAction);
        }

        /// <summary>
        /// checkedItem is passed through unchecked; its meaning and range are up to the host
        /// handler.
        /// </summary>
        public void ShowChoiceDialog(object context, string title, string[] items, int checkedItem, Action<int> clickAction)
        {
            PmLogger.Default.Log(TAG, string.Format("ShowChoiceDialog: {0}", title));
            // Only the title is logged, not the items. The index handed to clickAction comes from
            // the host, not from this class.
            ShowChoiceListRequested(context, title, items, checkedItem, clickAction);
        }

        public void ShowAlert(object context, string title, string message)
        {
            // Title and message are joined with a colon. For example, title "Error" and message
            // "Timeout" log "ShowAlert: Error:Timeout".
            PmLogger.Default.Log(TAG, string.Format("ShowAlert: {0}:{1}", title, message));
            ShowAlertRequested(context, title, message);
        }

        /// <summary>
        /// Returns the host's handle of the dialog, for CancelAlertDialog.
        /// </summary>
        public object ShowOkDialog(object context, string message, string okCaption, Action okAction = null)
        {
            PmLogger.Default.Log(TAG, string.Format("ShowOkDialog: {0}", message));
            // The out variable is declared inline and filled by the handler. There is no default
            // value to fall back on, because C# requires the handler to assign it.
            ShowOkDialogRequested(context, message, okCaption, okAction, out object alertDialog);
            // This handle is the only way to close the dialog later, so the caller must keep it to
            // pass to CancelAlertDialog.
            return alertDialog;
        }

        public void CancelAlertDialog(object alertDialog)
        {
            PmLogger.Default.Log(TAG, "CancelAlertDialog");
            // alertDialog is forwarded without any check. A null or stale handle reaches the host
            // handler as it is.
            CancelAlertDialogRequested(alertDialog);
        }

        /// <summary>
        /// Starts another app's activity through the launcher the host registered for its result;
        /// an empty className sends the intent with only the extra.
        /// </summary>
        public void StartActivityForResultWithLaunchIntent(object context, object launcher, string targetPackageName, string className, string extraName, string extraValue)
        {
            // Only the target package name is logged. The class name and the extra's name and
            // value stay out of the log buffer.
            PmLogger.Default.Log(TAG, string.Format("StartActivityForResultWithLaunchIntent: {0}", targetPackageName));
            StartActivityForResultWithLaunchIntentRequested(context, launcher, targetPackageName, className, extraName, extraValue);
        }

        /// <summary>
        /// shortDuration is only forwarded; the host decides the actual lengths.
        /// </summary>
        public void Toast(object context, string message, bool shortDuration = true)
        {
            // With the default argument, a call without shortDuration asks the host for the short
            // form.
            PmLogger.Default.Log(TAG, string.Format("Toast: {0}", message));
            // The event fires synchronously, so a handler that blocks also delays the caller.
            ToastRequested(context, message, shortDuration);
        }
    }
}
