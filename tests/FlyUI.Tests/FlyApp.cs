using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MobileFramework.UI;
using MobileFramework.UI.PresentationModels;
using Xunit;
using Zaltario.Fly.Client.ServerWrapper.Cache;
using Zaltario.Fly.Client.UI;
using Zaltario.Fly.Client.UI.PresentationModels;

namespace FlyUI.Tests
{
    /// <summary>
    /// The Fly server stand-in as its own process on a free port.
    /// </summary>
    public sealed class FlyServerProcess : IDisposable
    {
        private readonly Process _Process;

        public int Port { get; }

        /// <param name="settings">Pairs of text of the data file and what stands there instead.</param>
        public FlyServerProcess(params string[] settings)
        {
            string dll = typeof(FlyServerProcess).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "FlyServerDll").Value;
            var start = new ProcessStartInfo(Environment.GetEnvironmentVariable("DOTNET_HOST_PATH") ?? "dotnet") { RedirectStandardOutput = true, UseShellExecute = false };
            // The stand-in's own data, with the kitchen ready at once, so "order ready" comes with
            // the next poll.
            string data = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "flyui-tests-" + Environment.ProcessId + ".json");
            System.IO.File.WriteAllText(data, System.IO.File.ReadAllText(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(dll), "flyserver.json")).Replace("\"KitchenSeconds\": 20", "\"KitchenSeconds\": 0"));
            for (int i = 0; i + 1 < settings.Length; i += 2)
                System.IO.File.WriteAllText(data, System.IO.File.ReadAllText(data).Replace(settings[i], settings[i + 1]));
            foreach (var argument in new[] { dll, "--port", "0", "--data", data })
                start.ArgumentList.Add(argument);
            _Process = Process.Start(start);

            var firstLine = Task.Run(() => _Process.StandardOutput.ReadLine());
            if (!firstLine.Wait(TimeSpan.FromSeconds(30)) || firstLine.Result == null)
            {
                Dispose();
                throw new Exception("The Fly server stand-in did not start.");
            }
            Port = int.Parse(firstLine.Result.Substring(firstLine.Result.LastIndexOf(':') + 1));
            Task.Run(() => _Process.StandardOutput.ReadToEnd());
        }

        public void Dispose()
        {
            _Process.Kill(true);
            _Process.WaitForExit();
            _Process.Dispose();
        }
    }

    /// <summary>
    /// What a screen hands a presentation model: the UI thread is the calling one.
    /// </summary>
    public class TestContext : IContextProxy, IUIThreadDispatcher
    {
        public object Context => this;
        public object Tag => null;
        public IUIThreadDispatcher Dispatcher => this;

        public void Invoke(Action action)
        {
            lock (this)
                action();
        }
    }

    /// <summary>
    /// The host's side of the app (004 in the field): starts the app the way its Application
    /// class does, pairs the device and logs ana in with her PIN; records what the app asks of
    /// the host (screens, dialogs, toasts) and answers the storage events.
    /// </summary>
    public sealed class FlyApp : IDisposable, IDeviceIdProvider
    {
        public FlyServerProcess Server { get; private set; } = new FlyServerProcess();

        public List<string> Shown { get; } = new List<string>();

        public List<ActivityId> Screens { get; } = new List<ActivityId>();

        /// <summary>The extras the last screen was opened with.</summary>
        public Dictionary<string, string> LastExtras { get; private set; }

        /// <summary>The OK action of the last OK/Cancel dialog.</summary>
        public Action LastOk { get; private set; }

        /// <summary>The action of the last OK dialog.</summary>
        public Action LastOkDialog { get; private set; }

        public string GetDeviceId() => "flyui-test-device";

        public string GetDeviceName() => "FlyUI tests";

        private static FlyApp _Current;

        public FlyApp()
        {
            _Current = this;
            PmLogger.Initialize("FlyUI.Tests", (tag, message, e) => { });
            PmPreferences.Initialize();
            PmPreferences.Default.AccountType = AccountType.Standard;
            PmPreferences.Default.PrimaryServer = "127.0.0.1";
            PmPreferences.Default.PrimaryPort = Server.Port;
            // The host's store holds nothing beyond what the tests set.
            PmPreferences.Default.LoadRequested += () => { };
            PmStorage.Initialize();
            PmStorage.Default.LoadClientCacheRequested += () => ClientCache.Initialize(null);
            PmStorage.Default.LoadConfigurationDataRequested += () => ClientConfiguration.Initialize(null);
            PmStorage.Default.LoadContextDataRequested += () => { };
            PmStorage.Default.SaveClientCacheRequested += () => { };
            PmStorage.Default.SaveConfigurationDataRequested += () => { };
            PmStorage.Default.SaveContextDataRequested += () => { };
            PmStorage.Default.ClearClientCacheRequested += () => { };
            PmStorage.Default.ClearConfigurationDataRequested += () => { };
            PmStrings.Initialize();
            PmStrings.Default.ResolveStringRequested += ResolveToName;
            ClientConfiguration.Initialize(null);
            NotificationServiceManager.Initialize();
            PmDatabase.Initialize(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "flyui-tests-" + Environment.ProcessId + ".db"));

            PmApplication.Initialize(this, 1040, "1.0.40", 1036, 2000, 10000, 10000);
            var app = PmApplication.Default;
            app.StartActivityRequested += (c, id, p) => Screen(id);
            app.BringActivityToFrontForResultRequested += (c, id, p, r) => { LastExtras = p; Screen(id); };
            app.BringActivityToFrontRequested += (c, id, p) => Screen(id);
            app.StartActivityForResultRequested += (c, id, p, r) => Screen(id);
            app.ShowTryAgainCancelDialogRequested += (c, m, t, cl, ta, ca) => Show(m);
            app.ShowOkCancelDialogRequested += (c, m, o, cl, oa, ca) => { LastOk = oa; Show(m); };
            app.ShowYesNoCancelDialogRequested += (c, m, y, n, cl, ya, na, ca) => Show(m);
            app.ShowAlertRequested += (c, t, m) => Show(m);
            app.ToastRequested += (c, m, s) => Show(m);
            app.ShowOkDialogRequested += (object c, string m, string o, Action oa, out object dialog) => { LastOkDialog = oa; Show(m); dialog = m; };
            app.CancelAlertDialogRequested += d => { };

            Pair();
            LogIn("1111");
        }

        /// <summary>The tests read the messages the app shows by their StringId names.</summary>
        public static string ResolveToName(StringId id) => id.ToString();

        private void Screen(ActivityId id)
        {
            lock (Screens)
                Screens.Add(id);
        }

        private void Show(string message)
        {
            lock (Shown)
                Shown.Add(message);
        }

        public bool WasShown(string message)
        {
            lock (Shown)
                return Shown.Contains(message);
        }

        public bool WasOpened(ActivityId id)
        {
            lock (Screens)
                return Screens.Contains(id);
        }

        public void ClearRecords()
        {
            lock (Shown)
                Shown.Clear();
            lock (Screens)
                Screens.Clear();
        }

        /// <summary>Waits for what a server answer changes (answers arrive on other threads).</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(20))
                    Assert.Fail("Timed out waiting for " + what + "; shown: " + string.Join(" | ", _Current.Shown));
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// A fresh stand-in with its own data only: the device pairs with it again and ana logs
        /// in, as after a server change in the preferences.
        /// </summary>
        private readonly List<PmAsyncLoaderBase> _Refreshing = new List<PmAsyncLoaderBase>();

        /// <summary>
        /// Starts a page that refreshes itself (table map, folios) as its screen does; its
        /// refreshing stops when the next test changes the server.
        /// </summary>
        public void Started(PmAsyncLoaderBase page)
        {
            lock (_Refreshing)
                _Refreshing.Add(page);
            page.Start();
        }

        public void UseNewServer(params string[] settings)
        {
            lock (_Refreshing)
            {
                foreach (var page in _Refreshing)
                    page.StopAutoUpdate(true);
                _Refreshing.Clear();
            }
            Server.Dispose();
            Server = new FlyServerProcess(settings);
            PmPreferences.Default.PrimaryPort = Server.Port;
            PmPreferences.Default.AuthenticationToken = null;
            ServerProxy.Default.UpdateServerBasedOnNetworkState();
            ClearRecords();
            Pair();
            LogIn("1111");
        }

        /// <summary>
        /// Switches printing on the device on, as the app's start does with the preference set
        /// (005 keeps its database in ApplicationData, which must exist), with a printer paired (once: the service keeps its connection).
        /// </summary>
        public Android.Bluetooth.BluetoothDevice PrintOnDevice()
        {
            var applicationData = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), "flyui-tests-print-" + Environment.ProcessId));
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", applicationData.FullName);
            PmPreferences.Default.PrintOnZaltarioFly = true;
            if (!Zaltario.Fly.Client.PrintingService.PrintingServiceService.IsInitialized)
            {
                PmPrintingServiceLogger.Initialize("PrintingService", (tag, message, e) => { });
                Zaltario.Fly.Client.PrintingService.PrintingServiceService.Initialize(PmPreferences.Default, PmPrintingServiceLogger.Default);
            }
            return _Printer ??= Android.Bluetooth.BluetoothAdapter.DefaultAdapter.Pair("InnerPrinter", "00:11:22:33:44:66");
        }

        private Android.Bluetooth.BluetoothDevice _Printer;

        public void PrintOff()
        {
            PmPreferences.Default.PrintOnZaltarioFly = false;
        }

        public void Pair()
        {
            var pairing = new PmPairing(new TestContext());
            pairing.Start();
            pairing.Pair("4321");
            WaitFor(() => !string.IsNullOrEmpty(PmPreferences.Default.AuthenticationToken) && WasOpened(ActivityId.Login), "pairing");
        }

        private readonly List<PmRegions> _Regions = new List<PmRegions>();

        /// <summary>
        /// The floor plan, as the regions screen opens it; it is stopped at the next login, as
        /// leaving the screen stops it in the app, so its refresh thread never runs logged out.
        /// </summary>
        public PmRegions Regions()
        {
            var regions = new PmRegions(new TestContext(), true);
            _Regions.Add(regions);
            return regions;
        }

        public PmLogin LogIn(string pin)
        {
            foreach (var regions in _Regions)
                for (int i = 0; i < regions.RegionCount; i++)
                    regions.GetRegionAt(i).Dispose();
            _Regions.Clear();
            var login = new PmLogin(new TestContext());
            login.Start();
            WaitFor(() => login.IsLoaded, "the version check");
            ClearRecords();
            foreach (char digit in pin)
                typeof(PmLogin).GetMethod("Num" + digit + "Click").Invoke(login, null);
            login.LoginClick();
            WaitFor(() => WasOpened(ActivityId.Regions) || login.LoginFailedText != "", "the login");
            return login;
        }

        public void Dispose()
        {
            Server.Dispose();
        }
    }

    [CollectionDefinition("Fly app")]
    public class FlyAppCollection : ICollectionFixture<FlyApp>
    {
    }
}
