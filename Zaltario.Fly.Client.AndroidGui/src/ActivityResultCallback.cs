/*
 * Wraps a .NET delegate as an AndroidX activity result callback. The result is cast with "as", so
 * the delegate gets null when the object is not an ActivityResult, and a null delegate makes the
 * callback do nothing.
 */
using AndroidX.Activity.Result;
using Java.Lang;
using Android.Runtime;
using System;

namespace Zaltario.Fly.Client.AndroidGui
{
    public class ActivityResultCallback : Java.Lang.Object, IActivityResultCallback
    {
        private readonly Action<ActivityResult> _OnActivityResultAction;

        public ActivityResultCallback(Action<ActivityResult> onActivityResultAction)
        {
            _OnActivityResultAction = onActivityResultAction;
        }
        public void OnActivityResult(Java.Lang.Object p0)
        {
            _OnActivityResultAction?.Invoke(p0 as AndroidX.Activity.Result.ActivityResult);
        }
    }
}
