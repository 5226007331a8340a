// Stand-in for a Xamarin.Forms platform such as Xamarin.Forms.Platform.Android (not served). Forms
// runs on it headless: Device.PlatformServices with a main thread of its own, the system resources,
// Application.Properties kept in a file, appearing and disappearing of the page in front, and the
// alerts, action sheets and prompts of the pages, held open until answered. Nothing is drawn.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsPlatform
{
    public static class HeadlessForms
    {
        private static readonly BlockingCollection<Action> _Queue = new BlockingCollection<Action>();
        private static Thread _MainThread;
        private static Action<Action> _Post = action => _Queue.Add(action);
        private static Func<bool> _OnMainThread = () => Thread.CurrentThread == _MainThread;
        private static Page _Front;
        private static readonly List<Dialog> _Dialogs = new List<Dialog>();

        /// <summary>Exceptions of work run on the main thread that nobody waited for.</summary>
        public static List<Exception> Errors { get; } = new List<Exception>();

        /// <summary>The file that keeps Application.Properties between runs.</summary>
        public static string PropertiesFile { get; private set; }

        /// <summary>
        /// Starts the main thread and hands Forms its platform services. Call once, before the
        /// application is created.
        /// </summary>
        public static void Init(string propertiesFile)
        {
            _MainThread = new Thread(RunMainLoop) { IsBackground = true, Name = "main" };
            _MainThread.Start();
            Init(propertiesFile, _Post, _OnMainThread);
        }

        /// <summary>
        /// Hands Forms its platform services on the main thread of a host (a device's UI thread,
        /// whose queue post adds to), instead of a main thread of its own. Called again (the host's
        /// main thread started again), it only moves Forms to that thread.
        /// </summary>
        public static void Init(string propertiesFile, Action<Action> post, Func<bool> onMainThread)
        {
            bool again = PropertiesFile != null;
            PropertiesFile = propertiesFile;
            _Post = post;
            _OnMainThread = onMainThread;
            if (onMainThread())
                SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            else
                post(() => SynchronizationContext.SetSynchronizationContext(new MainThreadContext()));
            if (again)
                return;
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            DependencyService.Register<IDeserializer, PropertiesStore>();
            Invoke(() =>
            {
                MessagingCenter.Subscribe<Page, AlertArguments>(_Dialogs, Page.AlertSignalName, (page, a) =>
                    Open(new Dialog(a.Title, a.Message, new[] { a.Accept, a.Cancel }.Where(b => b != null).ToArray(), (button, text) => a.SetResult(button == a.Accept))));
                MessagingCenter.Subscribe<Page, ActionSheetArguments>(_Dialogs, Page.ActionSheetSignalName, (page, a) =>
                    Open(new Dialog(a.Title, null, new[] { a.Cancel, a.Destruction }.Concat(a.Buttons).Where(b => b != null).ToArray(), (button, text) => a.SetResult(button))));
                MessagingCenter.Subscribe<Page, PromptArguments>(_Dialogs, Page.PromptSignalName, (page, a) =>
                    Open(new Dialog(a.Title, a.Message, new[] { a.Accept, a.Cancel }, (button, text) => a.SetResult(button == a.Accept ? text ?? a.InitialValue ?? "" : null)) { InitialText = a.InitialValue }));
            });
        }

        private static void RunMainLoop()
        {
            SynchronizationContext.SetSynchronizationContext(new MainThreadContext());
            foreach (var action in _Queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    lock (Errors)
                        Errors.Add(e);
                }
            }
        }

        /// <summary>
        /// Runs the action on the main thread and waits for it; its exception is thrown here.
        /// </summary>
        public static void Invoke(Action action)
        {
            Invoke<object>(() => { action(); return null; });
        }

        public static T Invoke<T>(Func<T> func)
        {
            if (_OnMainThread())
                return func();
            var done = new TaskCompletionSource<T>();
            _Post(() =>
            {
                try { done.SetResult(func()); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        /// <summary>
        /// Asks the condition on the main thread until it holds, or the timeout passes.
        /// </summary>
        public static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            var until = DateTime.UtcNow.AddMilliseconds(timeoutMs);
            while (!Invoke(condition))
            {
                if (DateTime.UtcNow > until)
                    return false;
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>The dialogs open now, the newest last.</summary>
        public static Dialog[] Dialogs
        {
            get { lock (_Dialogs) return _Dialogs.ToArray(); }
        }

        private static void Open(Dialog dialog)
        {
            lock (_Dialogs)
                _Dialogs.Add(dialog);
        }

        public static void Close(Dialog dialog)
        {
            lock (_Dialogs)
                _Dialogs.Remove(dialog);
        }

        /// <summary>
        /// The page the user sees: the current page of the last modal page, or of the main page.
        /// </summary>
        public static Page FrontPage
        {
            get
            {
                var app = Application.Current;
                if (app == null || app.MainPage == null)
                    return null;
                Page page = app.MainPage.Navigation.ModalStack.LastOrDefault() ?? app.MainPage;
                while (page is IPageContainer<Page> container && container.CurrentPage != null)
                    page = container.CurrentPage;
                return page;
            }
        }

        /// <summary>
        /// Does what a renderer does when pages come and go: lets each new page raise its pending
        /// dialogs and tells the page in front that it appears and the one before that it is
        /// gone. Call on the main thread after the application is created.
        /// </summary>
        public static void Attach(Application app)
        {
            app.DescendantAdded += (sender, e) => Enable(e.Element);
            app.PropertyChanged += (sender, e) => { if (e.PropertyName == "MainPage") { Enable(app.MainPage); Watch(app.MainPage); Refresh(); } };
            app.ModalPushed += (sender, e) => { Enable(e.Modal); Refresh(); };
            app.ModalPopped += (sender, e) => Refresh();
            app.DescendantAdded += (sender, e) => Watch(e.Element);
            Enable(app.MainPage);
            Watch(app.MainPage);
            Refresh();
        }

        /// <summary>
        /// Follows the pages a navigation or tabbed page brings to the front; the main page is no
        /// descendant the application announces, so it is watched as it is set.
        /// </summary>
        private static void Watch(Element element)
        {
            if (element is NavigationPage navigation)
            {
                navigation.Pushed += (s, a) => Refresh();
                navigation.Popped += (s, a) => Refresh();
                navigation.PoppedToRoot += (s, a) => Refresh();
            }
            if (element is MultiPage<Page> tabs)
                tabs.CurrentPageChanged += (s, a) => Refresh();
        }

        private static void Enable(Element element)
        {
            if (element is Page page && !page.IsPlatformEnabled)
            {
                page.IsPlatformEnabled = true;
                foreach (var child in page.LogicalChildren)
                    Enable(child);
            }
        }

        private static void Refresh()
        {
            var front = FrontPage;
            if (front == _Front)
                return;
            if (_Front != null)
                ((IPageController)_Front).SendDisappearing();
            _Front = front;
            if (front != null)
                ((IPageController)front).SendAppearing();
        }

        private class MainThreadContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) { _Post(() => d(state)); }
            public override void Send(SendOrPostCallback d, object state) { Invoke(() => d(state)); }
        }

        private class PlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired { get { return !_OnMainThread(); } }
            public string RuntimePlatform { get { return Device.Android; } }
            public OSAppTheme RequestedTheme { get { return OSAppTheme.Light; } }

            public void BeginInvokeOnMainThread(Action action) { _Post(action); }
            public Ticker CreateTicker() { return new MainThreadTicker(); }
            public Assembly[] GetAssemblies() { return AppDomain.CurrentDomain.GetAssemblies(); }
            public string GetHash(string input) { return GetMD5Hash(input); }

            public string GetMD5Hash(string input)
            {
                return string.Concat(MD5.HashData(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 12;
                    case NamedSize.Large: return 22;
                    default: return 14;
                }
            }

            public Color GetNamedColor(string name) { return Color.Default; }

            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) { throw new NotSupportedException("No network images on the headless platform."); }

            public IIsolatedStorageFile GetUserStoreForApplication() { throw new NotSupportedException("No isolated storage on the headless platform."); }
            public void OpenUriAction(Uri uri) { throw new NotSupportedException("No browser on the headless platform."); }

            /// <summary>Calls back on the main thread for as long as the callback says true.</summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => _Post(() => { if (!callback()) timer.Dispose(); }), null, interval, interval);
            }

            public void QuitApplication() { }
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) { return new SizeRequest(); }
        }

        private class MainThreadTicker : Ticker
        {
            private Timer _Timer;
            protected override void EnableTimer() { _Timer = new Timer(_ => _Post(() => SendSignals()), null, 16, 16); }
            protected override void DisableTimer() { _Timer?.Dispose(); _Timer = null; }
        }

        private class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() { return new ResourceDictionary(); }
        }

        /// <summary>Keeps Application.Properties in PropertiesFile.</summary>
        private class PropertiesStore : IDeserializer
        {
            private static readonly DataContractSerializer Serializer = new DataContractSerializer(typeof(Dictionary<string, object>));

            public Task<IDictionary<string, object>> DeserializePropertiesAsync()
            {
                if (!File.Exists(PropertiesFile))
                    return Task.FromResult<IDictionary<string, object>>(null);
                using (var stream = File.OpenRead(PropertiesFile))
                    return Task.FromResult<IDictionary<string, object>>((Dictionary<string, object>)Serializer.ReadObject(stream));
            }

            public Task SerializePropertiesAsync(IDictionary<string, object> properties)
            {
                using (var stream = File.Create(PropertiesFile))
                    Serializer.WriteObject(stream, new Dictionary<string, object>(properties));
                return Task.CompletedTask;
            }
        }
    }

    /// <summary>
    /// An alert, action sheet or prompt a page shows; answering it closes it.
    /// </summary>
    public class Dialog
    {
        private readonly Action<string, string> _Answer;

        internal Dialog(string title, string message, string[] buttons, Action<string, string> answer)
        {
            Title = title;
            Message = message;
            Buttons = buttons;
            _Answer = answer;
        }

        public string Title { get; private set; }
        public string Message { get; private set; }
        public string[] Buttons { get; private set; }
        /// <summary>The text a prompt starts with; null for the other dialogs.</summary>
        public string InitialText { get; internal set; }

        /// <summary>
        /// Presses the button; a prompt's text goes with it. As in Forms, a prompt's OK with no
        /// text typed answers the text it started with, else the empty string; Cancel answers null.
        /// </summary>
        public void Answer(string button, string text = null)
        {
            HeadlessForms.Close(this);
            HeadlessForms.Invoke(() => _Answer(button, text));
        }
    }
}
