/*
 * Replaces the base loader's handling of unhandled load errors with a dialog that offers to retry
 * or to close.
 */
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using System;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    public class PmAsyncLoaderAppBase : PmAsyncLoaderBase
    {
        public PmAsyncLoaderAppBase(IContextProxy context)
            : base(context)
        {
        }

        protected override void OnUnhandledLoadError<V>(Request<V> request, bool isCommunicationError, Exception error)
        {
            // A communication error gets a localized prefix in front of the exception text; any
            // other error shows the exception text alone.
            var message = isCommunicationError
                ? PmStrings.Default[StringId.CommunicationError] + error.Message
                : error.Message;

            PmApplication.Default.ShowTryAgainCancelDialog(ContextProxy.Context, message,
                PmStrings.Default[StringId.ConnectionErrorTryAgain],
                PmStrings.Default[StringId.ConnectionErrorCancel],
                () => ExecuteRequest(LatestRequest),
                () => RequestClose());
        }
    }
}
