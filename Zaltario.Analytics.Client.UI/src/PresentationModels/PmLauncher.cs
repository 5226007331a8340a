/*
 * Chooses the first screen at start-up. Pairing opens when no current account is stored, otherwise
 * the main screen, which reads the current account as soon as its model is built.
 */
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    public class PmLauncher : PmContextAwareBase
    {
        public PmLauncher(IContextProxy proxy)
            : base(proxy)
        {
        }

        /// <summary>
        /// With no paired account yet, pairing opens instead of the main screen.
        /// </summary>
        public void Launch()
        {
            if (PmPreferences.Default.CurrentAccount == null)
            {
                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Pairing);
            }
            else
            {
                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Main);
            }
        }
    }
}
