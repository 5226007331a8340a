/*
 * Base for this app's asynchronous loader presentation models that replaces unhandled load errors
 * with a try-again or cancel dialog. Try again re-executes LatestRequest, cancel calls
 * RequestClose, and both choices are logged under TAG with the request's logging id.
 */
using System;
using Zaltario.Fly.Client.ServerWrapper;
using MobileFramework.UI;
using Zaltario.Fly.Server.Interface;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    public class PmAsyncLoaderAppBase : PmAsyncLoaderBase
    {
        private static string TAG = typeof(PmAsyncLoaderAppBase).Name;

		public PmAsyncLoaderAppBase(IContextProxy context) : base(context)
		{
		}

		/// <summary>
		/// For communication errors the dialog text is the CommunicationError string with
		/// error.Message appended directly, with no separator; other errors show error.Message
		/// alone.
		/// </summary>
		protected override void OnUnhandledLoadError<V>(Request<V> request, bool isCommunicationError, Exception error)
        {
			PmApplication.Default.ShowTryAgainCancelDialog(ContextProxy.Context,
				isCommunicationError ? PmStrings.Default[StringId.CommunicationError] + error.Message : error.Message,
				PmStrings.Default[StringId.ConnectionErrorTryAgain],
				PmStrings.Default[StringId.ConnectionErrorCancel],
				() =>
				{
					PmLogger.Default.Log(TAG, $"ShowTryAgainCancelDialog; TryAgain; LatestRequest.Id = {LatestRequest.IdForLogging}");
					ExecuteRequest(LatestRequest);
				},
				() =>
				{
					PmLogger.Default.Log(TAG, $"ShowTryAgainCancelDialog; Close; LatestRequest.Id = {LatestRequest.IdForLogging}");
					RequestClose();
				});
        }
    }
}
