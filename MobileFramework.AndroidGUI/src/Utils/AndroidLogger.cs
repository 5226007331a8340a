using System;
using Android.Util;

namespace MobileFramework.AndroidGUI.Utils
{
    /// <summary>
    /// Writes PmLogger's lines to the Android log; a line with an exception goes out as an error.
    /// </summary>
    public static class AndroidLogger
    {
        public static void Log(string tag, string message, Exception ex)
        {
            if (ex == null)
            {
                Android.Util.Log.Info(tag, message);
            }
            else
            {
                Android.Util.Log.Error(tag, message + "\n" + ex);
            }
        }
    }
}
