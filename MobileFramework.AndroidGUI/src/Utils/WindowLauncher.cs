/*
 * Turns presentation-model requests into Android calls. Every start method builds its intent
 * through CreateIntent, so parameters always arrive as string extras under the dictionary's keys.
 * The two- and three-button dialogs go through ShowButtonsDialog, which wires each button and Back
 * to an action and calls it through Run, so any action may be null. Dialog methods return at once,
 * and the chosen action runs later, when its button is tapped.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;

namespace MobileFramework.AndroidGUI.Utils
{
    /// <summary>
    /// Opens what presentation models ask for: activities and services (parameters go as string extras),
    /// dialogs and toasts. A dialog's buttons run the given actions; Back on a dialog runs its
    /// cancel action.
    /// </summary>
    public class WindowLauncher
    {
        public void StartActivity(Context context, Type activityType, Dictionary<string, string> parameters)
        {
            context.StartActivity(CreateIntent(context, activityType, parameters));
        }

        public void StartService(Context context, Type serviceType, Dictionary<string, string> parameters)
        {
            context.StartService(CreateIntent(context, serviceType, parameters));
        }

        public void StartActivityForResult(Activity activity, Type activityType, Dictionary<string, string> parameters, int requestCode)
        {
            // The request code comes back with the result in the calling activity's
            // OnActivityResult.
            activity.StartActivityForResult(CreateIntent(activity, activityType, parameters), requestCode);
        }

        /// <summary>
        /// An activity of this type that is already open comes to the front instead of a new one.
        /// </summary>
        public void BringActivityToFront(Context context, Type activityType, Dictionary<string, string> parameters)
        {
            context.StartActivity(CreateIntent(context, activityType, parameters).AddFlags(ActivityFlags.ReorderToFront));
        }

        public void BringActivityToFrontForResult(Activity activity, Type activityType, Dictionary<string, string> parameters, int requestCode)
        {
            activity.StartActivityForResult(CreateIntent(activity, activityType, parameters).AddFlags(ActivityFlags.ReorderToFront), requestCode);
        }

        /// <summary>
        /// Builds an explicit intent for the given managed type, which may be an activity or a
        /// service class. A null dictionary gives an intent with no extras, and every value is put
        /// as a string, so the receiver reads each one as a string.
        /// </summary>
        private static Intent CreateIntent(Context context, Type activityType, Dictionary<string, string> parameters)
        {
            var intent = new Intent(context, activityType);
            if (parameters != null)
            {
                foreach (var parameter in parameters)
                {
                    intent.PutExtra(parameter.Key, parameter.Value);
                }
            }
            return intent;
        }

        public void ShowAlert(Context context, string title, string message)
        {
            // OK runs nothing; the tap only closes the dialog. Back also closes it, since the
            // dialog stays cancelable.
            new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetMessage(message)
                .SetPositiveButton(Android.Resource.String.Ok, (s, e) => { })
                .Show();
        }

        /// <summary>
        /// Returns the dialog, for CancelAlertDialog.
        /// </summary>
        public object ShowOkDialog(Context context, string message, string okCaption, Action okAction)
        {
            // Not cancelable: Back and outside taps leave it open, so it closes only through OK or
            // CancelAlertDialog.
            var dialog = new AlertDialog.Builder(context)
                .SetMessage(message)
                .SetCancelable(false)
                .SetPositiveButton(okCaption, (s, e) => Run(okAction))
                .Create();
            dialog.Show();
            return dialog;
        }

        public void CancelAlertDialog(object alertDialog)
        {
            // Any object that is not a Dialog, null included, is ignored.
            var dialog = alertDialog as Dialog;
            if (dialog != null)
            {
                dialog.Dismiss();
            }
        }

        public void ShowOkCancelDialog(Context context, string message, string okCaption, string cancelCaption, Action okAction, Action cancelAction)
        {
            // There is no neutral button, so Back runs cancelAction, the negative one.
            ShowButtonsDialog(context, message, null, okCaption, okAction, cancelCaption, cancelAction, null, null);
        }

        public void ShowTryAgainCancelDialog(Context context, string message, string tryAgainLabel, string cancelLabel, Action tryAgainAction, Action cancelAction)
        {
            ShowButtonsDialog(context, message, null, tryAgainLabel, tryAgainAction, cancelLabel, cancelAction, null, null);
        }

        /// <summary>
        /// Yes is the positive button, No the negative and Cancel the neutral one; Back cancels.
        /// </summary>
        public void ShowYesNoCancelDialog(Context context, string message, string yesCaption, string noCaption, string cancelCaption, Action yesAction, Action noAction, Action cancelAction)
        {
            // If cancelCaption is null, no neutral button is added and Back falls to noAction
            // instead of cancelAction.
            ShowButtonsDialog(context, message, null, yesCaption, yesAction, noCaption, noAction, cancelCaption, cancelAction);
        }

        public void ShowInputStringDialog(Context context, string message, string okCaption, string cancelCaption, Action<string> okAction, Action cancelAction)
        {
            var input = new EditText(context) { Id = Android.Resource.Id.Edit };
            // input.Text is read when OK is tapped, so the action gets what the user typed; with a
            // null okAction, OK just closes the dialog.
            ShowButtonsDialog(context, message, input, okCaption, () => { if (okAction != null) okAction(input.Text); }, cancelCaption, cancelAction, null, null);
        }

        /// <summary>
        /// Text that is not a whole number closes the dialog without calling okAction.
        /// </summary>
        public void ShowInputNumberDialog(Context context, string message, string okCaption, string cancelCaption, Action<int> okAction, Action cancelAction)
        {
            var input = new EditText(context) { Id = Android.Resource.Id.Edit };
            ShowButtonsDialog(context, message, input, okCaption, () =>
            {
                int number;
                // int.TryParse accepts surrounding spaces and a sign, so " -7 " gives -7. "4.5",
                // "" or "3000000000" (past int's range) fail, and nothing is called.
                if (okAction != null && int.TryParse(input.Text, out number))
                {
                    okAction(number);
                }
            }, cancelCaption, cancelAction, null, null);
        }

        /// <summary>
        /// A tap on an item closes the list and calls clickAction with the item's position.
        /// </summary>
        public void ShowChoiceList(Context context, string title, string[] items, int checkedItem, Action<int> clickAction)
        {
            // checkedItem marks the preselected row, with -1 for none. The sender is the dialog
            // itself, closed before clickAction runs, and e.Which is the tapped index, e.g. 2 for
            // the third item.
            new AlertDialog.Builder(context)
                .SetTitle(title)
                .SetSingleChoiceItems(items, checkedItem, (s, e) =>
                {
                    ((Dialog)s).Dismiss();
                    if (clickAction != null)
                    {
                        clickAction(e.Which);
                    }
                })
                .Show();
        }

        public void Toast(Context context, string message, bool shortDuration)
        {
            // true gives ToastLength.Short, false ToastLength.Long.
            Android.Widget.Toast.MakeText(context, message, shortDuration ? ToastLength.Short : ToastLength.Long).Show();
        }

        /// <summary>
        /// Back counts as the last of the given buttons (cancel), or the negative one when there are two.
        /// </summary>
        private static void ShowButtonsDialog(Context context, string message, Android.Views.View input,
            string positive, Action positiveAction, string negative, Action negativeAction, string neutral, Action neutralAction)
        {
            // The positive and negative buttons are always set, the neutral one only when its
            // caption is not null. A button tap dismisses the dialog without raising CancelEvent,
            // so a tap and Back never both run for the same dialog.
            var builder = new AlertDialog.Builder(context)
                .SetMessage(message)
                .SetPositiveButton(positive, (s, e) => Run(positiveAction))
                .SetNegativeButton(negative, (s, e) => Run(negativeAction));
            if (input != null)
            {
                builder.SetView(input);
            }
            if (neutral != null)
            {
                builder.SetNeutralButton(neutral, (s, e) => Run(neutralAction));
            }
            // CancelEvent belongs to the built dialog, so the dialog is created before the handler
            // is hooked and shown after.
            var dialog = builder.Create();
            // Back runs the neutral action when there is a neutral caption, else the negative one;
            // both OkCancel and YesNoCancel map it to their cancel action.
            var backAction = neutral != null ? neutralAction : negativeAction;
            dialog.CancelEvent += (s, e) => Run(backAction);
            dialog.Show();
        }

        /// <summary>
        /// Null actions are skipped, so callers may pass null for any button they do not handle.
        /// </summary>
        private static void Run(Action action)
        {
            if (action != null)
            {
                action();
            }
        }
    }
}
