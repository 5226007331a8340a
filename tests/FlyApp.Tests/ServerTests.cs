using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.Content;
using Android.StandIn;
using Xunit;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyApp.Tests
{
    /// <summary>
    /// What the venue's servers tell the app (after the card payments: StepS sorts after StepP):
    /// takeaway folios, a newer version, and the second server the app fails over to.
    /// </summary>
    public partial class ScreensTests
    {
        /// <summary>
        /// Changes the app's preferences as its preferences screen does (saved, then loaded again).
        /// </summary>
        private static void Preferences(Action<PmPreferences> change)
        {
            Host.Run(() => { change(PmPreferences.Default); PmPreferences.Default.Save(); return 0; });
            Host.WaitIdle();
        }

        [Fact]
        public void StepS1_ATakeawayFolioIsListedAndReopensAsTakeaway()
        {
            _App.ToRegions();
            Host.Tap("RegionsView", 0);
            // The new folio's dialog offers takeaway once the folios have loaded.
            for (int attempt = 0; attempt < 50 && !Host.Screen().Contains("chkTakeaway"); attempt++)
            {
                if (Host.Screen().Contains("-- dialog"))
                    Host.Back();
                Host.Tap("BtnAddFloatingActionButton");
                Host.WaitIdle();
            }
            Host.Type("txtFolioName", "Rossi");
            Host.Tap("chkTakeaway");
            Host.Tap("btnOk");
            _App.Until("Espresso");
            Host.Tap("Espresso");
            Host.Tap("BtnIssueOrder");
            _App.Until("(Takeaway)\"");
            Host.Tap("FoliosList", 0);
            _App.Until("txtTakeaway: \"Takeaway\"");
            Host.Back();
            _App.Until("FoliosList");
            Host.Tap("RegionsView", 1);
        }

        [Fact]
        public void StepS2_APiccoloDeviceDownloadsTheNewerVersionItsServerServes()
        {
            _App.ToRegions();
            string apk = _App.DataDirectory + "-update.apk";
            File.WriteAllBytes(apk, new byte[] { 0x50, 0x4B, 3, 4, 42 });
            var server = _App.StartServer(out string port, "--min-client-version", "1041", "--update", apk);
            int primaryPort = PmPreferences.Default.PrimaryPort;
            try
            {
                Host.Menu("MnuLogout");
                _App.Until("BtnLogin");
                Preferences(p => p.PrimaryPort = int.Parse(port));
                Preferences(p => p.AccountType = AccountType.Piccolo);
                // Paired again (with the venue's other server), the login screen checks the version.
                Host.Tap("BtnOpenOptionsMenu");
                Host.Tap("Unpair");
                Host.Tap("button1");
                _App.Until("btn_pairWithServer");
                Host.Tap("btn_pairWithServer");
                _App.Until("== CaptureActivity");
                Host.Tap("button1");
                _App.Until("version 1.0.41 is required. Update now?");
                Host.Tap("button1");
                // Into the app's own files, which the package installer may read through the app's provider.
                string downloaded = Path.Combine(_App.DataDirectory, "files", "Download", "zaltario.fly.apk");
                Assert.True(Host.WaitFor(() => Host.OutsideIntents.Any(i => i.Action == Intent.ActionView)), "No installer was started.");
                Assert.Equal(File.ReadAllBytes(apk), File.ReadAllBytes(downloaded));
                var install = Host.OutsideIntents.Last(i => i.Action == Intent.ActionView);
                Assert.Equal("content://zaltario.fly.client.androidgui.fileprovider/download/zaltario.fly.apk", install.Data.ToString());
                Assert.True(install.Flags.HasFlag(ActivityFlags.GrantReadUriPermission));
            }
            finally
            {
                Preferences(p => { p.AccountType = AccountType.Standard; p.PrimaryPort = primaryPort; });
                server.Kill(true);
                server.Dispose();
                File.Delete(apk);
            }
        }

        [Fact]
        public void StepS3_WithThePrimaryServerDownTheAppLogsInOnTheSecondServer()
        {
            _App.ToRegions();
            var secondary = _App.StartServer(out string port);
            int primaryPort = PmPreferences.Default.PrimaryPort;
            // The primary server is down: nothing listens on its port.
            var down = new TcpListener(IPAddress.Loopback, 0);
            down.Start();
            down.Stop();
            try
            {
                Preferences(p => { p.SecondaryServer = "127.0.0.1"; p.SecondaryPort = int.Parse(port); p.SwitchOnDisconnect = true; p.PrimaryPort = ((IPEndPoint)down.LocalEndpoint).Port; });
                Host.Menu("MnuLogout");
                _App.Until("BtnLogin");
                _App.EnterPin("1111");
                _App.Until("H1 (");
                Assert.Equal(StandardServerConnectionServerType.Secondary, PmPreferences.Default.ActiveServerType);
            }
            finally
            {
                // Stopped first, so no late connection to it saves the secondary as active again.
                secondary.Kill(true);
                secondary.WaitForExit();
                secondary.Dispose();
                Preferences(p => { p.ActiveServerType = StandardServerConnectionServerType.Primary; p.PrimaryPort = primaryPort; p.SwitchOnDisconnect = false; p.SecondaryServer = null; });
            }
        }
    }
}
