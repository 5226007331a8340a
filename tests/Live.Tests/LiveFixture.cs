extern alias server;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using MobileFramework.UI.PresentationModels;
using Xunit;
using Zaltario.Live.Client.XamarinForms.UI;

namespace Live.Tests
{
    /// <summary>
    /// Does what the app's start does (logger, preferences, strings, PmApplication) against the
    /// LiveServer stand-in started on a free port, and records what the models ask the view to
    /// show. Pairing and the main page are left to the tests.
    /// </summary>
    public class LiveFixture : IDisposable
    {
        public const string AccessCode = "K7Q2-PAIR";

        private readonly Microsoft.AspNetCore.Builder.WebApplication _Server;

        public int Port { get; private set; }
        public List<ShowAlertMessageEventArgs> Alerts { get; } = new List<ShowAlertMessageEventArgs>();
        public List<object> ShownPages { get; } = new List<object>();
        public int MainPageShown;

        public LiveFixture()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _Server = server::LiveServer.Program.Build(new[] { "--port", Port.ToString() });
            _Server.StartAsync().Wait();

            PmLogger.Initialize("Live.Tests", (tag, message, e) => { });
            PmPreferences.Initialize();
            PmStrings.Initialize();
            PmStrings.Default.ResolveStringRequested += s => s.ToString();
            PmApplication.Initialize(new DeviceIdProvider(), 1, "1.0");

            PmApplication.ShowAlertMessageRequested += (s, e) => { lock (Alerts) Alerts.Add(e); };
            PmApplication.ShowPageRequested += (s, e) => { lock (ShownPages) ShownPages.Add(e.Presenter); };
            PmApplication.ShowMainPageRequested += (s, e) => Interlocked.Increment(ref MainPageShown);
        }

        public string PairingCode(string accessCode)
        {
            return "zaltariolive://127.0.0.1:" + Port + "/" + accessCode;
        }

        /// <summary>
        /// Pairs once through the pairing model, as the pairing page does, then opens the main page,
        /// which loads the establishment and with it the workday that the reports ask for.
        /// </summary>
        public void EnsurePaired()
        {
            if (!string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken))
                return;
            var pairing = new PmPairing(null);
            pairing.PairingCode = PairingCode(AccessCode);
            pairing.ExecutePairing();
            WaitLoaded(pairing);
            Main = LoadMain();
        }

        public PmMain Main { get; private set; }
        public static List<string> MainChanges { get; } = new List<string>();

        public static PmMain LoadMain()
        {
            var main = new PmMain(null);
            main.PropertyChanged += (s, e) => { lock (MainChanges) MainChanges.Add(e.PropertyName); };
            Assert.True(SpinWait.SpinUntil(() => main.IsLoaded && PmApplication.Default.EstablishmentData != null, 20000), "main page not loaded");
            return main;
        }

        /// <summary>
        /// Waits until the model's latest request has been answered, and tells whether it loaded.
        /// </summary>
        public static bool WaitLoaded(PmAsyncLoaderBase pm)
        {
            Assert.True(SpinWait.SpinUntil(() => pm.LoadState == PmAsyncLoaderBase.DataLoadState.Loaded
                || pm.LoadState == PmAsyncLoaderBase.DataLoadState.LoadError, 20000), "no answer");
            return pm.LoadState == PmAsyncLoaderBase.DataLoadState.Loaded;
        }

        public T LastShown<T>()
        {
            lock (ShownPages)
                return (T)ShownPages[ShownPages.Count - 1];
        }

        public void Dispose()
        {
            _Server.StopAsync().Wait();
        }

        private class DeviceIdProvider : IDeviceIdProvider
        {
            public string GetDeviceId() { return "device-1"; }
            public string GetDeviceName() { return "Test device"; }
        }
    }

    [CollectionDefinition("Live")]
    public class LiveCollection : ICollectionFixture<LiveFixture>
    {
    }
}
