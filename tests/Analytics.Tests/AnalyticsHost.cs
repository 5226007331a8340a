/*
 * A test fixture that starts the server in process on a free loopback port and brings the app's
 * presentation models up with this object as their context, dispatcher and device identity source.
 * Alerts, toasts and activity starts the app raises are appended to public lists for tests to
 * read. Setup order matters: the server listens before pairing contacts it, logger, strings and
 * preferences are initialized before PmApplication, and the event handlers are attached before
 * pairing, so nothing raised during setup is lost.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Xunit;
using Zaltario.Analytics.Client.UI.PresentationModels;

namespace Analytics.Tests
{
    /// <summary>
    /// Does the Android host's part once for all tests: starts the AnalyticsWS stand-in on a free
    /// port, initializes the app as GaApplication does, pairs with code 4711 and opens the main
    /// screen, which loads the establishment (workday 2024-03-15 in the data file).
    /// </summary>
    public class AnalyticsHost : IContextProxy, IUIThreadDispatcher, IDeviceIdProvider, IDisposable
    {
        /// <summary>
        /// Each list is filled under a lock on the list itself, so a test reading one while the app
        /// may still raise events should take the same lock.
        /// </summary>
        public readonly List<string> Alerts = new List<string>();
        public readonly List<string> Toasts = new List<string>();
        public readonly List<KeyValuePair<ActivityId, Dictionary<string, string>>> Started = new List<KeyValuePair<ActivityId, Dictionary<string, string>>>();
        public readonly int Port;
        public readonly PmMain Main;
        private readonly WebApplication _Server;

        public AnalyticsHost()
        {
            Port = FreePort();
            _Server = Zaltario.Analytics.Stubs.Server.Program.Build(new[] { "--port", Port.ToString() });
            _Server.StartAsync().Wait();

            PmLogger.Initialize("Analytics.Tests", (tag, message, e) => { });
            PmStrings.Initialize();
            PmPreferences.Initialize();
            PmApplication.Initialize(this, 1, "1.0.0.0");
            PmApplication.Default.ShowAlertRequested += (context, title, message) => { lock (Alerts) Alerts.Add(title + ": " + message); };
            PmApplication.Default.ToastRequested += (context, message, shortDuration) => { lock (Toasts) Toasts.Add(message); };
            PmApplication.Default.StartActivityRequested += (context, activityId, parameters) => { lock (Started) Started.Add(new KeyValuePair<ActivityId, Dictionary<string, string>>(activityId, parameters)); };

            new PmPairing(this, false).Pair("GA;127.0.0.1:" + Port + ";4711");
            WaitFor(() => PmPreferences.Default.CurrentAccount != null);
            Main = new PmMain(this);
            WaitFor(() => PmApplication.Default.EstablishmentData != null && Main.IsLoaded);
        }

        public static int FreePort()
        {
            // Binding port 0 makes the OS choose an unused port, which is read back and released
            // so the server can bind it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Polls every 20 ms and fails the test once 30 seconds pass; a condition already true
            // returns at once.
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out");
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// The host itself serves as context and as its own dispatcher.
        /// </summary>
        public object Context { get { return this; } }
        public object Tag { get { return null; } }
        public IUIThreadDispatcher Dispatcher { get { return this; } }

        public void Invoke(Action action)
        {
            // Runs the action synchronously on the calling thread, so work meant for the UI thread
            // runs on whichever thread asked.
            action();
        }

        public string GetDeviceId()
        {
            // A fixed identifier, so every run pairs as the same device.
            return "test-device-";
        }

        public string GetDeviceName()
        {
            return "Test device";
        }

        public void Dispose()
        {
            _Server.StopAsync().Wait();
        }
    }
}
