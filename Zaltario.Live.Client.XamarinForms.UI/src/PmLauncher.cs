/*
 * Starts the pairing activity when no authentication token is stored (null or empty), and the main
 * activity otherwise, both with the launcher's context and no extra parameters.
 */
using System.Collections.Generic;
using MobileFramework.UI;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmLauncher : PmAsyncLoaderAppBase
    {
        public PmLauncher(IContextProxy proxy)
            : base(proxy)
        {
        }

        public void Launch()
        {
            if (string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken))
            {
                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Pairing, (Dictionary<string, string>) null);
            }
            else
            {
                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Main, (Dictionary<string, string>) null);
            }
        }
    }
}
