extern alias server;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using FormsPlatform;
using Xamarin.Forms;
using Xunit;
using Zaltario.Live.Client;
using Zaltario.Live.Client.XamarinForms.UI;

namespace LiveUI.Tests
{
    /// <summary>
    /// Starts the app as its Android head does (dependency services, then new App()) on the headless
    /// Forms platform, against the LiveServer stand-in on a free port, and pairs it through its
    /// start and pairing pages. Tests then use the pages as a person would: tap, read rows, answer
    /// dialogs.
    /// </summary>
    public class LiveUIFixture : IDisposable
    {
        public const string AccessCode = "K7Q2-PAIR";

        private readonly Microsoft.AspNetCore.Builder.WebApplication _Server;

        public int Port { get; private set; }
        public Type FirstPage { get; private set; }
        public string PromptTitle { get; private set; }
        public static string ClipboardText = "";
        public static int CloseRequests;

        public LiveUIFixture()
        {
            CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            _Server = server::LiveServer.Program.Build(new[] { "--port", Port.ToString() });
            _Server.StartAsync().Wait();

            var properties = Path.Combine(Path.GetTempPath(), "liveui-" + Guid.NewGuid().ToString("N") + ".xml");
            HeadlessForms.Init(properties);
            DependencyService.Register<IDeviceIdProvider, DeviceIdProvider>();
            DependencyService.Register<IPackageInfoProvider, PackageInfoProvider>();
            DependencyService.Register<IClipboard, Clipboard>();
            DependencyService.Register<ICloseApplication, AppCloser>();

            StartApp();
            FirstPage = HeadlessForms.Invoke(() => HeadlessForms.FrontPage.GetType());

            Tap("BtnPair");
            Front<PairingPage>();
            Tap("BtnEnterCode");
            var prompt = Dialog();
            PromptTitle = prompt.Title;
            prompt.Answer(prompt.Buttons[0], PairingCode(AccessCode));
            Front<MainPage>();
            Assert.True(HeadlessForms.WaitFor(() => ((PmMain)HeadlessForms.FrontPage.BindingContext).IsMainMenuVisible), "main menu not shown");
        }

        public static void StartApp()
        {
            HeadlessForms.Invoke(() => HeadlessForms.Attach(new App()));
        }

        public string PairingCode(string accessCode)
        {
            return "zaltariolive://127.0.0.1:" + Port + "/" + accessCode;
        }

        /// <summary>Waits until the page in front is a T, and gives it.</summary>
        public static T Front<T>() where T : Page
        {
            Assert.True(HeadlessForms.WaitFor(() => HeadlessForms.FrontPage is T), "not shown: " + typeof(T).Name + ", in front: " + HeadlessForms.Invoke(() => HeadlessForms.FrontPage?.GetType().Name));
            return HeadlessForms.Invoke(() => (T)HeadlessForms.FrontPage);
        }

        /// <summary>Waits for the next open dialog.</summary>
        public static FormsPlatform.Dialog Dialog()
        {
            Assert.True(HeadlessForms.WaitFor(() => HeadlessForms.Dialogs.Length > 0), "no dialog");
            return HeadlessForms.Dialogs.Last();
        }

        /// <summary>The named element of the page in front, or of its rows.</summary>
        public static T Find<T>(string name, Element root = null) where T : Element
        {
            return HeadlessForms.Invoke(() => Elements(root ?? HeadlessForms.FrontPage).OfType<T>().First(e => e.StyleId == name));
        }

        public static IEnumerable<Element> Elements(Element element)
        {
            yield return element;
            if (element is ViewCell cell && cell.View != null)
                element = cell.View;
            if (element is TableView table)
                foreach (var c in table.Root.SelectMany(section => section))
                    foreach (var e in Elements(c))
                        yield return e;
            foreach (var child in ((IElementController)element).LogicalChildren.ToList())
                foreach (var e in Elements(child))
                    yield return e;
        }

        public static void Tap(string name, Element root = null)
        {
            var button = Find<Button>(name, root);
            HeadlessForms.Invoke(() => ((IButtonController)button).SendClicked());
        }

        /// <summary>
        /// The rows of the list as its templates show them: the visible label and button texts
        /// of each row, joined by spaces.
        /// </summary>
        public static string[] Rows(ListView list)
        {
            return HeadlessForms.Invoke(() => Cells(list).Select(Text).ToArray());
        }

        public static string Text(Cell cell)
        {
            if (cell is TextCell textCell)
                return textCell.Text + " " + textCell.Detail;
            return string.Join(" ", Elements(cell).OfType<View>().Where(v => Visible(v, cell))
                .Select(v => v is Label label ? label.Text : v is Button button ? button.Text : null)
                .Where(t => !string.IsNullOrEmpty(t)));
        }

        private static bool Visible(Element element, Cell cell)
        {
            for (; element != null && element != cell; element = element.Parent)
                if (element is VisualElement v && !v.IsVisible)
                    return false;
            return true;
        }

        public static List<Cell> Cells(ListView list)
        {
            return ((ITemplatedItemsView<Cell>)list).TemplatedItems.ToList();
        }

        /// <summary>Taps the first row whose text starts with the given text.</summary>
        public static void TapRow(ListView list, string text)
        {
            HeadlessForms.Invoke(() =>
            {
                var cells = Cells(list);
                var index = cells.FindIndex(c => Text(c).StartsWith(text));
                Assert.True(index >= 0, "no row " + text + " in " + string.Join(" | ", cells.Select(Text)));
                ((IListViewController)list).NotifyRowTapped(index, cells[index]);
            });
        }

        /// <summary>Waits until the list shows a row that starts with the text.</summary>
        public static string[] WaitRows(ListView list, string text)
        {
            Assert.True(HeadlessForms.WaitFor(() => Cells(list).Any(c => Text(c).StartsWith(text))), "no row " + text + " in " + string.Join(" | ", Rows(list)));
            return Rows(list);
        }

        /// <summary>Taps the main menu entry with the given text and gives the page it opens.</summary>
        public static T OpenReport<T>(string menuText) where T : Page
        {
            var main = Front<MainPage>();
            TapRow(Find<ListView>("MainMenuListView", main), menuText);
            return Front<T>();
        }

        /// <summary>Goes back to the main page, as the back button does.</summary>
        public static void BackToMain()
        {
            HeadlessForms.Invoke(() => MainNavigationPage.Default.PopToRootAsync());
            Front<MainPage>();
        }

        public void Dispose()
        {
            _Server.StopAsync().Wait();
            File.Delete(HeadlessForms.PropertiesFile);
        }

        public class DeviceIdProvider : IDeviceIdProvider
        {
            public string GetDeviceId() { return "device-1"; }
            public string GetDeviceName() { return "Test device"; }
        }

        public class PackageInfoProvider : IPackageInfoProvider
        {
            public string GetBuildNumber() { return "1.0"; }
            public int GetVersionNumber() { return 1; }
        }

        public class Clipboard : IClipboard
        {
            public string GetTextFromClipBoard() { return ClipboardText; }
        }

        public class AppCloser : ICloseApplication
        {
            public void CloseApplication() { CloseRequests++; }
        }
    }

    [CollectionDefinition("LiveUI")]
    public class LiveUICollection : ICollectionFixture<LiveUIFixture>
    {
    }
}
