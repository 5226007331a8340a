/*
 * Dialog listener that finishes the given activity either way the dialog closes. One instance can
 * be registered as both the click listener and the cancel listener, and the clicked button index
 * is ignored.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

public class FinishListener : Java.Lang.Object, Android.Content.IDialogInterfaceOnClickListener, Android.Content.IDialogInterfaceOnCancelListener
{
    private Activity _ActivityToFinish;

    public FinishListener(Activity activityToFinish)
    {
        _ActivityToFinish = activityToFinish;
    }

    public void OnCancel(IDialogInterface dialogInterface)
    {
        _ActivityToFinish.Finish();
    }

    public void OnClick(IDialogInterface dialogInterface, int i)
    {
        _ActivityToFinish.Finish();
    }
}
