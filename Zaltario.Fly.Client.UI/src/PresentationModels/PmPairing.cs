/*
 * The access code comes from either the barcode screen or a text dialog, and both paths end in
 * Pair. Pair wraps the code in a request that the async loader base runs. The success handler
 * treats an empty token as a failed pairing. Otherwise it stores and saves the token and account
 * name, opens the login screen and closes this model. IsProgressVisible has no state of its own:
 * it reads IsLoadingInForeground and is announced again on every LoadState change.
 */
using System;
using System.Collections.Generic;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Fly.Server.Interface.Responses;

namespace Zaltario.Fly.Client.UI.PresentationModels
{
    /// <summary>
    /// Pairs the device with the Fly server: the access code, scanned or typed, is sent with the
    /// device id, and the token the server hands back is kept in the preferences for every later
    /// request. Then the login screen opens.
    /// </summary>
    public class PmPairing : PmAsyncLoaderAppBase
    {
        /// <summary>
        /// Log tag, the class name; written with the message logged when pairing succeeds.
        /// </summary>
        private static string TAG = typeof(PmPairing).Name;

        /// <summary>
        /// Raised with empty arguments by SendLogClick; this model does nothing else toward sending
        /// the log.
        /// </summary>
        public event EventHandler SendLogRequested;

        public PmPairing(IContextProxy proxy) : base(proxy)
        {
        }

        public bool IsProgressVisible
        {
            get { return IsLoadingInForeground; }
        }

        protected override void NotifyPropertyChanged(string propertyName)
        {
            base.NotifyPropertyChanged(propertyName);
            // IsProgressVisible has no setter that could raise its own notification, so each
            // LoadState notification is followed by one for it, letting bound progress views read
            // it again.
            if (propertyName == nameof(LoadState))
                base.NotifyPropertyChanged(nameof(IsProgressVisible));
        }

        /// <summary>
        /// Opens the barcode screen; its result comes back through HandlePairingBarcode.
        /// </summary>
        public void StartPairingClick()
        {
            var extras = new Dictionary<string, string>();
            extras["instructionMessage"] = PmStrings.Default[StringId.PairingInstructions];
            // The int value of RequestCode.ReadBarcode is what tags this activity's result.
            PmApplication.Default.StartActivityForResult(ContextProxy.Context, ActivityId.CaptureBarcode, extras, (int)RequestCode.ReadBarcode);
        }

        public void EnterCodeClick()
        {
            // OK passes the typed text to Pair as it stands, without the blank check and trimming
            // that HandlePairingBarcode applies; cancel does nothing.
            PmApplication.Default.ShowInputStringDialog(ContextProxy.Context,
                PmStrings.Default[StringId.PairingInstructions],
                PmStrings.Default[StringId.Ok],
                PmStrings.Default[StringId.Cancel],
                code => Pair(code),
                () => { });
        }

        public void HandlePairingBarcode(string barcode)
        {
            // A null, empty or whitespace-only barcode shows an alert and sends no request; any
            // other barcode is trimmed before pairing.
            if (string.IsNullOrWhiteSpace(barcode))
                PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.PairingErrorTitle], PmStrings.Default[StringId.InvalidBarcodeContent]);
            else
                Pair(barcode.Trim());
        }

        public void Pair(string accessCode)
        {
            ExecuteRequest(CreateGetAuthenticationDataRequest(accessCode));
        }

        private Request CreateGetAuthenticationDataRequest(string accessCode)
        {
            var request = new GetAuthenticationDataRequest();
            request.OnExecute = () => ServerProxy.Default.GetAuthenticationData(request, accessCode, DataLoaded);
            request.OnLoaded = result =>
            {
                // A null or empty token counts as a failed pairing even though the call itself
                // succeeded: nothing is stored and this model stays open.
                if (string.IsNullOrEmpty(result.AuthenticationToken))
                {
                    PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.PairingErrorTitle], PmStrings.Default[StringId.PairingErrorMessage]);
                    return;
                }

                PmLogger.Default.Log(TAG, string.Format("Paired; accountName = {0}", result.AccountName));
                // Preferences are saved before the login screen is started, so the token and
                // account name are already stored when it opens.
                PmPreferences.Default.AuthenticationToken = result.AuthenticationToken;
                PmPreferences.Default.AccountName = result.AccountName;
                PmPreferences.Default.Save();

                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.Paired], true);
                PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Login, null);
                // Closing comes last, after the login screen was started from this model's
                // context.
                RequestClose();
            };
            request.OnError = (isCommunicationError, error) =>
                PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.PairingErrorTitle],
                    isCommunicationError ? PmStrings.Default[StringId.CommunicationError] + error.Message : error.Message);
            return request;
        }

        public void SendLogClick()
        {
            SendLogRequested?.Invoke(this, EventArgs.Empty);
        }

        public void Close()
        {
            RequestClose();
        }

        /// <summary>
        /// Typed on GetAuthenticationDataResponse, so the OnLoaded result exposes
        /// AuthenticationToken and AccountName.
        /// </summary>
        private class GetAuthenticationDataRequest : Request<GetAuthenticationDataResponse>
        {
        }
    }
}
