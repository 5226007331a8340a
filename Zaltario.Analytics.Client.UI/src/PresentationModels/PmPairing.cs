/*
 * Pairing text comes in two ways: from a barcode scan, which returns through
 * ExecutionResultReceived, or typed into an input dialog. Both paths end in Pair. Pair checks the
 * text, switches ServerProxy to the server it names and runs a token request through the base
 * loader. On success the new account is added and saved, Main is started unless the screen came
 * from there, and the screen closes. On error the proxy goes back to the current account's server
 * and an alert is shown.
 */
using System;
using System.Collections.Generic;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Zaltario.Analytics.Client.UI.AnalyticsWS;

namespace Zaltario.Analytics.Client.UI.PresentationModels
{
    /// <summary>
    /// Pairs the device with a venue's server from a scanned or typed pairing text
    /// "GA;server[:port];code". The server answers the code with a token, which is stored as a new
    /// account that becomes the current one.
    /// </summary>
    public class PmPairing : PmAsyncLoaderBase
    {
        /// <summary>
        /// ExecutionResultReceived checks for this same code to tell the scan's result from any
        /// other.
        /// </summary>
        public const int READ_BARCODE_REQUEST_CODE = 0;
        /// <summary>
        /// The scan result must hold the scanned text as a string under this key.
        /// </summary>
        public const string BARCODE_CONTENT_PARAM_NAME = "BarcodeContent";

        /// <summary>
        /// When false, a successful pairing starts Main before the screen closes.
        /// </summary>
        private bool _FromMain;

        /// <summary>
        /// Raised only by SendLogClick; with no handler attached the click does nothing.
        /// </summary>
        public event EventHandler SendLogRequested;

        public PmPairing(IContextProxy proxy, bool fromMain)
            : base(proxy)
        {
            _FromMain = fromMain;
        }

        public bool IsProgressVisible
        {
            get { return IsLoading; }
        }

        public void StartPairingClick()
        {
            PmApplication.Default.StartActivityForResult(ContextProxy.Context, ActivityId.CaptureBarcode, READ_BARCODE_REQUEST_CODE);
        }

        public void EnterCodeClick()
        {
            // The confirmed text goes straight to Pair, the same path a scanned barcode takes.
            PmApplication.Default.ShowInputStringDialog(ContextProxy.Context, "",
                PmStrings.Default[StringId.Ok], PmStrings.Default[StringId.Cancel], Pair, null);
        }

        public override void ExecutionResultReceived(int requestCode, PresentationModelExecutionResult executionResult, Dictionary<string, object> resultData)
        {
            // Other request codes and scans that did not end with Ok are ignored.
            if (requestCode == READ_BARCODE_REQUEST_CODE && executionResult == PresentationModelExecutionResult.Ok)
            {
                Pair((string)resultData[BARCODE_CONTENT_PARAM_NAME]);
            }
        }

        public void SendLogClick()
        {
            if (SendLogRequested != null)
            {
                SendLogRequested(this, EventArgs.Empty);
            }
        }

        public void Close()
        {
            RequestClose();
        }

        /// <summary>
        /// Checks the pairing text, points the proxy at its server and asks that server for a token.
        /// </summary>
        public void Pair(string content)
        {
            var parts = (content ?? "").Trim().Split(';');
            // The prefix is checked first and is case-sensitive, so a non-GA code gets its own
            // message even if the rest is malformed.
            if (parts[0] != "GA")
            {
                ShowError(StringId.NotGaBarcode);
                return;
            }
            // There must be exactly three parts, so a trailing ";" makes four and fails; an empty
            // code fails too.
            if (parts.Length != 3 || parts[2].Length == 0)
            {
                ShowError(StringId.InvalidBarcodeContent);
                return;
            }
            var address = parts[1].Split(':');
            int port = PmPreferences.Default.DefaultPort;
            // "srv.local" keeps DefaultPort and "srv.local:8080" gives 8080. An empty host, a
            // second colon or a non-numeric port is rejected.
            if (address.Length > 2 || Uri.CheckHostName(address[0]) == UriHostNameType.Unknown || (address.Length == 2 && !int.TryParse(address[1], out port)))
            {
                ShowError(StringId.MalformedServerAddress);
                return;
            }

            // The proxy is switched before the request so the token call reaches the new server;
            // OnError switches it back.
            ServerProxy.Default.SetServerAddress(address[0], port);
            ExecuteRequest(CreatePairRequest(address[0], port, parts[2]));
        }

        private void ShowError(StringId message)
        {
            PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.PairingErrorTitle], PmStrings.Default[message]);
        }

        private Request CreatePairRequest(string server, int port, string code)
        {
            var request = new PairRequest();
            request.OnExecute = () => ServerProxy.Default.GetAuthenticationToken(request, code, DataLoaded);
            request.OnLoaded = result =>
            {
                PmPreferences.Default.AddAccount(new PmPreferences.AnalyticsAccount()
                {
                    PrimaryServer = server,
                    PrimaryPort = port,
                    AuthenticationToken = result.AuthenticationToken,
                    AccountName = result.EstablishmentName,
                    EstablishmentName = result.EstablishmentName
                });
                // The account is saved before Main starts and the screen closes.
                PmPreferences.Default.Save();
                PmApplication.Default.Toast(ContextProxy.Context, PmStrings.Default[StringId.Paired], true);
                if (!_FromMain)
                {
                    PmApplication.Default.StartActivity(ContextProxy.Context, ActivityId.Main);
                }
                RequestClose();
            };
            request.OnError = (isCommunicationError, error) =>
            {
                // The proxy goes back to the current account's server, if there is one.
                var account = PmPreferences.Default.CurrentAccount;
                // With no account yet, as on a first pairing, the proxy stays at the server that
                // just failed.
                if (account != null)
                {
                    ServerProxy.Default.SetServerAddress(account.PrimaryServer, account.PrimaryPort);
                }
                // Every error shows the same message.
                PmApplication.Default.ShowAlert(ContextProxy.Context, PmStrings.Default[StringId.PairingErrorTitle], PmStrings.Default[StringId.PairingErrorMessage]);
            };
            return request;
        }

        /// <summary>
        /// This fixes the result type, so OnLoaded receives the AuthenticationInfo with its token
        /// and establishment name.
        /// </summary>
        private class PairRequest : Request<AuthenticationInfo>
        {
        }
    }
}
