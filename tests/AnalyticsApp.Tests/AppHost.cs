using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Android.StandIn;
using Microsoft.AspNetCore.Builder;
using Xunit;
using Zaltario.Analytics.Client.AndroidGui;
using Zaltario.Analytics.Client.AndroidGui.Activities;
using Zaltario.Analytics.Client.AndroidGui.Zxing;

namespace AnalyticsApp.Tests
{
    /// <summary>
    /// Does the device's part once for all tests, as examples/AnalyticsClient does: starts the
    /// AnalyticsWS stand-in on a free port, installs the app on the Android stand-in host in a fresh
    /// data folder and pairs it through its screens (scan the venue's code), which opens the main
    /// screen (workday 2024-03-15 in the server's data file).
    /// </summary>
    public class AppHost : IDisposable
    {
        public readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "AnalyticsApp.Tests-" + Guid.NewGuid().ToString("N"));
        private readonly WebApplication _Server;

        public AppHost()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _Server = Zaltario.Analytics.Stubs.Server.Program.Build(new[] { "--port", port.ToString() });
            _Server.StartAsync().Wait();

            // The device's formats (dates as 03/15/2024), whatever this machine's are.
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CaptureActivity.InFrontOfCamera = "GA;127.0.0.1:" + port + ";4711";
            // The device is set up in English (a fresh install starts in Serbian, the app's default).
            Directory.CreateDirectory(Path.Combine(DataDirectory, "shared_prefs"));
            File.WriteAllText(Path.Combine(DataDirectory, "shared_prefs", "zaltario.analytics.client.androidgui_preferences.xml"), "<map><string name=\"language\">0</string></map>");
            Host.Start(typeof(GaApplication), typeof(LauncherActivity), DataDirectory);
            Until("btn_pairWithServer");
            Host.Tap("btn_pairWithServer");
            Until("== CaptureActivity");
            Host.Tap("button1");
            Until("txtWorkingDay2: \"03/15/2024\"");
        }

        /// <summary>
        /// Waits until the open screen shows a text, and returns the screen.
        /// </summary>
        public string Until(string text)
        {
            string screen = null;
            bool shown = Host.WaitFor(() => (screen = Host.Screen()).Contains(text));
            Assert.True(shown, "\"" + text + "\" not shown; the screen:\n" + screen + (Host.Crash == null ? "" : "\n" + Host.Crash));
            return screen;
        }

        public string Top { get { return Host.Top.GetType().Name; } }

        /// <summary>
        /// Back until the main screen is on top (a test that failed half-way may leave others open).
        /// </summary>
        public void BackToMain()
        {
            while (Top != "MainActivity" || Host.Screen().Contains("-- dialog"))
            {
                Host.Back();
                Host.WaitIdle();
            }
            Until("gridViewMenu");
        }

        public void Dispose()
        {
            _Server.StopAsync().Wait();
            try
            {
                Directory.Delete(DataDirectory, true);
            }
            catch (IOException)
            {
            }
        }
    }
}
