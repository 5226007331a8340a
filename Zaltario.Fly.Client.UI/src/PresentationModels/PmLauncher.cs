/*
 * Picks the first screen: pairing when the stored authentication token is null or empty, login
 * otherwise.
 */
using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
	public class PmLauncher : PmAsyncLoaderAppBase
	{
		private static string TAG = typeof(PmLauncher).Name;

		public PmLauncher(IContextProxy proxy) : base(proxy)
		{
		}

		public void Launch()
		{
			if (String.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken))
			{
				PmLogger.Default.Log(TAG, "Authentication token is empty, start pairing");
				PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Pairing, null);
			}
			else
			{
				PmLogger.Default.Log(TAG, "Authentication token is not empty, proceed to login");
				PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Login, null);
			}

			// The launcher asks to close in both branches right after starting the next activity,
			// so it only routes.
			RequestClose();
		}
	}
}
