/*
 * Closes the given activity when a dialog that uses this listener is cancelled or any of its
 * buttons is clicked, so every way out of the dialog ends the screen.
 */
using Android.App;
using Android.Content;
using System;

public class FinishListener : Java.Lang.Object, IDialogInterfaceOnClickListener, IDialogInterfaceOnCancelListener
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
