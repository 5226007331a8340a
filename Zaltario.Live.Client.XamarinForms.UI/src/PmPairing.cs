/*
 * The pairing code comes in through PairingCode, and the static ParseCode validates it both for
 * ExecutePairing and for CheckClipboard, which only toggles PasteCodeVisible. ExecutePairing shows
 * an alert on a parse error. Otherwise it writes the server and port into preferences as the
 * active primary server, points ServerProxy at them and runs the token request. Only a successful
 * token response saves preferences and moves on to the main page.
 */
using System;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;

namespace Zaltario.Live.Client.XamarinForms.UI
{
    /// <summary>
    /// Presentation model of the pairing page. A pairing code names the server and carries the
    /// access code the server hands a token for:
    ///     zaltariolive://host[:port]/accesscode
    /// (the port defaults to PmPreferences.DefaultPort). Pairing stores the server as the primary
    /// one, asks it for the authentication token and, once paired, opens the main page.
    /// </summary>
    public class PmPairing : PmAsyncLoaderBase
    {
        public const string CodePrefix = "zaltariolive://";

        public PmPairing(IContextProxy proxy)
            : base(proxy)
        {
        }

        private string _PairingCode;
        public string PairingCode
        {
            get { return _PairingCode; }
            set
            {
                if (_PairingCode != value)
                {
                    _PairingCode = value;
                    NotifyPropertyChanged("PairingCode");
                }
            }
        }

        private bool _PasteCodeVisible;
        public bool PasteCodeVisible
        {
            get { return _PasteCodeVisible; }
            set
            {
                if (_PasteCodeVisible != value)
                {
                    _PasteCodeVisible = value;
                    NotifyPropertyChanged("PasteCodeVisible");
                }
            }
        }

        /// <summary>
        /// Offers pasting only when the clipboard holds a well-formed pairing code.
        /// </summary>
        public void CheckClipboard(string text)
        {
            string server, accessCode;
            int port;
            // Only whether ParseCode returns null matters here; the parsed parts are discarded.
            PasteCodeVisible = ParseCode(text, out server, out port, out accessCode) == null;
        }

        /// <summary>
        /// Returns null for a well-formed code, otherwise the text that says what is wrong with it.
        /// </summary>
        public static StringId? ParseCode(string text, out string server, out int port, out string accessCode)
        {
            server = null;
            // Set before any check, so a code without a port keeps the default, and every out
            // value is assigned even when an error is returned.
            port = PmPreferences.Default.DefaultPort;
            accessCode = null;

            if (string.IsNullOrWhiteSpace(text))
                return StringId.NoBarcodePresent;

            text = text.Trim();
            if (!text.StartsWith(CodePrefix, StringComparison.OrdinalIgnoreCase))
                return StringId.NotAppBarcode;

            var rest = text.Substring(CodePrefix.Length);
            var slash = rest.IndexOf('/');
            if (slash < 0 || slash == rest.Length - 1)
                return StringId.InvalidBarcodeContent;

            var address = rest.Substring(0, slash);
            // The last colon splits off the port: "pos.local:8080" gives port 8080 and address
            // "pos.local".
            var colon = address.LastIndexOf(':');
            if (colon >= 0)
            {
                // A non-numeric port, or one outside 1 to 65535, makes the whole code malformed.
                if (!int.TryParse(address.Substring(colon + 1), out port) || port < 1 || port > 65535)
                    return StringId.MalformedServerAddress;
                address = address.Substring(0, colon);
            }
            if (Uri.CheckHostName(address) == UriHostNameType.Unknown)
                return StringId.MalformedServerAddress;

            server = address;
            // Everything after the first slash, further slashes included, is the access code:
            // "abc" in the example.
            accessCode = rest.Substring(slash + 1);
            return null;
        }

        public void ExecutePairing()
        {
            string server, accessCode;
            int port;
            // The code is parsed again at this point rather than relying on an earlier clipboard
            // check.
            var error = ParseCode(PairingCode, out server, out port, out accessCode);
            if (error != null)
            {
                PmApplication.ShowAlertMessage(PmStrings.Default[StringId.PairingErrorTitle], PmStrings.Default[error.Value]);
                return;
            }

            PmPreferences.Default.PrimaryServer = server;
            PmPreferences.Default.PrimaryPort = port;
            // These are set before the token request runs, whether or not pairing then succeeds.
            PmPreferences.Default.ActiveServerType = ConnectionServerType.Primary;
            ServerProxy.Default.SetServerAddress(server, port);

            ExecuteRequest(CreatePairingRequest(accessCode));
        }

        private class PairingRequest : Request<string> { }

        private Request CreatePairingRequest(string accessCode)
        {
            var request = new PairingRequest();
            request.OnExecute = () =>
            {
                ServerProxy.Default.GetAuthenticationToken(request, accessCode, DataLoaded);
            };
            request.OnLoaded = (token) =>
            {
                PmPreferences.Default.AuthenticationToken = token;
                // Saving happens only here, after a token arrived, and before the main page opens.
                PmPreferences.Default.Save();
                PmApplication.ShowMainPage();
            };
            request.OnError = (isCommunicationError, error) =>
            {
                PmApplication.ShowAlertMessage(PmStrings.Default[StringId.PairingErrorTitle],
                    PmStrings.Default[StringId.PairingErrorMessage] + " (" + (error.InnerException ?? error).Message + ")");
            };
            return request;
        }
    }
}
