extern alias server;

using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FormsPlatform;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;
using Xunit;
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.Droid;
using Zaltario.Live.Client.XamarinForms.UI;

namespace LiveApp.Tests
{
    /// <summary>
    /// The Live app started as the device starts it: 010's launcher activity (MainActivity) on the
    /// Android stand-in, the pages driven by the host's commands, against LiveServer stand-ins on free
    /// ports. Each test starts the app again and brings it to the pairing page.
    /// </summary>
    public class LiveAppTests : IDisposable
    {
        private static readonly string Data = Path.Combine(Path.GetTempPath(), "liveapp-" + Guid.NewGuid().ToString("N"));
        private readonly Microsoft.AspNetCore.Builder.WebApplication _Server;
        private readonly int _Port;

        public LiveAppTests()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            _Server = StartServer(null, out _Port);
        }

        private static Microsoft.AspNetCore.Builder.WebApplication StartServer(string data, out int port)
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var args = data == null ? new[] { "--port", port.ToString() } : new[] { "--port", port.ToString(), "--data", data };
            var app = server::LiveServer.Program.Build(args);
            app.StartAsync().Wait();
            return app;
        }

        private static string Code(int port)
        {
            return "zaltariolive://127.0.0.1:" + port + "/K7Q2-PAIR";
        }

        /// <summary>Does the command and waits for the screen it leads to.</summary>
        private static string Do(string command, string expected)
        {
            Assert.Null(FormsHost.Execute(command));
            return Screen(expected);
        }

        private static string Screen(string expected)
        {
            var until = DateTime.UtcNow.AddSeconds(20);
            string screen;
            while (!(screen = FormsHost.Screen()).Contains(expected) && DateTime.UtcNow < until)
                System.Threading.Thread.Sleep(50);
            Assert.True(screen.Contains(expected), "not shown: " + expected + "\n" + screen);
            return screen;
        }

        /// <summary>Starts the app from its launcher and unpairs it if it was paired.</summary>
        private static void StartAtPairing()
        {
            // An earlier test's run ends as a person leaves the app: back, until it closes.
            bool running = Android.StandIn.Host.Application != null;
            for (int i = 0; i < 20 && running && !FormsHost.Ended; i++)
                FormsHost.Execute("back");
            Assert.True(!running || FormsHost.Ended, "the app does not close");
            FormsHost.Start(typeof(MainActivity).Assembly, Data);
            Assert.True(HeadlessForms.WaitFor(() => HeadlessForms.FrontPage is StartPage || HeadlessForms.FrontPage is MainPage));
            if (FormsHost.Screen().StartsWith("== StartPage"))
            {
                Do("tap BtnPair", "== PairingPage");
                return;
            }
            // Its server may be gone (an earlier test's): then the error offers unpairing, else
            // the options do.
            Assert.True(HeadlessForms.WaitFor(() => HeadlessForms.Dialogs.Length > 0 || ((PmMain)HeadlessForms.FrontPage.BindingContext).IsMainMenuVisible));
            if (HeadlessForms.Dialogs.Length == 0)
                Do("tap ic_advanced", "[dialog] Options");
            Do("tap Unpair", "Unpair this device?");
            Do("tap Yes", "== PairingPage");
        }

        [Fact]
        public void The_launcher_activity_opens_pairing_and_a_typed_code_leads_to_the_main_menu_on_the_heads_services()
        {
            StartAtPairing();
            Do("tap BtnEnterCode", "[dialog] Pairing code");
            Assert.Null(FormsHost.Execute("type " + Code(_Port)));
            var menu = Do("tap Pair", "MainMenuListView [list, 8 rows]");
            Assert.Contains("1. Payment types", menu);
            Assert.Contains("8. Event log", menu);

            Assert.IsType<ClipboardAndroid>(DependencyService.Get<IClipboard>());
            Assert.IsType<CloseApplicationAndroid>(DependencyService.Get<ICloseApplication>());
            Assert.IsType<PackageInfoProviderAndroid>(DependencyService.Get<IPackageInfoProvider>());
            Assert.IsType<DeviceIdProviderAndroid>(DependencyService.Get<IDeviceIdProvider>());
            Assert.IsType<GetSdkVersionAndroid>(DependencyService.Get<IGetSdkVersion>());
            // The version the app reports is its manifest's; the device id is the MD5 of the
            // Android id and the app's own GUID, which its settings keep.
            Assert.Equal(1, PmApplication.Default.ClientVersionCode);
            Assert.Equal("1.0", PmApplication.Default.ClientVersionName);
            Assert.Matches("^[0-9A-F]{32}$", DependencyService.Get<IDeviceIdProvider>().GetDeviceId());
            Assert.Matches("^[0-9A-F]{32}$", HeadlessForms.Invoke(() => (string)Application.Current.Properties["deviceId"]));
        }

        [Fact]
        public void A_code_copied_in_another_app_is_offered_for_pasting_and_pairs_through_the_code_prompt()
        {
            StartAtPairing();
            Assert.DoesNotContain("BtnPasteCode", FormsHost.Screen());
            Assert.Null(FormsHost.Execute("clip " + Code(_Port)));
            // Coming back offers the code; the device stays unpaired until the user pairs.
            Assert.StartsWith("== PairingPage", Screen("BtnPasteCode"));
            Assert.True(string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken));
            Do("tap BtnPasteCode", Code(_Port));
            Do("tap BtnEnterCode", "[dialog] Pairing code [" + Code(_Port) + "]");
            Assert.Contains("1. Payment types", Do("tap Pair", "MainMenuListView [list, 8 rows]"));
        }

        [Fact]
        public void A_required_update_closes_the_app_through_its_activity()
        {
            var data = Path.Combine(Data, "update.json");
            Directory.CreateDirectory(Data);
            var json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "livedata.json"));
            json = json.Replace("\"latestClientVersionCode\": 1", "\"latestClientVersionCode\": 2").Replace("\"latestClientVersionName\": \"1.0\"", "\"latestClientVersionName\": \"2.0\"");
            File.WriteAllText(data, json.Replace("\"updateRequired\": false", "\"updateRequired\": true"));
            var update = StartServer(data, out int port);
            try
            {
                StartAtPairing();
                Do("tap BtnEnterCode", "[dialog] Pairing code");
                Assert.Null(FormsHost.Execute("type " + Code(port)));
                // The version the app names is its manifest's.
                Do("tap Pair", "Version 1.0 is no longer supported. Please install version 2.0.");
                Assert.False(FormsHost.Ended);
                Assert.Null(FormsHost.Execute("tap OK"));
                // Asked off the UI thread, which ends with the app.
                var until = DateTime.UtcNow.AddSeconds(20);
                while (!FormsHost.Ended && DateTime.UtcNow < until)
                    System.Threading.Thread.Sleep(50);
                Assert.True(FormsHost.Ended, "the app is still running: " + FormsHost.Screen());
            }
            finally
            {
                update.StopAsync().Wait();
            }
        }

        public void Dispose()
        {
            _Server.StopAsync().Wait();
        }
    }
}
