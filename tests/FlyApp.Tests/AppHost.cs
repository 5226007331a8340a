using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.StandIn;
using Xunit;
using Zaltario.Fly.Client.AndroidGui;
using Zaltario.Fly.Client.AndroidGui.Activities;
using Zaltario.Fly.Client.AndroidGui.Zxing;

namespace FlyApp.Tests
{
    /// <summary>
    /// Does the device's part once for all tests, as examples/FlyClient does: starts the Fly server
    /// stand-in on a free port (its data with a slow kitchen, so no table calls for attention), points
    /// the app's preferences at it, installs the app on the Android stand-in host in a fresh data folder
    /// and pairs it through its screens (scan the venue's code), which opens the login screen.
    /// </summary>
    public class AppHost : IDisposable
    {
        public readonly string DataDirectory = Path.Combine(Path.GetTempPath(), "FlyApp.Tests-" + Guid.NewGuid().ToString("N"));
        private readonly Process _Server;

        /// <summary>
        /// The receipt printer paired with the device (the Bluetooth stand-in keeps what it gets).
        /// </summary>
        public readonly Android.Bluetooth.BluetoothDevice Printer = Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Pair("InnerPrinter", "00:11:22:33:44:55");

        public AppHost()
        {
            string dll = typeof(AppHost).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "FlyServerDll").Value;
            string data = DataDirectory + "-server.json";
            File.WriteAllText(data, File.ReadAllText(Path.Combine(Path.GetDirectoryName(dll), "flyserver.json")).Replace("\"KitchenSeconds\": 20", "\"KitchenSeconds\": 3600"));
            _Server = StartServer(out string port);

            FlyClient.Program.SetServer(DataDirectory, "127.0.0.1:" + port);
            // The device is set up in English (a fresh install starts in Serbian, the app's default).
            FlyClient.Program.SetPreferences(DataDirectory, new System.Xml.Linq.XElement("string", new System.Xml.Linq.XAttribute("name", "language"), "0"));
            CaptureActivity.InFrontOfCamera = "4321";
            Host.Start(typeof(GfApplication), typeof(LauncherActivity), DataDirectory);
            Until("btn_pairWithServer");
            Host.Tap("btn_pairWithServer");
            Until("== CaptureActivity");
            Host.Tap("button1");
            Until("BtnLogin");
            // As a person waits for it: a PIN sent before the version check answers drops the check,
            // and the workstation it sets stays unset.
            Assert.True(Host.WaitFor(() => Host.Toasts.Contains("Connected.")), "The version check did not answer.");
        }

        /// <summary>
        /// Starts a Fly server stand-in on a free port and the fixture's data file (another server of
        /// the venue: it knows the devices paired with the first), with further options.
        /// </summary>
        public Process StartServer(out string port, params string[] options)
        {
            string dll = typeof(AppHost).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "FlyServerDll").Value;
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            foreach (var argument in new[] { dll, "--port", "0", "--data", DataDirectory + "-server.json" }.Concat(options))
                start.ArgumentList.Add(argument);
            var server = Process.Start(start);
            var firstLine = Task.Run(() => server.StandardOutput.ReadLine());
            Assert.True(firstLine.Wait(TimeSpan.FromSeconds(30)) && firstLine.Result != null, "The Fly server stand-in did not start.");
            port = firstLine.Result.Substring(firstLine.Result.LastIndexOf(':') + 1);
            Task.Run(() => server.StandardOutput.ReadToEnd());
            return server;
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
        /// Types a PIN on the keypad and logs in.
        /// </summary>
        public void EnterPin(string pin)
        {
            foreach (char digit in pin)
                Host.Tap("BtnNum" + digit);
            Host.Tap("BtnLogin");
        }

        /// <summary>
        /// The floor plan's hall, logged in as ana: dialogs and screens a test left open are closed
        /// first (an open order is closed without sending it).
        /// </summary>
        public string ToRegions()
        {
            for (int step = 0; step < 10 && (Top != "RegionsActivity" || Host.Screen().Contains("-- dialog")); step++)
            {
                if (Host.Screen().Contains("-- dialog"))
                    Host.Back();
                else if (Top == "LoginActivity")
                {
                    EnterPin("1111");
                    Host.WaitFor(() => Host.Top is RegionsActivity);
                }
                else
                    Host.Back();
                Host.WaitIdle();
            }
            // The hall is the floor plan's second page; a test may have left another page showing
            // (the pages may still be loading: a refused swipe is tried again).
            for (int attempt = 0; attempt < 10 && !Host.WaitFor(() => Host.Screen().Contains("H1 ("), 2000); attempt++)
                if (Host.Screen().Contains("FoliosList") || Host.Screen().Contains("T1 ("))
                    try { Host.Tap("RegionsView", 1); } catch (ArgumentException) { }
            return Until("H1 (");
        }

        /// <summary>
        /// Opens a free table's order entry and confirms the number of guests.
        /// </summary>
        public string OpenTable(string table)
        {
            ToRegions();
            Host.Tap(table);
            Until("txtNumberOfGuests");
            Until("btnOk");
            Host.Tap("btnOk");
            return Until("Espresso");
        }

        public void Dispose()
        {
            _Server.Kill(true);
            _Server.WaitForExit();
            _Server.Dispose();
            try
            {
                Directory.Delete(DataDirectory, true);
                File.Delete(DataDirectory + "-server.json");
                File.Delete(DataDirectory + "-server.json.pairings");
            }
            catch (IOException)
            {
            }
        }
    }
}
